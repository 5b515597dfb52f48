// Stand-in for UnityEngine (Unity 4): the static services the scripts call. The host (Host.cs)
// sets the mouse, keys and screen size.
using System;

namespace UnityEngine {
    public static class Time {
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Input {
        internal static string keyDown;
        public static Vector3 mousePosition;
        /// <summary>
        /// An unknown key name gives false here, unlike Unity, which throws.
        /// </summary>
        public static bool GetKeyDown(string name) { return name == keyDown; }
    }

    public static class Screen {
        public static int width = 1280;
        public static int height = 720;
        public static bool showCursor = true;
    }

    public static class Application {
        public static void LoadLevel(string name) { Host.pendingLevel = name; }
        public static void LoadLevel(int index) {
            Host.pendingLevel = index < Host.levels.Count ? Host.levels[index].Key : "#" + index;
        }
        public static void Quit() { Host.quit = true; }
        public static void OpenURL(string url) { Host.Print("open url: " + url); }
    }

    public static class Debug {
        public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
    }

    public static class Random {
        /// <summary>
        /// Seeded with 1, so every run repeats the same numbers, unlike Unity, which seeds its
        /// generator differently each run.
        /// </summary>
        static readonly System.Random random = new System.Random(1);
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        public static Vector2 insideUnitCircle {
            get {
                double angle = random.NextDouble() * 2 * Math.PI, radius = Math.Sqrt(random.NextDouble());
                return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
            }
        }
    }

    public static class Mathf {
        public static int Abs(int value) { return Math.Abs(value); }
    }

    public static class RenderSettings {
        public static Color ambientLight;
    }

    public static class GUI {
        // Nothing is drawn.
        public static void Label(Rect position, Texture image) { }
    }
}
