/*
 * Counts crono up to a random tiempo, then lights Bombilla, tells EsceneControl state 4 is true
 * and plays a sound once, with aviso as the guard. When the Codificador's Comprobar reports
 * correcto, it activates, places Seguro with a random width and offset, and sweeps Indicador back
 * and forth for BotonEjecutar to test.
 */
using UnityEngine;

public class ConsolaSalto : MonoBehaviour
{
    public GameObject Codificador;
    public bool activa;
    public GameObject Seguro;
    public GameObject Indicador;
    public float crono;
    public float tiempo;
    public GameObject Bombilla;

    public bool aviso;

    public bool direccion;

    // Start is called before the first frame update
    void Start()
    {
        // Integer bounds exclude the maximum, giving 90 to 119 seconds.
        tiempo = Random.Range(90, 120);
    }

    // Update is called once per frame
    void Update()
    {
        if (crono < tiempo)
        {
            Bombilla.SetActive(false);
            crono += Time.deltaTime;
        }
        if (crono >= tiempo && aviso == false)
        {
            aviso = true;
            Bombilla.SetActive(true);
            GameObject.Find("EsceneControl").GetComponent<EsceneControl>().ModificarEstados(4,true);
            GetComponent<AudioSource>().Play();
        }
        if (Codificador.GetComponent<Comprobar>().correcto && activa == false)
        {
            activa = true;
            Seguro.transform.localScale = new Vector3(Random.Range(0.1f, 0.25f), 1, 1);
            // An offset from 0 to -1.245 keeps the target inside the sweep of about -1.39 to 0.
            Seguro.transform.localPosition = new Vector3(-Random.Range(0f, 1.245f), 0, 0);
        }

        if (activa)
        {
            if (direccion == true)
            {
                // If direccion flips here, the block below also runs in the same frame.
                Indicador.transform.Translate(-Time.deltaTime, 0, 0);
                if (Indicador.transform.localPosition.x < -1.39f)
                {
                    direccion = false;
                }
            }

            if (direccion == false)
            {
                Indicador.transform.Translate(Time.deltaTime, 0, 0);
                if (Indicador.transform.localPosition.x > -0.01f)
                {
                    direccion = true;
                }
            }
        }
    }

    public void Reiniciar()
    {
        // Re-rolls the target only while the code is still correct.
        if (Codificador.GetComponent<Comprobar>().correcto)
        {
            Seguro.transform.localScale = new Vector3(Random.Range(0.1f, 0.25f), 1, 1);
            Seguro.transform.localPosition = new Vector3(-Random.Range(0f, 1.245f), 0, 0);
        }
    }

    public void cabezadita()
    {
        // Brings the alarm a minute closer.
        crono += 60;
    }
}
