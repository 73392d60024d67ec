// Stand-in for the Unity engine's Application, SystemLanguage and PlayerPrefs: the data folder (env PERSISTENT_DATA_PATH),
// the locale's language, URL opening (printed), screenshots (a blank PNG), and key/value prefs kept in a file there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese, English, German, Hindi, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Thai, Turkish, Unknown
    }

    public static class Application
    {
        static string s_dataPath;

        /// <summary>
        /// Unity caps the frame rate with this value; in this stub it is a plain field that nothing
        /// reads.
        /// </summary>
        public static int targetFrameRate = -1;

        public static string persistentDataPath
        {
            get
            {
                if (s_dataPath == null)
                {
                    // Unity chooses a per-platform folder itself; here the path comes from the
                    // environment or from the user's home folder.
                    string env = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                    s_dataPath = !string.IsNullOrEmpty(env) ? env
                        : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "onetouch");
                    Directory.CreateDirectory(s_dataPath);
                }
                return s_dataPath;
            }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                string locale = "";
                foreach (string v in new[] { "LC_ALL", "LC_MESSAGES", "LANG" })
                {
                    locale = Environment.GetEnvironmentVariable(v);
                    if (!string.IsNullOrEmpty(locale)) break;
                }
                string code = locale != null && locale.Length >= 2 ? locale.Substring(0, 2).ToLowerInvariant() : "";
                switch (code)
                {
                    case "en": return SystemLanguage.English;
                    case "it": return SystemLanguage.Italian;
                    case "es": return SystemLanguage.Spanish;
                    case "tr": return SystemLanguage.Turkish;
                    case "th": return SystemLanguage.Thai;
                    case "hi": return SystemLanguage.Hindi;
                    case "pt": return SystemLanguage.Portuguese;
                    case "zh": return SystemLanguage.Chinese;
                    case "de": return SystemLanguage.German;
                    case "ru": return SystemLanguage.Russian;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>
        /// Unity opens the URL in the system browser; this stub only prints it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }

        // Writes a 1x1 blank PNG as <persistentDataPath>/<filename>.
        public static void CaptureScreenshot(string filename)
        {
            // Unity saves the rendered frame; this stub writes the same blank image every time.
            File.WriteAllBytes(Path.Combine(persistentDataPath, filename), Convert.FromBase64String(
                "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
        }
    }

    // Kept in <persistentDataPath>/PlayerPrefs.txt, one "key<TAB>value" a line, written on every Set.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_values;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values()
        {
            if (s_values != null) return s_values;
            s_values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) s_values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            return s_values;
        }

        static void Set(string key, string value)
        {
            Values()[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in s_values) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(FilePath, lines);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values().TryGetValue(key, out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Values().TryGetValue(key, out string s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
    }
}
