/*
 * First-person player. FixedUpdate moves and turns the player from the input axes. Update raises
 * the sleepiness meter sueno by one per second, and the eyelid images Arriba and Abajo start
 * closing once it passes 50. At 100 a nap triggers: one random puzzle receives its cabezadita
 * penalty, the EsceneControl clock jumps 75 seconds, and the meter resets. Update also casts a
 * 2-unit ray from the camera, through which layer 30 objects are named, picked up, pressed or
 * consumed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    GameObject Camara;
    public float VelMov;
    /// <summary>
    /// Pitch limits in degrees for the camera.
    /// </summary>
    float Max = 80f, Min = -80f;
    public int VelRot;
    /// <summary>
    /// Pitch is accumulated here so the clamp works on an unwrapped value rather than on
    /// localEulerAngles, which Unity reports in the 0–360 range.
    /// </summary>
    float CameraXRot = 0; 
    public float sueno;
    public Image Arriba, Abajo;
    public bool radio;
    public Text Informacion;
    public GameObject Carguero, Cogido;
    public AudioClip TomarPastis, Beber, despertando;
    void Start()
    {
        Camara = transform.Find("Main Camera").gameObject;
        reiniciar();
    }
    void Update()
    {
        sueno += Time.deltaTime;

        if(radio)
        {
            // With radio on, the net rise is 2/3 per second, so filling the meter takes 150
            // seconds instead of 100.
            sueno -= Time.deltaTime / 3;
        }

        if(Input.GetButtonUp("Jump"))
        {
            sueno -= .1f;
        }

        if(sueno<=0)
        { 
            sueno = 0; 
        }

        if (sueno < 50)
        {
            Arriba.GetComponent<RectTransform>().localPosition = new Vector3(0, Arriba.GetComponent<RectTransform>().rect.height, 0);
            Abajo.GetComponent<RectTransform>().localPosition = new Vector3(0, -Abajo.GetComponent<RectTransform>().rect.height, 0);
        }

        if (sueno > 50)
        {
            // abriendo runs from 1.0 at sueno 50 down to 0.5 at 100; e.g. sueno 80 gives 0.7, so
            // each lid sits at 70% of its height from the centre.
            float abriendo = ((100 - sueno) / 100) + 0.5f;
            Arriba.GetComponent<RectTransform>().localPosition = new Vector3(0, Arriba.GetComponent<RectTransform>().rect.height * abriendo, 0);
            Abajo.GetComponent<RectTransform>().localPosition = new Vector3(0, -Abajo.GetComponent<RectTransform>().rect.height * abriendo, 0);
        }

        if (sueno >= 100)
        {
            // The penalty and clock jump run before reiniciar zeroes sueno, so this block fires
            // once per full meter.
            Cabezadita();
            GameObject.Find("EsceneControl").GetComponent<EsceneControl>().CronoTotal += 75;
            GetComponent<AudioSource>().clip = despertando;
            GetComponent<AudioSource>().Play();
            reiniciar();
        }

        if(Cogido != null)
        {
            // The held object is re-pinned every frame to the Carguero origin it was parented to
            // in Coger.
            Cogido.transform.localPosition = Vector3.zero;
            if (Input.GetButtonUp("Fire1"))
                soltar();
        }

        RaycastHit hit;
        if (Physics.Raycast (Camara.transform.position, Camara.transform.forward, out hit, 2f))
        {
            // Only layer 30 objects show their name in Informacion and react to Fire1.
            if(hit.collider.gameObject.layer == 30)
            {
                Informacion.text = hit.collider.gameObject.name;
                if(Input.GetButtonUp("Fire1"))
                {
                    if(hit.collider.gameObject.tag == "cogible")
                    {
                        // The previous object is released first, so it gets gravity back and is
                        // unparented before Cogido is replaced.
                        soltar();
                        Cogido = hit.collider.gameObject;
                        Coger();
                    }
                    if (hit.collider.gameObject.tag == "Pulsador")
                    {
                        hit.collider.gameObject.GetComponent<Pulsador>().pulsado = true;
                    }
                    // Matched by name, this object empties the meter and is destroyed, so each one
                    // works only once.
                    if (hit.collider.gameObject.name == "TOMAR PASTILLAS")
                    {
                        sueno = 0f;
                        Destroy(hit.collider.gameObject);
                        GetComponent<AudioSource>().clip = TomarPastis;
                        GetComponent<AudioSource>().Play();
                    }
                }
            }
            else
            {
                Informacion.text = "";
            }
        }
        else
        {
            Informacion.text = "";
        }

        // Forcing y to 0 every frame keeps the player on a flat plane.
        transform.position = new Vector3(transform.position.x, 0, transform.position.z);
    }
    void FixedUpdate()
    {
        if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Horizontal") != 0)
        {
            // Movement is in local space at VelMov units per second along each axis.
            transform.Translate(Input.GetAxis("Horizontal") * Time.deltaTime * VelMov, 0, Input.GetAxis("Vertical") * Time.deltaTime * VelMov);
        }

        if(Input.GetAxis("Mouse X") !=0)
        {
            // Mouse X yaws the whole body. Mouse Y pitches only the camera, and the pitch is
            // negated so moving the mouse up looks up.
            transform.localEulerAngles += new Vector3(0, Input.GetAxis("Mouse X") * VelRot * Time.deltaTime, 0);
        }
        if (Input.GetAxis("Mouse Y") != 0)
        {
            CameraXRot += Input.GetAxis("Mouse Y") * VelRot * Time.deltaTime;
            CameraXRot = Mathf.Clamp(CameraXRot, Min, Max);
            Camara.transform.localEulerAngles = new Vector3(-CameraXRot, 0, 0);
        }
    }

    /// <summary>
    /// Used at Start and after each nap to zero the meter and open both lids fully.
    /// </summary>
    private void reiniciar()
    {
        sueno = 0f;
        Arriba.GetComponent<RectTransform>().localPosition = new Vector3(0, Arriba.GetComponent<RectTransform>().rect.height, 0);
        Abajo.GetComponent<RectTransform>().localPosition = new Vector3(0, -Abajo.GetComponent<RectTransform>().rect.height, 0);
    }

    //Cogibles
    public void soltar()
    {
        // Does nothing when nothing is held.
        if(Cogido != null)
        {
            Cogido.GetComponent<Rigidbody>().useGravity = true;
            Cogido.transform.parent = null;
            Cogido = null;
        }
    }
    /// <summary>
    /// Expects Cogido to be set and to carry a Rigidbody. It disables gravity, zeros velocity, and
    /// parents the object to Carguero with a zero local pose.
    /// </summary>
    private void Coger()
    {
        Cogido.GetComponent<Rigidbody>().useGravity = false;
        Cogido.GetComponent<Rigidbody>().velocity = Vector3.zero;
        Cogido.transform.parent = Carguero.transform;
        Cogido.transform.localPosition = Vector3.zero;
        Cogido.transform.localEulerAngles = Vector3.zero;

        // If the object taken is the one sitting in the Consumidor, that slot is cleared and
        // luces(false) runs, which reports fault 0 and switches to emergency lighting.
        if(GameObject.Find("Consumidor").GetComponent<PuzzleEnergia>().lleno == Cogido)
        {
            GameObject.Find("Consumidor").GetComponent<PuzzleEnergia>().lleno = null;
            GameObject.Find("Consumidor").GetComponent<PuzzleEnergia>().luces(false);
        }
    }
    void Cabezadita()
    {
        // Truncating a float from [0, 4.99] gives 0–4; 4 is slightly less likely because its span
        // is only 0.99 wide.
        int rand = (int)Random.Range(0, 4.99f);
        Debug.Log(rand);
        if (rand == 0)
        {
            GameObject.Find("Consumidor").GetComponent<PuzzleEnergia>().cabezadita();
        }
        if (rand == 1)
        {
            GameObject.Find("Caldera").GetComponent<Caldera>().cabezadita();
        }
        if (rand == 2)
        {
            GameObject.Find("Pis_B").GetComponent<Liquido>().cabezadita();
        }
        if (rand == 3)
        {
            GameObject.Find("ConsolaJuegos").GetComponent<ConsolaJuegos>().cabezadita();
        }
        if (rand == 4)
        {
            GameObject.Find("baseSalto").GetComponent<ConsolaSalto>().cabezadita();
        }
    } //Ponerse a dormir
}
