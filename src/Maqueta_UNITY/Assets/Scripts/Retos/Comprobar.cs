/*
 * Checks a code panel when its Pulsador is pressed. The active state of the nine luces is compared
 * with the Codificador array of the Solicitar component, and only while that component's crono is
 * nonzero. A match lights all nine, keeps correcto true for 30 seconds, sets the requester's crono
 * to 0.1 and plays ok. Otherwise the lights go off and error plays. ValvulasLiquido and Pulsadores
 * read correcto before acting.
 */
using UnityEngine;

public class Comprobar : MonoBehaviour
{
    public GameObject Codificador;
    public GameObject[] luces;
    public bool correcto;
    public float cronoActivo;
    AudioSource emisor;
    public AudioClip ok, error;

    // Start is called before the first frame update
    void Start()
    {
        emisor = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // When the 30-second window runs out, correcto clears and the lights go dark.
        if(cronoActivo>0)
        {
            cronoActivo -= Time.deltaTime;
            if (cronoActivo <= 0)
            {
                correcto = false;
                Apagar();
            }
        }

        if(GetComponent<Pulsador>().pulsado)
        {
            // Reset before comparing, so a press made while the requester's crono is 0 counts as
            // wrong.
            correcto = false;

            if(Codificador.GetComponent<Solicitar>().crono!=0)
            {
                // Both arrays need at least nine entries; the loop stops at the first mismatch.
                for(int i = 0; i<9;i++)
                {
                    if(luces[i].activeSelf == Codificador.GetComponent<Solicitar>().Codificador[i].activeSelf)
                    {
                        correcto = true;
                    }
                    else
                    {
                        correcto = false;
                        break;
                    }
                }
            }

            if (correcto)
            {
                Encender();
                cronoActivo = 30f;
                Codificador.GetComponent<Solicitar>().crono = 0.1f;
                emisor.clip = ok;
                emisor.Play();
            }
            else
            {
                Apagar();
                emisor.clip = error;
                emisor.Play();
            }

            // Consuming the press flag means each press is handled once.
            GetComponent<Pulsador>().pulsado = false;
        }
    }

    private void Encender()
    {
        for (int i = 0; i < 9; i++)
        {
            luces[i].SetActive(true);
        }
    }

    private void Apagar()
    {
        for (int i = 0; i < 9; i++)
        {
            luces[i].SetActive(false);
        }
    }
}
