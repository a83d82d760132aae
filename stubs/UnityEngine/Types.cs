// Stand-in for the Unity engine's value types, services, audio, animation, physics, rendering and
// inspector attributes (UnityEngine). What a player would see or hear outside the screen is a line
// on standard output.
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

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        /// <summary>
        /// Only a vector times a float is defined here; Unity also accepts the float first and has
        /// the other arithmetic operators.
        /// </summary>
        public static Vector3 operator *(Vector3 v, float d)
        {
            return new Vector3(v.x * d, v.y * d, v.z * d);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>Int values kept in a text file in the working directory, so they outlive a run.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // This stub writes the whole file on every SetInt, whereas Unity keeps changes in
            // memory until PlayerPrefs.Save or a normal quit.
            Save();
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("[open] " + url);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;

        public void Play()
        {
            if (clip != null)
                Console.WriteLine("[sound] play " + clip.name + (mute ? " (muted)" : ""));
        }

        public void Stop()
        {
            if (clip != null)
                Console.WriteLine("[sound] stop " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            return integers.TryGetValue(name, out var value) ? value : 0;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here, whereas Unity keeps it in the attribute's header field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
    }

    public class Image : Behaviour
    {
    }
}
