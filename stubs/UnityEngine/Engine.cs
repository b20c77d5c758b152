// Stand-in for the Unity engine (UnityEngine): the player loop. One frame runs time, Start, physics and
// triggers, Update, coroutines and Invoke, LateUpdate, destruction and scene loads, in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Invocation { internal MonoBehaviour owner; internal MethodInfo method; internal double due; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double now;
        internal static int frame;
        internal static string pendingScene;

        internal static void Reset()
        {
            objects.Clear(); destroyQueue.Clear(); routines.Clear(); invokes.Clear(); loads.Clear(); touching.Clear();
            now = 0; frame = 0; pendingScene = null;
        }

        // Messages, Invoke and StartCoroutine find the game's methods by name, private ones too.
        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        static void Call(MonoBehaviour target, MethodInfo method, object arg)
        {
            try { method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException t ? t.InnerException : e); }
        }

        internal static void Send(MonoBehaviour target, string message, object arg = null)
        {
            var method = Method(target.GetType(), message);
            if (method != null) Call(target, method, arg);
        }

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour m)) return;
            if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
            if (m.enabled && m.gameObject.Live) Enable(m, true);
        }

        // OnEnable and OnDisable alternate: each is sent only when the behaviour's state changes.
        internal static void Enable(MonoBehaviour m, bool on)
        {
            if (m.onEnabled == on) return;
            m.onEnabled = on;
            Send(m, on ? "OnEnable" : "OnDisable");
        }

        internal static IEnumerable<GameObject> Subtree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Subtree(c.gameObject)));

        internal static void ActivationChanged(List<(GameObject g, bool wasLive)> before)
        {
            foreach (var (g, wasLive) in before)
            {
                bool live = g.Live;
                if (live == wasLive) continue;
                foreach (var m in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (live) { Wake(m); continue; }
                    Enable(m, false);
                    StopRoutines(m);
                }
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            routines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { c.stopped = true; return; }
            c.frame = frame;
            c.due = c.routine.Current is WaitForSeconds w ? now + w.seconds : -1;
        }

        internal static void StopRoutines(MonoBehaviour owner)
        {
            foreach (var c in routines.Where(c => c.owner == (object)owner)) c.stopped = true;
        }

        // Instantiate: copies the hierarchy, points references inside it at the copies, then wakes the copies.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(original, null, map);
            root.name = original.name + "(Clone)";
            root.transform.localPosition = position;
            root.transform.localRotation = rotation;
            foreach (var copy in map.Values.OfType<Component>()) Remap(copy, map);
            foreach (var g in Subtree(root).ToList())
                foreach (var c in g.components.ToList())
                    if (g.Live) Wake(c);
            return root;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, active = source.active };
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            g.transform.SetParent(parent);
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)c.Copy();
                copy.gameObject = g;
                if (copy is MonoBehaviour m) m.awoken = m.started = m.onEnabled = false;
                copy.Cloned();
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children.ToList()) CopyTree(child.gameObject, g.transform, map);
            return g;
        }

        static void Remap(Component copy, Dictionary<Object, Object> map)
        {
            // Only fields and arrays are remapped, not List fields, and only on types outside the
            // engine's assembly. Unity's Instantiate also remaps serialized lists and engine
            // components' references.
            for (Type t = copy.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(copy);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(copy, mapped);
                    else if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        var items = (Array)a.Clone();
                        for (int i = 0; i < items.Length; i++)
                            if (items.GetValue(i) is Object e && map.TryGetValue(e, out var m)) items.SetValue(m, i);
                        f.SetValue(copy, items);
                    }
                }
        }

        static List<MonoBehaviour> Behaviours() => objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Step(float dt)
        {
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            now += Time.deltaTime;
            frame++;
            Input.BeginFrame();

            for (bool again = true; again;)
            {
                again = false;
                foreach (var m in Behaviours())
                    if (!m.started && m.enabled && m.gameObject.Live) { m.started = again = true; Send(m, "Start"); }
            }

            // Physics runs once per frame with the frame's delta time. Unity runs it in fixed 0.02
            // s steps, zero or more times a frame, before Update.
            Physics();

            foreach (var m in Behaviours())
                if (m.started && m.enabled && m.gameObject.Live) Send(m, "Update");

            foreach (var c in routines.ToList())
            {
                if (c.stopped) continue;
                if (c.owner.destroyed) { c.stopped = true; continue; }
                if (c.due < 0 ? c.frame < frame : now >= c.due - 1e-6) Advance(c);
            }
            routines.RemoveAll(c => c.stopped);
            foreach (var i in invokes.OrderBy(i => i.due).ToList())
            {
                if (now < i.due - 1e-6) continue;
                invokes.Remove(i);
                if (!i.owner.destroyed) Call(i.owner, i.method, null);
            }

            foreach (var m in Behaviours())
                if (m.started && m.enabled && m.gameObject.Live) Send(m, "LateUpdate");

            while (destroyQueue.Count > 0)
            {
                var g = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(g);
            }

            foreach (var op in loads.ToList())
            {
                if (op.progress >= 0.9f) { op.isDone = true; loads.Remove(op); pendingScene = op.scene; }
                else op.progress = Math.Min(0.9f, op.progress + 0.3f);
            }
            if (pendingScene != null) LoadScene();
            Input.EndFrame();
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            var all = Subtree(g).ToList();
            foreach (var x in all.Where(x => x.Live))
                foreach (var m in x.components.OfType<MonoBehaviour>().ToList()) Enable(m, false);
            // OnDestroy follows OnDisable, once, for each behaviour whose object was active at some point.
            foreach (var m in all.SelectMany(x => x.components.OfType<MonoBehaviour>()).Where(m => m.awoken).ToList()) Send(m, "OnDestroy");
            foreach (var x in all)
            {
                x.destroyed = true;
                foreach (var c in x.components) c.destroyed = true;
                objects.Remove(x);
            }
            g.transform.SetParent(null);
            foreach (var c in routines.Where(c => c.owner.destroyed)) c.stopped = true;
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var g in objects.Where(g => g.transform.parent is null && !g.kept && !g.prefab).ToList()) DestroyNow(g);
            SceneManager.active = new Scene { name = name };
            SceneManager.Loaded();
        }

        // Triggers between every pair of enabled colliders on active objects whose boxes overlap.
        static void Physics()
        {
            var live = objects.Where(g => g.Live).ToList();
            // Bodies move by velocity alone, with no gravity. Unity's Rigidbody2D pulls down with
            // its default gravity scale of 1.
            foreach (var body in live.SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList())
                body.transform.position = body.transform.position + (Vector3)body.velocity * Time.deltaTime;

            var colliders = live.SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var overlapping = new HashSet<(Collider2D, Collider2D)>();
            // Any overlapping pair gets trigger messages, with neither isTrigger nor a Rigidbody2D
            // needed. In Unity, one collider must be a trigger and one side must have a
            // Rigidbody2D.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject != b.gameObject && a.Overlaps(b)) overlapping.Add(a.id < b.id ? (a, b) : (b, a));
                }
            foreach (var pair in overlapping.ToList()) Trigger(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var pair in touching.Where(p => !overlapping.Contains(p)).ToList()) Trigger(pair, "OnTriggerExit2D");
            touching = overlapping;
        }

        static void Trigger((Collider2D a, Collider2D b) pair, string message)
        {
            Dispatch(pair.a, pair.b, message);
            Dispatch(pair.b, pair.a, message);
        }

        static void Dispatch(Collider2D self, Collider2D other, string message)
        {
            if (!self.gameObject.Live) return;
            foreach (var m in self.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, message, other);
        }
    }
}
