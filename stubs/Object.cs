// Stand-in for the Unity engine, not the engine itself: objects, components, scripts and the frame
// loop, with only the members the game's scripts call and what a host needs to drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Removes a game object, with its children and scripts, from the scene, or a component
        /// from its object, at once.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform.parent = null;
                gameObject.Unload();
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            if (obj != null)
            {
                obj.destroyed = true;
            }
        }

        /// <summary>
        /// Copies a game object with its components and children under parent. References that
        /// point inside the copied tree are pointed at the copies, as the engine does.
        /// </summary>
        public static Object Instantiate(Object original, Transform parent)
        {
            var copies = new Dictionary<Object, Object>();
            var copy = ((GameObject)original).Copy(parent, copies);
            foreach (var component in copies.Values.OfType<Component>())
            {
                for (var type = component.GetType(); type != typeof(object); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(component) is Object value && copies.TryGetValue(value, out var mapped))
                        {
                            field.SetValue(component, mapped);
                        }
                    }
                }
            }
            return copy;
        }

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];

        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the named method, private ones too, on every script of this object, enabled or not.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(methodName, value);
            }
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

        internal void Unload()
        {
            Engine.objects.Remove(this);
            foreach (var child in transform.children)
            {
                child.gameObject.Unload();
            }
        }

        internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (var component in components.Skip(1))
            {
                var clone = (Component)component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Copy(copy.transform, copies);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal bool alive => !destroyed && gameObject.activeInHierarchy;
        internal bool running => enabled && alive;

        /// <summary>
        /// Runs the coroutine at once up to its first yield; the frame loop resumes it later.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            if (coroutine.Step())
            {
                Engine.coroutines.Add(coroutine);
            }
            return coroutine;
        }

        /// <summary>
        /// Logs to standard error, so that standard output keeps what the host prints.
        /// </summary>
        public static void print(object message) => Console.Error.WriteLine(message);

        internal void Call(string methodName, params object[] args)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// The parent's position plus the local one; rotation and scale of parents are left out.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void Rotate(Vector3 eulers) => localRotation.eulerAngles += eulers;

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            var pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
            localRotation = Quaternion.Euler(new Vector3(pitch, MathF.Atan2(d.x, d.z), 0) * (180f / MathF.PI));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        float resumeAt;
        int yieldFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool ready => yieldFrame < Engine.frameCount && Time.time >= resumeAt;

        /// <summary>
        /// Runs to the next yield; false once the coroutine has ended.
        /// </summary>
        internal bool Step()
        {
            if (!routine.MoveNext())
            {
                return false;
            }
            yieldFrame = Engine.frameCount;
            resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            return true;
        }
    }

    /// <summary>
    /// The host's side of the stand-in: the scene's objects and the frame loop.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;

        /// <summary>
        /// One frame: Start for scripts not yet started, FixedUpdate (unless time is stopped),
        /// Update, then waiting coroutines; then time moves on and this frame's input is cleared.
        /// </summary>
        public static void Frame()
        {
            var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => s.running && !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            if (Time.timeScale > 0)
            {
                foreach (var script in scripts.Where(s => s.running))
                {
                    script.Call("FixedUpdate");
                }
            }
            foreach (var script in scripts.Where(s => s.running))
            {
                script.Call("Update");
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (!coroutine.owner.alive || (coroutine.ready && !coroutine.Step()))
                {
                    coroutines.Remove(coroutine);
                }
            }
            Time.time += Time.deltaTime;
            frameCount++;
            Input.NextFrame();
        }

        /// <summary>
        /// Runs as many frames as the given seconds take at a time scale of 1.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < MathF.Round(seconds / Time.step); i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// An empty scene, running time and no input, for the next host.
        /// </summary>
        public static void Reset()
        {
            Unload();
            Time.time = 0;
            Time.timeScale = 1;
            // Twice: this frame's input and the last one's, which tells a press from a hold.
            Input.NextFrame();
            Input.NextFrame();
            Input.mousePosition = default;
            AudioListener.pause = false;
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            Application.hasQuit = false;
            Resources.assets.Clear();
        }

        internal static void Unload()
        {
            foreach (var gameObject in objects)
            {
                gameObject.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
        }
    }
}
