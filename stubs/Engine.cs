// Stand-in of the Unity engine (not Unity): its objects, components and message calls, with the
// host's small driver (Host) that steps frames. No renderer, no physics simulation, no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here, unlike Unity, which also accepts a component
            // and copies its object.
            return ((GameObject)original).Copy();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)((GameObject)(Object)original).Copy(position);
        }

        /// <summary>
        /// The object is removed at once, unlike Unity, which destroys at the end of the frame and
        /// also accepts components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).Remove();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(new Transform());
            scene.Add(this);
        }

        internal Component Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = (T)Attach(new T());
            if (activeInHierarchy) Host.Wake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform)
                if (found == null && child.gameObject.activeSelf) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Wake();
        }

        public void SetActiveRecursively(bool state)
        {
            foreach (Transform child in transform) child.gameObject.SetActiveRecursively(state);
            SetActive(state);
        }

        private void Wake()
        {
            foreach (Component c in components.ToArray()) Host.Wake(c);
            foreach (Transform child in transform) if (child.gameObject.activeSelf) child.gameObject.Wake();
        }

        public void SendMessage(string methodName, object value)
        {
            // When no component has the method, nothing happens, unlike Unity, whose default
            // option logs an error for a message with no receiver.
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray()) Host.Send(c, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.Find(g => g.tag == tag && g.activeInHierarchy);
        }

        internal GameObject Copy(Vector3? position = null)
        {
            GameObject copy = CopyTree(null);
            copy.name = name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            copy.active = false;
            // The copy is always set active, unlike Unity, where the copy of an inactive object
            // stays inactive.
            copy.SetActive(true);
            return copy;
        }

        // Copies as Unity's serialization does: public and [SerializeField] fields only.
        private GameObject CopyTree(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.position = transform.position;
            copy.transform.eulerAngles = transform.eulerAngles;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component k = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) f.SetValue(k, f.GetValue(c));
            }
            foreach (Transform child in transform) child.gameObject.CopyTree(copy.transform);
            return copy;
        }

        internal void Remove()
        {
            foreach (Transform child in transform) child.gameObject.Remove();
            destroyed = true;
            scene.Remove(this);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awoken, started;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine co = new Coroutine(routine);
            Host.routines.Add(co);
            co.Next();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
        }
    }

    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// A position is kept per object and does not follow the parent, unlike Unity, where a
        /// child's world position moves with its parent.
        /// </summary>
        public Vector3 position;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        private readonly IEnumerator routine;
        private object waitingOn;
        private float resumeAt;
        internal bool done;

        internal Coroutine(IEnumerator routine) { this.routine = routine; }

        internal void Step()
        {
            if ((waitingOn is Coroutine co && !co.done) || Time.time < resumeAt) return;
            Next();
        }

        internal void Next()
        {
            if (!routine.MoveNext())
            {
                done = true;
                Host.routines.Remove(this);
                return;
            }
            waitingOn = routine.Current;
            resumeAt = waitingOn is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }
    }

    /// <summary>
    /// The host's driver (not a Unity API): empties the scene and steps frames as the engine would.
    /// </summary>
    public static class Host
    {
        internal static readonly List<Coroutine> routines = new List<Coroutine>();

        /// <summary>Every object in the scene, active or not.</summary>
        public static IReadOnlyList<GameObject> objects { get { return GameObject.scene; } }

        public static void Reset()
        {
            GameObject.scene.Clear();
            routines.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Input.axes.Clear();
            Input.keys.Clear();
            Input.touches.Clear();
            Application.loadedLevel = 0;
            Application.loadedLevelName = null;
            UnityEngine.Advertisements.Advertisement.Reset();
        }

        /// <summary>One frame: Start, FixedUpdate, Update, then the coroutines.</summary>
        public static void Step(float frameTime = 0.02f)
        {
            List<Component> live = new List<Component>();
            foreach (GameObject g in GameObject.scene.ToArray()) live.AddRange(g.components);
            foreach (Component c in live)
            {
                if (!c.started && Runs(c))
                {
                    c.started = true;
                    Send(c, "Start", null);
                }
            }
            // FixedUpdate runs exactly once each frame, unlike Unity, which runs it as many times
            // as fixed steps fit into the elapsed time.
            Time.deltaTime = 0.02f * Time.timeScale;
            foreach (Component c in live) if (Runs(c)) Send(c, "FixedUpdate", null);
            Time.deltaTime = frameTime * Time.timeScale;
            foreach (Component c in live) if (Runs(c)) Send(c, "Update", null);
            foreach (Coroutine co in routines.ToArray()) co.Step();
            Time.time += frameTime * Time.timeScale;
        }

        private static bool Runs(Component c)
        {
            return c.gameObject.activeInHierarchy && !(c is Behaviour b && !b.enabled);
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake", null);
            }
            if (!(c is Behaviour b && !b.enabled)) Send(c, "OnEnable", null);
        }

        internal static MethodInfo Method(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name) return m;
            return null;
        }

        internal static void Send(Component c, string name, object value)
        {
            MethodInfo m = Method(c.GetType(), name);
            if (m == null) return;
            object result;
            try
            {
                result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
        }
    }
}
