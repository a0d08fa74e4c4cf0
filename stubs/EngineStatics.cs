// Stand-in for Unity's static services: Time, Input, Screen, Application, scenes, PlayerPrefs (in memory), Debug,
// Resources and the inspector attributes, plus the host API that example/ and the tests drive the engine with.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, Space }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static List<Touch> current = new List<Touch>();
        internal static KeyCode keyDown;
        public static int touchCount => current.Count;
        public static Touch[] touches => current.ToArray();
        public static Touch GetTouch(int index) => current[index];
        /// <summary>
        /// Only one key can be down in a frame here, since the key is a single value; Unity tracks
        /// every key separately.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => key == keyDown;

        // After a frame a touch that began is held still, one that ended is gone, and a pressed key is up again.
        internal static void Age()
        {
            // A touch left as Moved stays Moved with a zero delta, whereas Unity reports a finger
            // that has not moved as Stationary.
            current = current.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t => { if (t.phase == TouchPhase.Began) t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; return t; }).ToList();
            keyDown = KeyCode.None;
        }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        /// <summary>
        /// Always the same fixed string, unlike Unity, which returns the identifier set in the
        /// player settings.
        /// </summary>
        public static string bundleIdentifier => "com.Company.ProductName";
        public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene().buildIndex;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        /// <summary>
        /// Only writes the address to the console; Unity opens it in the browser or a matching app.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            foreach (var m in Engine.Live().ToList()) Engine.Send(m, "OnApplicationQuit");
            EngineHost.QuitRequested = true;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Does nothing and returns nothing, while Unity's version frees assets nothing refers to
        /// and returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    /// <summary>The host's side of the engine (not Unity's API): what example/ and the tests use to start and drive the game.</summary>
    public static class EngineHost
    {
        public const float FrameTime = 1f / 30f;
        public static bool QuitRequested { get; internal set; }
        public static IEnumerable<KeyValuePair<string, object>> Prefs => PlayerPrefs.values.OrderBy(p => p.Key);

        /// <summary>Scenes take build indexes in the order they are registered.</summary>
        public static void RegisterScene(string name, Action build)
        {
            Engine.scenes.RemoveAll(s => s.name == name);
            Engine.scenes.Add((name, build));
        }

        /// <summary>A fresh run: no objects, time 0, no input, empty PlayerPrefs; loads the first scene and runs one frame.</summary>
        public static void Start(string firstScene)
        {
            Engine.Reset();
            Physics.Reset();
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
            Input.current.Clear(); Input.keyDown = KeyCode.None;
            PlayerPrefs.values.Clear();
            AudioListener.volume = 1; AudioListener.pause = false;
            Heyzap.HZIncentivizedAd.SetAvailable(false);
            AndroidInAppPurchaseManager.Client = new AndroidInAppPurchaseManager();
            QuitRequested = false;
            Engine.LoadNow(firstScene);
            Frame();
        }

        public static void Frame() => Engine.Frame();

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime) && !QuitRequested; i++) Frame();
        }

        public static void SetTouches(params Touch[] touches) => Input.current = touches.ToList();
        public static void PressKey(KeyCode key) => Input.keyDown = key;

        internal static void LogException(Exception e, MonoBehaviour target, string method)
        {
            string line = $"Exception in {target.GetType().Name}.{method}: {e.GetType().Name}: {e.Message}";
            Console.WriteLine(line);
            Console.WriteLine(e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = Engine.scenes[sceneBuildIndex].name;
        public static Scene GetActiveScene() =>
            new Scene { name = Engine.activeScene, buildIndex = Engine.scenes.FindIndex(s => s.name == Engine.activeScene) };
    }
}
