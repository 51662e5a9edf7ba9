// Stand-in for the Unity engine (UnityEngine): objects, components and statics with only the members the
// game's scripts call. EngineHost runs them as the engine would; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Removes a GameObject at the end of the frame once t seconds of scaled time have passed.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only a GameObject is ever removed here; a component passed in is ignored, whereas
            // Unity's Destroy removes that component.
            if (obj is GameObject gameObject)
            {
                EngineHost.destroys.Add((gameObject, EngineHost.time + t));
            }
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string can be set as a tag here; Unity throws for a tag not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            transform.SetParent(parent);
            EngineHost.objects.Add(this);
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Adds the component and, for a script, runs its Awake at once.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            // The Awake sent just after this runs even on an inactive object, while Unity waits
            // until the object is first active.
            T component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            EngineHost.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>
        /// This object's components of type T, then those of its active children, depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = gameObject.components.OfType<T>().ToList();
            foreach (Transform child in transform.children.Where(c => c.gameObject.activeSelf))
            {
                found.AddRange(child.GetComponentsInChildren<T>());
            }
            return found.ToArray();
        }

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Transform : Component
    {
        /// <summary>
        /// The position is a plain field, so moving a parent leaves its children's position
        /// unchanged, while Unity's position is in world space and follows the parent.
        /// </summary>
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Calls the script's own method of that name, public or not, as the engine's messages do.
        /// </summary>
        internal void Send(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);

        /// <summary>
        /// This returns nothing, where Unity returns a Coroutine that StopCoroutine can take.
        /// </summary>
        public void StartCoroutine(System.Collections.IEnumerator routine) =>
            EngineHost.Step(new EngineHost.Routine { owner = this, routine = routine });

        public void StartCoroutine(string methodName) =>
            StartCoroutine((System.Collections.IEnumerator)GetType()
                .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null));
    }

    /// <summary>
    /// Scripts with a lower order get each message before those of the default order 0.
    /// </summary>
    public class DefaultExecutionOrder : Attribute
    {
        public readonly int order;

        public DefaultExecutionOrder(int order) => this.order = order;
    }

    public class Collider : Component { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("AudioSource.PlayOneShot: " + clip?.name);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// Held in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) =>
            values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static string GetString(string key, string defaultValue = "") =>
            values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel => EngineHost.sceneIndex;

        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);

        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            EngineHost.quit = true;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static KeyCode? held, released;

        public static bool GetKey(KeyCode key) => held == key;

        public static bool GetKeyUp(KeyCode key) => released == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);

        public static float Sin(float f) => MathF.Sin(f);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        /// <summary>
        /// Moves current toward target by at most maxDistanceDelta, stopping on the target.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 step = target - current;
            float distance = step.magnitude;
            return distance <= maxDistanceDelta || distance == 0f ? target : current + step * (maxDistanceDelta / distance);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// max is excluded.
        /// </summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Resources
    {
        /// <summary>
        /// Finds Resources/path.png beside the program; the asset is named after the file, and null
        /// when there is none.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))
                ? new T { name = Path.GetFileName(path) }
                : null;
    }
}
