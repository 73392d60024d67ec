// Stand-in for the Unity engine's Resources and TextAsset: loads assets by path (letter case ignored) from the Resources
// folder beside the program: prefabs and text assets from <path>.txt, audio clips from <path>.wav.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static Dictionary<string, string> s_files;
        static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        // null where nothing is there; the same path and type give the same object every time.
        public static Object Load(string path, Type type)
        {
            string key = path.Replace('\\', '/').Trim('/').ToLowerInvariant();
            string cacheKey = key + "|" + type.Name;
            if (s_loaded.TryGetValue(cacheKey, out Object asset)) return asset;
            string ext = type == typeof(AudioClip) ? ".wav" : ".txt";
            if (!Files().TryGetValue(key + ext, out string file)) return null;
            string name = Path.GetFileNameWithoutExtension(file);
            if (type == typeof(GameObject)) asset = Prefab.Template(Prefab.Parse(File.ReadAllText(file), file));
            else if (type == typeof(TextAsset)) asset = new TextAsset { name = name, text = File.ReadAllText(file) };
            else if (type == typeof(AudioClip)) asset = new AudioClip { name = name, length = WavLength(file) };
            else return null;
            s_loaded[cacheKey] = asset;
            return asset;
        }

        static Dictionary<string, string> Files()
        {
            if (s_files != null) return s_files;
            s_files = new Dictionary<string, string>();
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (Directory.Exists(root))
                foreach (string f in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
                    s_files[Path.GetRelativePath(root, f).Replace('\\', '/').ToLowerInvariant()] = f;
            return s_files;
        }

        // Seconds of sound in a PCM .wav file: the data chunk's size over the byte rate; 0 for an empty file.
        static float WavLength(string file)
        {
            byte[] b = File.ReadAllBytes(file);
            if (b.Length < 44) return 0f;
            int byteRate = BitConverter.ToInt32(b, 28);
            for (int i = 12; i + 8 <= b.Length; i += 8 + BitConverter.ToInt32(b, i + 4))
                if (b[i] == 'd' && b[i + 1] == 'a' && b[i + 2] == 't' && b[i + 3] == 'a')
                    return byteRate > 0 ? (float)BitConverter.ToInt32(b, i + 4) / byteRate : 0f;
            return 0f;
        }
    }

    // Stand-in for the Unity engine's TextAsset: a text file's contents.
    public class TextAsset : Object
    {
        public string text;
    }
}
