/*
 * Boiler gauge puzzle. crono is the needle angle, clamped to ±36. It drifts one unit per second in
 * a random direction (frioCalor), which is rerolled every 90–119 seconds, while Palanca adds or
 * subtracts 2.5 per second. Reaching either limit lights the matching bulb and reports fault 1 to
 * EsceneControl. Moving back inside the range clears the bulb and the fault.
 */
using UnityEngine;

public class Caldera : MonoBehaviour
{
    /// <summary>
    /// frioCalor 0 drifts the needle down and 1 drifts it up. Palanca 0 pushes down, 1 pushes up,
    /// and any other value adds nothing.
    /// </summary>
    public int frioCalor, Palanca;
    float crono, CronoCambio;
    public GameObject Aguja;
    public GameObject[] Bombilla;
    public bool alLimite;
    // Start is called before the first frame update
    void Start()
    {
        cambiarSentido();
        CronoCambio = Random.Range(90, 120);
        Bombilla[0].SetActive(false);
        Bombilla[1].SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        CronoCambio -= Time.deltaTime;

        if (CronoCambio <= 0)
        {
            cambiarSentido();
            CronoCambio = Random.Range(90, 120);
        }

        if (frioCalor == 0)
            crono -= Time.deltaTime;
        else
            crono += Time.deltaTime;

        // Example: a downward drift with the lever at 1 nets +1.5 per second, so the needle
        // reaches 36 from 0 in 24 seconds.
        if (Palanca == 0)
            crono -= Time.deltaTime*2.5f;
        else if (Palanca == 1)
            crono += Time.deltaTime * 2.5f;

        if (crono >= 36)
            crono = 36;

        if (crono <= -36)
            crono = -36;

        // alLimite latches, so avisar runs once on entering a limit and once on leaving it.
        if(!alLimite)
        {
            if(crono > 0)
            {
                if(crono>=36 && !alLimite)
                {
                    Bombilla[0].SetActive(true);
                    alLimite = true;
                    avisar();
                }
            }
            else
            {
                if(crono <=-36 && !alLimite)
                {
                    Bombilla[1].SetActive(true);
                    alLimite = true;
                    avisar();
                }
            }
        }
        else
        {
            if(crono >0 && crono < 36)
            {
                Bombilla[0].SetActive(false);                
                alLimite = false;
                avisar();
            }

            if (crono < 0 && crono>-36)
            {
                Bombilla[1].SetActive(false);
                alLimite = false;
                avisar();
            }
        }

        // The needle's z rotation in degrees equals crono.
        Aguja.transform.localEulerAngles = new Vector3(0, 0, crono);
    }

    public void cambiarSentido()
    {
        // Truncating [0, 1.99] yields 0 or 1.
        frioCalor = (int)Random.Range(0, 1.99f);
    }

    private void avisar()
    {
        if(alLimite)
        {
            GameObject.Find("EsceneControl").GetComponent<EsceneControl>().ModificarEstados(1, true); 
            GetComponent<AudioSource>().Play();
        }
        else
            GameObject.Find("EsceneControl").GetComponent<EsceneControl>().ModificarEstados(1, false);
    }

    /// <summary>
    /// Rerolls the direction and pins the needle to that side's limit; the next Update raises the
    /// alarm if it isn't already raised.
    /// </summary>
    public void cabezadita()
    {
        cambiarSentido();
        if (frioCalor == 0)
            crono = -36;
        else
            crono = 36;
    }
}
