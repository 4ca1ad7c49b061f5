// Stand-in for the Unity engine's services (not rebuilt here): time, log, prefs, paths, screen, assets.
// The screen is blank and nothing is drawn; art is read from the blank placeholders under Resources/.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Every frame reports the fixed Host.FrameTime of 1/30 second, unlike Unity, where
        /// deltaTime is the measured time since the last frame.
        /// </summary>
        public static float deltaTime { get; internal set; } = Host.FrameTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are gone when the process ends, unlike Unity, which keeps
        /// PlayerPrefs on disk between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
    }

    public enum SystemLanguage { Unknown, English, Spanish, French, Portuguese, Russian, ChineseSimplified, ChineseTraditional, Japanese, German, Italian, Korean, Thai, Catalan }

    public static class Application
    {
        public static string persistentDataPath => Folder("persistent");
        public static string temporaryCachePath => Folder("cache");
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        static string Folder(string name) => Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, name)).FullName;

        // The device language is the current culture's language.
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                string language = (culture.IsNeutralCulture ? culture : culture.Parent).EnglishName;
                return Enum.TryParse(language, out SystemLanguage found) ? found : SystemLanguage.Unknown;
            }
        }

        /// <summary>
        /// Only logs the address, where Unity would open it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static Resolution currentResolution => new Resolution { width = width, height = height };
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Resources
    {
        static GameObject assets;
        static string File(string path, string extension) => Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);

        public static T Load<T>(string path) where T : Object
        {
            string name = Path.GetFileName(path);
            if (typeof(T) == typeof(Sprite))
                return System.IO.File.Exists(File(path, ".png")) ? (T)(Object)new Sprite { name = name } : null;
            // Types other than Sprite and GameObject, such as AudioClip or Material, always load
            // as null here, while Unity loads any asset type from Resources.
            if (typeof(T) != typeof(GameObject) || !System.IO.File.Exists(File(path, ".prefab"))) return null;
            // A prefab placeholder names one component type a line; it is kept under an inactive holder.
            if (assets == null)
            {
                assets = new GameObject("Assets");
                assets.SetActive(false);
            }
            GameObject prefab = new GameObject(name);
            prefab.transform.parent = assets.transform;
            foreach (string line in System.IO.File.ReadAllLines(File(path, ".prefab")))
                foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                    if (line.Trim() != "" && assembly.GetType(line.Trim()) is Type type) prefab.AddComponent(type);
            return (T)(Object)prefab;
        }

        // A sprite sheet is cut into square cells as high as the image, left to right.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            if (!System.IO.File.Exists(File(path, ".png"))) return new T[0];
            byte[] png = System.IO.File.ReadAllBytes(File(path, ".png"));
            // The cell count is the PNG's width over its height, read from the IHDR fields at
            // bytes 16 and 20. A 512 by 128 sheet gives four sprites, name_0 to name_3. Unity
            // instead returns the sprites as sliced in the import settings.
            T[] sprites = new T[BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)) / BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))];
            for (int i = 0; i < sprites.Length; i++) sprites[i] = (T)(Object)new Sprite { name = Path.GetFileName(path) + "_" + i };
            return sprites;
        }
    }

    public class Sprite : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class Renderer : Component
    {
        /// <summary>
        /// Visible whenever the object is active, while Unity's isVisible is true only when some
        /// camera renders it.
        /// </summary>
        public bool isVisible => gameObject.activeInHierarchy;
    }

    public class AudioSource : Component
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("Playing sound " + clip.name + " at " + position);
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        readonly int width, height;
        readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        // The stand-in's screen is blank, so the pixels read stay black.
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            MemoryStream rows = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(rows, CompressionLevel.Optimal, true))
                for (int y = 0; y < height; y++)
                {
                    zlib.WriteByte(0);
                    zlib.Write(pixels, y * width * 3, width * 3);
                }
            byte[] header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            header[8] = 8;
            header[9] = 2;
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", rows.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] typed = new byte[4 + data.Length], number = new byte[4];
            Encoding.ASCII.GetBytes(type).CopyTo(typed, 0);
            data.CopyTo(typed, 4);
            BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
            png.Write(number);
            png.Write(typed);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in typed)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
            }
            BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
            png.Write(number);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class Header : Attribute { public Header(string header) { } }
    public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}
