/*
 * Games console puzzle. Every 5 seconds, Update switches off the first lit entry in LucesVerdes.
 * Once a scan finds none lit, todas becomes true, the bulb turns on, and fault 3 is reported to
 * EsceneControl. Comprobar rescans without switching anything off, so relighting an entry sets
 * todas false and lets the countdown resume. cabezadita switches off up to five lit entries at
 * once.
 */
using UnityEngine;

public class ConsolaJuegos : MonoBehaviour
{
    public GameObject[] LucesVerdes;
    public bool todas;
    public GameObject bombilla;
    public float crono;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (crono > 0)
            crono -= Time.deltaTime;
        // Runs only while todas is false; once everything is found off, it stops until a rescan
        // finds a lit entry.
        if (crono <= 0 && !todas)
        {
            Apagar();

            // After Apagar, todas is true only if nothing was lit beforehand. Switching off the
            // last lit entry still leaves todas false, so the fault comes on the next 5-second
            // tick.
            if (!todas)
            {
                crono = 5;
                bombilla.SetActive(false);
                GameObject.Find("EsceneControl").GetComponent<EsceneControl>().ModificarEstados(3, false);
            }
            else
            {
                bombilla.SetActive(true);
                GameObject.Find("EsceneControl").GetComponent<EsceneControl>().ModificarEstados(3, true);
            }
        }
    }

    public void Apagar()
    {
        todas = false;
        // With an empty LucesVerdes, the loop never runs and todas stays false.
        for (int i = 0; i < LucesVerdes.Length; i++)
        {
            if(LucesVerdes[i].activeSelf)
            {
                LucesVerdes[i].SetActive(false);
                todas = false;
                bombilla.SetActive(false);
                break;
            }
            else
            {
                todas = true;
            }
        }
    }
    public void Comprobar()
    {
        todas = false;
        for (int i = 0; i < LucesVerdes.Length; i++)
        {
            if (LucesVerdes[i].activeSelf)
            {
                todas = false;
                bombilla.SetActive(false);
                break;
            }
            else
            {
                todas = true;
            }
        }
    }

    public void cabezadita()
    {
        int hasta = 0;
        for (int i = 0; i < LucesVerdes.Length; i++)
        {
            if (LucesVerdes[i].activeSelf)
            {
                LucesVerdes[i].SetActive(false);
                hasta ++;
                if (hasta == 5)
                    break;
            }
        }
        Comprobar();
        // Reports the fault at once instead of waiting for Update's next tick.
        if (todas)
        {
            bombilla.SetActive(true);
            GameObject.Find("EsceneControl").GetComponent<EsceneControl>().ModificarEstados(3, true);
        }
    }
}
