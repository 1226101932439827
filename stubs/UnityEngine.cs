// Stand-in for the Unity engine's core (UnityEngine), which no registry serves: not Unity's code,
// a plain engine of its own with only what the scripts in src/ and the start program call.
// Objects and components, the message methods Awake, Start, Update and OnDestroy, coroutines,
// Invoke, Instantiate and Destroy, and the frame loop (Engine.Frame) that the start program drives.
// Nothing is drawn: the start program prints what the screen would show.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as the scripts' null checks expect.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public override string ToString() => name;

        /// <summary>Clones the object, its children and their components at the given place; the clone's Awake runs at once.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(original, null, map);
            clone.name = original.name + "(Clone)";
            foreach (Component component in map.Values.OfType<Component>().Where(c => !(c is Transform)).ToList())
            {
                Remap(component, map);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.AwakeTree(clone);
            return clone;
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.activeSelf = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.rotation = source.transform.rotation;
            go.transform.localPosition = source.transform.localPosition;
            if (parent != null)
            {
                go.transform.Attach(parent);
            }
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and unserialized ones too, and a
                // List or other collection stays shared with the original, since Remap copies only
                // arrays and UnityEvents; Unity instead builds the clone from its serialized
                // fields, so its lists are its own and unserialized fields start fresh.
                var copy = (Component)component.MemberwiseClone();
                copy.awoken = false;
                copy.started = false;
                go.Attach(copy);
                map[component] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        // Points a clone's references into the original's tree at the clone's own objects, as the engine does.
        private static void Remap(Component component, Dictionary<object, object> map)
        {
            for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(component);
                    if (value is Object && map.TryGetValue(value, out object mapped))
                    {
                        field.SetValue(component, mapped);
                    }
                    else if (value is UnityEventBase unityEvent)
                    {
                        field.SetValue(component, unityEvent.CloneFor(map));
                    }
                    else if (value is Array array && !(value is string))
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            object element = copy.GetValue(i);
                            if (element is Object && map.TryGetValue(element, out object mappedElement))
                            {
                                copy.SetValue(mappedElement, i);
                            }
                        }
                        field.SetValue(component, copy);
                    }
                }
            }
        }

        /// <summary>Destroys a GameObject with its children, or removes a component; OnDestroy runs for what had woken.</summary>
        public static void Destroy(Object obj)
        {
            // Destruction takes effect at once: the object reads as null, leaves its parent and
            // drops out of Engine.objects within this call, unlike Unity, which delays destruction
            // to the end of the current frame.
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                {
                    Destroy(child.gameObject);
                }
                foreach (Component component in go.components.ToList())
                {
                    Destroy(component);
                }
                go.transform.Detach();
                go.destroyed = true;
                Engine.objects.Remove(go);
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                if (component.awoken)
                {
                    Engine.Send(component, "OnDestroy");
                }
            }
        }

        /// <summary>The active, living objects of the loaded scenes of type T (GameObjects or components), in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
            {
                if (go is T t)
                {
                    found.Add(t);
                }
                found.AddRange(go.components.OfType<T>());
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool isPrefab;

        public Transform transform { get; }

        public bool activeSelf { get; internal set; } = true;

        /// <summary>Active itself and all its parents, and part of a scene (a prefab never is).</summary>
        public bool activeInHierarchy => activeSelf && !destroyed &&
            (transform.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.objects.Add(this);
            foreach (Type type in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
        }

        /// <summary>
        /// Stand-in for a prefab asset: an object kept out of every scene, so it never wakes or
        /// updates; Instantiate makes the copies that play.
        /// </summary>
        public static GameObject CreatePrefab(string name, params Type[] components)
        {
            var prefab = new GameObject(name, components);
            prefab.isPrefab = true;
            Engine.objects.Remove(prefab);
            return prefab;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(component);
            if (activeInHierarchy && !Engine.loading)
            {
                Engine.Wake(component);
            }
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Activating an object wakes the components that hadn't woken yet.</summary>
        public void SetActive(bool value)
        {
            // Deactivating sends no OnDisable and activating no OnEnable, unlike Unity, which
            // sends both; activating only runs Awake for components that have not woken yet.
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            if (value && !Engine.loading)
            {
                Engine.AwakeTree(this);
            }
        }

        /// <summary>The first active object of the loaded scenes with that name, or null.</summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    /// <summary>Positions without rotation or scale: a position is the parent's plus the local one.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                Detach();
                if (value != null)
                {
                    Attach(value);
                }
                position = world;
            }
        }

        public void Translate(Vector3 translation)
        {
            // Moves in world space, unlike Unity's Translate(Vector3), which by default moves
            // along the object's own rotated axes.
            position += translation;
        }

        internal void Attach(Transform newParent)
        {
            parentTransform = newParent;
            newParent.children.Add(this);
        }

        internal void Detach()
        {
            parentTransform?.children.Remove(this);
            parentTransform = null;
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain flag: setting it sends no OnEnable or OnDisable, unlike Unity; Engine only reads
        /// it to skip Start and Update.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield at once; it goes on in later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            Engine.Step(coroutine);
            return coroutine;
        }

        /// <summary>Ends the coroutine, also from inside it: it never resumes.</summary>
        public void StopCoroutine(Coroutine coroutine)
        {
            if (coroutine != null)
            {
                coroutine.done = true;
            }
        }

        /// <summary>Calls the named method on this behaviour after delay seconds of game time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.now + time));
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T { name = typeof(T).Name };
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        internal double resumeAt;
        internal int steppedFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Stand-in for the engine's player loop, driven by the start program: each Frame advances
    /// game time by FrameTime and background scene loading, runs pending Starts, then Updates, due
    /// Invokes and coroutines, tweens, and at its end the scene loads that were asked for.
    /// Application.Quit ends the loop.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        public static bool QuitRequested { get; set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Func<float, bool>> tweens = new List<Func<float, bool>>();
        internal static bool loading;
        internal static double now;
        private static int frame;
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private const double Epsilon = 1e-6;

        public static void Frame()
        {
            // Unlike Unity's player loop, this frame sends no FixedUpdate or LateUpdate; the only
            // messages in this stub are Awake, Start, Update, OnDestroy and invoked methods.
            frame++;
            now += FrameTime;
            Time.deltaTime = FrameTime;
            SceneManager.BeginFrame();
            RunStarts();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (Runs(behaviour) && behaviour.started)
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (var invoke in invokes.Where(i => i.due <= now + Epsilon).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.owner != null)
                {
                    Send(invoke.owner, invoke.method);
                }
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutine.done && coroutine.steppedFrame != frame && coroutine.resumeAt <= now + Epsilon)
                {
                    Step(coroutine);
                }
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Func<float, bool> tween in tweens.ToList())
            {
                if (!tween(FrameTime))
                {
                    tweens.Remove(tween);
                }
            }
            SceneManager.EndOfFrame();
        }

        /// <summary>
        /// Runs the pending Starts: each frame does so first, and the start program before a typed
        /// command acts, as a loaded scene starts before any input reaches it.
        /// </summary>
        public static void RunStarts()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (Runs(behaviour) && behaviour.awoken && !behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
        }

        private static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        private static bool Runs(Behaviour behaviour) =>
            !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        internal static void Step(Coroutine coroutine)
        {
            // Only a destroyed owner ends a coroutine here, so coroutines keep stepping on a
            // deactivated object, while Unity stops them when the owner's GameObject is
            // deactivated.
            if (coroutine.owner == null)
            {
                coroutine.done = true;
                return;
            }
            coroutine.steppedFrame = frame;
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || coroutine.done)
            {
                coroutine.done = true;
                return;
            }
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? now + wait.seconds : 0;
        }

        internal static void Wake(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                Send(component, "Awake");
            }
        }

        /// <summary>Wakes the components of an active object and of its active children.</summary>
        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in go.components.ToList())
            {
                Wake(component);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                AwakeTree(child.gameObject);
            }
        }

        /// <summary>Builds a scene: every Awake runs once all of its objects are in place, as a scene load does.</summary>
        internal static void Build(Action build)
        {
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in objects.ToList())
            {
                if (go.activeInHierarchy)
                {
                    go.components.ToList().ForEach(Wake);
                }
            }
        }

        internal static void DestroyAll()
        {
            foreach (GameObject go in objects.ToList())
            {
                Object.Destroy(go);
            }
        }

        /// <summary>Calls a message method found by name on the class or its bases, whatever its access.</summary>
        internal static void Send(Component target, string name)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, name)] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Set only by Engine.Frame, so it is 0 before the first frame and always FrameTime after
        /// it, unlike Unity, where it follows the real time each frame took.
        /// </summary>
        public static float deltaTime;
    }

    /// <summary>The player's log, written to standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);

        public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
    }

    public static class Application
    {
        /// <summary>Ends the start program's frame loop.</summary>
        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    public static class Random
    {
        /// <summary>
        /// NextDouble never returns 1, so value lies in [0, 1), while Unity's Random.value can also
        /// be exactly 1.
        /// </summary>
        private static readonly System.Random generator = new System.Random();

        /// <summary>A number from 0 to 1.</summary>
        public static float value => (float)generator.NextDouble();

        /// <summary>An int from min up to max, max left out; min when the range is empty.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
    }

    public static class Mathf
    {
        public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        /// <summary>A step of at most maxDistanceDelta from current toward target, stopping on it.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) =>
            Distance(current, target) <= maxDistanceDelta ? target : current + (target - current).normalized * maxDistanceDelta;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        /// <summary>Equal when closer than 1e-5.</summary>
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) =>
            SmoothDamp(current, target, ref currentVelocity, smoothTime, float.PositiveInfinity, Time.deltaTime);

        /// <summary>
        /// A critically damped move toward target that arrives in about smoothTime, no faster than
        /// maxSpeed, and never overshoots.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime, float maxSpeed, float deltaTime)
        {
            smoothTime = Math.Max(0.0001f, smoothTime);
            float omega = 2f / smoothTime;
            float x = omega * deltaTime;
            float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            Vector3 offset = current - target;
            float maxOffset = maxSpeed * smoothTime;
            if (offset.magnitude > maxOffset)
            {
                offset = offset.normalized * maxOffset;
            }
            Vector3 goal = current - offset;
            Vector3 pull = (currentVelocity + omega * offset) * deltaTime;
            currentVelocity = (currentVelocity - omega * pull) * decay;
            Vector3 result = goal + (offset + pull) * decay;
            // Passed the target: stop on it.
            if (Dot(target - current, result - target) > 0)
            {
                result = target;
                currentVelocity = zero;
            }
            return result;
        }

        private static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        public float magnitude => (float)Math.Sqrt(x * x + y * y);

        public Vector2 normalized => ((Vector3)this).normalized;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

        public override bool Equals(object other) => other is Vector2 v && this == v;
        public override int GetHashCode() => (x, y).GetHashCode();
        public override string ToString() => $"({x:0.0}, {y:0.0})";

        public static Vector2 SmoothDamp(Vector2 current, Vector2 target, ref Vector2 currentVelocity, float smoothTime, float maxSpeed, float deltaTime)
        {
            Vector3 velocity = currentVelocity;
            Vector3 result = Vector3.SmoothDamp(current, target, ref velocity, smoothTime, maxSpeed, deltaTime);
            currentVelocity = velocity;
            return result;
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity => new Quaternion { w = 1 };
    }

    /// <summary>A colour whose parts are kept within 0 to 1.</summary>
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        /// <summary>
        /// Each part is clamped to 0 to 1, unlike Unity's Color constructor, which keeps the values
        /// as given, including ones above 1 or below 0.
        /// </summary>
        public Color(float r, float g, float b, float a = 1)
        {
            this.r = Mathf.Clamp01(r);
            this.g = Mathf.Clamp01(g);
            this.b = Mathf.Clamp01(b);
            this.a = Mathf.Clamp01(a);
        }

        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color blue => new Color(0, 0, 1);
        public static Color magenta => new Color(1, 0, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);

        /// <summary>
        /// Prints up to two decimals in plain brackets, unlike Unity, which prints "RGBA(" with
        /// three fixed decimals.
        /// </summary>
        public override string ToString() => $"({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    [AttributeUsage(AttributeTargets.All)]
    public class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The tooltip text is dropped, unlike Unity's TooltipAttribute, which keeps it in its
        /// tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped, unlike Unity's HeaderAttribute, which keeps it in its header
        /// field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class SpaceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    /// <summary>A blank placeholder: the game's art isn't here, only its name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    /// <summary>A blank placeholder: the game's sound isn't here, only its name.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>Plays nothing aloud: each play is written to the log.</summary>
    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public bool loop { get; set; }
        public AudioClip clip { get; set; }

        public void Play()
        {
            Debug.Log($"AudioSource {name}: play {clip?.name}{(loop ? " looped" : "")} at volume {volume:0.##}");
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log($"AudioSource {name}: play once {oneShot?.name} at volume {volume:0.##}");
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed class AsyncOperation
    {
        internal int sceneIndex;
        internal LoadSceneMode mode;

        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
    }
}
