// Stand-in of the Unity engine, not Unity itself: what is drawn is kept, not drawn. Sprites,
// textures, materials, fonts, renderers, the legacy GUIText, GUI and GL calls, and the UI
// components (Image, Text, Button, Canvas).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        Texture2D()
        {
        }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>A blank texture: every pixel white.</summary>
        public Color[] GetPixels()
        {
            var pixels = new Color[width * height];
            Array.Fill(pixels, Color.white);
            return pixels;
        }
    }

    public class Sprite : Object
    {
        internal Vector2 size = new Vector2(1, 1);

        public Texture2D texture { get; internal set; }

        Sprite()
        {
        }

        /// <summary>A sprite over the rectangle of the texture; its size in world units is the
        /// rectangle's size over pixelsPerUnit.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, size = new Vector2(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit), name = texture.name };
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        Material()
        {
        }

        internal static Material Default()
        {
            return new Material { name = "Default UI Material" };
        }

        public void SetFloat(string propertyName, float value)
        {
            floats[propertyName] = value;
        }

        public bool SetPass(int pass)
        {
            return true;
        }
    }

    public class Font : Object
    {
        public Font(string name)
        {
            this.name = name;
        }

        Font()
        {
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        Vector2? sizeSet;

        public Sprite sprite;
        public Color color = Color.white;

        /// <summary>The sprite's size in world units, unless one was set.</summary>
        public Vector2 size
        {
            get { return sizeSet ?? (sprite != null ? sprite.size : Vector2.zero); }
            set { sizeSet = value; }
        }
    }

    public class TrailRenderer : Renderer
    {
        public float widthMultiplier = 1f;
    }

    public class ParticleSystem : Component
    {
        MainModule mainModule = new MainModule { duration = 1f };

        public struct MainModule
        {
            public float duration { get; set; }
        }

        public MainModule main
        {
            get { return mainModule; }
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public Font font;
        public int fontSize;
    }

    public class TextGenerator
    {
        internal UI.Text owner;

        /// <summary>Best fit is not worked out: the size used is the text's own.</summary>
        public int fontSizeUsedForBestFit
        {
            get { return owner.fontSize; }
        }
    }

    public class Canvas : Behaviour
    {
    }

    /// <summary>Immediate-mode GUI calls: nothing is drawn and no button is ever pressed.</summary>
    public static class GUI
    {
        public static void BeginGroup(Rect position)
        {
        }

        public static void EndGroup()
        {
        }

        public static void Label(Rect position, string text)
        {
        }

        public static bool Button(Rect position, string text)
        {
            return false;
        }
    }

    /// <summary>Low-level drawing calls: nothing is drawn.</summary>
    public static class GL
    {
        public const int TRIANGLES = 4;

        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex3(float x, float y, float z) { }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        Material materialSet;

        public Color color = Color.white;

        public Material material
        {
            get { return materialSet ?? (materialSet = Material.Default()); }
            set { materialSet = value; }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;

        public TextGenerator cachedTextGenerator
        {
            get { return new TextGenerator { owner = this }; }
        }
    }

    /// <summary>The host presses a button only while it is active and interactable.</summary>
    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
