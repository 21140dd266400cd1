// Stand-in for the Unity engine's services (see Objects.cs): time, input, scene loading, saved
// preferences, sound, physics and gizmos. What needs a device (links, quitting, vibration, drawing)
// is logged and kept for the host to see.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    public enum KeyCode { Escape = 27, Mouse0 = 323 }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        // Host: the key or button goes down in the next frame.
        public static void Press(KeyCode key) { keys.Add(key); }

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return keys.Contains(KeyCode.Mouse0 + button); }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Application
    {
        static List<string> scenes = new List<string>();
        public static string openedURL;
        public static bool hasQuit;

        /// <summary>
        /// The index is the order of first load, and -1 before any load; Unity gives the
        /// build-settings index.
        /// </summary>
        public static int loadedLevel { get { return scenes.IndexOf(loadedLevelName); } }

        public static string loadedLevelName { get; private set; }

        // Ends the current scene's objects; the host then builds the new scene.
        public static void LoadLevel(string name)
        {
            Engine.Load();
            // Any name is accepted and kept; Unity refuses a scene that is not in the build
            // settings.
            if (!scenes.Contains(name)) scenes.Add(name);
            loadedLevelName = name;
        }

        public static void LoadLevel(int index) { LoadLevel(scenes[index]); }

        /// <summary>
        /// Loads at once and returns nothing; Unity loads in the background and returns an
        /// AsyncOperation.
        /// </summary>
        public static void LoadLevelAsync(string name) { LoadLevel(name); }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
            openedURL = url;
        }

        public static void Quit()
        {
            Debug.Log("Quit");
            hasQuit = true;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static int GetInt(string key) { return values.GetValueOrDefault(key); }

        public static void SetInt(string key, int value) { values[key] = value; }

        /// <summary>
        /// Values live only in memory for the life of the process, so Save writes nothing; Unity
        /// keeps them on disk.
        /// </summary>
        public static void Save() { }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Handheld
    {
        public static int vibrations;

        public static void Vibrate()
        {
            Debug.Log("Vibrate");
            vibrations++;
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying;

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;
        public Color color;
    }

    public class Texture2D : Object { }

    public class Collider : Component { }

    public class Collision
    {
        public Collider collider;
        public Vector3 relativeVelocity;

        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / direction.magnitude);
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
    }

    public class Camera : Component
    {
        public static Camera main { get { return Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }

        // 60 degrees of vertical view over the screen, from the camera's position.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(Math.PI / 6);
            var view = new Vector3((2 * position.x / Screen.width - 1) * tan * Screen.width / Screen.height, (2 * position.y / Screen.height - 1) * tan, 1);
            return new Ray(transform.position, transform.rotation * view);
        }
    }

    public static class Physics
    {
        // The nearest hit on an active Collider, the box that its position and scale span.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float nearest = float.MaxValue;
            // Each active Collider counts as an unrotated box spanning its position and scale, at
            // any distance; Unity hits the collider's own shape.
            foreach (var c in Engine.Live<Collider>())
            {
                float enter = 0, exit = float.MaxValue;
                int face = -1;
                float side = 0;
                for (int i = 0; i < 3; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i], half = c.transform.localScale[i] / 2;
                    float low = (c.transform.position[i] - half - o) / d, high = (c.transform.position[i] + half - o) / d;
                    if (d == 0 && (low > 0 || high < 0)) exit = -1;
                    if (d == 0) continue;
                    float sign = d > 0 ? -1 : 1;
                    if (d < 0) (low, high) = (high, low);
                    if (low > enter) { enter = low; face = i; side = sign; }
                    exit = Math.Min(exit, high);
                }
                if (face >= 0 && enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hit.point = ray.origin + ray.direction * enter;
                    hit.normal = new Vector3(face == 0 ? side : 0, face == 1 ? side : 0, face == 2 ? side : 0);
                }
            }
            return nearest < float.MaxValue;
        }
    }

    public static class Gizmos
    {
        public static Color color;
        public static List<(Vector3 center, float radius, Color color)> spheres = new List<(Vector3, float, Color)>();

        public static void DrawWireSphere(Vector3 center, float radius) { spheres.Add((center, radius, color)); }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
