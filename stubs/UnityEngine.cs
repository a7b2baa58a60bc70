// Stand-in for the Unity engine (namespace UnityEngine): Unity cannot run here, so this holds only the
// members that GameControll and LevelManger call, doing what the engine does with them. A call whose
// effect lies outside the code (a sound, a URL, a scene load) prints one line that says what was asked.
// EngineLoop.cs beside it is the engine's frame loop that the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// Adds the component and calls its Awake, as the engine does when a scene is loaded.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                EngineLoop.Add(behaviour);
            }
            return component;
        }

        /// <summary>
        /// The object's first component of that type, or null when it has none.
        /// </summary>
        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the coroutine up to its first yield now; the rest runs after the Updates of the
        /// frames when it is due.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineLoop.StartCoroutine(routine);
        }

        /// <summary>
        /// Starts the coroutine method of this name, public or not, as the engine finds it.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)EngineLoop.Call(this, methodName));
        }

        /// <summary>
        /// Writes to the engine's log, which is standard error here.
        /// </summary>
        public static void print(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            Console.WriteLine("Sound: " + clip + (loop ? " (loop)" : ""));
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("Sound: " + clip + " at " + position);
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The state it was last told to play; null before the first Play.
        /// </summary>
        public string currentState { get; private set; }

        public void Play(string stateName)
        {
            currentState = stateName;
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material material;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    /// <summary>
    /// Yielded by a coroutine: it goes on once this much game time has passed, scaled by
    /// Time.timeScale, so at a time scale of 0 it never does.
    /// </summary>
    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// The frame's length times timeScale, set by the loop at the start of each frame.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// Keeps its values in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        /// <summary>
        /// The stored value, or 0 when the key was never set.
        /// </summary>
        public static int GetInt(string key)
        {
            int value;
            values.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        /// <summary>
        /// True on every frame the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public static class Application
    {
        /// <summary>
        /// The build index of the scene that is loaded now.
        /// </summary>
        public static int loadedLevel;

        /// <summary>
        /// The scene last asked for, by name or by build index, for whatever loads scenes; null
        /// until a LoadLevel call.
        /// </summary>
        public static object levelRequested;

        public static void LoadLevel(string name)
        {
            Console.WriteLine("Load scene: " + name);
            levelRequested = name;
        }

        public static void LoadLevel(int index)
        {
            Console.WriteLine("Load scene: " + index);
            levelRequested = index;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)Math.Floor(f);
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }
    }
}
