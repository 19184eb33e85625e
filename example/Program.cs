/*
 * Drives the game from text commands. Start registers one scene builder per build index with Host,
 * then Play turns each input line into Host calls. Each command that changes input, focus or time
 * is followed by Host.Frame, so its effect is processed before the next line is read.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part. It registers the scenes by build index, loads scene 0 and reads
/// the player's commands, one a line, until quit, the end of the input or Application.Quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Start();
        Play(Console.In);
    }

    /// <summary>Registers the scenes, starts the engine and runs the first frame of the menu.</summary>
    public static void Start()
    {
        Host.Register(0, MenuScene.Create);
        Host.Register(1, GameScene.Create);
        Host.Register(2, AchievementsScene.Create);
        Host.Register(3, HowToPlayScene.Create);
        Host.Boot();
        Host.Frame();
    }

    public static void Play(TextReader input)
    {
        string line;
        // Quitting is checked before each read, so a quit raised during the last frame stops the
        // loop without consuming another line.
        while (!Host.Quitting && (line = input.ReadLine()) != null)
        {
            // Extra spaces vanish: "  click  New Game " gives the words click, New and Game, and
            // the argument "New Game".
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string argument = string.Join(" ", words.Skip(1));
            switch (words[0])
            {
                case "quit":
                    // Returns at once, without running a frame.
                    return;
                case "click":
                    Host.Click(argument);
                    Host.Frame();
                    break;
                case "tap":
                    Tap(words);
                    break;
                case "key":
                    Host.Key(argument);
                    Host.Frame();
                    break;
                case "focus":
                    // Any argument other than on, including none, counts as off.
                    Host.Focus(argument == "on");
                    Host.Frame();
                    break;
                case "wait":
                    // The number is parsed with the invariant culture, so 0.5 works, while 0,5 or
                    // a missing number makes float.Parse throw a FormatException out of Play.
                    Host.Seconds(float.Parse(argument, CultureInfo.InvariantCulture));
                    Host.Frame();
                    break;
                case "screen":
                    // A frame runs first so the listing shows the state after pending updates.
                    Host.Frame();
                    Screen();
                    break;
                default:
                    Console.WriteLine("commands: click NAME | tap NAME | tap X Y | key escape | focus off | focus on | wait SECONDS | screen | quit");
                    break;
            }
        }
    }

    /// <summary>The mouse goes down for a frame and up the next, at a screen pixel or on the object
    /// of that name with an enabled collider that is lowest on the screen.</summary>
    static void Tap(string[] words)
    {
        Vector2 point;
        // Only exactly two numbers mean a pixel; "tap 10 x" or "tap 10 20 30" is treated as a
        // name.
        if (words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
        {
            point = new Vector2(x, y);
        }
        else
        {
            string name = string.Join(" ", words.Skip(1));
            BoxCollider2D target = UnityEngine.Object.FindObjectsOfType<BoxCollider2D>()
                .Where(c => c.name == name && c.enabled && OnScreen(c.transform.position))
                .OrderBy(c => ScreenPoint(c.transform.position).y).FirstOrDefault();
            if (target == null)
            {
                Console.WriteLine("nothing to tap: " + name);
                Host.Frame();
                return;
            }
            point = ScreenPoint(target.transform.position);
        }
        // Press and release land in separate frames, so scripts see the mouse go down in one frame
        // and up in the next.
        Host.Press(point);
        Host.Frame();
        Host.Release();
        Host.Frame();
    }

    static Vector3 ScreenPoint(Vector3 world)
    {
        return Camera.main.WorldToScreenPoint(world);
    }

    static bool OnScreen(Vector3 world)
    {
        Vector3 p = ScreenPoint(world);
        // Both edges are inclusive, so a point exactly at x = Screen.width counts as on screen.
        return p.x >= 0 && p.x <= UnityEngine.Screen.width && p.y >= 0 && p.y <= UnityEngine.Screen.height;
    }

    /// <summary>What a player would see: every active text, image and button, and every visible
    /// sprite with its screen position.</summary>
    static void Screen()
    {
        Console.WriteLine("== screen ==");
        foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
        {
            switch (c)
            {
                case Text text when text.enabled && text.color.a > 0:
                    Console.WriteLine("text " + text.name + ": " + text.text);
                    break;
                case GUIText text when text.enabled && text.color.a > 0:
                    Console.WriteLine("text " + text.name + ": " + text.text);
                    break;
                case Image image when image.enabled && image.color.a > 0:
                    // The sprite name is printed only when it differs from the object name, and
                    // the fill only when it is below 1, for example " fill 0.50".
                    Sprite shown = image.overrideSprite ?? image.sprite;
                    Console.WriteLine("image " + image.name + (shown != null && shown.name != image.name ? ": " + shown.name : "")
                        + (image.fillAmount < 1 ? string.Format(CultureInfo.InvariantCulture, " fill {0:0.00}", image.fillAmount) : ""));
                    break;
                case Button button when button.enabled:
                    Console.WriteLine("button " + button.name + (button.interactable ? "" : " (locked)"));
                    break;
                // Sprites that are off screen or have zero alpha are left out; the printed
                // coordinates are rounded screen pixels.
                case SpriteRenderer sprite when sprite.enabled && sprite.sprite != null && sprite.color.a > 0 && OnScreen(sprite.transform.position):
                    Vector3 p = ScreenPoint(sprite.transform.position);
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "sprite {0} {1:0} {2:0}", sprite.name, p.x, p.y));
                    break;
            }
        }
    }
}
