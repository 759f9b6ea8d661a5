using UnityEngine;

public class Radio : MonoBehaviour
{
    AudioSource radio;
    // Start is called before the first frame update
    void Start()
    {
        radio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Pulsador>().pulsado)
        {
            // Volume toggles between exactly 0 and 0.5. Any other starting volume counts as on, so
            // the first press mutes it. Player.radio follows the state.
            if (radio.volume == 0)
            {
                radio.volume = 0.5f;
                GameObject.Find("Player").GetComponent<Player>().radio = true;
            }
            else
            {
                radio.volume = 0;
                GameObject.Find("Player").GetComponent<Player>().radio = false;
            }

            GetComponent<Pulsador>().pulsado = false;
        }
    }
}
