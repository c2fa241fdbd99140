// Stand-in for the rest of the Unity engine that the scripts call: maths, time, input, saved
// settings, scenes, GUI, sound, animation, particles and physics. Nothing is drawn or played: each
// keeps the values that the scripts set, for the host to print.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Rect
    {
        /// <summary>
        /// The arguments are ignored and nothing is stored, unlike Unity's Rect, which keeps its
        /// position and size.
        /// </summary>
        public Rect(float x, float y, float width, float height)
        {
        }
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        public const float Deg2Rad = PI / 180;

        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    public enum KeyCode { Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKey(string name) => GetKey(Key(name));

        internal static KeyCode Key(string name) =>
            Enum.Parse<KeyCode>(name is "left" or "right" or "up" or "down" ? name + "Arrow" : name, true);
    }

    /// <summary>
    /// Kept in a plain text file, one "key TAB value" a line, so settings outlive a run.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fightgame-playerprefs");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;

        public static string GetString(string key) => Values.TryGetValue(key, out var value) ? value : "";

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // The file is rewritten on every set, unlike Unity, which writes saved settings at
            // Save or on quit.
            Save();
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            Save();
        }

        public static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loadedLevel;

        public static void LoadLevel(int index) => Engine.Load(index);

        public static AsyncOperation LoadLevelAsync(string levelName) => Engine.async = new AsyncOperation { scene = levelName };

        public static void Quit() => Engine.quit = true;

        /// <summary>
        /// Prints the URL instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }

    /// <summary>
    /// Progress climbs to 0.9 over nine frames and waits there until the scene may come in.
    /// </summary>
    public class AsyncOperation
    {
        public float progress;
        public bool allowSceneActivation = true;
        internal string scene;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size, unlike Unity, which reports the real screen.
        /// </summary>
        public static int width = 800, height = 480;
    }

    public static class GUI
    {
        public static void Box(Rect position, string text) => Engine.gui.Add("[box] " + text);

        public static void Label(Rect position, string text) => Engine.gui.Add(text);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    public class ParticleSystem : Component
    {
        public float startRotation;
        public int emitted;

        public void Emit(int count) => emitted += count;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// Adds velocity away from the centre, falling off to nothing at the radius.
        /// </summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            var away = transform.position - explosionPosition;
            // upwardsModifier and mass are ignored, and velocity changes directly, unlike Unity.
            if (away.magnitude > 0) velocity += away * (explosionForce * (1 - away.magnitude / explosionRadius) / away.magnitude);
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Tests each object's position against the radius, unlike Unity, which tests collider
        /// shapes.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Engine.objects.Where(o => o.activeInHierarchy && Vector3.Distance(o.transform.position, position) <= radius)
                .Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToArray();
    }
}
