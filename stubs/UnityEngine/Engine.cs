// Stand-in for the Unity engine's time, input, saved preferences, application, audio, sprites,
// 2D physics and animation: only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>One frame's step, 0.02 s, scaled: a time scale of 0 stops scaled motion.</summary>
        public static float deltaTime => EngineHost.FrameStep * timeScale;
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        E,
        F,
        G,
        L,
        Escape,
        LeftArrow,
        RightArrow,
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static float horizontal;
        internal static float vertical;

        /// <summary>True only during the frame in which the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static float GetAxisRaw(string axisName) =>
            axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
    }

    /// <summary>Ints kept in a small text file, one "key TAB value" a line, so they survive a restart.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(EngineHost.PlayerPrefsFile))
                    {
                        foreach (string line in File.ReadAllLines(EngineHost.PlayerPrefsFile))
                        {
                            string[] parts = line.Split('\t');
                            values[parts[0]] = int.Parse(parts[1]);
                        }
                    }
                }
                return values;
            }
        }

        internal static void Reload() => values = null;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(EngineHost.PlayerPrefsFile, Values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public static class Application
    {
        /// <summary>Ends the host: it stops reading commands.</summary>
        public static void Quit() => EngineHost.quitRequested = true;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    /// <summary>A blank picture; only its name tells what it shows.</summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Rigidbody2D : Component
    {
        /// <summary>Moves the body, and so its transform, to the point in the x-y plane.</summary>
        public void MovePosition(Vector3 position) =>
            transform.position = new Vector3(position.x, position.y, transform.position.z);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
