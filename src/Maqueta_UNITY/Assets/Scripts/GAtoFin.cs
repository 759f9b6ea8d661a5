/*
 * Drives the ending scene on a timer. The spotlight angle eases toward 40 degrees, the camera
 * drifts backward, and the overlay clears. Congrat fades in after 13 seconds, the overlay returns
 * after 42 seconds, and "Menu" loads after 49 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GAtoFin : MonoBehaviour
{
    public bool FADE;
    public Image FADEImage;
    public Text Congrat;
    public float crono;
    public GameObject Camara;
    public Light Spot;

    void Start()
    {

    }

    void Update()
    {
        crono += Time.deltaTime;

        Spot.spotAngle = Mathf.Lerp(Spot.spotAngle, 40, Time.deltaTime/10);

        if (!FADE)
        {
            Color color = FADEImage.color;
            color.a = Mathf.Lerp(color.a, 0, Time.deltaTime / 4);
            FADEImage.color = color;
        }

        if (FADE)
        {
            Color color = FADEImage.color;
            color.a = Mathf.Lerp(color.a, 1, Time.deltaTime);
            FADEImage.color = color;
        }

        if(crono>13)
        {
            Color color = Congrat.color;
            color.a = Mathf.Lerp(color.a, 1, Time.deltaTime / 4);
            Congrat.color = color;
        }

        if (crono > 42f)
        {
            FADE = true;
        }
        if (crono > 49f)
        {
            SceneManager.LoadScene("Menu");
        }

        // Local-space move of one unit every 25 seconds along -z.
        Camara.transform.Translate(0, 0, -Time.deltaTime / 25);
    }
}
