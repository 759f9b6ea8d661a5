/*
 * Handles a press on this object's Pulsador while the ConsolaSalto console is active, judging the
 * attempt by the Seguro flag Dale. A hit tells EsceneControl state 4 is false, restarts the
 * console countdown and plays Bien; a miss only plays Mal. Either way the Codificador's Comprobar
 * and the console are reset, so a new correct code is needed before another try.
 */
using UnityEngine;

public class BotonEjecutar : MonoBehaviour
{
    public GameObject Seguro;
    public GameObject Codificador;
    public GameObject Consola;
    public AudioClip Mal;
    public AudioClip Bien;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Pulsador>().pulsado)
        {
            if (Consola.GetComponent<ConsolaSalto>().activa)
            {
                if (Seguro.GetComponent<Seguro>().Dale)
                {
                    GameObject.Find("EsceneControl").GetComponent<EsceneControl>().ModificarEstados(4,false);
                    Debug.Log("Llegamos");
                    // Integer Random.Range excludes the upper bound, so the next limit is 90 to
                    // 119 seconds.
                    Consola.GetComponent<ConsolaSalto>().tiempo = Random.Range(90, 120);
                    Consola.GetComponent<ConsolaSalto>().crono = 0;
                    Codificador.GetComponent<Comprobar>().cronoActivo = 0.01f;
                    Codificador.GetComponent<Comprobar>().correcto = false;
                    Consola.GetComponent<ConsolaSalto>().activa = false;
                    Consola.GetComponent<ConsolaSalto>().aviso = false;
                    GetComponent<AudioSource>().clip = Bien;
                    GetComponent<AudioSource>().Play();
                }
                else
                {
                    Codificador.GetComponent<Comprobar>().cronoActivo = 0.01f;
                    Codificador.GetComponent<Comprobar>().correcto = false;
                    Consola.GetComponent<ConsolaSalto>().activa = false;
                    GetComponent<AudioSource>().clip = Mal;
                    GetComponent<AudioSource>().Play();
                }

            }
            // Cleared even when the console is inactive, so such a press is consumed with no
            // effect.
            GetComponent<Pulsador>().pulsado = false;
        }
    }
}
