/*
 * Power socket puzzle. A trigger accepts an object named "REPUESTO DE ENERGIA", holds it in lleno,
 * and renames it "RESIDUO DE ENERGIA" so the same object is not accepted twice. Acceptance lights
 * the fluorescent lamps and starts crono at tiempoDePuzzle. While the object is held, crono counts
 * down and its emission colour follows the Consumo gradient. At zero, or whenever the socket is
 * empty, luces(false) runs once (guarded by blocK): emergency lights come on and fault 0 is
 * reported to EsceneControl.
 */
using UnityEngine;

public class PuzzleEnergia : MonoBehaviour
{
    public Gradient Consumo;
    public float crono, tiempoDePuzzle;
    public GameObject lleno;
    public Light[] Fluo, Emergencia;
    public bool blocK;
    public float high;
    public int value;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (lleno != null)
        {
            crono -= Time.deltaTime;
            if (crono <= 0)
            {
                if (!blocK)
                {
                    luces(false);
                    blocK = true;
                }
            }
            // The gradient position is the fraction of time left: 1 at insertion, falling toward
            // 0.
            Color newColor = Consumo.Evaluate(crono / tiempoDePuzzle);
            float mayor;
            if (newColor.r > newColor.g)
                mayor = newColor.r;
            else
                mayor = newColor.g;
            if (mayor < newColor.b)
                mayor = newColor.b;
            Debug.Log(mayor);
            // Scales the brightest channel to 1.75; e.g. (0.4, 0.2, 0.1) gives mayor 0.4 and
            // adaptar 4.375, producing (1.75, 0.875, 0.4375). Alpha is scaled by the same factor.
            float adaptar = 1 / mayor * 1.75f;
            Color recolor = new Color (newColor.r *adaptar, newColor.g*adaptar, newColor.b*adaptar, newColor.a*adaptar);

            lleno.GetComponent<Renderer>().materials[0].SetColor("_EmissionColor", recolor);
        }
        else
        {
            if(!blocK)
            {
                luces(false);
                blocK = true;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "REPUESTO DE ENERGIA" && lleno == null)
        {
            // If the player is holding the object, soltar runs first so Player stops pinning it to
            // Carguero.
            if (GameObject.Find("Player").GetComponent<Player>().Cogido == other.gameObject)
            {
                GameObject.Find("Player").GetComponent<Player>().soltar();
            }
            other.gameObject.GetComponent<Rigidbody>().useGravity = false;
            other.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            other.gameObject.transform.parent = transform;
            other.gameObject.transform.localPosition = Vector3.zero;
            other.gameObject.name = "RESIDUO DE ENERGIA";
            lleno = other.gameObject;
            // Clearing blocK lets the next timeout or removal call luces(false) again.
            blocK = false;
            luces(true);
            crono = tiempoDePuzzle;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Only the held object frees the slot, and it keeps its "RESIDUO DE ENERGIA" name.
        if(other.gameObject == lleno)
        {
            lleno.GetComponent<Rigidbody>().useGravity = true;
            lleno.transform.parent = null;
            lleno = null;
        }
    }

    /// <summary>
    /// true clears fault 0, enables every Fluo light and disables every Emergencia light; false
    /// does the reverse.
    /// </summary>
    public void luces(bool accion)
    {
        if (!accion)
        {
            GameObject.Find("EsceneControl").GetComponent<EsceneControl>().ModificarEstados(0, true);
            for(int i = 0; i<Fluo.Length;i++)
            {
                Fluo[i].enabled = false;
            }
            for (int i = 0; i < Emergencia.Length; i++)
            {
                Emergencia[i].enabled = true;
            }
        }
        else
        {
            GameObject.Find("EsceneControl").GetComponent<EsceneControl>().ModificarEstados(0, false);
            for (int i = 0; i < Fluo.Length; i++)
            {
                Fluo[i].enabled = true;
            }
            for (int i = 0; i < Emergencia.Length; i++)
            {
                Emergencia[i].enabled = false;
            }
        }
    }

    public void cabezadita()
    {
        // Takes 37.5 seconds off the remaining time. If the socket is empty, the next insertion
        // resets crono and the penalty is lost.
        crono -= 37.5f;
    }
}
