/*
 * Destroys anything entering its trigger and adds one back to the GeneradorDeEnergia ball counter.
 */
using UnityEngine;

public class Destruction : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        GameObject.Find("PULSADORBOLAS").GetComponent<GeneradorDeEnergia>().ContadorDeBolas++;
        Destroy(other.gameObject);
    }
}
