/*
 * Creates scene objects in code. Make and Ui create a GameObject and pass it through Place, and
 * the other helpers stack components onto it, often through the chainable extensions With, At and
 * Sprite. Art, sounds, fonts, materials and prefabs are loaded from Resources folders by name, so
 * a missing asset leaves a null field or sprite. Fill reflects over a script's public fields and
 * gives each unset one an object or asset named after the field.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the scene builders make objects with: plain objects, UI objects, buttons, prefabs and blank
/// placeholder art named after its use.
/// </summary>
static class Build
{
    // Canvas pixels to world units: the camera shows 2 x 5 units over the 2560 canvas pixels.
    public const float CanvasScale = 2f * 5f / 2560f;

    public static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        Place(go, parent, active);
        return go;
    }

    public static GameObject Ui(string name, Transform parent, float width = 200, float height = 100, bool active = true)
    {
        // Passing RectTransform to the constructor makes the object's transform a RectTransform,
        // which the cast below relies on; the default size is 200 by 100 canvas units.
        var go = new GameObject(name, typeof(RectTransform));
        ((RectTransform)go.transform).sizeDelta = new Vector2(width, height);
        Place(go, parent, active);
        return go;
    }

    static void Place(GameObject go, Transform parent, bool active)
    {
        // Parenting keeps the world position and scale, so the next two lines reset them to local
        // values; without that, a child of the canvas (scaled 0.00390625) would keep world scale 1
        // as a local scale of 256.
        if (parent != null) go.transform.SetParent(parent);
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        if (!active) go.SetActive(false);
    }

    public static T With<T>(this GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    public static GameObject At(this GameObject go, float x, float y, float z = 0)
    {
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    public static Camera Camera(string name)
    {
        GameObject go = Make(name);
        // Camera.main finds the camera by this tag, and Program's screen-point helpers and
        // PerfectPixel use it; orthographic size 5 makes the view 10 world units tall.
        go.tag = "MainCamera";
        go.transform.position = new Vector3(0, 0, -10);
        var camera = go.With<Camera>();
        camera.orthographicSize = 5;
        go.With<AspectRatio>();
        return camera;
    }

    public static Canvas Canvas(string name = "Canvas")
    {
        GameObject go = Make(name);
        go.tag = "Canvas";
        // With CanvasScale = 10 / 2560 = 0.00390625, a canvas position of 1150 lands about 4.49
        // world units from the centre, inside the 5-unit half-height.
        go.transform.localScale = new Vector3(CanvasScale, CanvasScale, CanvasScale);
        return go.With<Canvas>();
    }

    public static Image Image(string name, Transform parent, bool active = true)
    {
        var image = Ui(name, parent, active: active).With<Image>();
        image.sprite = Sprite(name);
        return image;
    }

    public static Text Text(string name, Transform parent, string text = "", bool active = true)
    {
        var label = Ui(name, parent, active: active).With<Text>();
        label.text = text;
        label.font = Font(name);
        return label;
    }

    /// <summary>A button on its own object, or on the given image's object.</summary>
    public static Button Button(string name, Transform parent, UnityAction onClick, bool active = true)
    {
        return Button(Image(name, parent, active).gameObject, onClick);
    }

    public static Button Button(GameObject on, UnityAction onClick)
    {
        var button = on.With<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    public static Sprite Sprite(string name)
    {
        return Resources.Load<Sprite>("Images/" + name);
    }

    /// <summary>A square sprite of that many world units.</summary>
    public static Sprite Sprite(string name, float units)
    {
        var texture = new Texture2D(100, 100) { name = name };
        // Pixels per unit is 100 / units, so the 100-pixel texture spans the given width; for
        // example, units 1.4 gives about 71.4 pixels per unit and a 1.4-unit sprite, with the
        // pivot at the centre.
        return UnityEngine.Sprite.Create(texture, new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f), 100 / units);
    }

    public static AudioClip Clip(string name)
    {
        return Resources.Load<AudioClip>("Sounds/" + name);
    }

    public static Font Font(string name)
    {
        return Resources.Load<Font>("Fonts/" + name);
    }

    public static Material Material(string name)
    {
        return Resources.Load<Material>("Materials/" + name);
    }

    public static GameObject Prefab(string name)
    {
        return Resources.Load<GameObject>("Prefabs/" + name);
    }

    public static SpriteRenderer Sprite(this GameObject go, Sprite sprite)
    {
        var renderer = go.With<SpriteRenderer>();
        renderer.sprite = sprite;
        return renderer;
    }

    /// <summary>
    /// Gives every public field of the script that is still unset a plain object named after the
    /// field, under the given parent: a UI object for Image, Text and Button, art for the rest.
    /// </summary>
    public static void Fill(MonoBehaviour script, Transform parent)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            // Unity's bool conversion treats a destroyed object as unset; values that are not
            // Unity objects, such as numbers, fall through and match no type below.
            if (field.GetValue(script) is UnityEngine.Object set && set) continue;
            Type type = field.FieldType;
            // GameObject, Image and Text fields get new UI objects, a Button field gets a UI
            // object without an Image, and asset types load from Resources by the field's name;
            // every other type gives null.
            object made =
                type == typeof(GameObject) ? Ui(field.Name, parent) :
                type == typeof(Image) ? Image(field.Name, parent) :
                type == typeof(Text) ? Text(field.Name, parent) :
                type == typeof(Button) ? Ui(field.Name, parent).With<Button>() :
                type == typeof(Sprite) ? Sprite(field.Name) :
                type == typeof(AudioClip) ? Clip(field.Name) :
                type == typeof(Font) ? Font(field.Name) :
                type == typeof(Material) ? Material(field.Name) :
                null;
            // A null result, from an unmatched type or a missing asset, leaves the field
            // untouched.
            if (made != null) field.SetValue(script, made);
        }
    }
}
