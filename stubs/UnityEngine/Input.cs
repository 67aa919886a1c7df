// A plain stand-in for the Unity engine, written for the scripts in src/: what the host feeds each frame and reads back.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Space, Alpha1, Alpha2, Alpha3, Alpha4 }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // Starts a frame with these keys held; the frame before tells which were pressed or released.
        public static void SetKeys(params KeyCode[] keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && heldBefore.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; set; }
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public class Texture { }

    public static class GUI
    {
        // This frame's mouse click, in GUI points; null when there is none.
        public static Vector3? click { get; set; }

        public static bool Button(Rect position, Texture image) => click.HasValue && position.Contains(click.Value);
    }

    public static class Application
    {
        public static bool quitAsked { get; set; }

        public static void Quit() => quitAsked = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene last asked for; no scene is loaded.
        public static string sceneAsked { get; set; }

        public static void LoadScene(string sceneName) => sceneAsked = sceneName;
    }
}
