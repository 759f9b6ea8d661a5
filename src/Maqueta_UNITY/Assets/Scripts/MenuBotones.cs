/*
 * Handles the main-menu buttons. Jugar fades the overlay to opaque and loads "SampleScene" after 5
 * seconds. Controles, Ambientacion and Creditos each activate one Pantallas panel (indices 0, 1,
 * 2), and Cerrar deactivates every panel. At startup the overlay is located by name, and the
 * cursor is shown and confined to the window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuBotones : MonoBehaviour
{
    public GameObject[] Pantallas;
    public Image FADEImage;
    public bool FADE;

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Inspector value; an object named "FadeImage" with an Image component must
        // exist in the scene.
        FADEImage = GameObject.Find("FadeImage").GetComponent<Image>(); 
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.Confined;
    }

    // Update is called once per frame
    void Update()
    {
        if (!FADE)
        {
            Color color = FADEImage.color;
            color.a = Mathf.Lerp(color.a, 0, Time.deltaTime / 2);
            FADEImage.color = color;
        }

        if (FADE)
        {
            Color color = FADEImage.color;
            color.a = Mathf.Lerp(color.a, 1, Time.deltaTime);
            FADEImage.color = color;
        }
    }

    public void Jugar()
    {
        FADE = true;
        StartCoroutine(CargarSampleScene(5));
    }

    public void Controles()
    {
        // These three methods need Pantallas to hold at least three entries.
        Pantallas[0].SetActive(true);
    }

    public void Ambientacion()
    {
        Pantallas[1].SetActive(true);
    }

    public void Creditos()
    {
        Pantallas[2].SetActive(true);
    }

    public void Cerrar()
    {
        for(int i = 0; i < Pantallas.Length; i++)
        { 
            Pantallas[i].SetActive(false);
        }
    }

    IEnumerator CargarSampleScene(float espera)
    {
        yield return new WaitForSeconds(espera);
        SceneManager.LoadScene("SampleScene");
    }
}
