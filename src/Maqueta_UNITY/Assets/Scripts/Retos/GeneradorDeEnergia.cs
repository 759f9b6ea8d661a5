using UnityEngine;

public class GeneradorDeEnergia : MonoBehaviour
{
    public GameObject Generador;
    public GameObject Pelota;
    public int ContadorDeBolas;
    

    // Start is called before the first frame update
    void Start()
    {
        // The generator starts with a stock of 15 balls.
        ContadorDeBolas = 15;
    }

    // Update is called once per frame
    void Update()
    {
        // With no stock left, the press stays pending and spawns as soon as a ball is returned.
        if (GetComponent<Pulsador>().pulsado && ContadorDeBolas > 0)
        {
            ContadorDeBolas -= 1;
            GameObject Pelotica = Instantiate(Pelota, Generador.transform.position, Generador.transform.rotation);
            // PuzzleEnergia accepts objects only by this exact name.
            Pelotica.name = "REPUESTO DE ENERGIA";
            GetComponent<Pulsador>().pulsado = false;
            GetComponent<AudioSource>().Play();
        }
    }
}
