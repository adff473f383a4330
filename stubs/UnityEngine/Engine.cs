// Stand-in for the engine's player loop: the live objects, their messages (found by reflection,
// private ones included), coroutines, invokes, scene loads with host-registered builders, the blank
// fill of serialized fields a scene file would have set, and copies for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame moves game time forward by exactly this step, whatever the wall clock does,
        /// so deltaTime never varies here; in Unity the frame length follows real time.
        /// </summary>
        public const float FrameTime = 1f / 60f;
        public const int DefaultArrayLength = 30;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(Object obj, double at)> timedDestroys = new List<(Object, double)>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Action> frameHooks = new List<Action>();
        static readonly List<(int frame, Action action)> laterActions = new List<(int, Action)>();
        static int nextOrder;
        static int loading;
        static string pendingScene;
        static AsyncOperation pendingOperation;
        static double fixedAccumulator;

        /// <summary>Exceptions thrown by game code inside messages and coroutines; the engine logs and goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Runs once a fixed step, after FixedUpdate (the 2D physics step registers here).</summary>
        public static event Action FixedStep;

        public static string ActiveScene { get; private set; } = "";

        internal static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed); } }

        public static IReadOnlyList<GameObject> AllObjects { get { return Objects.ToList(); } }

        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

        /// <summary>Runs an action on a later frame (SDK callbacks come this way).</summary>
        public static void Later(Action action, int frames = 1) { laterActions.Add((Time.frameCount + Math.Max(1, frames), action)); }

        /// <summary>Forgets every object, coroutine and pending load, and sets the clock back: a fresh start of the program.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) if (!g.destroyed) DestroyTree(g, false);
            objects.Clear();
            coroutines.Clear();
            invocations.Clear();
            destroyQueue.Clear();
            timedDestroys.Clear();
            laterActions.Clear();
            Exceptions.Clear();
            pendingScene = null;
            pendingOperation = null;
            ActiveScene = "";
            fixedAccumulator = 0;
            Time.Reset();
            Random.InitState(1);
            Input.Reset();
            PlayerPrefs.Reload();
            ResetHooks?.Invoke();
        }

        /// <summary>Stand-ins that keep state of their own clear it here on Reset.</summary>
        public static event Action ResetHooks;

        public static AsyncOperation LoadScene(string name)
        {
            pendingScene = name;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        public static void RunSeconds(float seconds)
        {
            RunFrames((int)Math.Round(seconds / FrameTime));
        }

        public static void Frame()
        {
            if (pendingScene != null) DoLoadScene();
            Time.Advance(FrameTime);
            Input.BeginFrame();
            StartPending();
            fixedAccumulator += FrameTime * Time.timeScale;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-7)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Broadcast("FixedUpdate");
                FixedStep?.Invoke();
                Resume(c => c.waiting is WaitForFixedUpdate);
            }
            Broadcast("Update");
            foreach ((int frame, Action action) in laterActions.Where(l => l.frame <= Time.frameCount).ToList())
            {
                laterActions.Remove((frame, action));
                Guard(action);
            }
            RunInvokes();
            Resume(c => !(c.waiting is WaitForEndOfFrame) && !(c.waiting is WaitForFixedUpdate));
            Broadcast("LateUpdate");
            foreach (Action hook in frameHooks.ToList()) Guard(hook);
            Resume(c => c.waiting is WaitForEndOfFrame);
            foreach (var td in timedDestroys.Where(t => t.at <= Time.timeAsDouble).ToList())
            {
                timedDestroys.Remove(td);
                Destroy(td.obj, 0f);
            }
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            Input.EndFrame();
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Report(e); }
        }

        static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        static void DoLoadScene()
        {
            string name = pendingScene;
            AsyncOperation op = pendingOperation;
            pendingScene = null;
            pendingOperation = null;
            foreach (GameObject g in objects.ToList())
                if (!g.destroyed && g.transform.parent == null && !g.dontDestroyOnLoad) DestroyTree(g, true);
            objects.RemoveAll(g => g.destroyed);
            coroutines.RemoveAll(c => c.owner.destroyed);
            invocations.RemoveAll(i => i.owner.destroyed);
            ActiveScene = name;
            Time.SceneLoaded();
            Build(() => { if (builders.TryGetValue(name, out Action b)) b(); });
            op.finished = true;
        }

        /// <summary>Creates objects the way a scene load does: no message runs until the builder and the blank fill are done.</summary>
        public static void Build(Action builder)
        {
            int first = nextOrder;
            loading++;
            try
            {
                builder();
                FillBlanks(first);
            }
            finally { loading--; }
            foreach (GameObject g in Objects.Where(g => g.order >= first).OrderBy(g => g.order).ToList())
                if (g.activeInHierarchy) Activate(g);
        }

        internal static void Register(GameObject g)
        {
            g.order = nextOrder++;
            objects.Add(g);
        }

        internal static void ComponentAdded(Component c)
        {
            if (loading > 0) return;
            if (c is MonoBehaviour m && c.gameObject.activeInHierarchy) Wake(m);
        }

        internal static void HierarchyActiveChanged(GameObject g, bool active)
        {
            if (loading > 0) return;
            if (active) { Activate(g); return; }
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (m.enableSent) { m.enableSent = false; Call(m, "OnDisable"); }
                StopCoroutines(m, c => true);
            }
        }

        static void Activate(GameObject g)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                if (!m.destroyed && g.activeInHierarchy) Wake(m);
        }

        static void Wake(MonoBehaviour m)
        {
            if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
            if (m.enabled && !m.enableSent && !m.destroyed && m.gameObject.activeInHierarchy)
            {
                m.enableSent = true;
                Call(m, "OnEnable");
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour m) || loading > 0 || !m.gameObject.activeInHierarchy) return;
            if (m.enabled) Wake(m);
            else if (m.enableSent) { m.enableSent = false; Call(m, "OnDisable"); }
        }

        static IEnumerable<MonoBehaviour> LiveBehaviours()
        {
            return objects.ToList().Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
                .Where(m => !m.destroyed && m.enabled && m.awoken);
        }

        static void StartPending()
        {
            foreach (MonoBehaviour m in LiveBehaviours().Where(m => !m.started).ToList())
            {
                if (m.started || m.destroyed || !m.isActiveAndEnabled) continue;
                m.started = true;
                Call(m, "Start");
            }
        }

        static void Broadcast(string message)
        {
            foreach (MonoBehaviour m in LiveBehaviours().Where(m => m.started).ToList())
                if (!m.destroyed && m.isActiveAndEnabled) Call(m, message);
        }

        /// <summary>Sends a message (OnTriggerEnter2D, OnCollisionExit2D …) to every behaviour of an object.</summary>
        public static void SendMessage(GameObject g, string message, object arg)
        {
            if (g == null || !g.activeInHierarchy) return;
            // Only enabled behaviours get the message here. Unity sends collision and trigger
            // messages to disabled behaviours as well, so a script that enables itself in response
            // works there but not in this loop.
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                if (!m.destroyed && m.isActiveAndEnabled && m.awoken) Call(m, message, new[] { arg });
        }

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            var key = (type, name + "/" + argCount);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            MethodInfo method = null;
            for (Type t = type; t != null && method == null; t = t.BaseType)
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == argCount);
            methods[key] = method;
            return method;
        }

        /// <summary>Calls a method of a behaviour by name, as a message, an Invoke or a named coroutine does.</summary>
        public static object Call(MonoBehaviour m, string name, object[] args = null)
        {
            MethodInfo method = FindMethod(m.GetType(), name, args?.Length ?? 0);
            if (method == null && args != null) method = FindMethod(m.GetType(), name, 0);
            if (method == null) return null;
            try
            {
                return method.Invoke(m, method.GetParameters().Length == 0 ? null : args);
            }
            catch (Exception e)
            {
                Report(e);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, root = routine, methodName = methodName };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && which(c)).ToList())
            {
                c.done = true;
                coroutines.Remove(c);
            }
        }

        static void Resume(Func<Coroutine, bool> phase)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || !phase(c) || !Ready(c)) continue;
                Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static bool Ready(Coroutine c)
        {
            object w = c.waiting;
            switch (w)
            {
                case WaitForSeconds _:
                    return Time.frameCount > c.yieldFrame && Time.timeAsDouble >= c.resumeAt - 1e-6;
                case WaitForEndOfFrame _:
                case WaitForFixedUpdate _:
                    return true;
                case Coroutine other:
                    return other.done;
                case AsyncOperation op:
                    return op.isDone;
                case IEnumerator custom:
                    return !custom.MoveNext();
                default:
                    return Time.frameCount > c.yieldFrame;
            }
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); c.done = true; return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction))
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.waiting = y;
                c.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) c.resumeAt = Time.timeAsDouble + w.seconds;
                if (y is CustomYieldInstruction custom && !custom.MoveNext()) continue;
                return;
            }
        }

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float repeat;
            public int frame;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invocations.Add(new Invocation { owner = owner, method = method, due = Time.timeAsDouble + delay, repeat = repeat, frame = Time.frameCount });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invocations.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invocations.Any(i => i.owner == owner && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invocations.ToList())
            {
                if (i.frame >= Time.frameCount || Time.timeAsDouble < i.due - 1e-6) continue;
                if (i.owner.destroyed) { invocations.Remove(i); continue; }
                if (i.repeat > 0f) { i.due += i.repeat; i.frame = Time.frameCount; }
                else invocations.Remove(i);
                // A disabled behaviour skips its due call here, while a repeating one keeps its
                // schedule. In Unity an Invoke still fires on a disabled script.
                if (i.owner.isActiveAndEnabled) Call(i.owner, i.method);
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (t > 0f) { timedDestroys.Add((obj, Time.timeAsDouble + t)); return; }
            if (obj.destroyPending) return;
            obj.destroyPending = true;
            destroyQueue.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (obj is GameObject g) { DestroyTree(g, true); return; }
            if (obj is Component c)
            {
                if (c is Transform) { DestroyTree(c.gameObject, true); return; }
                DestroyComponent(c, true);
                c.gameObject?.components.Remove(c);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyTree(GameObject g, bool messages)
        {
            List<Transform> tree = g.transform.Tree().ToList();
            foreach (Transform t in tree)
                foreach (Component c in t.gameObject.components.ToList())
                    DestroyComponent(c, messages);
            foreach (Transform t in tree) t.gameObject.destroyed = true;
            g.transform.parent?.children.Remove(g.transform);
        }

        static void DestroyComponent(Component c, bool messages)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour m)
            {
                if (messages && m.enableSent) { m.enableSent = false; Call(m, "OnDisable"); }
                if (messages && m.awoken) Call(m, "OnDestroy");
                coroutines.RemoveAll(co => co.owner == m);
                invocations.RemoveAll(i => i.owner == m);
            }
            c.destroyed = true;
        }

        internal static IEnumerable<Object> FindObjectsOfType(Type type)
        {
            if (type == typeof(GameObject) || type == typeof(Object))
                return Objects.Where(g => g.activeInHierarchy).Cast<Object>();
            return Objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.Where(c => !c.destroyed && type.IsInstanceOfType(c)));
        }

        // ---- Serialized fields: which they are, the copy for Instantiate and the blank fill -------------

        static readonly Assembly stubs = typeof(Engine).Assembly;

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || f.Name.Contains("<")) continue;
                    if (t.Assembly == stubs || (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType)) yield return f;
                }
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || t.Assembly == stubs || t.IsDefined(typeof(SerializableAttribute), false) && !t.IsInterface;
        }

        internal static Object Copy(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return original;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component from, Component to)>();
            loading++;
            GameObject root;
            try
            {
                root = CopyTree(source, map, pairs);
                foreach ((Component from, Component to) in pairs)
                    foreach (FieldInfo f in SerializedFields(from.GetType()))
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
                if (parent != null) root.transform.SetParent(parent, false);
            }
            finally { loading--; }
            foreach (GameObject g in root.transform.Tree().Select(t => t.gameObject).ToList())
                if (g.activeInHierarchy) Activate(g);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.active = source.active;
            copy.layer = source.layer;
            copy.tag = source.tag;
            map[source] = copy;
            map[source.transform] = copy.transform;
            pairs.Add((source.transform, copy.transform));
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(n);
                if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (Transform child in source.transform.children.ToList())
            {
                GameObject cc = CopyTree(child.gameObject, map, pairs);
                cc.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array a:
                    Array na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
                    return na;
                case IList list when value.GetType().IsGenericType:
                    IList nl = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) nl.Add(CopyValue(item, map));
                    return nl;
                // Any other reference, such as an instance of a serializable class, is returned
                // unchanged, so the clone and the original share one object. Unity copies such
                // fields by value on Instantiate, so there the clone gets its own object.
                default:
                    return value;
            }
        }

        static bool IsFillable(Type t)
        {
            return typeof(Object).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Object) && t.Assembly == stubs;
        }

        /// <summary>Gives every null serialized engine-type field of the game's components a blank placeholder.</summary>
        static void FillBlanks(int first)
        {
            // Unity leaves a reference field that the scene did not set as null. Here each such
            // field of a concrete engine type gets a newly made blank object instead, so game code
            // that reads it does not hit a null.
            var filled = new HashSet<Component>();
            for (int depth = 0; depth < 3; depth++)
            {
                List<Component> todo = Objects.Where(g => g.order >= first).ToList().SelectMany(g => g.components)
                    .Where(c => !(c is Transform) && c.GetType().Assembly != stubs && filled.Add(c)).ToList();
                if (todo.Count == 0) break;
                foreach (Component c in todo)
                    foreach (FieldInfo f in SerializedFields(c.GetType()))
                        FillField(c, f);
            }
        }

        static void FillField(Component c, FieldInfo f)
        {
            Type t = f.FieldType;
            object value = f.GetValue(c);
            if (t.IsArray && IsFillable(t.GetElementType()))
            {
                // An array the scene left null becomes DefaultArrayLength (30) slots, and every
                // empty slot gets a blank. Unity would give an empty array instead.
                Array a = value as Array ?? Array.CreateInstance(t.GetElementType(), DefaultArrayLength);
                for (int i = 0; i < a.Length; i++)
                    if (a.GetValue(i) as Object == null) a.SetValue(Placeholder(t.GetElementType(), f.Name + "[" + i + "]"), i);
                f.SetValue(c, a);
            }
            else if (IsFillable(t) && value as Object == null)
            {
                f.SetValue(c, Placeholder(t, f.Name));
            }
        }

        static Object Placeholder(Type t, string name)
        {
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                GameObject holder = new GameObject(name + " holder");
                GameObject g = new GameObject(name);
                g.transform.SetParent(holder.transform, false);
                if (t == typeof(GameObject)) return g;
                return typeof(Transform).IsAssignableFrom(t) ? g.transform : g.AddComponent(t);
            }
            Object o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }

        /// <summary>Runs an action after each frame's LateUpdate (stand-ins that draw or record register here).</summary>
        public static void AddFrameHook(Action hook) { frameHooks.Add(hook); }
    }
}
