// Stand-in of the Unity engine, not Unity itself: the orthographic camera, 2D colliders (kept, not
// simulated; OverlapPoint finds them), and scene loading by build index.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        float? aspectSet;

        public bool orthographic = true;
        public float orthographicSize = 5f;
        public Color backgroundColor;

        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }

        public float aspect
        {
            get { return aspectSet ?? (float)Screen.width / Screen.height; }
            set { aspectSet = value; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(
                eye.x + (position.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
                eye.y + (position.y / Screen.height * 2f - 1f) * orthographicSize,
                eye.z + position.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 eye = transform.position;
            return new Vector3(
                ((position.x - eye.x) / (orthographicSize * aspect) + 1f) / 2f,
                ((position.y - eye.y) / orthographicSize + 1f) / 2f,
                position.z - eye.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 viewport = WorldToViewportPoint(position);
            return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Holds(Vector2 point)
        {
            Vector3 centre = transform.position;
            Vector3 scale = transform.lossyScale;
            // The box stays axis-aligned around the object's position and has no offset, while
            // Unity's box collider turns with its transform.
            return Math.Abs(point.x - centre.x) <= Math.Abs(size.x * scale.x) / 2
                && Math.Abs(point.y - centre.y) <= Math.Abs(size.y * scale.y) / 2;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class ConstantForce2D : Behaviour
    {
        public Vector2 force;
    }

    public static class Physics2D
    {
        /// <summary>The first enabled box collider of an active object that holds the point.</summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            // Only box colliders are tested here; Unity's OverlapPoint checks every kind of 2D
            // collider.
            foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
                if (box.enabled && box.Holds(point)) return box;
            return null;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;

        public float progress { get; internal set; }

        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Loads the scene the host registered for a build index; the load takes effect
    /// before the next frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            World.LoadScene(sceneBuildIndex, null);
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation { sceneIndex = sceneBuildIndex };
            World.LoadScene(sceneBuildIndex, op);
            return op;
        }
    }
}
