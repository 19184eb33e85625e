// Stand-in of the Unity engine, not Unity itself: GameObject, with its components, tag, layer,
// active state and the searches by name and tag.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each object's components are kept in the order they were attached, and activation, messages
    /// and the searches by name and tag all go through World. Where a search differs from Unity,
    /// that is noted on it.
    /// </summary>
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfState = true;
        internal bool keptOnLoad;
        // An asset (a prefab loaded from Resources) is outside every scene: it gets no messages and
        // survives scene loads; its copies made by Instantiate are scene objects.
        internal bool isAsset;
        Transform ownTransform;

        /// <summary>
        /// Any string is accepted here. Unity throws when the tag is not defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, false, true)
        {
        }

        /// <summary>A RectTransform among the types makes it a UI object; the rest are added.</summary>
        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0, true)
        {
            foreach (Type type in components)
                if (type != typeof(RectTransform) && type != typeof(Transform)) AddComponent(type);
        }

        internal GameObject(string name, bool rect, bool register)
        {
            this.name = name;
            ownTransform = rect ? new RectTransform() : new Transform();
            Attach(ownTransform);
            if (register) World.Register(this);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfState; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelfState && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfState) return;
            World.ChangeActivation(this, () => activeSelfState = value);
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform child in ownTransform.children.ToArray())
                foreach (GameObject go in child.gameObject.SelfAndDescendants())
                    yield return go;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            World.Woken(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (!c.destroyed && c is T t) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            var found = new List<T>();
            foreach (Component c in components)
                if (!c.destroyed && c is T t) found.Add(t);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            foreach (GameObject go in SelfAndDescendants())
            {
                if (!go.activeInHierarchy) continue;
                T found = go.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }

        public T GetComponentInParent<T>() where T : class
        {
            // Inactive objects are searched too, whereas Unity by default skips them.
            for (Transform t = ownTransform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>Calls the named method on every script of this object that has it.</summary>
        public void SendMessage(string methodName, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (Component c in components.ToArray())
                {
                    if (!(c is MonoBehaviour) || c.destroyed) continue;
                    MethodInfo m = World.FindMethod(c.GetType(), methodName, 0);
                    if (m == null) continue;
                    received = true;
                    World.Invoke(m, c);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>The first active object of that name, in the order the objects were made.</summary>
        public static GameObject Find(string name)
        {
            // The name is compared whole, so a name holding "/" is not followed as a path through
            // the hierarchy as Unity does.
            foreach (GameObject go in World.objects)
                if (!go.destroyed && go.activeInHierarchy && go.name == name) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub. Unity throws instead.
            foreach (GameObject go in World.objects)
                if (!go.destroyed && go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }
    }
}
