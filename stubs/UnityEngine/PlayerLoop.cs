// Stand-in for the Unity engine: the player loop that the host runs a frame at a time, the build's
// scene list and the splash screen.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 1f / 60;
        const float FixedTime = 0.02f;

        /// <summary>
        /// The build's scenes: each one creates its objects, as the engine does from a scene file.
        /// </summary>
        public static readonly List<Action> scenes = new List<Action>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static int frame;
        internal static double now;
        internal static bool isLoading;
        static double fixedClock;
        static int pendingScene = -1;

        public static int scene { get; private set; } = -1;

        public static IEnumerable<GameObject> Objects
        {
            get { return objects.Where(obj => !obj.isDestroyed); }
        }

        /// <summary>
        /// Clears every object and the clock, as a fresh start of the program.
        /// </summary>
        public static void Reset()
        {
            Unload();
            frame = 0;
            now = 0;
            fixedClock = 0;
            pendingScene = -1;
            scene = -1;
            Input.acceleration = Vector3.zero;
            Input.touches = new Touch[0];
        }

        internal static void Load(int index)
        {
            pendingScene = index;
        }

        /// <summary>
        /// One frame: fixed steps with physics, Start, Update, coroutines and invokes, the destroys
        /// and a pending scene load.
        /// </summary>
        public static void RunFrame()
        {
            frame++;
            now += FrameTime;
            while (fixedClock + FixedTime <= now + 1e-9)
            {
                fixedClock += FixedTime;
                Time.deltaTime = FixedTime;
                Call("FixedUpdate");
                Physics2D.Step(FixedTime);
            }
            Time.deltaTime = FrameTime;
            Call("Update");

            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.isStopped && !IsRunning(coroutine.owner))
                {
                    coroutine.isStopped = true;
                }
                else if (!coroutine.isStopped && coroutine.IsDue && !coroutine.Step())
                {
                    coroutine.isStopped = true;
                }
            }
            coroutines.RemoveAll(coroutine => coroutine.isStopped);

            foreach (Invocation invocation in invokes.ToArray())
            {
                if (now + 1e-6 >= invocation.at)
                {
                    invokes.Remove(invocation);
                    if (!invocation.owner.isDestroyed)
                    {
                        invocation.owner.Send(invocation.method);
                    }
                }
            }

            foreach (Object obj in destroyQueue.ToArray())
            {
                Kill(obj);
            }
            destroyQueue.Clear();
            Input.touches = new Touch[0];

            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                Unload();
                isLoading = true;
                scenes[index]();
                isLoading = false;
                scene = index;
                foreach (GameObject obj in objects.ToArray())
                {
                    if (obj.activeInHierarchy)
                    {
                        Wake(obj, false);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the message to every running script, starting the ones not started yet.
        /// </summary>
        static void Call(string message)
        {
            foreach (MonoBehaviour script in objects.ToArray().SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToArray())
            {
                if (IsRunning(script) && !script.isStarted)
                {
                    script.isStarted = true;
                    script.Send("Start");
                }
                if (IsRunning(script))
                {
                    script.Send(message);
                }
            }
        }

        static bool IsRunning(MonoBehaviour script)
        {
            return !script.isDestroyed && script.isAwake && script.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Awake (the first time) and OnEnable for the object's scripts, and its children's.
        /// </summary>
        internal static void Wake(GameObject obj, bool withChildren = true)
        {
            if (isLoading)
            {
                return;
            }
            foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!script.isAwake)
                {
                    script.isAwake = true;
                    script.Send("Awake");
                    script.Send("OnEnable");
                }
                else if (withChildren)
                {
                    script.Send("OnEnable");
                }
            }
            if (withChildren)
            {
                foreach (Transform child in obj.transform.children.ToArray())
                {
                    if (child.gameObject.activeSelf)
                    {
                        Wake(child.gameObject);
                    }
                }
            }
        }

        /// <summary>
        /// A deactivated object's coroutines stop, and its children's.
        /// </summary>
        internal static void Sleep(GameObject obj)
        {
            foreach (Coroutine coroutine in coroutines)
            {
                if (coroutine.owner.gameObject == obj)
                {
                    coroutine.isStopped = true;
                }
            }
            foreach (Transform child in obj.transform.children)
            {
                Sleep(child.gameObject);
            }
        }

        static void Kill(Object obj)
        {
            if (obj.isDestroyed)
            {
                return;
            }
            obj.isDestroyed = true;
            if (obj is GameObject gameObject)
            {
                foreach (Component component in gameObject.components)
                {
                    component.isDestroyed = true;
                }
                foreach (Transform child in gameObject.transform.children.ToArray())
                {
                    Kill(child.gameObject);
                }
                gameObject.transform.parent?.children.Remove(gameObject.transform);
                objects.Remove(gameObject);
            }
        }

        static void Unload()
        {
            foreach (GameObject obj in objects.ToArray())
            {
                Kill(obj);
            }
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            Physics2D.Clear();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The load happens at the end of the frame.
        /// </summary>
        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            // This returns nothing and loads at the end of the current frame, unlike Unity, whose
            // LoadSceneAsync returns an AsyncOperation and may spread the load over several
            // frames.
            PlayerLoop.Load(sceneBuildIndex);
        }
    }
}

namespace UnityEngine.Rendering
{
    public static class SplashScreen
    {
        const float Length = 2f;

        public static bool isFinished
        {
            // Here the splash screen always ends after a fixed two seconds of the loop's clock. In
            // Unity its length comes from the player settings.
            get { return PlayerLoop.now >= Length; }
        }
    }
}
