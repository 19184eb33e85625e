// Stand-in of the Unity engine, not Unity itself: the clock, the input the host sets for each frame,
// the screen of a phone held upright, the application, the console and the phone's vibrator.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public static class Time
    {
        static float frameDelta;

        public static float timeScale = 1f;

        /// <summary>Game time of this frame (0.02 inside FixedUpdate); 0 while timeScale is 0.</summary>
        public static float deltaTime
        {
            get { return World.inFixedStep ? World.FixedStep * timeScale : frameDelta; }
            internal set { frameDelta = value; }
        }

        public static float smoothDeltaTime
        {
            get { return deltaTime; }
        }

        public static float time
        {
            get { return World.time; }
        }

        public static float timeSinceLevelLoad
        {
            get { return World.time - World.levelLoadTime; }
        }

        /// <summary>The host's clock, not scaled by timeScale.</summary>
        public static float realtimeSinceStartup
        {
            get { return World.realtime; }
        }
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        static Vector3 pointer;
        static bool held, down, up;
        static readonly HashSet<string> keys = new HashSet<string>();
        static bool? nextHeld;
        static Vector3 nextPointer;
        static readonly HashSet<string> nextKeys = new HashSet<string>();

        public static Vector3 mousePosition
        {
            get { return pointer; }
        }

        public static int touchCount
        {
            get { return 0; }
        }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentException("Index out of bounds.");
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        public static bool GetKeyDown(string name)
        {
            return keys.Contains(name);
        }

        /// <summary>Every button and key reads as released for the rest of this frame.</summary>
        public static void ResetInputAxes()
        {
            held = down = up = false;
            keys.Clear();
        }

        internal static void Next(Vector2 screenPoint, bool pressed)
        {
            nextPointer = screenPoint;
            nextHeld = pressed;
        }

        internal static void NextKey(string key)
        {
            nextKeys.Add(key);
        }

        // At the start of a frame, what the host set becomes this frame's input.
        internal static void BeginFrame()
        {
            down = up = false;
            keys.Clear();
            if (nextHeld.HasValue)
            {
                pointer = nextPointer;
                down = nextHeld.Value && !held;
                up = !nextHeld.Value && held;
                held = nextHeld.Value;
                nextHeld = null;
            }
            keys.UnionWith(nextKeys);
            nextKeys.Clear();
        }

        internal static void Clear()
        {
            ResetInputAxes();
            nextHeld = null;
            nextKeys.Clear();
            pointer = Vector3.zero;
        }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public enum SystemLanguage
    {
        Bulgarian,
        English,
        French,
        German,
        Italian,
        Portuguese,
        Spanish,
        Unknown
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>The language of the machine's culture; Unknown where no member matches.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                while (!culture.IsNeutralCulture && !culture.Equals(CultureInfo.InvariantCulture)) culture = culture.Parent;
                return Enum.TryParse(culture.EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
            }
        }

        /// <summary>Ends the host's loop.</summary>
        public static void Quit()
        {
            World.quitting = true;
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class SystemInfo
    {
        public static bool supportsVibration
        {
            get { return true; }
        }
    }

    /// <summary>The stand-in's phone: a vibration is a line "vibrate" on standard output.</summary>
    public static class Handheld
    {
        public static void Vibrate()
        {
            Console.WriteLine("vibrate");
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 } };

        /// <summary>The project's layers are numbered from 8 in the order they are first asked for.</summary>
        public static int NameToLayer(string layerName)
        {
            if (!layers.TryGetValue(layerName, out int layer))
                layers[layerName] = layer = 7 + layers.Count;
            return layer;
        }
    }
}
