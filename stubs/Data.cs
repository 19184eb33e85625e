// Stand-in of the Unity engine, not Unity itself: sound (a clip that starts is a line "sound: <clip>"
// on standard output), PlayerPrefs kept in a file, and Resources loaded from the build output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        AudioClip()
        {
        }
    }

    /// <summary>The stand-in's loudspeaker: a clip that starts on an enabled, active source that is
    /// not muted writes "sound: name" to standard output.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public bool playOnAwake;

        public bool isPlaying { get; private set; }

        // Starts at the end of the frame it was enabled in, if it is still enabled then.
        internal override void OnEngineEnable()
        {
            if (playOnAwake) World.endOfFrame.Add(() => { if (this && !isPlaying) Play(); });
        }

        internal override void OnEngineDisable()
        {
            isPlaying = false;
        }

        public void Play()
        {
            if (!isActiveAndEnabled) return;
            isPlaying = true;
            Sound(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1f);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (isActiveAndEnabled) Sound(clip);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        void Sound(AudioClip played)
        {
            if (!mute && played != null) Console.WriteLine("sound: " + played.name);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>Ints and strings kept in a file: Save writes it and the first use reads it.
    /// The file is named by the environment variable PLAYER_PREFS, else PlayerPrefs.txt in the
    /// working folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.txt"); }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null && loadedFrom == FilePath) return values;
                loadedFrom = FilePath;
                values = new Dictionary<string, object>();
                if (File.Exists(loadedFrom))
                    foreach (string line in File.ReadAllLines(loadedFrom, Encoding.UTF8))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length != 3) continue;
                        string key = Unescape(parts[1]), value = Unescape(parts[2]);
                        values[key] = parts[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture) : (object)value;
                    }
                return values;
            }
        }

        internal static void Forget()
        {
            values = null;
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void SetString(string key, string value) { Values[key] = value ?? ""; }
        public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static string GetString(string key) { return Values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void DeleteAll() { Values.Clear(); }

        public static void Save()
        {
            var lines = Values.Select(pair =>
                (pair.Value is int ? "i" : "s") + "\t" + Escape(pair.Key) + "\t"
                + Escape(Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
            File.WriteAllLines(FilePath, lines, new UTF8Encoding(false));
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }

    /// <summary>A text file under the build output's Resources folder loads as a TextAsset; a path
    /// that no file holds (art, prefabs) loads as a blank placeholder of the type asked for.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            return Load<Object>(path);
        }

        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(folder)
                ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault()
                : null;
            string name = Path.GetFileName(path);
            if (file != null && typeof(T).IsAssignableFrom(typeof(TextAsset)))
                return (T)(Object)new TextAsset { name = name, text = File.ReadAllText(file) };
            if (typeof(T) == typeof(GameObject))
                return (T)(Object)new GameObject(name, false, false) { isAsset = true };
            var placeholder = (Object)Activator.CreateInstance(typeof(T), true);
            placeholder.name = name;
            if (placeholder is Sprite sprite) sprite.texture = new Texture2D(100, 100) { name = name };
            if (placeholder is Texture2D texture) texture.width = texture.height = 100;
            return (T)placeholder;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation { progress = 1f, isDone = true };
        }
    }
}
