// Stand-in for the Unity engine (Resources, assets, Application, PlayerPrefs, Debug, renderers,
// audio and attributes): not the real engine. The game's art, sounds and prefabs are not in this
// repository: a prefab, sprite or clip loads as a blank placeholder named after its path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>
        /// A TextAsset is the file Resources/&lt;path&gt;.txt beside the game (null when missing);
        /// any other asset is a placeholder, the same object for the same path and type.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(TextAsset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) } : null;
            }
            string key = systemTypeInstance.FullName + ":" + path;
            Object asset;
            if (!assets.TryGetValue(key, out asset))
            {
                asset = systemTypeInstance == typeof(GameObject) ? GameObject.CreateAsset(path) : (Object)Activator.CreateInstance(systemTypeInstance);
                asset.name = path;
                assets[key] = asset;
            }
            return asset;
        }
    }

    public class TextAsset : Object
    {
        private readonly string content;

        public TextAsset(string text)
        {
            content = text;
        }

        public string text
        {
            get { return content; }
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// There is no audio device here, so a clip plays silently.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
    }

    public static class Application
    {
        private static string dataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");

        /// <summary>
        /// The folder for saves; the host may point it elsewhere. It is created on first use.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            set { dataPath = value; }
        }
    }

    /// <summary>
    /// Keeps its values in the file PlayerPrefs.txt under persistentDataPath, one "key TAB value"
    /// a line, so they last from one run to the next.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        private static Dictionary<string, string> Read()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] pair = line.Split('\t');
                    if (pair.Length == 2)
                    {
                        values[pair[0]] = pair[1];
                    }
                }
            }
            return values;
        }

        public static float GetFloat(string key, float defaultValue)
        {
            string text;
            return Read().TryGetValue(key, out text) ? float.Parse(text, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value.ToString("R", CultureInfo.InvariantCulture);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }
    }

    /// <summary>
    /// The console of the editor: messages go to standard error.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
