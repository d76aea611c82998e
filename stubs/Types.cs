// Stand-in for Unity's small UnityEngine types (vectors, keys, time, input, randomness, log, sound, 2D physics
// components), written from what the scripts of src/ call. Not Unity's code. There is no sound device: a clip
// played prints its name.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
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
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these keys exist here, so any other name fails to parse in Play, though Unity's
        /// KeyCode has many more.
        /// </summary>
        W, S, A, D, Space, UpArrow, DownArrow, LeftArrow, RightArrow, LeftControl, RightControl, X, Y, R, F, B, L, G, P
    }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> last = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !last.Contains(key);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // min <= r < max; with min > max, a number between the two.
        public static int Range(int min, int max)
        {
            if (min <= max)
            {
                return random.Next(min, max);
            }
            return random.Next(max, min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            System.Console.WriteLine("sound: " + clip.name);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2 force;

        public void AddForce(Vector2 force)
        {
            this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);
        }
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }
}
