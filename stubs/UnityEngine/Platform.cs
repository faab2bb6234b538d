// Stand-in for the Unity engine: saved values, input, the application, logging, the Java bridge, animation and sound.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>
        /// Only floats are stored, in a text file, unlike Unity, which also keeps ints and strings.
        /// </summary>
        private static readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public static string path { get; private set; }

        static PlayerPrefs()
        {
            Open("playerprefs.txt");
        }

        // Reads the values saved at path, one "key=value" a line; Save writes them back there.
        public static void Open(string file)
        {
            path = file;
            values.Clear();
            foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0])
            {
                int split = line.LastIndexOf('=');
                values[line.Substring(0, split)] = float.Parse(line.Substring(split + 1), CultureInfo.InvariantCulture);
            }
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out float value) ? value : 0f;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void Save()
        {
            File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value.ToString(CultureInfo.InvariantCulture)));
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only Escape is defined here, unlike Unity's full key list.
        /// </summary>
        Escape = 27
    }

    // What the host pressed, answered until the end of the next frame.
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly HashSet<int> buttonsDown = new HashSet<int>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return buttonsDown.Contains(button);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool quit;

        public static void Quit()
        {
            // Only sets a flag that the host's loop reads; Unity would close the player.
            quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Unity's Java bridge: no Java here, so a call is only logged.
    public class AndroidJavaObject : IDisposable
    {
        private readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            // T is ignored: the result is always another object that only logs.
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        public void Call(string methodName)
        {
            Debug.Log("Java call: " + className + "." + methodName);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    public class Animator : Behaviour
    {
        public string trigger;

        public void SetTrigger(string name)
        {
            trigger = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            // isPlaying stays true after Play, since no sound ever finishes here.
            isPlaying = true;
        }
    }

    public class ExecuteInEditMode : Attribute
    {
    }
}
