// Stand-in for the engine's player loop: the host drives frames through EngineLoop. It sends
// the script messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable,
// OnDestroy, OnApplicationQuit), runs coroutines, advances Time, performs Destroy and Instantiate,
// and runs async continuations of scripts on the loop's thread, as the engine does.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float time)> s_pendingDestroy = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> s_messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly Stopwatch s_clock = new Stopwatch();
        static readonly LoopContext s_context = new LoopContext();
        static bool s_endOfFrame, s_cloning;

        /// <summary>Set by Application.Quit; Run stops at the end of that frame.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Runs one frame; Time advances by the real time since the previous frame.</summary>
        public static void RunFrame()
        {
            var now = (float)s_clock.Elapsed.TotalSeconds;
            if (!s_clock.IsRunning) { s_clock.Start(); now = 0f; }
            var dt = Time.frameCount == 0 ? 0.02f : now - Time.realtimeSinceStartup;
            Time.realtimeSinceStartup = now;
            Step(dt);
        }

        /// <summary>Runs one frame with Time advancing by deltaTime seconds.</summary>
        public static void RunFrame(float deltaTime)
        {
            if (!s_clock.IsRunning) s_clock.Start();
            Time.realtimeSinceStartup = (float)s_clock.Elapsed.TotalSeconds;
            Step(deltaTime);
        }

        /// <summary>
        /// Runs frames at framesPerSecond until the token is cancelled or Application.Quit is
        /// called, then quits: OnApplicationQuit, then OnDisable/OnDestroy for every object.
        /// </summary>
        public static void Run(CancellationToken token, float framesPerSecond = 60f)
        {
            var frame = TimeSpan.FromSeconds(1.0 / framesPerSecond);
            while (!token.IsCancellationRequested && !QuitRequested)
            {
                var start = Stopwatch.GetTimestamp();
                RunFrame();
                var rest = frame - Stopwatch.GetElapsedTime(start);
                if (rest > TimeSpan.Zero) token.WaitHandle.WaitOne(rest);
            }
            Quit();
        }

        /// <summary>
        /// Ends the session: sends OnApplicationQuit to the active scripts, then destroys every
        /// object (OnDisable, OnDestroy), then lets pending async script methods finish on this
        /// thread for up to drainSeconds. Afterwards the scene is empty and Time starts over.
        /// </summary>
        public static void Quit(float drainSeconds = 5f)
        {
            var outer = Enter();
            foreach (var mb in s_behaviours.ToArray())
                if (Live(mb) && mb.gameObject.activeInHierarchy) Send(mb, "OnApplicationQuit");
            foreach (var go in gameObjects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(go);
            var until = Stopwatch.GetTimestamp() + (long)(drainSeconds * Stopwatch.Frequency);
            while (s_context.Drain() || (s_context.Pending > 0 && Stopwatch.GetTimestamp() < until))
                s_context.Wait(10);
            s_coroutines.Clear();
            s_pendingDestroy.Clear();
            s_clock.Reset();
            Time.Reset();
            QuitRequested = false;
            Leave(outer);
        }

        /// <summary>
        /// Makes go and everything under it a prefab: an asset kept out of the scene (no frame
        /// messages, not found by Find), to be copied into the scene by Object.Instantiate. A
        /// script added to a prefab gets Reset, as the editor sends when one is added to an asset.
        /// </summary>
        public static GameObject MakePrefab(GameObject go)
        {
            var was = go.IsPrefab;
            go.isPrefab = true;
            if (!was) PrefabChanged(go);
            return go;
        }

        internal static void Post(Action a) => s_context.Post(_ => a(), null);

        static void Step(float dt)
        {
            var outer = Enter();
            Time.Advance(dt);
            s_endOfFrame = false;
            var list = s_behaviours.ToArray();
            foreach (var mb in list)
                if (Live(mb) && mb.isActiveAndEnabled && !mb.started)
                {
                    mb.started = true;
                    var r = Send(mb, "Start");
                    if (r is IEnumerator e) StartCoroutine(mb, e);
                }
            // FixedUpdate runs exactly once per frame here, after any pending Start calls. Unity
            // runs it zero or more times per frame, as many as fit its fixed time step.
            Each(list, "FixedUpdate");
            Each(list, "Update");
            s_context.Drain();
            ResumeCoroutines();
            Each(list, "LateUpdate");
            s_endOfFrame = true;
            ResumeCoroutines();
            s_endOfFrame = false;
            var due = s_pendingDestroy.Where(p => p.time <= Time.time).ToArray();
            s_pendingDestroy.RemoveAll(p => p.time <= Time.time);
            foreach (var p in due) DestroyNow(p.obj);
            Leave(outer);
        }

        static void Each(MonoBehaviour[] list, string message)
        {
            foreach (var mb in list)
                if (mb.started && Live(mb) && mb.isActiveAndEnabled) Send(mb, message);
        }

        static bool Live(MonoBehaviour mb) => !mb.destroyed && !mb.gameObject.IsPrefab;

        internal static IEnumerable<GameObject> SceneObjects() => gameObjects.Where(g => !g.destroyed && !g.IsPrefab).ToArray();

        /// <summary>Scripts run under the loop's context, so their awaits come back to the loop's thread; the caller's context is put back afterwards.</summary>
        static SynchronizationContext Enter()
        {
            var outer = SynchronizationContext.Current;
            if (outer != s_context) SynchronizationContext.SetSynchronizationContext(s_context);
            return outer;
        }

        static void Leave(SynchronizationContext outer)
        {
            if (outer != s_context) SynchronizationContext.SetSynchronizationContext(outer);
        }

        static object Send(MonoBehaviour mb, string message)
        {
            var key = (mb.GetType(), message);
            if (!s_messages.TryGetValue(key, out var m))
            {
                for (var t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                s_messages[key] = m;
            }
            if (m == null) return null;
            var outer = Enter();
            try
            {
                return m.Invoke(mb, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
            finally
            {
                Leave(outer);
            }
        }

        // ---- lifecycle ----

        internal static void Added(Component c)
        {
            if (c is not MonoBehaviour mb || s_cloning) return;
            s_behaviours.Add(mb);
            if (mb.gameObject.IsPrefab) Send(mb, "Reset");
            else if (mb.gameObject.activeInHierarchy) Activate(mb);
        }

        static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabledField && !mb.enableSent && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.enableSent = true;
                Send(mb, "OnEnable");
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (!mb.enableSent) return;
            mb.enableSent = false;
            Send(mb, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b is not MonoBehaviour mb || mb.gameObject == null || !mb.awoken || mb.gameObject.IsPrefab) return;
            if (mb.enabledField && mb.gameObject.activeInHierarchy) Activate(mb);
            else Deactivate(mb);
        }

        internal static void HierarchyActiveChanged(GameObject go, bool wasActive)
        {
            var active = go.activeInHierarchy;
            if (active == wasActive || go.IsPrefab || s_cloning) return;
            foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (active) Activate(mb);
                else
                {
                    Deactivate(mb);
                    StopCoroutines(c => c.owner == mb);
                }
            }
        }

        internal static void PrefabChanged(GameObject go)
        {
            var prefab = go.IsPrefab;
            if (s_cloning) return;
            foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                if (!prefab && mb.gameObject.activeInHierarchy) Activate(mb);
                else if (prefab) StopCoroutines(c => c.owner == mb);
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (obj) s_pendingDestroy.Add((obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            switch (obj)
            {
                case GameObject go:
                    var all = go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject).ToArray();
                    foreach (var g in all)
                        foreach (var mb in g.GetComponents<MonoBehaviour>()) Finish(mb);
                    go.transform.parent?.children.Remove(go.transform);
                    foreach (var g in all)
                    {
                        foreach (var c in g.components) c.destroyed = true;
                        g.destroyed = true;
                        gameObjects.Remove(g);
                    }
                    break;
                case Transform:
                    Debug.LogError("Destroying the transform component is not allowed.");
                    break;
                case Component c:
                    if (c is MonoBehaviour m) Finish(m);
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        static void Finish(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (!mb.gameObject.IsPrefab)
            {
                Deactivate(mb);
                if (mb.awoken) Send(mb, "OnDestroy");
            }
            StopCoroutines(c => c.owner == mb);
            s_behaviours.Remove(mb);
            mb.destroyed = true;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy || owner.gameObject.IsPrefab)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            Advance(co);
            if (!co.done) s_coroutines.Add(co);
            return co;
        }

        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (var co in s_coroutines.Where(which).ToArray())
            {
                co.done = true;
                s_coroutines.Remove(co);
            }
        }

        static void ResumeCoroutines()
        {
            foreach (var co in s_coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed) { s_coroutines.Remove(co); continue; }
                if (Ready(co)) Advance(co);
                if (co.done) s_coroutines.Remove(co);
            }
        }

        static bool Ready(Coroutine co)
        {
            if (Time.frameCount < co.readyFrame) return false;
            // A yielded value that matches no case here resumes like null, in the next frame after
            // Update. Unity gives WaitForFixedUpdate and AsyncOperation resume points of their
            // own.
            return co.waitFor switch
            {
                WaitForEndOfFrame => s_endOfFrame,
                WaitForSeconds => !s_endOfFrame && Time.time >= co.resumeTime,
                Coroutine other => !s_endOfFrame && other.done,
                _ => !s_endOfFrame,
            };
        }

        /// <summary>Runs the coroutine up to its next wait; a yielded IEnumerator runs nested, in place.</summary>
        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.done = true;
                    return;
                }
                if (!moved)
                {
                    co.stack.Pop();
                    co.done = co.stack.Count == 0;
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                co.waitFor = y;
                co.readyFrame = Time.frameCount + (y is WaitForEndOfFrame && !s_endOfFrame ? 0 : 1);
                if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
                return;
            }
        }

        // ---- Instantiate ----

        internal static T Clone<T>(T original, Transform parent, (Vector3 pos, Quaternion rot)? place) where T : Object
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is not GameObject && original is not Component)
            {
                var copy = original.ShallowCopy();
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            s_cloning = true;
            GameObject root;
            try
            {
                root = CopyObjects(source, map);
                root.name = source.name + "(Clone)";
                foreach (var pair in map)
                    if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
                var t = root.transform;
                if (place.HasValue)
                {
                    t.SetParent(parent, false);
                    t.SetPositionAndRotation(place.Value.pos, place.Value.rot);
                }
                else if (parent != null) t.SetParent(parent, false);
            }
            finally
            {
                s_cloning = false;
            }
            foreach (var go in root.GetComponentsInChildren<Transform>(true).Select(x => x.gameObject))
                foreach (var c in go.components.ToArray())
                    Added(c);
            return (T)map[original];
        }

        static GameObject CopyObjects(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { layer = src.layer, tag = src.tag };
            go.SetActive(src.activeSelf);
            map[src] = go;
            foreach (var c in src.components.Where(c => !c.destroyed))
                map[c] = go.AddComponentQuiet(c.GetType());
            var t = go.transform;
            t.localPosition = src.transform.localPosition;
            t.localRotation = src.transform.localRotation;
            t.localScale = src.transform.localScale;
            foreach (var child in src.transform.children)
                CopyObjects(child.gameObject, map).transform.SetParent(t, false);
            return go;
        }

        /// <summary>
        /// Engine components copy all their fields; scripts copy their serialized fields (public or
        /// [SerializeField], of a serializable type). Arrays, lists and [Serializable] classes are
        /// copied deep; references to objects inside the copied hierarchy point at the copies.
        /// </summary>
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).enabledField = b.enabledField;
            var engine = src.GetType().Assembly == typeof(Object).Assembly;
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (engine || IsSerialized(f))
                        f.SetValue(dst, CopyValue(f.GetValue(src), map, 0, engine));
        }

        static bool IsSerialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializable(f.FieldType);

        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            // An array of arrays or of lists passes this check, and so does a list of lists at the
            // next line. Unity's serializer skips such nested containers.
            if (t.IsArray) return IsSerializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializable(t.GetGenericArguments()[0]);
            if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return true;
            return !t.IsAbstract && !t.IsInterface && !typeof(Delegate).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false);
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth, bool all)
        {
            switch (v)
            {
                // A null field stays null in the copy. Unity's serializer would give a null field
                // of a [Serializable] class type a new default instance instead.
                case null: return null;
                case Object o: return map.TryGetValue(o, out var c) ? c : o;
                case string: return v;
                case Array a:
                    var arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map, depth + 1, all), i);
                    return arr;
            }
            // The copy is built from the value's runtime type. Unity's serializer uses the field's
            // declared type, so a subclass stored in a base-typed field without
            // [SerializeReference] comes back as the base class there.
            var t = v.GetType();
            if (t.IsValueType || depth > 10) return v;
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) list.Add(CopyValue(e, map, depth + 1, all));
                return list;
            }
            if (all || !t.IsDefined(typeof(SerializableAttribute), false)) return v;
            var copy = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                ? Activator.CreateInstance(t, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            for (var bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                foreach (var f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (IsSerialized(f)) f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1, false));
            return copy;
        }

        /// <summary>Runs continuations of async script methods on the loop's thread, once per frame.</summary>
        sealed class LoopContext : SynchronizationContext
        {
            readonly ConcurrentQueue<(SendOrPostCallback, object)> _queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
            readonly AutoResetEvent _posted = new AutoResetEvent(false);
            int _pending;

            public int Pending => _pending;

            public override void Post(SendOrPostCallback d, object state)
            {
                _queue.Enqueue((d, state));
                _posted.Set();
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Current == this) d(state);
                else
                {
                    using var done = new ManualResetEventSlim();
                    Post(s => { try { d(s); } finally { done.Set(); } }, state);
                    done.Wait();
                }
            }

            public override SynchronizationContext CreateCopy() => this;
            public override void OperationStarted() => Interlocked.Increment(ref _pending);
            public override void OperationCompleted() => Interlocked.Decrement(ref _pending);

            public void Wait(int ms) => _posted.WaitOne(ms);

            /// <summary>Runs what has been posted so far; true if anything ran.</summary>
            public bool Drain()
            {
                var n = _queue.Count;
                var any = false;
                while (n-- > 0 && _queue.TryDequeue(out var item))
                {
                    any = true;
                    try
                    {
                        item.Item1(item.Item2);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
                return any;
            }
        }
    }
}
