// Stand-in for UnityEngine (Unity engine): Application, RuntimePlatform, Screen, ScreenOrientation, SleepTimeout,
// PlayerPrefs and Debug. Paths and the platform are settable by the host (the setters are the stand-in's own).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }

    public class Application
    {
        /// <summary>
        /// The platform is settable here and starts as WindowsEditor; Unity's Application.platform
        /// is read-only and reports the running platform.
        /// </summary>
        static RuntimePlatform s_Platform = RuntimePlatform.WindowsEditor;
        static string s_DataPath;
        static string s_PersistentDataPath;
        static string s_StreamingAssetsPath;

        public static RuntimePlatform platform
        {
            get { return s_Platform; }
            set { s_Platform = value; }
        }

        // Default: <current directory>/Assets, as in the editor.
        public static string dataPath
        {
            get { return s_DataPath ?? Path.Combine(Directory.GetCurrentDirectory(), "Assets"); }
            set { s_DataPath = value; }
        }

        // Default: <dataPath>/StreamingAssets, as in the editor.
        public static string streamingAssetsPath
        {
            get { return s_StreamingAssetsPath ?? Path.Combine(dataPath, "StreamingAssets"); }
            set { s_StreamingAssetsPath = value; }
        }

        // Default: a folder under the system's temporary folder.
        public static string persistentDataPath
        {
            get { return s_PersistentDataPath ?? Path.Combine(Path.GetTempPath(), "unity-persistent"); }
            set { s_PersistentDataPath = value; }
        }

        /// <summary>
        /// Only logs the address, unlike Unity, which opens it in the browser or the app that
        /// handles it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
        }
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public sealed class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920, unlike Unity's Screen.width and height, which report the real
        /// screen or window size.
        /// </summary>
        static int s_Width = 1080;
        static int s_Height = 1920;

        public static int width
        {
            get { return s_Width; }
        }

        public static int height
        {
            get { return s_Height; }
        }

        public static ScreenOrientation orientation { get; set; }

        public static int sleepTimeout { get; set; }
    }

    // Kept in memory and written to <persistentDataPath>/PlayerPrefs.txt (one "key<TAB>value" a line), so a
    // value stays across starts as on a device.
    public class PlayerPrefs
    {
        static Dictionary<string, string> s_Values;
        static string s_File;

        static Dictionary<string, string> Values()
        {
            string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
            if (s_Values != null && s_File == file) return s_Values;
            s_File = file;
            s_Values = new Dictionary<string, string>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) s_Values[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            }
            return s_Values;
        }

        public static bool HasKey(string key)
        {
            return Values().ContainsKey(key);
        }

        /// <summary>
        /// Rewrites the whole file on each call, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        public static void SetString(string key, string value)
        {
            Dictionary<string, string> values = Values();
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
            Directory.CreateDirectory(Path.GetDirectoryName(s_File));
            File.WriteAllLines(s_File, lines);
        }
    }

    // Each call writes one line to the standard error stream, prefixed with its level.
    public class Debug
    {
        static void Write(string level, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Error.WriteLine("[" + level + "] " + text.Replace("\r", "").Replace("\n", " | "));
        }

        public static void Log(object message)
        {
            Write("Log", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning", message);
        }

        public static void LogError(object message)
        {
            Write("Error", message);
        }

        public static void LogException(Exception exception)
        {
            Write("Exception", exception);
        }
    }
}
