using UnityEngine;

public class encender : MonoBehaviour
{
    public GameObject Pareja;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(GetComponent<Pulsador>().pulsado)
        {
            // Each press toggles Pareja once, because the flag is cleared right after.
            Pareja.SetActive(!Pareja.activeSelf);
            GetComponent<Pulsador>().pulsado = false;
        }
    }
}
