using UnityEngine;

public class Radio : MonoBehaviour
{
    AudioSource raidio;
    // Start is called before the first frame update
    void Start()
    {
        raidio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Pulsador>().pulsado)
        {
            if (raidio.volume == 0)
            {
                raidio.volume = 0.5f;
                GameObject.Find("Player").GetComponent<Player>().radio = true;
            }
            else
            {
                raidio.volume = 0;
                GameObject.Find("Player").GetComponent<Player>().radio = false;
            }

            GetComponent<Pulsador>().pulsado = false;
        }
    }
}
