// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours, coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        public string name;

        // As Unity's overloaded == does, a destroyed object compares equal to null.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => !a ? !b : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => id;

        /// <summary>
        /// Only a GameObject is queued; a component passed here is left in place, where Unity would
        /// remove that component from its GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject g) Engine.destroyQueue.Add(g);
        }

        /// <summary>
        /// A component passed here is ignored, where Unity keeps that component's GameObject across
        /// scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            if (target is GameObject g) g.transform.Root.gameObject.kept = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);

        internal Object Copy()
        {
            var copy = (Object)MemberwiseClone();
            copy.id = ++lastId;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, prefab, kept;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        internal bool Live => activeInHierarchy && !destroyed && !transform.Root.gameObject.prefab;

        public void SetActive(bool value)
        {
            if (active == value) return;
            var before = Engine.Subtree(this).Select(g => (g, g.Live)).ToList();
            active = value;
            Engine.ActivationChanged(before);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (Live) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// The object's own component is returned even when the object is inactive, where Unity
        /// returns a component only from an active GameObject.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform)
            {
                if (!child.gameObject.active) continue;
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        /// <summary>
        /// Any string just compares here, where Unity reports an error for a tag that is not
        /// defined in its tag list.
        /// </summary>
        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.Live && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.Live && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !(t is null); t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        // Unity copies each serialized member; engine components renew their own mutable state here.
        internal virtual void Cloned() { }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent => parentTransform;
        internal Transform Root => parentTransform is null ? this : parentTransform.Root;

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = parent is null ? new Vector3(1, 1, 1) : parent.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Vector3 position
        {
            get
            {
                if (parent is null) return localPosition;
                Vector3 s = parent.lossyScale;
                return parent.position + parent.rotation * new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z);
            }
            set
            {
                if (parent is null) { localPosition = value; return; }
                Vector3 s = parent.lossyScale, l = parent.rotation.Inverse * (value - parent.position);
                localPosition = new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : parent.rotation.Inverse * value;
        }

        public Vector3 up => rotation * Vector3.up;

        public void Translate(Vector3 translation) => position = position + rotation * translation;

        /// <summary>
        /// Only direct children are matched by name, where Unity also accepts a slash-separated
        /// path to reach deeper descendants.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        internal void SetParent(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour m && m.awoken && gameObject.Live) Engine.Enable(m, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var method = Engine.Method(GetType(), methodName);
            if (method == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started on " + GetType().Name); return null; }
            var routine = (IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            return Engine.StartRoutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (var c in Engine.routines.Where(c => c.owner == this && c.name == methodName)) c.stopped = true;
        }

        public void StopAllCoroutines() => Engine.StopRoutines(this);

        public void Invoke(string methodName, float time)
        {
            var method = Engine.Method(GetType(), methodName);
            if (method == null || method.GetParameters().Length > 0)
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
            else
                Engine.invokes.Add(new Engine.Invocation { owner = this, method = method, due = Engine.now + time });
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal bool stopped;
        internal int frame;
        internal double due = -1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
