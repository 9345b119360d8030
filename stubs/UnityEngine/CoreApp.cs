// Stand-in for the Unity engine: Application (scene loading through EngineHost's registry), Screen,
// Debug (to EngineHost.LogOut, standard error by default), PlayerPrefs (a JSON file under
// persistentDataPath), SystemInfo and the engine's enums.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        LandscapeRight = 4,
        AutoRotation = 5,
        Landscape = 3
    }

    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

    /// <summary>
    /// Has only four platforms, numbered from zero, unlike Unity's RuntimePlatform, where these
    /// members have other values, so integer casts give different results.
    /// </summary>
    public enum RuntimePlatform { WindowsEditor, LinuxPlayer, IPhonePlayer, Android }

    /// <summary>
    /// Has a short list numbered from zero, unlike Unity's SystemLanguage, so integer casts give
    /// different results.
    /// </summary>
    public enum SystemLanguage { English, French, German, Italian, Portuguese, Spanish, Unknown }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        /// <summary>Loads the registered scene at the end of the current frame.</summary>
        public static void LoadLevel(string name)
        {
            int index = EngineHost.SceneIndex(name);
            if (index < 0)
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
            else
                EngineHost.RequestLevel(index);
        }

        public static void LoadLevel(int index)
        {
            EngineHost.RequestLevel(index);
        }

        public static int loadedLevel { get { return EngineHost.loadedLevel; } }
        public static string loadedLevelName { get { return EngineHost.loadedLevelName; } }

        public static string persistentDataPath
        {
            get
            {
                string path = Path.TrimEndingDirectorySeparator(Path.GetFullPath(EngineHost.PersistentDataPath));
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string dataPath { get { return EngineHost.DataPath; } }

        public static NetworkReachability internetReachability
        {
            // Never reports a carrier data connection, unlike Unity, which reflects the device's
            // actual connection.
            get { return EngineHost.Offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static RuntimePlatform platform { get { return EngineHost.Platform; } }
        public static SystemLanguage systemLanguage { get { return EngineHost.Language; } }

        /// <summary>Saves PlayerPrefs and sets EngineHost.QuitRequested; the start ends the run.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            EngineHost.QuitRequested = true;
        }
    }

    public static class Screen
    {
        internal static ScreenOrientation requested = ScreenOrientation.AutoRotation;

        public static int width { get { return EngineHost.ScreenWidth; } }
        public static int height { get { return EngineHost.ScreenHeight; } }

        /// <summary>The device's orientation while auto-rotating; a fixed orientation once one is set.</summary>
        public static ScreenOrientation orientation
        {
            get { return requested == ScreenOrientation.AutoRotation || requested == ScreenOrientation.Unknown ? EngineHost.Orientation : requested; }
            set { requested = value; }
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild { get { return EngineHost.IsDebugBuild; } }

        public static void Log(object message) { EngineHost.Log(LogType.Log, Text(message)); }
        /// <summary>
        /// Ignores the context object, whereas Unity uses it to link the message to that object in
        /// the Editor.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { EngineHost.Log(LogType.Warning, Text(message)); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { EngineHost.Log(LogType.Error, Text(message)); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { EngineHost.Log(LogType.Exception, exception.ToString()); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }

    /// <summary>Kept in persistentDataPath/PlayerPrefs.json, written by Save (and Application.Quit).</summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";
        private static readonly object gate = new object();
        private static Dictionary<string, object> values;
        private static string loadedFrom;

        private static Dictionary<string, object> Values
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, FileName);
                if (values == null || loadedFrom != path)
                    Load(path);
                return values;
            }
        }

        private static void Load(string path)
        {
            values = new Dictionary<string, object>();
            loadedFrom = path;
            if (!File.Exists(path))
                return;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
                    foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                    {
                        JsonElement v = p.Value[1];
                        switch (p.Value[0].GetString())
                        {
                            case "i": values[p.Name] = v.GetInt32(); break;
                            case "f": values[p.Name] = v.GetSingle(); break;
                            default: values[p.Name] = v.GetString(); break;
                        }
                    }
            }
            catch (Exception e)
            {
                Debug.LogWarning("PlayerPrefs: could not read " + path + ": " + e.Message);
            }
        }

        internal static void Forget()
        {
            lock (gate)
                values = null;
        }

        public static void Save()
        {
            lock (gate)
            {
                Dictionary<string, object> all = Values;
                using (var stream = new MemoryStream())
                {
                    using (var w = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
                    {
                        w.WriteStartObject();
                        foreach (KeyValuePair<string, object> kv in all)
                        {
                            w.WriteStartArray(kv.Key);
                            if (kv.Value is int i)
                            {
                                w.WriteStringValue("i");
                                w.WriteNumberValue(i);
                            }
                            else if (kv.Value is float f)
                            {
                                w.WriteStringValue("f");
                                w.WriteNumberValue(f);
                            }
                            else
                            {
                                w.WriteStringValue("s");
                                w.WriteStringValue((string)kv.Value);
                            }
                            w.WriteEndArray();
                        }
                        w.WriteEndObject();
                    }
                    File.WriteAllBytes(loadedFrom, stream.ToArray());
                }
            }
        }

        public static bool HasKey(string key) { lock (gate) return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { lock (gate) Values.Remove(key); }
        public static void DeleteAll() { lock (gate) Values.Clear(); }

        public static void SetString(string key, string value) { lock (gate) Values[key] = value ?? ""; }
        public static void SetInt(string key, int value) { lock (gate) Values[key] = value; }

        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        /// <summary>
        /// This stub has no SetFloat, unlike Unity, so a float comes only from an "f" entry read
        /// from the file.
        /// </summary>
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }

        private static T Get<T>(string key, T defaultValue)
        {
            lock (gate)
                return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Gives the host machine's name, where Unity gives the device's model.
        /// </summary>
        public static string deviceModel { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        /// <summary>
        /// Gives the memory the .NET garbage collector may use, in megabytes, where Unity reports
        /// the device's physical memory.
        /// </summary>
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        /// <summary>No graphics device here.</summary>
        public static int graphicsMemorySize { get { return 0; } }
    }
}
