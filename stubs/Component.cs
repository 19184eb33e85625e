// Stand-in of the Unity engine, not Unity itself: Component, Behaviour, MonoBehaviour (with its
// coroutines), Transform and RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public T GetComponent<T>() where T : class
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            return owner.GetComponentInChildren<T>();
        }

        public T GetComponentInParent<T>() where T : class
        {
            return owner.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledState = true;
        internal bool awoken;
        internal bool started;

        public bool enabled
        {
            get { return enabledState; }
            set
            {
                if (value == enabledState) return;
                enabledState = value;
                if (!awoken || !owner.activeInHierarchy || World.Deferred(owner)) return;
                if (value) World.Enabled(this); else World.Disabled(this);
            }
        }

        public bool isActiveAndEnabled
        {
            get { return enabledState && owner.activeInHierarchy; }
        }

        // The engine's own components react here to being enabled and disabled.
        internal virtual void OnEngineEnable()
        {
        }

        internal virtual void OnEngineDisable()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout = true;

        /// <summary>Runs the routine at once up to its first yield, then each frame as it asks.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return World.StartCoroutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = World.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = value == null ? null : new[] { Convert.ChangeType(value, m.GetParameters()[0].ParameterType) };
            return World.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
        }

        /// <summary>Stops the coroutines of this script started by that method name.</summary>
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in World.coroutines)
                if (c.owner == this && c.methodName == methodName) c.stopped = true;
        }
    }

    public class Transform : Component
    {
        internal Vector3 local;
        internal Vector3 scale = Vector3.one;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Quaternion rotation = Quaternion.identity;

        public Vector3 localPosition
        {
            get { return local; }
            set { local = value; }
        }

        public Vector3 localScale
        {
            get { return scale; }
            set { scale = value; }
        }

        /// <summary>World scale: the product of the scales up the parents.</summary>
        public Vector3 lossyScale
        {
            get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); }
        }

        /// <summary>World position: the parent's world position plus its world scale times the local position.</summary>
        public Vector3 position
        {
            // Unlike Unity, which also applies the parent's rotation, this stub ignores rotation.
            get { return parentTransform == null ? local : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, local); }
            set { local = parentTransform == null ? value : Vector3.Unscale(value - parentTransform.position, parentTransform.lossyScale); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>Keeps the world position and scale, as Unity does.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Vector3 worldScale = lossyScale;
            World.ChangeActivation(owner, () => Attach(newParent));
            scale = parentTransform == null ? worldScale : Vector3.Unscale(worldScale, parentTransform.lossyScale);
            position = worldPosition;
        }

        internal void Attach(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public int GetSiblingIndex()
        {
            // A root object gives 0 here, while Unity gives its index among the scene's root
            // objects.
            return parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
        }

        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null) return;
            List<Transform> siblings = parentTransform.children;
            siblings.Remove(this);
            siblings.Insert(Math.Max(0, Math.Min(index, siblings.Count)), this);
        }

        /// <summary>Moves by the translation in world units (rotation is not used).</summary>
        public void Translate(Vector3 translation)
        {
            // Moves along world axes; Unity's Translate with no Space argument moves along the
            // object's own rotated axes.
            position = position + translation;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Rect rect
        {
            // The pivot is fixed at the centre here, while Unity's rect follows the
            // RectTransform's pivot.
            get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); }
        }
    }
}
