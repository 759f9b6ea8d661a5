using UnityEngine;

public class Compensador : MonoBehaviour
{
    public GameObject Comprobador;
    public GameObject Caldera;
    public int valorAPasar;
    public GameObject Flecha;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Pulsador>().pulsado)
        {
            if (Comprobador.GetComponent<Comprobar>().correcto)
            {
                Caldera.GetComponent<Caldera>().Palanca = valorAPasar;
                // Moves the arrow under this object and onto its origin.
                Flecha.transform.parent = transform;
                Flecha.transform.localPosition = Vector3.zero;
            }

            // The press is cleared whether or not the check passed, so each press is handled once.
            GetComponent<Pulsador>().pulsado = false;
        }
    }
}
