// Plain stand-in for the Unity engine (not Unity's code): values, input, time and physics queries.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    // Euler angles in degrees, applied as Unity does: z, then x, then y.
    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return Eje(0, 1, 0, y) * Eje(1, 0, 0, x) * Eje(0, 0, 1, z);
        }

        static Quaternion Eje(float ex, float ey, float ez, float grados)
        {
            double medio = grados * Math.PI / 360;
            float s = (float)Math.Sin(medio);
            return new Quaternion(ex * s, ey * s, ez * s, (float)Math.Cos(medio));
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }

        public Vector3 eulerAngles
        {
            get
            {
                double sx = Math.Clamp(-2 * (y * z - w * x), -1, 1);
                double ax = Math.Asin(sx);
                double ay = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                double az = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Grados(ax), Grados(ay), Grados(az));
            }
        }

        static float Grados(double radianes)
        {
            return (float)((radianes * 180 / Math.PI + 360) % 360);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    public class Gradient
    {
        /// <summary>
        /// This stub's gradient starts with no keys, so Evaluate reaches colorKeys[-1] and throws
        /// IndexOutOfRangeException; a new Unity Gradient starts with white keys at both ends.
        /// </summary>
        public GradientColorKey[] colorKeys = new GradientColorKey[0];

        public Color Evaluate(float time)
        {
            time = Mathf.Clamp(time, 0, 1);
            for (int i = 1; i < colorKeys.Length; i++)
            {
                GradientColorKey antes = colorKeys[i - 1], despues = colorKeys[i];
                if (time <= despues.time)
                {
                    float t = despues.time > antes.time ? (time - antes.time) / (despues.time - antes.time) : 1;
                    // Alpha is blended from the color keys in this stub; Unity ignores the alpha
                    // of color keys and takes alpha from the gradient's separate alpha keys.
                    return new Color(Mathf.Lerp(antes.color.r, despues.color.r, t), Mathf.Lerp(antes.color.g, despues.color.g, t),
                        Mathf.Lerp(antes.color.b, despues.color.b, t), Mathf.Lerp(antes.color.a, despues.color.a, t));
                }
            }
            return colorKeys[colorKeys.Length - 1].color;
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
        public static float Clamp(float value, float min, float max) => Math.Min(Math.Max(value, min), max);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random azar = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => azar.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)azar.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    // The host releases buttons for one frame and holds axes at a value.
    public static class Input
    {
        static readonly HashSet<string> soltados = new HashSet<string>();
        static readonly Dictionary<string, float> ejes = new Dictionary<string, float>();

        /// <summary>
        /// Buttons never released and axes never set give false and 0 in this stub, unlike Unity,
        /// which throws an ArgumentException for a button or axis name not defined in the Input
        /// Manager.
        /// </summary>
        public static bool GetButtonUp(string buttonName) => soltados.Contains(buttonName);
        public static float GetAxis(string axisName) => ejes.TryGetValue(axisName, out float valor) ? valor : 0;

        public static void SoltarBoton(string nombre) => soltados.Add(nombre);
        public static void FijarEje(string nombre, float valor) => ejes[nombre] = valor;
        internal static void Olvidar() => soltados.Clear();
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        // The nearest non-trigger box the ray enters within maxDistance; a box holding the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float cerca = maxDistance;
            foreach (Collider caja in Motor.Cajas())
            {
                // Trigger colliders are always skipped in this stub, whereas Unity's Raycast with
                // default settings also hits triggers, since Physics.queriesHitTriggers is true by
                // default.
                if (caja.isTrigger)
                    continue;
                Vector3 min = caja.Minimo, max = caja.Maximo;
                float entrada = float.NegativeInfinity, salida = float.PositiveInfinity;
                Tramo(origin.x, direction.x, min.x, max.x, ref entrada, ref salida);
                Tramo(origin.y, direction.y, min.y, max.y, ref entrada, ref salida);
                Tramo(origin.z, direction.z, min.z, max.z, ref entrada, ref salida);
                if (entrada > 0 && entrada <= salida && entrada <= cerca)
                {
                    cerca = entrada;
                    hitInfo.collider = caja;
                }
            }
            return hitInfo.collider != null;
        }

        // Narrows the stretch of the ray that lies between min and max along one axis.
        static void Tramo(float origen, float direccion, float min, float max, ref float entrada, ref float salida)
        {
            float t1 = (min - origen) / direccion, t2 = (max - origen) / direccion;
            if (float.IsNaN(t1) || float.IsNaN(t2))
                t1 = t2 = float.NegativeInfinity;
            entrada = Math.Max(entrada, Math.Min(t1, t2));
            salida = Math.Min(salida, Math.Max(t1, t2));
        }
    }
}
