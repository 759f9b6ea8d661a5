// Plain stand-in for the Unity engine (not Unity's code): the components that the scripts use.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copiar()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool iniciado;

        public void StartCoroutine(IEnumerator routine)
        {
            Motor.Empezar(this, routine);
        }

        internal override Component Copiar()
        {
            MonoBehaviour copia = (MonoBehaviour)base.Copiar();
            copia.iniciado = false;
            return copia;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float segundos;

        public WaitForSeconds(float seconds)
        {
            segundos = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;
        internal Transform padre;
        internal List<Transform> hijos = new List<Transform>();

        Quaternion localRotation => Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z);

        public Vector3 position
        {
            get { return padre == null ? localPosition : padre.position + padre.rotation * localPosition; }
            set { localPosition = padre == null ? value : Quaternion.Inverse(padre.rotation) * (value - padre.position); }
        }

        public Quaternion rotation
        {
            get { return padre == null ? localRotation : padre.rotation * localRotation; }
            set { localEulerAngles = (padre == null ? value : Quaternion.Inverse(padre.rotation) * value).eulerAngles; }
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public Transform parent
        {
            get { return padre; }
            set
            {
                Vector3 posicion = position;
                Quaternion giro = rotation;
                padre?.hijos.Remove(this);
                padre = value;
                value?.hijos.Add(this);
                position = posicion;
                rotation = giro;
            }
        }

        public Transform Find(string n)
        {
            // Only direct children whose name matches exactly are searched. Unity's Transform.Find
            // also accepts a slash-separated path to a deeper descendant.
            return hijos.Find(hijo => hijo.gameObject.name == n);
        }

        public Transform GetChild(int index)
        {
            return hijos[index];
        }

        public void Translate(float x, float y, float z)
        {
            position += rotation * new Vector3(x, y, z);
        }

        internal override Component Copiar()
        {
            Transform copia = (Transform)base.Copiar();
            copia.hijos = new List<Transform>();
            return copia;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Here rect is a writable field, and Escenas sets it. In Unity, RectTransform.rect is a
        /// read-only property computed from the anchors and size.
        /// </summary>
        public Rect rect;
    }

    // A box centred on its object's world position, the size of its localScale.
    public class Collider : Component
    {
        public bool isTrigger;

        internal Vector3 Minimo => transform.position - Medio;
        internal Vector3 Maximo => transform.position + Medio;
        Vector3 Medio => new Vector3(System.Math.Abs(transform.localScale.x), System.Math.Abs(transform.localScale.y), System.Math.Abs(transform.localScale.z)) * 0.5f;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;
    }

    public class Renderer : Component
    {
        public Material[] materials = new Material[0];

        internal override Component Copiar()
        {
            Renderer copia = (Renderer)base.Copiar();
            copia.materials = System.Array.ConvertAll(materials, m => new Material(m));
            return copia;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colores = new Dictionary<string, Color>();

        public Material(string name)
        {
            this.name = name;
        }

        public Material(Material source)
        {
            name = source.name;
            colores = new Dictionary<string, Color>(source.colores);
        }

        public void SetColor(string name, Color value)
        {
            colores[name] = value;
        }
    }

    public class Light : Behaviour
    {
        public float spotAngle = 30;
    }

    // Plays no sound: it keeps the clip and how many times it was played.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public int vecesReproducido;

        public void Play()
        {
            vecesReproducido++;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }
}
