// Plain stand-in for the Unity engine (not Unity's code): objects of the loaded scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destruido;

        public static void Destroy(Object obj)
        {
            // Destruction here is immediate and applies only to a GameObject; any other Object
            // passed in is ignored. Unity's Destroy also removes components and delays destruction
            // until after the current Update loop.
            if (obj is GameObject objeto)
            {
                objeto.transform.parent = null;
                objeto.Destruir();
            }
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be copied, and the cast throws for any other Object. Unity's
            // Instantiate accepts any Object.
            GameObject copia = ((GameObject)(Object)original).Copiar(null);
            copia.transform.position = position;
            copia.transform.rotation = rotation;
            return (T)(Object)copia;
        }

        static bool Vivo(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destruido;
        }

        public static bool operator ==(Object a, Object b)
        {
            return Vivo(a) || Vivo(b) ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object otro)
        {
            return otro is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }
        internal readonly List<Component> componentes = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Agregar(transform);
            foreach (Type tipo in components)
            {
                if (!typeof(Transform).IsAssignableFrom(tipo))
                    Agregar((Component)Activator.CreateInstance(tipo));
            }
            Motor.objetos.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component componente in componentes)
            {
                if (componente is T buscado)
                    return buscado;
            }
            return default;
        }

        public T[] GetComponents<T>()
        {
            return componentes.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Agregar(new T());
        }

        public static GameObject Find(string name)
        {
            return Motor.objetos.Find(o => o.name == name && o.activeInHierarchy);
        }

        Component Agregar(Component componente)
        {
            componente.gameObject = this;
            componentes.Add(componente);
            return componente;
        }

        internal void Destruir()
        {
            destruido = true;
            Motor.objetos.Remove(this);
            foreach (Transform hijo in transform.hijos)
                hijo.gameObject.Destruir();
        }

        internal GameObject Copiar(Transform padre)
        {
            GameObject copia = new GameObject(name);
            copia.tag = tag;
            copia.layer = layer;
            copia.activeSelf = activeSelf;
            copia.componentes.Clear();
            foreach (Component componente in componentes)
                copia.Agregar(componente.Copiar());
            copia.transform = (Transform)copia.componentes[0];
            copia.transform.padre = padre;
            padre?.hijos.Add(copia.transform);
            foreach (Transform hijo in transform.hijos)
                hijo.gameObject.Copiar(copia.transform);
            return copia;
        }
    }
}
