/*
 * Runs the main level. It advances a clock and shows it as in-game hours and minutes, tracks five
 * fault flags that the puzzle components report, and drives a full-screen fade. When the clock
 * reaches 600 seconds, the FinalBueno clip plays and "FinGato" loads 5 seconds later. Three or
 * more active faults, or releasing Cancel, call Morir instead, which loads "Fin1" after 5 seconds.
 * Other components find the object named "EsceneControl" and then call ModificarEstados or add to
 * CronoTotal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class EsceneControl : MonoBehaviour
{
    public float CronoTotal;
    public Text CronoTotalText; 
    public bool[] estados;
    public int contadorEstados;
    public GameObject[] Estatus;
    public bool FADE;
    public Image FADEImage;
    public AudioClip FinalBueno;

    // Start is called before the first frame update
    void Start()
    {
        estados = new bool [5];
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        FADE = false;
    }

    // Update is called once per frame
    void Update()
    {
        CronoTotal += Time.deltaTime; 
        // Real seconds are scaled by 144, so the 600-second cap spans a full day; e.g. CronoTotal
        // 300 gives 43200 s, shown as "12-00".
        CronoTotalText.text = TimeSpan.FromSeconds(CronoTotal * 144f).Hours.ToString("D2") + "-" + TimeSpan.FromSeconds(CronoTotal * 144f).Minutes.ToString("D2");

        if (CronoTotal >= 600f)
        { 
            CronoTotal = 600f;
            // FADE latches, so the ending clip and coroutine start only once.
            if (!FADE)
            {
                GameObject.Find("Estatus").GetComponent<AudioSource>().clip = FinalBueno;
                GameObject.Find("Estatus").GetComponent<AudioSource>().Play();
                FADE = true;
                StartCoroutine(CargarFinGato(5));
            }
        }

        if(!FADE)
        {
            Color color = FADEImage.color;
            // Lerping toward 0 by deltaTime/2 each frame eases alpha toward transparent without
            // ever landing exactly on 0.
            color.a = Mathf.Lerp(color.a, 0, Time.deltaTime / 2);
            FADEImage.color = color; 
        }

        if (FADE)
        {
            Color color = FADEImage.color;
            color.a = Mathf.Lerp(color.a, 1, Time.deltaTime);
            FADEImage.color = color;
        }
        if (Input.GetButtonUp("Cancel"))
        {
            Morir();
        }
    }

    /// <summary>
    /// posicion must be 0–4 because estados has five entries. All flags are recounted on every
    /// call, so repeating a report with the same value never double-counts. The first
    /// contadorEstados Estatus objects are then hidden; e.g. two faults deactivate Estatus[0] and
    /// Estatus[1].
    /// </summary>
    public void ModificarEstados(int posicion, bool valor)
    {
        contadorEstados = 0;
        estados[posicion] = valor;
        for(int i = 0; i < estados.Length; i++)
        {
            if (estados[i])
                contadorEstados++;
        }

        for(int i = 0; i < Estatus.Length; i++)
        {
            if (i < contadorEstados)
                Estatus[i].SetActive(false);
            else
                Estatus[i].SetActive(true);
        }
        
        if (contadorEstados >= 3)
            Morir();
    }

    public void Morir()
    {
        // Plays whatever clip the Estatus AudioSource currently holds.
        GameObject.Find("Estatus").GetComponent<AudioSource>().Play();
        FADE = true;
        StartCoroutine(CargarFin1(5));
    }

    IEnumerator CargarFin1(float espera)
    {
        yield return new WaitForSeconds(espera);
        SceneManager.LoadScene("Fin1");
    }

    IEnumerator CargarFinGato(float espera)
    {
        yield return new WaitForSeconds(espera);
        SceneManager.LoadScene("FinGato");
    }
}
