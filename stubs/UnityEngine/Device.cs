// Stand-in for the Unity engine: the device's input and screen, time, files, sound, sprites and logs.
using System;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// Set by the host: the tilt stays until changed, the touches last one frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];

        public static int touchCount
        {
            get { return touches.Length; }
        }
    }

    public static class Screen
    {
        public static int width = 360;
        public static int height = 640;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time
        {
            get { return (float)PlayerLoop.now; }
        }
    }

    public static class Application
    {
        /// <summary>
        /// The save folder, set by the host.
        /// </summary>
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "persistent-data");
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// There is no sound device: the last clip played is remembered.
    /// </summary>
    public class AudioSource : Component
    {
        public static AudioClip lastClip;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            lastClip = clip;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Animator : Component
    {
        public string lastTrigger;

        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// Malformed text throws ArgumentException; empty text gives null.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException e)
            {
                throw new ArgumentException(e.Message, e);
            }
        }
    }
}
