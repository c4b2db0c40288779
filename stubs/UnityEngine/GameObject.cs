// Plain stand-in for the Unity engine's GameObject (not the engine's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform trans;

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            trans = (Transform)Add(typeof(Transform));
            Player.objects.Add(this);
        }

        public Transform transform
        {
            get { return trans; }
        }

        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (trans.parent == null || trans.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Setting false here only clears the flag and calls no OnDisable, whereas Unity calls
        /// OnDisable on the object's active behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                Player.Awaken();
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Add(typeof(T));
        }

        internal Component Add(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                Player.behaviours.Add(b);
                Player.Awaken();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        /// <summary>Searches this object, then its children depth first, skipping inactive ones.</summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            foreach (Transform child in trans.children)
            {
                if (found != null)
                {
                    break;
                }
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public void SendMessage(string methodName)
        {
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    Player.Send((MonoBehaviour)c, methodName);
                }
            }
        }

        public static GameObject Find(string name)
        {
            // This stub compares whole names only; Unity also accepts a slash-separated hierarchy
            // path here, which this stub treats as a plain name.
            return Player.objects.Find(go => go.name == name && go.activeInHierarchy);
        }

        internal void DestroyTree()
        {
            foreach (Transform child in trans.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            trans.Attach(null);
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            destroyed = true;
            Player.objects.Remove(this);
        }
    }
}
