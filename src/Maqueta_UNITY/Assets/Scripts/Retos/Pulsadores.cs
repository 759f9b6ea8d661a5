using UnityEngine;

public class Pulsadores : MonoBehaviour
{
    public GameObject Pareja, Codificador;
    // Start is called before the first frame update
    void Start()
    {
        // The first child is the indicator shown for this button.
        Pareja = transform.GetChild(0).gameObject;
        Codificador = GameObject.Find("COMPO COD JUEGO");
    }

    // Update is called once per frame
    void Update()
    {

        if (GetComponent<Pulsador>().pulsado)
        {
            // Each indicator activates once, and ConsolaJuegos is asked to check only on a new
            // activation.
            if (Codificador.GetComponent<Comprobar>().correcto && !Pareja.activeSelf)
            {
                Pareja.SetActive(true);
                GameObject.Find("ConsolaJuegos").GetComponent<ConsolaJuegos>().Comprobar();
            }
            // The press is consumed even when nothing happened.
            GetComponent<Pulsador>().pulsado = false;
        }
    }
}
