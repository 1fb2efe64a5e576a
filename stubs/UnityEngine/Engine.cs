// Part of the stand-in for the Unity engine: the engine's own part (scene, frames, messages, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the scene as Unity's player loop would, for the console start program and the tests.
    /// A frame starts new behaviours, sends Update to every enabled one, steps the coroutines and
    /// then moves the clock on by 1/60 s. Messages are the scripts' own methods (public or not),
    /// found by reflection; an exception in one is printed to stderr and the frame goes on, as in
    /// Unity.
    /// </summary>
    public static class Engine
    {
        internal const float FrameSeconds = 1f / 60f;

        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long readyFrame;
            public double resumeAt;
            public bool dead;
        }

        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<Routine> _routines = new List<Routine>();
        private static readonly Queue<Vector3> _taps = new Queue<Vector3>();
        private static readonly Dictionary<string, MethodInfo> _messages = new Dictionary<string, MethodInfo>();
        private static readonly Dictionary<string, Type> _componentTypes = new Dictionary<string, Type>();
        private static long _frame;
        private static bool _inFrame;

        /// <summary>
        /// Runs one frame: Start for behaviours that have not started (enabled ones), Update on
        /// every enabled behaviour, the coroutines that are due, then Time.time += 1/60 s.
        /// A tap queued by Tap is visible to the scripts during exactly this frame.
        /// </summary>
        public static void Frame()
        {
            bool tapped = _taps.Count > 0;
            if (tapped)
            {
                Input.mousePosition = _taps.Dequeue();
                Input._buttonDown = true;
            }
            _inFrame = true;
            try
            {
                StartNewBehaviours();
                foreach (MonoBehaviour mb in LiveBehaviours())
                {
                    if (mb._started && mb.enabled && Alive(mb))
                    {
                        Send(mb, "Update");
                    }
                }
                StepCoroutines();
            }
            finally
            {
                _inFrame = false;
                Input._buttonDown = false;
                _frame++;
                Time.time = (float)(_frame / 60.0);
            }
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Sends OnApplicationPause(paused) to every live behaviour: true when the app goes to
        /// the background, false when it comes back.
        /// </summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb._awoken && Alive(mb))
                {
                    Send(mb, "OnApplicationPause", paused);
                }
            }
        }

        /// <summary>
        /// One press at that screen point (pixels, y up from the bottom) on the next frame:
        /// during it Input.GetMouseButtonDown(0) is true and Input.mousePosition is (x, y, 0).
        /// Taps queued before a frame are played one per frame, in order.
        /// </summary>
        public static void Tap(float x, float y)
        {
            _taps.Enqueue(new Vector3(x, y, 0f));
        }

        /// <summary>
        /// Forgets the scene: every object is destroyed (so it compares equal to null), the
        /// coroutines and pending taps are dropped, the clock is back at 0, the screen, device
        /// model, ambient light and pointer are back to their defaults, and PlayerPrefs are read
        /// again from their file on next use.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in _objects.ToArray())
            {
                Object.Destroy(go);
            }
            _objects.Clear();
            _routines.Clear();
            _taps.Clear();
            _frame = 0;
            _inFrame = false;
            Time.time = 0f;
            Input._buttonDown = false;
            Input.mousePosition = default(Vector3);
            Screen.width = Screen.DefaultWidth;
            Screen.height = Screen.DefaultHeight;
            iPhoneSettings.generation = iPhoneGeneration.Unknown;
            RenderSettings.ambientLight = default(Color);
            PlayerPrefs.Forget();
        }

        internal static void AddObject(GameObject go)
        {
            _objects.Add(go);
        }

        internal static void RemoveObject(GameObject go)
        {
            _objects.Remove(go);
            StopCoroutines(go);
        }

        internal static IEnumerable<GameObject> Objects()
        {
            return _objects;
        }

        internal static void StopCoroutines(GameObject go)
        {
            foreach (Routine r in _routines)
            {
                if (ReferenceEquals(r.owner.gameObject, go))
                {
                    r.dead = true;
                }
            }
            _routines.RemoveAll(r => r.dead);
        }

        internal static void Awake(MonoBehaviour mb)
        {
            mb._awoken = true;
            Send(mb, "Awake");
        }

        /// <summary>
        /// Runs the routine up to its first yield now; the rest is stepped by later frames.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (body == null)
            {
                throw new ArgumentNullException("routine");
            }
            if (!Alive(owner))
            {
                Console.Error.WriteLine("Coroutine couldn't be started because " + owner.GetType().Name
                    + "'s game object is inactive or destroyed.");
                return;
            }
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r))
            {
                _routines.Add(r);
            }
        }

        /// <summary>
        /// The component class of that simple name: UnityEngine's own first, then the other
        /// loaded assemblies'. Null when there is none.
        /// </summary>
        internal static Type FindComponentType(string name)
        {
            Type found;
            if (_componentTypes.TryGetValue(name, out found))
            {
                return found;
            }
            List<Assembly> assemblies = new List<Assembly> { typeof(Engine).Assembly };
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a != typeof(Engine).Assembly)
                {
                    assemblies.Add(a);
                }
            }
            foreach (Assembly a in assemblies)
            {
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t != null && t.Name == name && !t.IsAbstract && typeof(Component).IsAssignableFrom(t))
                    {
                        _componentTypes[name] = t;
                        return t;
                    }
                }
            }
            return null;
        }

        private static bool Alive(MonoBehaviour mb)
        {
            return !mb._destroyed && mb.gameObject != null && !mb.gameObject._destroyed && mb.gameObject._active;
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in _objects.ToArray())
            {
                if (!go._active)
                {
                    continue;
                }
                foreach (Component c in go._components.ToArray())
                {
                    if (c is MonoBehaviour mb)
                    {
                        list.Add(mb);
                    }
                }
            }
            return list;
        }

        private static void StartNewBehaviours()
        {
            // Behaviours added by a Start start in the same frame, before any Update.
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour mb in LiveBehaviours())
                {
                    if (mb._awoken && !mb._started && mb.enabled && Alive(mb))
                    {
                        mb._started = true;
                        any = true;
                        Send(mb, "Start");
                    }
                }
            }
        }

        private static void StepCoroutines()
        {
            double now = _frame / 60.0;
            foreach (Routine r in _routines.ToArray())
            {
                if (r.dead || r.readyFrame > _frame || now + 1e-9 < r.resumeAt)
                {
                    continue;
                }
                if (!Alive(r.owner) || !Step(r))
                {
                    r.dead = true;
                }
            }
            _routines.RemoveAll(r => r.dead);
        }

        /// <summary>
        /// Runs the routine to its next yield and notes when it may go on. False when it has
        /// ended (or thrown).
        /// </summary>
        private static bool Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(r.owner.GetType().Name + " coroutine: " + e);
                return false;
            }
            double now = _frame / 60.0;
            r.readyFrame = _inFrame ? _frame + 1 : _frame;
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.resumeAt = wait != null ? now + wait.seconds : 0.0;
            return true;
        }

        private static void Send(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = FindMessage(mb.GetType(), name, args.Length == 0 ? Type.EmptyTypes : new[] { typeof(bool) });
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(mb, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(mb.GetType().Name + "." + name + ": " + e.InnerException);
            }
        }

        /// <summary>
        /// The script's own method of that name (public or not, declared on it or a base
        /// script), or null.
        /// </summary>
        private static MethodInfo FindMessage(Type type, string name, Type[] parameters)
        {
            string key = type.AssemblyQualifiedName + "|" + name;
            MethodInfo found;
            if (_messages.TryGetValue(key, out found))
            {
                return found;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, flags, null, parameters, null);
                if (found != null)
                {
                    break;
                }
            }
            _messages[key] = found;
            return found;
        }
    }
}
