/*
 * Builds each scene in code by creating GameObjects and wiring their public fields, then registers
 * the four builders with Motor under scene names that Motor.Cargar looks up. A GameObject joins
 * Motor's object list when it is constructed, so creation order is the order in which their
 * scripts get Start and Update. The helpers build on one another: a plain object at a local
 * position under an optional parent, then a box with a Collider sized by its scale, then a
 * pressable box, then a panel of nine pressables paired with a row of lights. Registrar must run
 * before any scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Anfitrion
{
    // The four scenes built in code: the objects that the scripts look up or are handed, with no art.
    // Everything faces +z along one wall, so that "mirar" stands the player in front of one object at a time.
    public static class Escenas
    {
        /// <summary>
        /// Each name is the key that Motor.Cargar indexes with, so loading a name not registered
        /// here throws KeyNotFoundException from the dictionary. Registering a name twice keeps
        /// only the last builder.
        /// </summary>
        public static void Registrar()
        {
            Motor.Registrar("Menu", Menu);
            Motor.Registrar("SampleScene", Juego);
            Motor.Registrar("Fin1", Fin1);
            Motor.Registrar("FinGato", FinGato);
        }

        static void Menu()
        {
            MenuBotones menu = new GameObject("MenuBotones").AddComponent<MenuBotones>();
            // The three screens start inactive, so Motor gives them no Start or Update until they
            // are activated.
            menu.Pantallas = new[] { Objeto("Controles", false), Objeto("Ambientacion", false), Objeto("Creditos", false) };
            // An alfa of 1 gives an opaque black image. The fade images in the other scenes start
            // the same way.
            Imagen("FadeImage", 1);
        }

        static void Fin1()
        {
            GameObject fin = new GameObject("GAMEOVER");
            fin.AddComponent<AudioSource>().clip = new AudioClip("Fin");
            fin.AddComponent<GAMEOVER>().FADEImage = Imagen("FadeImage", 1);
        }

        static void FinGato()
        {
            GAtoFin gato = new GameObject("GAtoFin").AddComponent<GAtoFin>();
            gato.FADEImage = Imagen("FadeImage", 1);
            // Congrat is white with alpha 0, so it starts invisible.
            gato.Congrat = new GameObject("Congrat", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
            gato.Congrat.color = new Color(1, 1, 1, 0);
            // The camera in this scene is a bare object with only a Transform.
            gato.Camara = new GameObject("Main Camera");
            gato.Spot = new GameObject("Spot Light").AddComponent<Light>();
            gato.Spot.spotAngle = 80;
        }

        static void Juego()
        {
            // The player first, so that what it presses sees "pulsado" in the same frame.
            GameObject jugador = Objeto("Player", true, new Vector3(0, 0, 3));
            // The camera is a direct child of the player named exactly "Main Camera", 1.6 up in
            // local space. Ordenes.Mirar reaches it with Transform.Find, which searches only
            // direct children by name, so renaming it or nesting it deeper breaks "mirar".
            GameObject camara = Objeto("Main Camera", true, new Vector3(0, 1.6f, 0), jugador);
            Player player = jugador.AddComponent<Player>();
            player.VelMov = 2;
            player.VelRot = 90;
            jugador.AddComponent<AudioSource>();
            player.TomarPastis = new AudioClip("Pastillas");
            player.Beber = new AudioClip("Beber");
            player.despertando = new AudioClip("Despertando");
            player.Arriba = Imagen("Arriba", 1);
            player.Abajo = Imagen("Abajo", 1);
            // GetComponent<RectTransform> finds this component because Imagen passed
            // typeof(RectTransform), which makes the object's transform a RectTransform.
            player.Arriba.GetComponent<RectTransform>().rect = new Rect(0, 0, 1920, 540);
            player.Abajo.GetComponent<RectTransform>().rect = new Rect(0, 0, 1920, 540);
            player.Informacion = Texto("Informacion");
            // Carguero hangs from the camera. Its world position is the camera's position plus the
            // camera's rotation applied to (0.4, -0.3, 0.8), so it follows every turn of the
            // player and the camera.
            player.Carguero = Objeto("Carguero", true, new Vector3(0.4f, -0.3f, 0.8f), camara);

            GameObject estatus = Objeto("Estatus", true);
            estatus.AddComponent<AudioSource>().clip = new AudioClip("Alarma");
            EsceneControl control = Objeto("EsceneControl", true).AddComponent<EsceneControl>();
            control.CronoTotalText = Texto("Reloj");
            control.Estatus = new GameObject[3];
            // Estatus[i] holds icon i + 1. The icons sit at local x 0, 1 and 2 under Estatus.
            for (int i = 0; i < 3; i++)
                control.Estatus[i] = Objeto("Icono " + (i + 1), true, new Vector3(i, 0, 0), estatus);
            control.FADEImage = Imagen("FadeImage", 1);
            control.FinalBueno = new AudioClip("Final bueno");

            // Energy: the dispenser, the template ball outside the scene, the consumer and the recycler.
            GeneradorDeEnergia generador = Pulsable("PULSADORBOLAS", 0).AddComponent<GeneradorDeEnergia>();
            // The outlet has no parent, so (0.5, 0.6, 0.3) is its world position. The button that
            // owns it stands at (0, 1, 0).
            generador.Generador = Objeto("SALIDA DE BOLAS", true, new Vector3(0.5f, 0.6f, 0.3f));
            // The template is a 0.2 m non-trigger box at the origin. It is given its Rigidbody and
            // Renderer before SacarDeEscena, so that every copy carries them.
            generador.Pelota = Caja("Pelota", new Vector3(0, 0, 0), 0.2f, false);
            generador.Pelota.layer = 30;
            generador.Pelota.tag = "cogible";
            generador.Pelota.AddComponent<Rigidbody>();
            generador.Pelota.AddComponent<Renderer>().materials = new[] { new Material("Energia") };
            // Once it is out of Motor's list, the template gets no frames and no trigger contacts,
            // yet it stays whole for Instantiate. Each copy re-enters the list with its own new
            // Material objects, so recolouring one ball leaves the other balls and the template
            // unchanged.
            Motor.SacarDeEscena(generador.Pelota);
            // This is a 1.2 m trigger box centred at (3, 1, 0). A 0.2 m ball touches it when its
            // centre is less than 0.6 + 0.1 = 0.7 from that point on every axis, and
            // OnTriggerEnter then goes to both objects.
            PuzzleEnergia energia = Caja("Consumidor", new Vector3(3, 1, 0), 1.2f, true).AddComponent<PuzzleEnergia>();
            energia.Consumo = new Gradient();
            // The colour keys run from opaque red at time 0 to opaque green at time 1.
            energia.Consumo.colorKeys = new[] { new GradientColorKey(new Color(1, 0, 0, 1), 0), new GradientColorKey(new Color(0, 1, 0, 1), 1) };
            energia.tiempoDePuzzle = 90;
            energia.Fluo = new[] { Luz("Fluo 1"), Luz("Fluo 2") };
            energia.Emergencia = new[] { Luz("Emergencia 1"), Luz("Emergencia 2") };
            // The recycler is the same kind of 1.2 m trigger box, 3 m further along x.
            Caja("Reciclador", new Vector3(6, 1, 0), 1.2f, true).AddComponent<Destruction>();

            // Access code: the 9 code lights and a panel with 9 switches for each puzzle.
            GameObject solicitar = Pulsable("SOLICITAR CODIGO", 9);
            Solicitar codigo = solicitar.AddComponent<Solicitar>();
            // Fila puts the nine CODIGO lights, all inactive, at x 7.8 to 10.2 in steps of 0.3 and
            // y 1.7, centred on the button at x 9.
            codigo.Codificador = Fila("CODIGO", 9);
            codigo.reloj = Texto("Reloj codigo");
            // All four panels get the SOLICITAR CODIGO object as their Codificador. Their x values
            // of 13, 17, 21 and 25 leave 4 m between the centres of panels whose switch rows each
            // span 2.4 m.
            GameObject panelJuego = Panel("COMPO COD JUEGO", 13, solicitar);
            GameObject panelCaldera = Panel("COMPO COD CALDERA", 17, solicitar);
            GameObject panelPis = Panel("COMPO COD PIS", 21, solicitar);
            GameObject panelSalto = Panel("COMPO COD SALTO", 25, solicitar);

            // Boiler: two levers that carry the one Flecha.
            GameObject calderaObjeto = Objeto("Caldera", true, new Vector3(29, 1, 0));
            calderaObjeto.AddComponent<AudioSource>();
            Caldera caldera = calderaObjeto.AddComponent<Caldera>();
            caldera.Palanca = 2;
            // The needle and both bulbs are children of the boiler at x 29, so their positions are
            // offsets from it.
            caldera.Aguja = Objeto("Aguja", true, new Vector3(0, 0.5f, 0), calderaObjeto);
            caldera.Bombilla = new[] { Objeto("Bombilla calor", true, new Vector3(-0.5f, 1, 0), calderaObjeto), Objeto("Bombilla frio", true, new Vector3(0.5f, 1, 0), calderaObjeto) };
            GameObject flecha = Objeto("Flecha", true, new Vector3(31, 1.5f, 0));
            string[] palancas = { "COMPENSAR FRIO", "COMPENSAR CALOR" };
            for (int i = 0; i < 2; i++)
            {
                // Lever 0 is COMPENSAR FRIO at x 30.5 with valorAPasar 0, and lever 1 is COMPENSAR
                // CALOR at x 31.5 with valorAPasar 1. Both are handed the same Flecha, the
                // boiler's GameObject rather than its Caldera component, and the boiler panel.
                Compensador compensador = Pulsable(palancas[i], 30.5f + i).AddComponent<Compensador>();
                compensador.valorAPasar = i;
                compensador.Comprobador = panelCaldera;
                compensador.Caldera = calderaObjeto;
                compensador.Flecha = flecha;
            }

            // Waste tank and its three valves.
            GameObject pisObjeto = Objeto("Pis_B", true, new Vector3(35, 1, 0));
            Liquido liquido = pisObjeto.AddComponent<Liquido>();
            liquido.Pis = Objeto("Pis", true, new Vector3(0, 0, 0), pisObjeto);
            liquido.Bombilla = Objeto("Bombilla pis", true, new Vector3(0, 1, 0), pisObjeto);
            for (int i = 0; i < 3; i++)
            {
                // The valves VALVULA 1 to 3 stand at x 36, 37 and 38 with indices 0 to 2. All
                // three share the one Liquido component and the waste panel.
                ValvulasLiquido valvula = Pulsable("VALVULA " + (i + 1), 36 + i).AddComponent<ValvulasLiquido>();
                valvula.valvula = i;
                valvula.Tubo = liquido;
                valvula.Comprobador = panelPis;
            }

            // Games console: six buttons, each with its green light as child 0.
            GameObject consolaObjeto = Objeto("ConsolaJuegos", true, new Vector3(41, 1, 0));
            ConsolaJuegos consola = consolaObjeto.AddComponent<ConsolaJuegos>();
            consola.bombilla = Objeto("Bombilla juegos", true, new Vector3(0, 1, 0), consolaObjeto);
            consola.LucesVerdes = new GameObject[6];
            for (int i = 0; i < 6; i++)
            {
                GameObject boton = Pulsable("JUEGO " + (i + 1), 42 + i);
                boton.AddComponent<Pulsadores>();
                // Pulsable adds no children, so this light is the button's first child and
                // GetChild(0) returns it. It sits 0.3 above the button, in the button's space.
                consola.LucesVerdes[i] = Objeto("Luz juego " + (i + 1), true, new Vector3(0, 0.3f, 0), boton);
            }

            // Jump console: the safe zone and the indicator on one bar, whose local x runs from -1.39 to 0.
            GameObject baseSalto = Objeto("baseSalto", true, new Vector3(50, 0, 0));
            baseSalto.AddComponent<AudioSource>();
            ConsolaSalto salto = baseSalto.AddComponent<ConsolaSalto>();
            salto.Codificador = panelSalto;
            salto.Bombilla = Objeto("Bombilla salto", true, new Vector3(0, 2, 0), baseSalto);
            // Barra sits at (0.7, 1.2, 0) under baseSalto, which puts it at world x 50.7. Seguro
            // and Indicador are placed in Barra's local space.
            GameObject barra = Objeto("Barra", true, new Vector3(0.7f, 1.2f, 0), baseSalto);
            salto.Seguro = Caja("Seguro", new Vector3(0.5f, 0, 0), 0.2f, true, barra);
            // This overrides the 0.2 cube made by Caja. The collider box uses only the object's
            // own localScale, so Seguro's box is 0.2 wide and 1 high and deep, and Barra's scale
            // is not applied.
            salto.Seguro.transform.localScale = new Vector3(0.2f, 1, 1);
            salto.Seguro.AddComponent<Seguro>();
            // Seguro is a trigger, so this 0.02 box is reported to both objects by OnTriggerEnter
            // and OnTriggerExit. That happens as their x centres come within, or move beyond, 0.01
            // + 0.1 = 0.11 of each other, since both share y and z.
            salto.Indicador = Caja("Indicador", new Vector3(-0.7f, 0, 0), 0.02f, false, barra);
            // EJECUTAR, at x 53, shares Seguro, the jump panel and baseSalto with the console.
            BotonEjecutar ejecutar = Pulsable("EJECUTAR", 53).AddComponent<BotonEjecutar>();
            ejecutar.Seguro = salto.Seguro;
            ejecutar.Codificador = panelSalto;
            ejecutar.Consola = baseSalto;
            ejecutar.Bien = new AudioClip("Bien");
            ejecutar.Mal = new AudioClip("Mal");

            GameObject cafetera = Pulsable("CAFETERA", 56);
            cafetera.AddComponent<Cafetera>().CafeFisico = Objeto("Cafe", true, new Vector3(0, 0, 0), cafetera);
            GameObject radio = Pulsable("RADIO", 58);
            radio.AddComponent<Radio>();
            // Pulsable has already added an AudioSource, so GetComponent returns that one and the
            // radio starts silent.
            radio.GetComponent<AudioSource>().volume = 0;
            // This box is on layer 30 like the pressables, but it keeps the tag "Untagged" and has
            // no Pulsador or AudioSource.
            Caja("TOMAR PASTILLAS", new Vector3(60, 1, 0), 0.2f, false).layer = 30;
        }

        /// <summary>
        /// The GameObject constructor adds the object to the scene being built. The parent is set
        /// first because the parent setter keeps the world position; assigning localPosition
        /// afterwards makes lugar relative to padre. An inactive object also makes its children
        /// inactive in hierarchy.
        /// </summary>
        static GameObject Objeto(string nombre, bool activo, Vector3 lugar = default, GameObject padre = null)
        {
            GameObject objeto = new GameObject(nombre);
            objeto.transform.parent = padre?.transform;
            objeto.transform.localPosition = lugar;
            objeto.SetActive(activo);
            return objeto;
        }

        /// <summary>
        /// lado is the edge of the collider box in world units, because the box uses this object's
        /// localScale and not its parent's.
        /// </summary>
        static GameObject Caja(string nombre, Vector3 lugar, float lado, bool trigger, GameObject padre = null)
        {
            GameObject objeto = Objeto(nombre, true, lugar, padre);
            objeto.transform.localScale = new Vector3(lado, lado, lado);
            objeto.AddComponent<Collider>().isTrigger = trigger;
            return objeto;
        }

        // What can be pressed: layer 30, a Collider, tag "Pulsador", a Pulsador and the AudioSource its script plays.
        static GameObject Pulsable(string nombre, float x, float y = 1)
        {
            // With no parent, x and y are world coordinates on the plane z = 0.
            GameObject objeto = Caja(nombre, new Vector3(x, y, 0), 0.2f, false);
            objeto.layer = 30;
            objeto.tag = "Pulsador";
            objeto.AddComponent<Pulsador>();
            objeto.AddComponent<AudioSource>();
            return objeto;
        }

        /// <summary>
        /// The check button sits at (x, 0.8) below its switches at y 1.3. Switch i gets light i of
        /// the row at y 1.7 as its Pareja and stands at the same x, so for x 13 both columns run
        /// from 11.8 to 14.2.
        /// </summary>
        static GameObject Panel(string nombre, float x, GameObject codificador)
        {
            Comprobar comprobar = Pulsable(nombre, x, 0.8f).AddComponent<Comprobar>();
            comprobar.Codificador = codificador;
            comprobar.ok = new AudioClip("Correcto");
            comprobar.error = new AudioClip("Error");
            comprobar.luces = Fila("LUZ " + nombre, x);
            for (int i = 0; i < 9; i++)
                Pulsable(nombre + " " + (i + 1), x + (i - 4) * 0.3f, 1.3f).AddComponent<encender>().Pareja = comprobar.luces[i];
            // This GameObject, the check button, is what the levers, valves and jump console
            // receive as their panel.
            return comprobar.gameObject;
        }

        static GameObject[] Fila(string nombre, float x)
        {
            GameObject[] luces = new GameObject[9];
            for (int i = 0; i < 9; i++)
                luces[i] = Objeto(nombre + " " + (i + 1), false, new Vector3(x + (i - 4) * 0.3f, 1.7f, 0));
            return luces;
        }

        static Light Luz(string nombre)
        {
            return Objeto(nombre, true).AddComponent<Light>();
        }

        static Image Imagen(string nombre, float alfa)
        {
            Image imagen = new GameObject(nombre, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
            // The image is black with the given alpha. Passing typeof(RectTransform) gives it a
            // RectTransform rather than a plain Transform.
            imagen.color = new Color(0, 0, 0, alfa);
            return imagen;
        }

        static Text Texto(string nombre)
        {
            return new GameObject(nombre, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        }
    }
}
