// Stand-in for the Unity engine (UnityEngine), not Unity itself: time, PlayerPrefs, application,
// debug log, scenes and asynchronous loading, and the inspector attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>Scaled time since the start.</summary>
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Kept in PlayerPrefs.txt in the working directory, so values survive a restart.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, string> values = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static void Save() => File.WriteAllLines(FileName, values.Select(p => p.Key + "\t" + p.Value));

        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        /// <summary>
        /// Writes the whole file on every set, whereas Unity keeps changes in memory until
        /// PlayerPrefs.Save or the application quits.
        /// </summary>
        public static void SetString(string key, string value)
        {
            values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }
    }

    /// <summary>Opens and quits nothing: it prints what it would do.</summary>
    public static class Application
    {
        /// <summary>
        /// A fixed identifier; Unity reads it from the player settings.
        /// </summary>
        public static string identifier => "com.example.stuntgame";
        public static event Action quitting;

        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit: the game quits");
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public int order;
        /// <summary>
        /// The header text is dropped; Unity keeps it in the attribute's header field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class HideInInspector : Attribute { }
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) => this.type = type;
    }

    /// <summary>Progress rises over a few frames and holds at 0.9 until activation is allowed.</summary>
    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal int handle;
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            int scene = handle;
            return Engine.objects.Where(g => g.scene == scene && g.transform.parent is null).ToArray();
        }
    }

    public static class SceneManager
    {
        internal static Scene current = new Scene { name = "", buildIndex = -1 };
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

        /// <summary>The host registers each scene's builder; buildIndex is the order of registration.</summary>
        public static void Register(string name, Action build) => scenes.Add((name, build));

        public static Scene GetActiveScene() => current;

        /// <summary>
        /// Destroys the current scene's objects, except those hidden and kept, then builds the named
        /// scene and wakes its active objects once all of them are made.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            // The scene is built within this call, whereas Unity's LoadScene completes the load on
            // the next frame.
            int index = scenes.FindIndex(s => s.name == sceneName);
            // An unregistered name throws here; Unity logs an error instead.
            if (index < 0) throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            GameObject.Remove(Engine.objects.Where(g => g.scene == current.handle && g.hideFlags != HideFlags.HideAndDontSave).ToList());
            current = new Scene { name = sceneName, buildIndex = index, handle = current.handle + 1 };
            Engine.building = true;
            try
            {
                scenes[index].build();
            }
            finally
            {
                Engine.building = false;
            }
            foreach (var g in Engine.objects.Where(g => g.scene == current.handle && g.activeInHierarchy).ToList()) g.Changed(true);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var load = new AsyncOperation { scene = sceneName };
            loads.Add(load);
            return load;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => LoadSceneAsync(scenes[sceneBuildIndex].name);

        internal static void Step()
        {
            foreach (var load in loads.ToList())
            {
                if (load.allowSceneActivation && load.progress >= 0.9f)
                {
                    loads.Remove(load);
                    LoadScene(load.scene);
                    load.progress = 1;
                    load.isDone = true;
                }
                else
                {
                    load.progress = Mathf.Min(load.progress + 0.3f, 0.9f);
                }
            }
        }
    }
}
