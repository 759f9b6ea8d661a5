/*
 * Turns one line of text into one action on the engine and writes the replies to a TextWriter.
 * Constructing it registers the scene builders, so it must exist before Empezar loads a scene.
 * Ejecutar splits the verb from the rest of the line: waits run frames, clicks invoke a public
 * method found by reflection, button and axis commands go to Input, "mirar" places the player in
 * front of an object and "ver" prints one. After each frame it runs, it prints the scene name if
 * it has changed since the last one printed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Anfitrion
{
    // The typed commands: what a player does with the mouse, the keys and the UI buttons.
    public class Ordenes
    {
        readonly TextWriter salida;
        /// <summary>
        /// This is the last scene name printed. It starts null, so the first Avisar always prints.
        /// </summary>
        string escenaVista;

        public Ordenes(TextWriter salida)
        {
            this.salida = salida;
            Escenas.Registrar();
        }

        public void Empezar(string escena)
        {
            Motor.Cargar(escena);
            Avisar();
        }

        public void Ejecutar(string linea)
        {
            // The line is split at the first space only. For example, "eje Mouse X 0.5" gives the
            // rest "Mouse X 0.5", corte falls at its last space, the axis is "Mouse X" and the
            // value is 0.5, so axis names may contain spaces. Verbs are case-sensitive.
            string[] partes = linea.Trim().Split(' ', 2);
            string resto = partes.Length > 1 ? partes[1].Trim() : "";
            int corte = resto.LastIndexOf(' ');
            if (partes[0] == "esperar" && float.TryParse(resto, NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos))
            {
                // Frames are seconds / 0.02, rounded to even. "esperar 1" runs 50 frames, "esperar
                // 0.01" rounds 0.5 to 0 and runs none, and a negative time runs none.
                for (int i = (int)Math.Round(segundos / Motor.Paso); i > 0; i--)
                    Fotograma();
            }
            else if (partes[0] == "clic" && resto != "")
            {
                Clic(resto);
            }
            else if (partes[0] == "boton" && resto != "")
            {
                Input.SoltarBoton(resto);
                Fotograma();
            }
            else if (partes[0] == "eje" && corte > 0 && float.TryParse(resto.Substring(corte + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float valor))
            {
                // No frame runs here; the value is used by the next frame that some other command
                // runs.
                Input.FijarEje(resto.Substring(0, corte).Trim(), valor);
            }
            else if ((partes[0] == "mirar" || partes[0] == "ver") && resto != "")
            {
                GameObject objeto = Buscar(resto);
                // For "ver", jugador is the object itself, so only that object's lookup can fail.
                // A missing name has already been reported by Buscar.
                GameObject jugador = partes[0] == "mirar" ? Buscar("Player") : objeto;
                if (objeto != null && jugador != null)
                {
                    if (partes[0] == "mirar")
                        Mirar(jugador.transform, objeto.transform);
                    else
                        Ver(objeto);
                }
            }
            else if (partes[0] != "")
            {
                // A blank line does nothing. A known verb with no argument, or with an unparsable
                // number, also ends up here.
                salida.WriteLine("orden desconocida: " + linea.Trim());
            }
        }

        void Fotograma()
        {
            // A scene change requested during the frame is loaded at its end, so Avisar reports
            // the new scene at once.
            Motor.Fotograma();
            Avisar();
        }

        void Avisar()
        {
            if (Motor.Escena != escenaVista)
            {
                escenaVista = Motor.Escena;
                salida.WriteLine("escena: " + escenaVista);
            }
        }

        GameObject Buscar(string nombre)
        {
            // This searches inactive objects too and takes the first in creation order, whereas
            // GameObject.Find skips inactive ones.
            GameObject objeto = Motor.Objetos.FirstOrDefault(o => o.name == nombre);
            if (objeto == null)
                salida.WriteLine("no existe el objeto: " + nombre);
            return objeto;
        }

        // As a Unity Button's OnClick: the public method of that name on the scene's script that has it.
        void Clic(string metodo)
        {
            // Only public, parameterless methods declared on the script's own type count. The
            // first match, in object order and then in component order, is invoked whether or not
            // the script is enabled, and one frame follows it.
            foreach (GameObject objeto in Motor.Objetos.Where(o => o.activeInHierarchy).ToArray())
            {
                foreach (MonoBehaviour guion in objeto.GetComponents<MonoBehaviour>())
                {
                    MethodInfo accion = guion.GetType().GetMethod(metodo, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                    if (accion != null)
                    {
                        accion.Invoke(guion, null);
                        Fotograma();
                        return;
                    }
                }
            }
            salida.WriteLine("ningun boton llama a: " + metodo);
        }

        // Stands the player 1 m in front of the object, turned to it, the camera aimed at its centre.
        void Mirar(Transform jugador, Transform objeto)
        {
            // For example, an object at (3, 1, 0) facing +z gives fx = 0 and fz = 1. The player
            // goes to (3, 0, 1) with a yaw of atan2(0, -1) = 180°, facing back toward the object.
            // The player's y is always set to 0.
            Vector3 centro = objeto.position, frente = objeto.forward;
            double largo = Math.Sqrt(frente.x * frente.x + frente.z * frente.z);
            double fx = frente.x / largo, fz = frente.z / largo;
            jugador.position = new Vector3((float)(centro.x + fx), 0, (float)(centro.z + fz));
            jugador.localEulerAngles = new Vector3(0, (float)(Math.Atan2(-fx, -fz) * 180 / Math.PI), 0);
            Transform camara = jugador.Find("Main Camera");
            // The pitch uses the horizontal distance of 1. With the camera at y 1.6 and the centre
            // at y 1, it is -atan2(-0.6, 1), about 31°, a positive x that tilts the view down.
            camara.localEulerAngles = new Vector3((float)(-Math.Atan2(centro.y - camara.position.y, 1) * 180 / Math.PI), 0, 0);
            Fotograma();
        }

        void Ver(GameObject objeto)
        {
            // Only public fields are listed, so the world position is printed here, and Transform
            // appears with its localPosition, localEulerAngles and localScale fields.
            salida.WriteLine(objeto.name + ": " + (objeto.activeSelf ? "activo" : "inactivo") + ", position " + objeto.transform.position);
            foreach (Component componente in objeto.GetComponents<Component>())
            {
                FieldInfo[] campos = componente.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
                salida.WriteLine("  " + componente.GetType().Name + ": " + string.Join(", ", campos.Select(c => c.Name + "=" + Valor(c.GetValue(componente)))));
            }
        }

        static string Valor(object valor)
        {
            // The overloaded == treats a destroyed object as null, so it prints "null" and not its
            // name. Arrays are printed element by element, recursively.
            if (valor is UnityEngine.Object objeto)
                return objeto == null ? "null" : objeto.name;
            if (valor is Array lista)
                return "[" + string.Join(", ", lista.Cast<object>().Select(Valor)) + "]";
            return valor == null ? "null" : string.Format(CultureInfo.InvariantCulture, "{0}", valor);
        }
    }
}
