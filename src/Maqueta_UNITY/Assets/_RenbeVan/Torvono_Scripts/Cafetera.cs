/*
 * Refills a coffee level over time and, on press, lets the player drink it to lower the Player's
 * sueno.
 */
using UnityEngine;

public class Cafetera : MonoBehaviour
{

    public float cafe;
    public GameObject CafeFisico;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (cafe < 90)
        {
            // At 1.5 per second an empty pot reaches the 90 cap in 60 seconds, and the check below
            // clamps any overshoot.
            cafe += Time.deltaTime * 1.5f;
            if (cafe > 90)
            {
                cafe = 90;
            }
        }

        if (GetComponent<Pulsador>().pulsado)
        {
            if (cafe > 0)
            {
                // Lowers sueno by a third of the level, so a full 90 takes off 30.
                GameObject.Find("Player").GetComponent<Player>().sueno -= cafe / 3;
                GameObject.Find("Player").GetComponent<AudioSource>().clip = GameObject.Find("Player").GetComponent<Player>().Beber;
                GameObject.Find("Player").GetComponent<AudioSource>().Play();
                cafe = 0;
            }
            GetComponent<Pulsador>().pulsado = false;
        }

        // The Z scale follows the fill fraction, from 0 to 1.
        CafeFisico.transform.localScale = new Vector3(1, 1, cafe / 90);
    }
}
