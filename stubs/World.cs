// Stand-in of the Unity engine, not Unity itself: the engine's inside. It keeps the objects of the
// loaded scene, sends the scripts their messages by name, runs coroutines, loads scenes and steps
// the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal bool stopped;
        internal int resumeFrame;
        internal float resumeTime;
        internal Coroutine awaited;
        internal AsyncOperation awaitedLoad;
        internal readonly List<Coroutine> waiters = new List<Coroutine>();
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    internal static class World
    {
        internal const float FrameStep = 1f / 60f;
        internal const float FixedStep = 0.02f;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static int frame;
        internal static float time;
        internal static float realtime;
        internal static float levelLoadTime;
        internal static float fixedAccumulator;
        internal static bool inFixedStep;
        internal static bool building;
        internal static bool quitting;
        internal static int? pendingScene;
        internal static AsyncOperation loading;
        internal static List<Action> endOfFrame = new List<Action>();

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects = new List<GameObject>();
            coroutines = new List<Coroutine>();
            destroyQueue = new List<KeyValuePair<Object, float>>();
            endOfFrame = new List<Action>();
            frame = 0;
            time = realtime = levelLoadTime = fixedAccumulator = 0;
            Time.timeScale = 1;
            quitting = false;
            pendingScene = null;
            loading = null;
            Input.Clear();
            // The screen is set to 1080 by 1920 pixels on every boot, whatever the display, while
            // Unity reports the real screen size.
            Screen.width = 1080;
            Screen.height = 1920;
            PlayerPrefs.Forget();
            // The generator starts from seed 0 on every boot, so each run draws the same numbers;
            // Unity seeds it differently at each start.
            Random.InitState(0);
        }

        /// <summary>A script's message method, found by name whatever its access.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            if (methods.TryGetValue((type, name, parameterCount), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameterCount);
            methods[(type, name, parameterCount)] = found;
            return found;
        }

        /// <summary>An exception thrown by a script goes to standard error with its stack, and play goes on.</summary>
        internal static object Invoke(MethodInfo m, object target, params object[] args)
        {
            try
            {
                return m.Invoke(target, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }

        internal static void Send(Behaviour b, string message)
        {
            if (!(b is MonoBehaviour)) return;
            MethodInfo m = FindMethod(b.GetType(), message, 0);
            // The method's return value is dropped, so a Start declared to return IEnumerator
            // never runs its body, while Unity runs such a Start as a coroutine.
            if (m != null) Invoke(m, b);
        }

        internal static bool Deferred(GameObject go)
        {
            return building || go.isAsset;
        }

        internal static void Register(GameObject root)
        {
            if (root.isAsset) return;
            foreach (GameObject go in root.SelfAndDescendants()) objects.Add(go);
            if (!building && root.activeInHierarchy) Wake(root.SelfAndDescendants());
        }

        /// <summary>A component added to an active object at run time is woken at once.</summary>
        internal static void Woken(Component c)
        {
            if (c is Behaviour b && !Deferred(c.gameObject) && c.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(IEnumerable<GameObject> gameObjects)
        {
            foreach (GameObject go in gameObjects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is Behaviour b && go.activeInHierarchy && !c.destroyed) Wake(b);
        }

        static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabledState && !b.destroyed && b.gameObject.activeInHierarchy) Enabled(b);
        }

        internal static void Enabled(Behaviour b)
        {
            b.OnEngineEnable();
            Send(b, "OnEnable");
        }

        internal static void Disabled(Behaviour b)
        {
            b.OnEngineDisable();
            Send(b, "OnDisable");
        }

        /// <summary>Runs the change, then sends OnEnable or OnDisable to what it activated or deactivated.</summary>
        internal static void ChangeActivation(GameObject go, Action change)
        {
            var before = go.SelfAndDescendants().Where(o => o.activeInHierarchy).ToList();
            change();
            if (Deferred(go)) return;
            foreach (GameObject o in before)
            {
                if (o.activeInHierarchy) continue;
                foreach (Component c in o.components.ToArray())
                {
                    if (!(c is Behaviour b)) continue;
                    if (b.awoken && b.enabledState) Disabled(b);
                    foreach (Coroutine co in coroutines)
                        if (co.owner == c) co.stopped = true;
                }
            }
            Wake(go.SelfAndDescendants().Where(o => o.activeInHierarchy && !before.Contains(o)));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (GameObject o in go.SelfAndDescendants().ToArray())
                {
                    foreach (Component c in o.components.ToArray()) DestroyNow(c);
                    o.destroyed = true;
                    objects.Remove(o);
                }
                go.transform.Attach(null);
                return;
            }
            // The only message this method sends is OnDisable, through Disabled; Unity also sends
            // OnDestroy to a script it destroys.
            if (obj is Behaviour b && b.awoken && b.enabledState && b.gameObject.activeInHierarchy && !b.gameObject.isAsset) Disabled(b);
            obj.destroyed = true;
            if (obj is Component component)
            {
                if (component is Transform) DestroyNow(component.gameObject);
                else component.gameObject.components.Remove(component);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        /// <summary>Runs the routine up to its next yield and records what it waits for.</summary>
        static void Step(Coroutine co)
        {
            while (true)
            {
                bool more;
                try
                {
                    more = co.routine.MoveNext();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    more = false;
                }
                if (!more)
                {
                    Finish(co);
                    return;
                }
                object current = co.routine.Current;
                co.resumeFrame = frame + 1;
                co.resumeTime = 0;
                co.awaited = null;
                co.awaitedLoad = null;
                if (current is WaitForSeconds wait)
                {
                    co.resumeTime = time + wait.seconds;
                }
                else if (current is Coroutine inner)
                {
                    if (inner.done) continue;
                    co.awaited = inner;
                    inner.waiters.Add(co);
                }
                else if (current is AsyncOperation op)
                {
                    co.awaitedLoad = op;
                }
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            foreach (Coroutine waiter in co.waiters)
                if (!waiter.stopped && !waiter.done) Step(waiter);
        }

        static bool Alive(Coroutine co)
        {
            return !co.stopped && !co.done && co.owner && co.owner.gameObject.activeInHierarchy;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!Alive(co))
                {
                    coroutines.Remove(co);
                    continue;
                }
                if (co.awaited != null) continue;
                if (co.awaitedLoad != null ? !co.awaitedLoad.isDone : frame < co.resumeFrame || time < co.resumeTime) continue;
                Step(co);
            }
        }

        static IEnumerable<Behaviour> Live()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed && b.enabledState && go.activeInHierarchy) yield return b;
            }
        }

        static void SendAll(string message)
        {
            foreach (Behaviour b in Live())
            {
                if (!b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                    if (b.destroyed || !b.isActiveAndEnabled) continue;
                }
                if (message != null) Send(b, message);
            }
        }

        internal static void SendFocus(bool hasFocus)
        {
            foreach (Behaviour b in Live())
            {
                MethodInfo m = FindMethod(b.GetType(), "OnApplicationFocus", 1);
                if (m != null) Invoke(m, b, hasFocus);
            }
        }

        static void LoadPending()
        {
            int index = pendingScene.Value;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.keptOnLoad && go.transform.parent == null) DestroyNow(go);
            levelLoadTime = time;
            building = true;
            int first = objects.Count;
            try
            {
                builders[index]();
            }
            finally
            {
                building = false;
            }
            Wake(objects.Skip(first).ToList());
            SendAll(null);
        }

        /// <summary>One frame: scene load, clock, Start, FixedUpdate steps, Update, coroutines,
        /// LateUpdate, OnGUI and OnRenderObject, then the destroys that are due.</summary>
        internal static void Frame(Action hostEvents)
        {
            frame++;
            if (pendingScene.HasValue) LoadPending();
            if (loading != null)
            {
                loading.progress = Math.Min(1f, loading.progress + 0.25f);
                if (loading.progress >= 1f)
                {
                    // isDone turns true here, one frame before LoadPending builds the scene at the
                    // start of the next frame, so a coroutine waiting on this operation resumes in
                    // RunCoroutines while the old scene is still loaded; in Unity isDone means the
                    // new scene has loaded. With the 0.25 step, an operation started during frame
                    // n completes in frame n+4 and its scene is built in frame n+5.
                    loading.isDone = true;
                    pendingScene = loading.sceneIndex;
                    loading = null;
                }
            }
            Input.BeginFrame();
            realtime += FrameStep;
            // The clock, and realtime with it, advances a fixed 1/60 of a second each frame rather
            // than by the real time a frame took, as Unity's does.
            Time.deltaTime = FrameStep * Time.timeScale;
            time += Time.deltaTime;
            SendAll(null);
            hostEvents?.Invoke();
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= FixedStep - 1e-6f)
            {
                fixedAccumulator -= FixedStep;
                inFixedStep = true;
                SendAll("FixedUpdate");
                inFixedStep = false;
            }
            SendAll("Update");
            RunCoroutines();
            SendAll("LateUpdate");
            // OnGUI is sent once per frame, after LateUpdate; Unity can call it several times a
            // frame, once for each GUI event such as layout, repaint and input.
            SendAll("OnGUI");
            SendAll("OnRenderObject");
            foreach (var due in destroyQueue.ToArray())
            {
                if (due.Value > time + 1e-6f) continue;
                destroyQueue.Remove(due);
                DestroyNow(due.Key);
            }
            Action[] late = endOfFrame.ToArray();
            endOfFrame.Clear();
            foreach (Action action in late) action();
        }

        internal static void LoadScene(int index, AsyncOperation op)
        {
            if (!builders.ContainsKey(index))
            {
                Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (op == null) pendingScene = index;
            else loading = op;
        }
    }
}

namespace StandIn
{
    using UnityEngine;

    /// <summary>
    /// The host's side of the stand-in, outside the Unity names: the example and the tests register
    /// scene builders, start the engine, set the input of the next frame, run frames and send focus
    /// changes.
    /// </summary>
    public static class Host
    {
        static readonly List<Action> events = new List<Action>();

        /// <summary>Registers the code that builds the scene of that build index.</summary>
        public static void Register(int buildIndex, Action build)
        {
            World.builders[buildIndex] = build;
        }

        /// <summary>Starts the engine afresh, as a new run: no objects, clock at zero, prefs read
        /// again from their file; then loads scene 0 before the first frame.</summary>
        public static void Boot()
        {
            World.Reset();
            SceneManager.LoadScene(0);
        }

        /// <summary>True once Application.Quit has been called.</summary>
        public static bool Quitting
        {
            get { return World.quitting; }
        }

        public static void Frame()
        {
            Action[] now = events.ToArray();
            events.Clear();
            World.Frame(() =>
            {
                foreach (Action e in now) e();
            });
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count && !World.quitting; i++) Frame();
        }

        /// <summary>Runs the frames of that many seconds (60 frames a second).</summary>
        public static void Seconds(float seconds)
        {
            Frames((int)Math.Round(seconds / World.FrameStep));
        }

        /// <summary>The mouse button goes down at that screen point in the next frame.</summary>
        public static void Press(Vector2 screenPoint)
        {
            Input.Next(screenPoint, true);
        }

        /// <summary>The mouse button comes up in the next frame.</summary>
        public static void Release()
        {
            Input.Next(Input.mousePosition, false);
        }

        /// <summary>The key is down in the next frame.</summary>
        public static void Key(string key)
        {
            Input.NextKey(key);
        }

        /// <summary>The active, interactable button of that name is pressed in the next frame.</summary>
        public static void Click(string buttonName)
        {
            events.Add(() =>
            {
                UnityEngine.UI.Button button = Object.FindObjectsOfType<UnityEngine.UI.Button>().FirstOrDefault(b => b.name == buttonName && b.enabled && b.interactable);
                if (button == null) Console.WriteLine("no button to press: " + buttonName);
                else button.onClick.Invoke();
            });
        }

        /// <summary>OnApplicationFocus goes to every script in the next frame.</summary>
        public static void Focus(bool hasFocus)
        {
            events.Add(() => World.SendFocus(hasFocus));
        }
    }
}
