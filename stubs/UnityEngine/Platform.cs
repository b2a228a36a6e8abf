// Stand-in for the engine's device and platform services (UnityEngine): Application, Input (set
// by the host), Handheld, Resources (blank placeholder assets), Random (seeded, so the same run
// gives the same result), SystemLanguage and RuntimePlatform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SystemLanguage { Chinese, Dutch, English, French, German, Italian, Japanese, Korean, Spanish, Unknown }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static bool isPlaying { get; internal set; }
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        /// <summary>The save folder: the GAME_SAVE_DIR setting, else "save" in the working folder.</summary>
        public static string persistentDataPath { get; set; } = Environment.GetEnvironmentVariable("GAME_SAVE_DIR") ?? "save";

        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: would open " + url);
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Handheld.Vibrate: the phone vibrates");
    }

    /// <summary>The player's input; the host sets it (SetAxis, Touch, Release).</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool down, up;

        public static Vector3 mousePosition { get; private set; }
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static void Touch(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            down = true;
        }

        public static void Release() => up = true;

        internal static void EndFrame() => down = up = false;

        internal static void Reset()
        {
            axes.Clear();
            mousePosition = Vector3.zero;
            EndFrame();
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>There is no art: a blank asset named after the path.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).Name + ":" + path;
            if (!loaded.TryGetValue(key, out Object asset))
            {
                asset = (Object)Activator.CreateInstance(typeof(T), true);
                asset.name = path;
                loaded[key] = asset;
            }
            return (T)asset;
        }

        /// <summary>Every loaded asset and scene object of the type, inactive ones included.</summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object
        {
            var found = new List<T>();
            foreach (Object asset in loaded.Values)
                if (asset is T match) found.Add(match);
            foreach (GameObject go in Engine.objects)
            {
                if (go is T self) found.Add(self);
                found.AddRange(go.GetComponents<T>());
            }
            return found.ToArray();
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random(0);

        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);

        internal static void Reset() => generator = new System.Random(0);
    }
}
