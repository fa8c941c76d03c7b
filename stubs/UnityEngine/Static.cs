// Stand-in for UnityEngine's static services and attributes: Time, Input, Application, Screen,
// PlayerPrefs (in memory for the host's run), Random (seedable), Debug, Physics and RenderSettings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { Alpha0, Alpha1, Escape, N, R, T, V }

    public static class Input
    {
        public static bool simulateMouseWithTouches { get; set; }

        /// <summary>
        /// Reads the same set as GetKeyDown, so the two always agree in this stub. In Unity, GetKey
        /// stays true for every frame the key is held, and GetKeyDown only for the first.
        /// </summary>
        public static bool GetKey(KeyCode key) { return Engine.KeysDown.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return Engine.KeysDown.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return Engine.KeysUp.Contains(key); }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }

        public static void OpenURL(string url) { Engine.Out.WriteLine("open " + url); }

        public static void Quit()
        {
            Engine.Out.WriteLine("quit");
            Engine.QuitRequested = true;
        }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public static class PlayerPrefs
    {
        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Engine.Prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static bool HasKey(string key) { return Engine.Prefs.ContainsKey(key); }

        public static int GetInt(string key) { return Get(key, 0); }

        public static float GetFloat(string key) { return Get(key, 0f); }

        public static string GetString(string key) { return Get(key, ""); }

        public static void SetInt(string key, int value) { Engine.Prefs[key] = value; }

        public static void SetFloat(string key, float value) { Engine.Prefs[key] = value; }

        public static void SetString(string key, string value) { Engine.Prefs[key] = value; }
    }

    public static class Random
    {
        public static float value { get { return (float)Engine.Rng.NextDouble(); } }

        public static int Range(int min, int max) { return max <= min ? min : Engine.Rng.Next(min, max); }

        public static void InitState(int seed) { Engine.Rng = new System.Random(seed); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log(message); }
    }

    public static class Physics
    {
        /// <summary>
        /// Never reports a hit in this stub, unlike Unity, which tests the ray against the
        /// colliders in the scene.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }
}
