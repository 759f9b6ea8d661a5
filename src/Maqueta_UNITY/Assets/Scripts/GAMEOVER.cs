/*
 * Plays the game-over sequence on a timer. The attached AudioSource plays after 0.5 seconds, the
 * overlay starts fading to opaque after 2 seconds, and "Menu" loads after 7 seconds. Until then,
 * the overlay eases toward transparent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GAMEOVER : MonoBehaviour
{
    public bool FADE;
    public Image FADEImage;

    public float crono;
    public bool sonido;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        crono += Time.deltaTime;

        if(crono>0.5f && !sonido)
        {
            // sonido latches, so Play runs once instead of on every frame after 0.5 seconds.
            sonido = true;
            GetComponent<AudioSource>().Play();
        }

        if(crono > 2f)
        {
            FADE = true;
        }
        if (crono > 7f)
        {
            SceneManager.LoadScene("Menu");
        }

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
}
