/*
 * Dale holds true while an object named Indicador overlaps this trigger.
 */
using UnityEngine;

public class Seguro : MonoBehaviour
{
    public bool Dale;

    void OnTriggerEnter(Collider other)

    {
        if (other.gameObject.name == "Indicador")

        {
            Dale = true;
        }
    }

    void OnTriggerExit(Collider other)

        {
            if (other.gameObject.name == "Indicador")

            {
                Dale = false;
            }
        }
}
