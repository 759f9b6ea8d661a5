// Plain stand-in for the Unity engine (not Unity's code): the frame loop and the scene registry that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Motor
    {
        public const float Paso = 0.02f;
        public static string Escena { get; private set; }
        public static IReadOnlyList<GameObject> Objetos => objetos;
        internal static string escenaPedida;
        internal static readonly List<GameObject> objetos = new List<GameObject>();
        static readonly Dictionary<string, Action> constructores = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> mensajes = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Rutina> rutinas = new List<Rutina>();
        static HashSet<(Collider, Collider)> contactos = new HashSet<(Collider, Collider)>();

        class Rutina
        {
            public MonoBehaviour dueno;
            public IEnumerator pasos;
            public float espera;
        }

        public static void Registrar(string escena, Action constructor)
        {
            constructores[escena] = constructor;
        }

        public static void Cargar(string escena)
        {
            foreach (GameObject objeto in objetos)
                objeto.destruido = true;
            objetos.Clear();
            rutinas.Clear();
            contactos.Clear();
            escenaPedida = null;
            Escena = escena;
            constructores[escena]();
        }

        // Takes an object and its children out of the scene, as an asset that Instantiate copies.
        public static void SacarDeEscena(GameObject objeto)
        {
            objetos.Remove(objeto);
            foreach (Transform hijo in objeto.transform.hijos)
                SacarDeEscena(hijo.gameObject);
        }

        public static void Fotograma()
        {
            Time.deltaTime = Paso;
            List<MonoBehaviour> guiones = new List<MonoBehaviour>();
            foreach (GameObject objeto in objetos)
            {
                foreach (Component componente in objeto.componentes)
                {
                    if (componente is MonoBehaviour guion && Activo(guion))
                        guiones.Add(guion);
                }
            }
            foreach (MonoBehaviour guion in guiones)
            {
                if (!guion.iniciado && Activo(guion))
                {
                    guion.iniciado = true;
                    Enviar(guion, "Start");
                }
            }
            // Update and then FixedUpdate each run exactly once per frame. Unity runs FixedUpdate
            // on its own fixed timestep, zero or several times per frame, before Update.
            foreach (string mensaje in new[] { "Update", "FixedUpdate" })
            {
                foreach (MonoBehaviour guion in guiones)
                {
                    if (guion.iniciado && Activo(guion))
                        Enviar(guion, mensaje);
                }
            }
            foreach (Rutina rutina in rutinas.ToArray())
            {
                // A coroutine is dropped when its owner script is disabled, and also when its
                // object is inactive or destroyed. Unity keeps coroutines running on a disabled
                // MonoBehaviour and stops them only when the object is deactivated or destroyed.
                if (!Activo(rutina.dueno))
                    rutinas.Remove(rutina);
                else if ((rutina.espera -= Paso) <= 0)
                    Seguir(rutina);
            }
            Contactos();
            Input.Olvidar();
            if (escenaPedida != null)
                Cargar(escenaPedida);
        }

        internal static void Empezar(MonoBehaviour dueno, IEnumerator pasos)
        {
            Rutina rutina = new Rutina { dueno = dueno, pasos = pasos };
            rutinas.Add(rutina);
            Seguir(rutina);
        }

        static void Seguir(Rutina rutina)
        {
            if (rutina.pasos.MoveNext())
                rutina.espera = (rutina.pasos.Current as WaitForSeconds)?.segundos ?? 0;
            else
                rutinas.Remove(rutina);
        }

        internal static List<Collider> Cajas()
        {
            List<Collider> cajas = new List<Collider>();
            foreach (GameObject objeto in objetos)
            {
                Collider caja = objeto.GetComponent<Collider>();
                if (caja != null && objeto.activeInHierarchy)
                    cajas.Add(caja);
            }
            return cajas;
        }

        // Sends OnTriggerEnter and OnTriggerExit to both objects when a trigger box starts or stops overlapping another.
        static void Contactos()
        {
            List<Collider> cajas = Cajas();
            HashSet<(Collider, Collider)> ahora = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cajas.Count; i++)
            {
                for (int j = i + 1; j < cajas.Count; j++)
                {
                    Collider a = cajas[i], b = cajas[j];
                    // A pair needs only one trigger and no Rigidbody. Unity sends trigger messages
                    // only when at least one of the two colliders has a Rigidbody.
                    if ((a.isTrigger || b.isTrigger) && Vivo(a) && Vivo(b) && Solapan(a, b))
                    {
                        ahora.Add((a, b));
                        if (!contactos.Contains((a, b)))
                            Avisar(a, b, "OnTriggerEnter");
                    }
                }
            }
            foreach ((Collider a, Collider b) in contactos)
            {
                if (!ahora.Contains((a, b)) && Vivo(a) && Vivo(b))
                    Avisar(a, b, "OnTriggerExit");
            }
            contactos = ahora;
        }

        static bool Solapan(Collider a, Collider b)
        {
            Vector3 minA = a.Minimo, maxA = a.Maximo, minB = b.Minimo, maxB = b.Maximo;
            return minA.x < maxB.x && minB.x < maxA.x && minA.y < maxB.y && minB.y < maxA.y && minA.z < maxB.z && minB.z < maxA.z;
        }

        static void Avisar(Collider a, Collider b, string mensaje)
        {
            foreach (Component componente in a.gameObject.componentes.ToArray())
            {
                if (componente is MonoBehaviour guion)
                    Enviar(guion, mensaje, b);
            }
            foreach (Component componente in b.gameObject.componentes.ToArray())
            {
                if (componente is MonoBehaviour guion)
                    Enviar(guion, mensaje, a);
            }
        }

        static bool Vivo(Collider caja)
        {
            return !caja.gameObject.destruido && caja.gameObject.activeInHierarchy;
        }

        static bool Activo(MonoBehaviour guion)
        {
            return !guion.gameObject.destruido && guion.gameObject.activeInHierarchy && guion.enabled;
        }

        // Messages go by name, private ones too, as Unity sends them; an exception is logged and the frame goes on.
        static void Enviar(MonoBehaviour guion, string mensaje, params object[] argumentos)
        {
            Type tipo = guion.GetType();
            if (!mensajes.TryGetValue((tipo, mensaje), out MethodInfo metodo))
                mensajes[(tipo, mensaje)] = metodo = tipo.GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                metodo?.Invoke(guion, BindingFlags.DoNotWrapExceptions, null, argumentos, null);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }
    }
}
