// Stand-in for the Unity engine, which can't run here and is not rebuilt: only the members that
// src/ calls, plus Engine, the frame loop and scene loading that a host drives.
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
        /// Removes the object at once, while Unity's Destroy waits until the current Update loop is
        /// over.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component) component.gameObject.components.Remove(component);
            else Engine.objects.Remove((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        // Joins the loaded scene.
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) { return Engine.objects.Find(o => o.activeSelf && o.name == name); }

        /// <summary>
        /// A tag that no object has gives null in this stub, as it does in Unity. A tag that is not
        /// defined also gives null here, while Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(o => o.activeSelf && o.tag == tag); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs to the first yield at once; the frame loop resumes it.
        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Engine.Coroutine { owner = this, body = routine };
            // A coroutine here ends only when its own component is destroyed or a scene loads.
            // Unity also stops it when its GameObject is deactivated or destroyed.
            if (coroutine.Step()) Engine.coroutines.Add(coroutine);
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class AudioSource : Behaviour { }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) { ints[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int value) ? value : defaultValue; }
        public static bool HasKey(string key) { return ints.ContainsKey(key); }
        public static void DeleteAll() { ints.Clear(); }
    }

    public enum KeyCode { Escape }

    // A pressed key is down for one frame and up the next.
    public static class Input
    {
        static KeyCode? pressed, down, up;

        public static bool GetKeyDown(KeyCode key) { return down == key; }
        public static bool GetKeyUp(KeyCode key) { return up == key; }
        public static void Press(KeyCode key) { pressed = key; }

        internal static void NextFrame()
        {
            up = down;
            down = pressed;
            pressed = null;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Engine.pending = name; }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }

        // No browser here: prints what was asked.
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    // The host's side of the engine: the loaded scene, the frame loop and scene loading.
    public static class Engine
    {
        public static string scene;
        public static bool quit;
        // Builds a scene's objects by name; the host sets it.
        public static Action<string> Layout;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string pending;

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;

            public bool Step()
            {
                if (!body.MoveNext()) return false;
                wait = (body.Current as WaitForSeconds)?.seconds ?? 0f;
                return true;
            }
        }

        // Replaces every object; PlayerPrefs, Time.timeScale and AudioListener.volume carry over.
        public static void Load(string name)
        {
            pending = null;
            objects.Clear();
            coroutines.Clear();
            scene = name;
            Console.WriteLine("Loaded scene " + name);
            Layout(name);
        }

        // The enabled behaviours on active objects.
        public static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Input.NextFrame();
            // Only Start and Update are called on the scripts, while Unity also calls Awake,
            // OnEnable and the other messages.
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours()) Call(behaviour, "Update");
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                coroutine.wait -= Time.deltaTime;
                if (coroutine.owner.destroyed || coroutine.wait <= 0 && !coroutine.Step()) coroutines.Remove(coroutine);
            }
            if (pending != null) Load(pending);
        }

        // Runs frames of 0.02 s until the time is up or the game quits.
        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f) && !quit; i++) Frame(0.02f);
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            if (behaviour.destroyed || !behaviour.enabled || !behaviour.gameObject.activeSelf) return;
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, null);
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float current;

        // Clamped to the default range 0..1.
        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
