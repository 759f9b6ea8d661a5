/*
 * Opens a 16-second request window. A press is accepted only while the Consumidor's PuzzleEnergia
 * has a positive crono and a non-null lleno. It then shows or hides each of nine Codificador
 * objects at random and starts a countdown shown in reloj, and when that ends all nine are hidden.
 * The sound plays on every press, accepted or not.
 */
using UnityEngine;
using UnityEngine.UI;

public class Solicitar : MonoBehaviour
{
    public bool[,] codigo;

    /// <summary>
    /// Needs at least nine entries, since indices 0 to 8 are used directly.
    /// </summary>
    public GameObject[] Codificador;
    PuzzleEnergia Consumidor;
    public float crono;

    public Text reloj;
    // Start is called before the first frame update
    void Start()
    {
        // Looked up once, so an object named Consumidor must exist when Start runs.
        Consumidor = GameObject.Find("Consumidor").GetComponent<PuzzleEnergia>();
    }

    // Update is called once per frame
    void Update()
    {
        if (crono > 0)
        {
            crono -= Time.deltaTime;
            if (crono <= 0)
            {
                crono = 0;
                for (int i = 0; i < 9; i++)
                {
                    Codificador[i].SetActive(false);
                }

            }

            // The int cast truncates, so 15.99 shows as 15 and the end shows 00; D2 pads to two
            // digits.
            reloj.text = ((int)crono).ToString("D2") ;
        }
        if (GetComponent<Pulsador>().pulsado)
        {
            // Cleared before the check, so a rejected press is still consumed.
            GetComponent<Pulsador>().pulsado = false;
            if (Consumidor.crono > 0 && Consumidor.lleno != null)
            {
                // Just under 16, so the display reads 15 for almost a whole second.
                crono = 15.99f;
                // Integer Random.Range(0, 2) returns 0 or 1, a coin flip for each object, so any
                // of 512 patterns can appear.
                if (Random.Range(0, 2) == 0)
                {
                    Codificador[0].SetActive(false);
                }
                else
                {
                    Codificador[0].SetActive(true);
                }

                if (Random.Range(0, 2) == 0)
                {
                    Codificador[1].SetActive(false);
                }
                else
                {
                    Codificador[1].SetActive(true);
                }

                if (Random.Range(0, 2) == 0)
                {
                    Codificador[2].SetActive(false);
                }
                else
                {
                    Codificador[2].SetActive(true);
                }

                if (Random.Range(0, 2) == 0)
                {
                    Codificador[3].SetActive(false);
                }
                else
                {
                    Codificador[3].SetActive(true);
                }

                if (Random.Range(0, 2) == 0)
                {
                    Codificador[4].SetActive(false);
                }
                else
                {
                    Codificador[4].SetActive(true);
                }

                if (Random.Range(0, 2) == 0)
                {
                    Codificador[5].SetActive(false);
                }
                else
                {
                    Codificador[5].SetActive(true);
                }

                if (Random.Range(0, 2) == 0)
                {
                    Codificador[6].SetActive(false);
                }
                else
                {
                    Codificador[6].SetActive(true);
                }

                if (Random.Range(0, 2) == 0)
                {
                    Codificador[7].SetActive(false);
                }
                else
                {
                    Codificador[7].SetActive(true);
                }

                if (Random.Range(0, 2) == 0)
                {
                    Codificador[8].SetActive(false);
                }
                else
                {
                    Codificador[8].SetActive(true);
                }

            }

            GetComponent<AudioSource>().Play();
        }
    }
}
