/*
 * Fluid tank puzzle. Crono fills one unit per second up to 120 and scales Pis along z from 0 to
 * 100. Hitting the cap lights the bulb and reports fault 2. Vaciar, called by each valve, compares
 * the three valve positions with the combination for the current fill band; on a full match it
 * drains 75 units and clears fault 2. cabezadita adds 60 units.
 */
using UnityEngine;

public class Liquido : MonoBehaviour
{
    public float Crono;
    public GameObject Pis;
    public GameObject Bombilla;
    /// <summary>
    /// One entry per valve, each 0–3, written by ValvulasLiquido.
    /// </summary>
    public int[] posiciones;
    /// <summary>
    /// One combination per 30-unit band: combi1 for (0,30], combi2 for (30,60], combi3 for (60,90],
    /// and combi4 above 90.
    /// </summary>
    public int[] combi1 = new int[] { 2, 2, 2 },
                 combi2 = new int[] { 0, 2, 0 },
                 combi3 = new int[] { 3, 0, 3 },
                 combi4 = new int[] { 1, 3, 1 };
    public bool vamosBien;

    public void Start()
    {
        posiciones = new int[3];
    }

    void Update()
    {
        Crono += Time.deltaTime;
        // The activeSelf check makes the fault report happen once per overflow. Below 120 the bulb
        // is turned off every frame.
        if(Crono > 120 && !Bombilla.activeSelf)
        {
            Crono = 120;
            Bombilla.SetActive(true);
            GameObject.Find("EsceneControl").GetComponent<EsceneControl>().ModificarEstados(2, true);
        }
        if (Crono < 120)
        {
            Bombilla.SetActive(false);
        }
        else
        {
            Crono = 120;
        }

        // Example: Crono 60 gives a z scale of 50.
        Pis.transform.localScale = new Vector3(100, 100, Crono/1.2f);
    }
    public void Vaciar()
    {
        vamosBien = false;

        // At Crono exactly 0 no band applies, and vamosBien stays false.
        if(Crono <= 30 && Crono > 0)
        {
            for(int i = 0; i < 3; i++)
            {
                if(combi1[i] == posiciones[i])
                {
                    vamosBien = true;
                }
                else
                {
                    vamosBien = false;
                    break;
                }
            }
        }
        if (Crono <= 60 && Crono > 30)
        {
            for (int i = 0; i < 3; i++)
            {
                if (combi2[i] == posiciones[i])
                {
                    vamosBien = true;
                }
                else
                {
                    vamosBien = false;
                    break;
                }
            }
        }
        if (Crono <= 90 && Crono > 60)
        {
            for (int i = 0; i < 3; i++)
            {
                if (combi3[i] == posiciones[i])
                {
                    vamosBien = true;
                }
                else
                {
                    vamosBien = false;
                    break;
                }
            }
        }
        if (Crono > 90)
        {
            for (int i = 0; i < 3; i++)
            {
                if (combi4[i] == posiciones[i])
                {
                    vamosBien = true;
                }
                else
                {
                    vamosBien = false;
                    break;
                }
            }
        }

        if(vamosBien)
        {
            // Example: Crono 100 with valves at 1, 3, 1 matches combi4 and drops to 25; a match at
            // Crono 40 drops to 0.
            Crono -= 75;
            if(Crono <=0)
            {
                Crono = 0;
            }
            GameObject.Find("EsceneControl").GetComponent<EsceneControl>().ModificarEstados(2, false);
        }
    }

    public void cabezadita()
    {
        // Can push Crono past 120; the next Update clamps it and raises the fault.
        Crono += 60;
    }
}
