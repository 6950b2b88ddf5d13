// Stand-ins for Unity's static services: time, log, saved preferences, resources, application,
// JSON, Java bridge, input, scene events and the social platform, each doing its work here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        // A fixed step, so that runs repeat.
        public static float deltaTime { get { return Engine.Step * timeScale; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }

        public static void LogError(object message) { Engine.Print("Error: " + message); }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.Key == key; }
    }

    // Saved in a file, one "kind<TAB>key<TAB>value" line each; the file is a setting.
    public static class PlayerPrefs
    {
        public static string FilePath = Environment.GetEnvironmentVariable("PLAYER_PREFS") ?? "PlayerPrefs.txt";
        private static Dictionary<string, object> Values;

        internal static void Load()
        {
            Values = new Dictionary<string, object>();
            if (!File.Exists(FilePath))
                return;
            foreach (string[] part in File.ReadAllLines(FilePath).Select(l => l.Split('\t')))
                Values[part[1]] = part[0] == "i" ? int.Parse(part[2]) : (object)part[2];
        }

        private static Dictionary<string, object> Saved()
        {
            if (Values == null)
                Load();
            return Values;
        }

        private static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => (p.Value is int ? "i" : "s") + "\t" + p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return Saved().TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        /// <summary>
        /// Each set or delete rewrites the whole file at once, where Unity writes saved preferences
        /// only on PlayerPrefs.Save or when the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Saved()[key] = value; Save(); }

        public static void SetString(string key, string value) { Saved()[key] = value; Save(); }

        public static bool HasKey(string key) { return Saved().ContainsKey(key); }

        public static void DeleteKey(string key) { Saved().Remove(key); Save(); }
    }

    // Loads from the Resources folder beside the program; a missing name gives null.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder) || !Directory.GetFiles(folder).Any(f => Path.GetFileNameWithoutExtension(f) == path))
                return null;
            // Only the file name is matched and the file is never read. The asset is an empty
            // instance named by the path, where Unity loads the asset's data.
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = path;
            return asset;
        }
    }

    public static class Application
    {
        public static string identifier { get; set; } = Environment.GetEnvironmentVariable("APP_IDENTIFIER") ?? "com.example.football";
        public static string loadedLevelName { get { return Engine.SceneName; } }

        public static void OpenURL(string url) { Engine.Print("OpenURL " + url); }

        public static void Quit()
        {
            Engine.Print("Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // System.Text.Json fills public fields and public properties and skips private
            // [SerializeField] fields. Unity's JsonUtility reads public and [SerializeField]
            // fields and no properties.
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    // There is no Java here: as in Unity off Android, making one throws.
    public class AndroidJavaClass
    {
        public AndroidJavaClass(string className)
        {
            throw new PlatformNotSupportedException("AndroidJavaClass " + className + ": no Java runtime off Android");
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }
    }

    // The platform the game signs in to; by default a local one that refuses sign-in.
    public static class Social
    {
        private static ISocialPlatform mActive;
        public static ISocialPlatform Active
        {
            get { return mActive ?? (mActive = new Local()); }
            set { mActive = value; }
        }

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

        private class Local : ISocialPlatform, ILocalUser
        {
            public ILocalUser localUser { get { return this; } }
            public bool authenticated { get { return false; } }
            public void Authenticate(Action<bool> callback) { callback(false); }
            public void ReportScore(long score, string board, Action<bool> callback) { callback(false); }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }

    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void Loaded(string name)
        {
            if (sceneLoaded != null)
                sceneLoaded(new Scene { name = name }, LoadSceneMode.Single);
        }

        internal static void Clear() { sceneLoaded = null; }
    }
}
