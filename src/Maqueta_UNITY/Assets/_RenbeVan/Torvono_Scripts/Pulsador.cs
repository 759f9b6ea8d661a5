using UnityEngine;

/// <summary>
/// A flag set elsewhere. Each reader clears it after handling, so a press acts once.
/// </summary>
public class Pulsador : MonoBehaviour
{

    public bool pulsado;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
