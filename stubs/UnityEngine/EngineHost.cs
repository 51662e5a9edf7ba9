// Stand-in for the Unity engine's player loop: it holds the build's scenes, loads them through the host's
// builder and runs frames of 0.1 s (Start, FixedUpdate, Update, coroutines, OnGUI, delayed destroys,
// scene loads), contacts between colliders and key presses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameTime = 0.1f;

        /// <summary>
        /// Set by Application.Quit; the host ends the run.
        /// </summary>
        public static bool quit;

        internal static string[] sceneNames;
        static Action<int> buildScene;
        internal static int sceneIndex;
        internal static int? pendingScene;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject gameObject, double at)> destroys = new List<(GameObject, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static double time;
        static int frame;

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator routine;
            internal double at;
            internal int frame;
        }

        /// <summary>
        /// The current scene's objects, in the order they were made.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>
        /// Starts a fresh run: PlayerPrefs empty, time running, and scene 0 loaded through build.
        /// </summary>
        public static void Start(string[] scenes, Action<int> build)
        {
            sceneNames = scenes;
            buildScene = build;
            PlayerPrefs.values.Clear();
            Time.timeScale = 1f;
            Input.held = Input.released = null;
            quit = false;
            time = 0;
            frame = 0;
            Load(0);
        }

        static void Load(int index)
        {
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
            }
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            pendingScene = null;
            sceneIndex = index;
            buildScene(index);
            RunStarts();
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            RunStarts();
            // FixedUpdate runs exactly once per frame here, while Unity runs it on its own fixed
            // timestep, zero or more times a frame.
            Send("FixedUpdate");
            Send("Update");
            routines.RemoveAll(r => r.owner.gameObject.destroyed || !r.owner.gameObject.activeInHierarchy);
            foreach (Routine routine in routines.ToArray())
            {
                if (routine.frame < frame && time + 1e-4 >= routine.at)
                {
                    Step(routine);
                }
            }
            Send("OnGUI");
            foreach (var destroy in destroys.ToArray())
            {
                if (time + 1e-4 >= destroy.at)
                {
                    destroys.Remove(destroy);
                    Remove(destroy.gameObject);
                }
            }
            if (pendingScene != null)
            {
                Load(pendingScene.Value);
            }
        }

        /// <summary>
        /// The key is held for one frame and released in the next.
        /// </summary>
        public static void Key(KeyCode key)
        {
            Input.held = key;
            Frame();
            Input.held = null;
            Input.released = key;
            Frame();
            Input.released = null;
        }

        /// <summary>
        /// Each object's scripts get OnTriggerEnter with the other's Collider; without two Colliders
        /// nothing touches.
        /// </summary>
        public static void Touch(GameObject a, GameObject b)
        {
            // Unity sends OnTriggerEnter only when the colliders overlap and one is a trigger;
            // here two Colliders are enough, wherever the objects are.
            if (a.GetComponent<Collider>() == null || b.GetComponent<Collider>() == null)
            {
                return;
            }
            Trigger(a, b);
            Trigger(b, a);
        }

        static void Trigger(GameObject gameObject, GameObject other)
        {
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToArray())
            {
                script.Send("OnTriggerEnter", other.GetComponent<Collider>());
            }
        }

        internal static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (routine.routine.MoveNext())
            {
                // Any yield other than WaitForSeconds resumes on the next frame, including a
                // nested IEnumerator, which Unity would run to its end first.
                routine.at = time + ((routine.routine.Current as WaitForSeconds)?.seconds ?? 0f);
                routine.frame = frame;
                routines.Add(routine);
            }
        }

        static IEnumerable<MonoBehaviour> ActiveScripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .OrderBy(s => s.GetType().GetCustomAttribute<DefaultExecutionOrder>()?.order ?? 0).ToArray();

        static void RunStarts()
        {
            foreach (MonoBehaviour script in ActiveScripts().Where(s => !s.started))
            {
                script.started = true;
                script.Send("Start");
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour script in ActiveScripts().Where(s => s.started && !s.gameObject.destroyed))
            {
                script.Send(message);
            }
        }

        static void Remove(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
            gameObject.destroyed = true;
            gameObject.transform.SetParent(null);
            objects.Remove(gameObject);
        }
    }
}
