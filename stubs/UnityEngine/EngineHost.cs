// Stand-in for the Unity engine's player loop, for the host program that plays the engine's part:
// it keeps the scene's objects, runs frames, feeds keys, axes and trigger contacts, and holds the
// scene builders and the PlayerPrefs file. Not part of the engine's API.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>The length of one frame in seconds, before the time scale.</summary>
        public const float FrameStep = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string activeScene = "";
        internal static bool quitRequested;

        /// <summary>Where PlayerPrefs keeps its ints; by default in the folder the game runs from.</summary>
        public static string PlayerPrefsFile { get; private set; } = "PlayerPrefs.txt";

        /// <summary>True once a script has called Application.Quit.</summary>
        public static bool QuitRequested => quitRequested;

        /// <summary>Every object in the scene, active or not, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>Registers the builder that SceneManager.LoadScene runs for the scene name.</summary>
        public static void RegisterScene(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>Takes a new object out of the scene, as a prefab asset that Instantiate copies.</summary>
        public static void MakeAsset(GameObject gameObject)
        {
            gameObject.inScene = false;
            objects.Remove(gameObject);
        }

        /// <summary>
        /// Starts the engine afresh, as a new run of the game does: no objects, no scene, time
        /// running, no input, and PlayerPrefs read again from the file given.
        /// </summary>
        public static void Restart(string playerPrefsFile)
        {
            foreach (GameObject gameObject in objects.ToArray())
                Remove(gameObject);
            activeScene = "";
            quitRequested = false;
            Time.timeScale = 1;
            Input.keysDown.Clear();
            Input.horizontal = Input.vertical = 0;
            PlayerPrefsFile = playerPrefsFile;
            PlayerPrefs.Reload();
        }

        /// <summary>
        /// One frame: Awake and Start where they are due, then FixedUpdate, Update and LateUpdate on
        /// the enabled components of active objects. Components that came during the frame, as a
        /// loaded scene's do, get their Awake and Start at its end, before their first frame.
        /// </summary>
        public static void Frame()
        {
            StartDue();
            List<Component> live = LiveComponents();
            foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" })
            {
                foreach (Component component in live)
                {
                    if (component is MonoBehaviour behaviour && behaviour.enabled && behaviour.started && IsLive(component))
                        Send(behaviour, message);
                }
            }
            StartDue();
        }

        static void StartDue()
        {
            List<Component> live = LiveComponents();
            foreach (Component component in live)
            {
                if (!component.awoken && IsLive(component))
                    Awake(component);
            }
            foreach (Component component in live)
            {
                if (component is MonoBehaviour behaviour && behaviour.enabled && !behaviour.started && IsLive(component))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds / FrameStep); frame > 0; frame--)
                Frame();
        }

        /// <summary>The key goes down and one frame runs.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
            try
            {
                Frame();
            }
            finally
            {
                Input.keysDown.Clear();
            }
        }

        /// <summary>Holds the Horizontal and Vertical axes while frames run for the seconds, then lets go.</summary>
        public static void HoldAxes(float horizontal, float vertical, float seconds)
        {
            Input.horizontal = horizontal;
            Input.vertical = vertical;
            try
            {
                Run(seconds);
            }
            finally
            {
                Input.horizontal = Input.vertical = 0;
            }
        }

        /// <summary>Tells the object's components that the collider entered, or left, its trigger.</summary>
        public static void Trigger(GameObject target, Collider2D other, bool entered)
        {
            foreach (Component component in target.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                    Send(behaviour, entered ? "OnTriggerEnter2D" : "OnTriggerExit2D", other);
            }
        }

        internal static void Add(GameObject gameObject)
        {
            gameObject.inScene = true;
            objects.Add(gameObject);
        }

        internal static void Remove(GameObject gameObject)
        {
            foreach (GameObject other in objects.ToArray())
            {
                for (Transform step = other.transform; step != null; step = step.parent)
                {
                    if (step == gameObject.transform)
                    {
                        other.inScene = false;
                        objects.Remove(other);
                        break;
                    }
                }
            }
        }

        internal static void Awake(Component component)
        {
            component.awoken = true;
            if (component is MonoBehaviour behaviour)
                Send(behaviour, "Awake");
        }

        static List<Component> LiveComponents()
        {
            var live = new List<Component>();
            foreach (GameObject gameObject in objects)
            {
                if (gameObject.activeInHierarchy)
                    live.AddRange(gameObject.components);
            }
            return live;
        }

        static bool IsLive(Component component) => component.gameObject.inScene && component.gameObject.activeInHierarchy;

        /// <summary>Calls the component's method of that name, public or private, as the engine finds them.</summary>
        static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : arguments);
            }
            catch (TargetInvocationException error)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error.InnerException).Throw();
            }
        }
    }
}
