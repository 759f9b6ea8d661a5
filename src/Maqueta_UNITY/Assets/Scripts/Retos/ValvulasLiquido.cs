/*
 * One valve of the fluid puzzle. Each press while the Comprobador's correcto is true rotates the
 * valve 90 degrees, advances contador through 0–3, stores it in Tubo.posiciones[valvula] and calls
 * Tubo.Vaciar. Presses made without correcto are consumed with no effect.
 */
using UnityEngine;

public class ValvulasLiquido : MonoBehaviour
{
    public GameObject Comprobador;
    public int contador, valvula;
    public Liquido Tubo;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(GetComponent<Pulsador>().pulsado)
        {
            if (Comprobador.GetComponent<Comprobar>().correcto)
            {
                transform.localEulerAngles += new Vector3(0, 0, 90);
                GetComponent<AudioSource>().Play();
                contador++;
                // Four presses bring contador back to 0, matching a full turn.
                if (contador > 3)
                    contador = 0;
                Tubo.posiciones[valvula] = contador;
                Tubo.Vaciar();
            }
            GetComponent<Pulsador>().pulsado = false;
        }
    }
}
