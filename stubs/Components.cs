// Stand-in for the Unity engine, not the engine itself: the value types, components and static
// services the game's scripts use, kept plain. Nothing is rendered, heard or simulated.
using System;
using System.Collections.Generic;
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

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    /// <summary>
    /// A rotation kept as Euler angles in degrees.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class Material : Object
    {
        public Color color;
    }

    public class AudioClip : Object
    {
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public float sleepThreshold = 0.005f;

        public void MovePosition(Vector3 position) => transform.position = position;
    }

    public class Collider : Behaviour
    {
    }

    public class CharacterController : Collider
    {
    }

    public class Collider2D : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault();

        /// <summary>
        /// Unprojects a point of a 1920 x 1080 screen, z units in front of a camera that looks
        /// along world z.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = position.z * MathF.Tan(fieldOfView * MathF.PI / 360f) / 540f;
            return transform.position + new Vector3((position.x - 960f) * unitsPerPixel, (position.y - 540f) * unitsPerPixel, position.z);
        }
    }

    public enum KeyCode
    {
        Backspace
    }

    /// <summary>
    /// The host sets each frame's input before it runs the frame; typed text, keys, buttons and
    /// axes are cleared after it, the mouse stays where it was put.
    /// </summary>
    public static class Input
    {
        public static string inputString = "";
        public static Vector3 mousePosition;
        public static HashSet<string> buttons = new HashSet<string>(), keys = new HashSet<string>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<string> lastButtons = new HashSet<string>(), lastKeys = new HashSet<string>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => buttons.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => buttons.Contains(buttonName) && !lastButtons.Contains(buttonName);
        public static bool GetKey(KeyCode key) => keys.Contains(key.ToString().ToLower());
        public static bool GetKeyDown(string name) => keys.Contains(name) && !lastKeys.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());

        internal static void NextFrame()
        {
            (lastButtons, buttons) = (buttons, lastButtons);
            (lastKeys, keys) = (keys, lastKeys);
            buttons.Clear();
            keys.Clear();
            axes.Clear();
            inputString = "";
        }
    }

    public static class Time
    {
        /// <summary>
        /// The fixed length of a frame at a time scale of 1.
        /// </summary>
        public const float step = 0.02f;
        public static float timeScale = 1;
        public static float time;

        public static float deltaTime => step * timeScale;
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Application
    {
        /// <summary>
        /// Set by Quit, so the host can see that the game asked to end.
        /// </summary>
        public static bool hasQuit;

        public static void Quit() => hasQuit = true;
    }

    public static class Resources
    {
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path) => assets.GetValueOrDefault(path);

        /// <summary>
        /// Registers an asset under path, taking it out of the scene as a prefab.
        /// </summary>
        public static void Add(string path, GameObject asset)
        {
            asset.Unload();
            assets[path] = asset;
        }
    }
}
