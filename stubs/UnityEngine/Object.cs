// Part of the stand-in for the Unity engine: the object model (Object, GameObject, components).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. As in Unity, a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        internal bool _destroyed;

        /// <summary>
        /// The stand-in loads no scenes, so every object already lives until destroyed.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Destroys at once: a GameObject leaves the scene with its components, a component
        /// leaves its GameObject. Either way its behaviours get no more messages or coroutine steps.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is null || obj._destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                Engine.RemoveObject(go);
                foreach (Component c in go._components)
                {
                    c._destroyed = true;
                }
            }
            else if (obj is Transform)
            {
                Console.Error.WriteLine("Destroying the transform component is not permitted.");
                return;
            }
            else if (obj is Component c && c.gameObject != null)
            {
                c.gameObject._components.Remove(c);
            }
            obj._destroyed = true;
        }

        /// <summary>
        /// Clones a GameObject, or the GameObject of a component (returning the clone's matching
        /// component), at the given position and rotation. The clone is named name + "(Clone)",
        /// its components are shallow copies, and its behaviours wake as new ones do.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source;
            if (original is GameObject g)
            {
                source = g;
            }
            else if (original is Component c)
            {
                source = c.gameObject;
            }
            else
            {
                throw new NotSupportedException("Instantiate clones only GameObjects and components.");
            }

            GameObject clone = new GameObject(source.name + "(Clone)");
            clone._active = source._active;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Object result = clone;
            foreach (Component part in source._components)
            {
                Component copy = part is Transform ? clone.transform : (Component)part.MemberwiseClone();
                if (!(part is Transform))
                {
                    copy.gameObject = clone;
                    copy._destroyed = false;
                    if (copy is MonoBehaviour mb)
                    {
                        mb._awoken = false;
                        mb._started = false;
                    }
                    clone._components.Add(copy);
                }
                if (ReferenceEquals(part, original))
                {
                    result = copy;
                }
            }
            clone.WakeBehaviours();
            return result;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a._destroyed;
            bool bNull = b is null || b._destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : (other == null && _destroyed);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// A named thing in the scene holding components; it always has a Transform.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _active = true;
        private readonly Transform _transform;

        public string name { get; set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            _transform = new Transform();
            _transform.gameObject = this;
            _components.Add(_transform);
            Engine.AddObject(this);
        }

        /// <summary>
        /// The first live, active object of that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.Objects())
            {
                if (go._active && go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        public Transform transform
        {
            get { return _transform; }
        }

        /// <summary>
        /// An inactive object is skipped by Find, gets no messages and loses its coroutines;
        /// activating it wakes behaviours that have not woken yet.
        /// </summary>
        public bool active
        {
            get { return _active; }
            set
            {
                if (_active == value)
                {
                    return;
                }
                _active = value;
                if (value)
                {
                    WakeBehaviours();
                }
                else
                {
                    Engine.StopCoroutines(this);
                }
            }
        }

        public AudioSource audio
        {
            get { return (AudioSource)Get(typeof(AudioSource)); }
        }

        public GUIText guiText
        {
            get { return (GUIText)Get(typeof(GUIText)); }
        }

        /// <summary>
        /// Adds the component class of that simple name, looked up across the loaded assemblies
        /// ("CoreXT", "GUIText"). Null, with a line on stderr, when no such component class exists.
        /// </summary>
        public Component AddComponent(string className)
        {
            Type type = Engine.FindComponentType(className);
            if (type == null)
            {
                Console.Error.WriteLine("AddComponent: no component class named \"" + className + "\"");
                return null;
            }
            return AddComponent(type);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Creates the component and attaches it; a MonoBehaviour's Awake runs at once (when the
        /// object is active), its Start before its first Update.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType)
                || componentType.IsAbstract || componentType == typeof(Transform))
            {
                throw new ArgumentException("Cannot add a component of type " + componentType);
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            _components.Add(c);
            if (c is MonoBehaviour mb && _active)
            {
                Engine.Awake(mb);
            }
            return c;
        }

        internal Component Get(Type type)
        {
            foreach (Component c in _components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        internal void WakeBehaviours()
        {
            if (!_active)
            {
                return;
            }
            foreach (Component c in _components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb._awoken && !mb._destroyed)
                {
                    Engine.Awake(mb);
                }
            }
        }
    }

    /// <summary>
    /// A part attached to a GameObject. The shortcut properties are null when the part is absent.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public GUITexture guiTexture
        {
            get { return (GUITexture)gameObject.Get(typeof(GUITexture)); }
        }

        public AudioSource audio
        {
            get { return (AudioSource)gameObject.Get(typeof(AudioSource)); }
        }

        public Renderer renderer
        {
            get { return (Renderer)gameObject.Get(typeof(Renderer)); }
        }

        public Rigidbody rigidbody
        {
            get { return (Rigidbody)gameObject.Get(typeof(Rigidbody)); }
        }

        public Component GetComponent(Type type)
        {
            return gameObject.Get(type);
        }
    }

    /// <summary>
    /// A component that can be switched off: a disabled behaviour gets no Start or Update.
    /// </summary>
    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// Base of the scripts. The engine calls their own Awake, Start, Update and OnApplicationPause
    /// (public or not) by reflection.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken;
        internal bool _started;

        /// <summary>
        /// Runs the routine at once up to its first yield; the engine resumes it after the
        /// Updates of a later frame (null: the next frame; WaitForSeconds: once the time is up).
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    /// <summary>
    /// Position and rotation of a GameObject.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; internal set; }

        /// <summary>
        /// The blue axis. Nothing turns an object in the stand-in, so it is always (0,0,1).
        /// </summary>
        public Vector3 forward
        {
            get { return new Vector3(0f, 0f, 1f); }
        }
    }

    /// <summary>
    /// A body of mass 1: a force changes its velocity over one frame.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; private set; }

        public void AddForce(Vector3 force)
        {
            velocity = new Vector3(velocity.x + force.x * Time.deltaTime,
                                   velocity.y + force.y * Time.deltaTime,
                                   velocity.z + force.z * Time.deltaTime);
        }
    }

    /// <summary>
    /// Plays a sound: the stand-in prints a line saying so.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Console.WriteLine("AudioSource.Play: " + gameObject.name);
        }
    }

    public class Renderer : Component
    {
        private Material _material;

        public Material material
        {
            get
            {
                if (_material == null)
                {
                    _material = new Material();
                }
                return _material;
            }
        }
    }

    /// <summary>
    /// Holds named colours; an unset name reads as (0,0,0,0).
    /// </summary>
    public class Material : Object
    {
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();

        internal Material()
        {
        }

        public Color GetColor(string name)
        {
            Color c;
            return _colors.TryGetValue(name, out c) ? c : default(Color);
        }

        public void SetColor(string name, Color color)
        {
            _colors[name] = color;
        }
    }
}
