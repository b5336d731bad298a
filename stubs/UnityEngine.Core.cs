// Plain stand-in for the Unity engine's core (UnityEngine): Object, GameObject, Component, Transform,
// RectTransform, Behaviour/MonoBehaviour with Unity's lifecycle, Invoke and coroutines, plus the
// host-facing Player that runs frames and builds scenes. Written for this build; not Unity itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] internal bool pendingDestroy;
        [NonSerialized] string objName = "";
        internal virtual bool Alive => !destroyed;
        public virtual string name { get => objName; set => objName = value; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || !a.Alive, bn = b is null || !b.Alive;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        /// <summary>
        /// The rotation argument is ignored here, unlike Unity, which gives the copy that rotation;
        /// the position is written straight into the local position of the new root object.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Engine.Instantiate(original, position);
        public static void Destroy(Object obj) { if (!(obj is null) && !obj.destroyed) { obj.pendingDestroy = true; Engine.destroyQueue.Add(obj); } }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal bool activeSelfFlag = true;
        [NonSerialized] internal readonly List<Component> comps = new List<Component>();
        [NonSerialized] internal RectTransform rt;
        [NonSerialized] string tagName = "Untagged";

        public GameObject(string name) : this(name, true) { }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            rt = new RectTransform { go = this };
            comps.Add(rt);
            if (register) Engine.roots.Add(this);
        }

        public Transform transform => rt;
        public GameObject gameObject => this;
        public string tag { get => tagName; set => tagName = value; }
        public int layer;
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => activeSelfFlag && !destroyed && (rt.parentT == null || rt.parentT.go.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            activeSelfFlag = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component
        {
            if (typeof(Transform).IsAssignableFrom(typeof(T))) return (T)(Component)rt;
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.go = this;
            comps.Add(c);
            if (c is Behaviour b) Engine.Refresh(b);
            return c;
        }

        public T GetComponent<T>() { foreach (var c in comps) if (!c.destroyed && c is T t) return t; return default; }
        public T[] GetComponents<T>() => comps.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            foreach (var g in Engine.Subtree(this))
                if (g.activeInHierarchy) list.AddRange(g.GetComponents<T>());
            return list.ToArray();
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var r in Engine.roots.ToList())
                    if (r.name == parts[0] && !r.destroyed)
                    {
                        var t = parts.Length > 1 ? r.transform.Find(parts[1]) : r.transform;
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            return Engine.AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        /// <summary>
        /// Any tag string is accepted, and a tag that no object carries gives null in this stub,
        /// unlike Unity, which throws a UnityException for a tag that is not defined in its tag
        /// list.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.AllObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        internal override bool Alive => !destroyed && go != null && !go.destroyed;
        public GameObject gameObject => go;
        public Transform transform => go.rt;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        [NonSerialized] internal bool awoken, live, started;
        public bool enabled
        {
            get => enabledFlag;
            set { if (enabledFlag == value) return; enabledFlag = value; if (go != null) Engine.Refresh(this); }
        }
        public bool isActiveAndEnabled => live;
        internal virtual void LiveChanged(bool nowLive) { }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Player.Print(message?.ToString() ?? "Null");

        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time });
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.FindMethod(GetType(), methodName);
            if (m == null) { Player.Print("error: coroutine '" + methodName + "' couldn't be started on " + name); return null; }
            var e = m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { null }) as IEnumerator;
            return Engine.StartCoroutine(this, e);
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal float resumeAt = float.NegativeInfinity;
        internal int resumeFrame;
        internal Coroutine waitFor;
    }
    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            // Rotation plays no part in this stub: world position and lossyScale combine only the
            // parents' offsets and scales, unlike Unity, where a parent's rotation also turns its
            // children's positions and directions.
            get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
            set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
        public Vector3 TransformPoint(Vector3 p) => position + Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, d = p - position;
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }

        public Transform parent => parentT;
        public int childCount => children.Count;
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.go.name == part && !c.go.destroyed);
                if (t == null) return null;
            }
            return t;
        }
        public void SetSiblingIndex(int index)
        {
            if (parentT == null) { Engine.roots.Remove(go); Engine.roots.Insert(Math.Max(0, Math.Min(index, Engine.roots.Count)), go); return; }
            parentT.children.Remove(this);
            parentT.children.Insert(Math.Max(0, Math.Min(index, parentT.children.Count)), this);
        }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == (object)parentT) return;
            Vector3 pos = position, scale = lossyScale;
            if (parentT == null) Engine.roots.Remove(go); else parentT.children.Remove(this);
            parentT = p;
            if (p == null) Engine.roots.Add(go); else p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(ps.x == 0 ? scale.x : scale.x / ps.x, ps.y == 0 ? scale.y : scale.y / ps.y, ps.z == 0 ? scale.z : scale.z / ps.z);
            }
            Engine.Refresh(go);
        }
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        /// <summary>
        /// The size comes from sizeDelta alone, so anchorMin and anchorMax are ignored here, unlike
        /// Unity, where stretched anchors add a share of the parent's size to it; anchoredPosition
        /// likewise is just localPosition.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
    }

    public class UnityException : Exception { public UnityException(string message) : base(message) { } }

    /// <summary>The host side: what the Unity player does around the scripts (frames, scenes, time).</summary>
    public static class Player
    {
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static int SceneIndex;
        public static float FrameTime = 0.05f;
        public static bool HasQuit;
        public static Action<string> Out = Console.WriteLine;
        public static IEnumerable<GameObject> Roots => Engine.roots.Where(g => !g.destroyed).ToList();

        internal static void Print(string line) => Out?.Invoke(line);

        public static void RegisterScene(int index, Action build) => scenes[index] = build;

        public static void Reset()
        {
            Engine.Clear();
            scenes.Clear();
            SceneIndex = 0; FrameTime = 0.05f; HasQuit = false;
            Time.Reset(); Input.Reset(); PlayerPrefs.Reset(); Resources.Reset(); Random.InitState(0);
            Engine.ResetThirdParty();
        }

        public static void Load(int index)
        {
            Engine.Clear();
            if (!scenes.TryGetValue(index, out var build)) { Print("error: scene " + index + " is not in the build"); return; }
            SceneIndex = index;
            Engine.building = true;
            try { build(); }
            catch (Exception ex) { Engine.LogException(ex); }
            finally { Engine.building = false; }
            foreach (var r in Engine.roots.ToList()) Engine.Refresh(r);
        }

        public static void Frame() => Engine.Frame();

        public static void Wait(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < n; i++) Engine.Frame();
        }
    }

    /// <summary>Internal machinery of the stand-in: scene lists, lifecycle, timers, frame order.</summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static bool building;
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Action> endOfFrame = new List<Action>();
        internal static int? pendingLoad;
        internal const float Eps = 1e-4f;   // frame sums of floats must not miss a due time by a rounding error

        internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

        internal static void ResetThirdParty() => StandIns.Reset();
        internal static void AtEndOfFrame(Action act) => endOfFrame.Add(act);

        internal static void Clear()
        {
            foreach (var g in AllObjects().ToList())
                foreach (var b in g.comps.OfType<Behaviour>().ToList())
                { if (b.live) { b.live = false; Call(b, "OnDisable"); } if (b.awoken) Call(b, "OnDestroy"); }
            foreach (var g in AllObjects().ToList()) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
            roots.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); endOfFrame.Clear();
            pendingLoad = null;
            StandIns.Clear();
        }

        internal static IEnumerable<GameObject> Subtree(GameObject g)
        {
            yield return g;
            foreach (var c in g.rt.children.ToList()) foreach (var d in Subtree(c.go)) yield return d;
        }
        internal static IEnumerable<GameObject> AllObjects() => roots.ToList().SelectMany(Subtree);

        internal static GameObject GameObjectOf(Object o) => o is GameObject g ? g : o is Component c ? c.go : null;

        // ---- lifecycle ----
        internal static void Refresh(GameObject g)
        {
            if (building) return;
            foreach (var o in Subtree(g).ToList())
                foreach (var b in o.comps.OfType<Behaviour>().ToList()) Refresh(b);
        }
        internal static void Refresh(Behaviour b)
        {
            if (building || b.destroyed) return;
            bool active = b.go.activeInHierarchy;
            if (active && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
            bool want = b.awoken && b.enabled && b.go.activeInHierarchy && !b.destroyed;
            if (want && !b.live) { b.live = true; b.LiveChanged(true); Call(b, "OnEnable"); }
            else if (!want && b.live) { b.live = false; b.LiveChanged(false); Call(b, "OnDisable"); }
            if (!b.go.activeInHierarchy) foreach (var c in coroutines) if (c.owner == (object)b) c.done = true;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type t, string name)
        {
            if (methodCache.TryGetValue((t, name), out var m)) return m;
            for (var ty = t; ty != null && m == null; ty = ty.BaseType)
                m = ty.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                      .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethod)
                      .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methodCache[(t, name)] = m;
        }

        /// <summary>Calls a message method (public or private) like Unity does; exceptions are logged and the run goes on.</summary>
        internal static bool Call(Component target, string method, object arg = null, bool hasArg = false)
        {
            var m = FindMethod(target.GetType(), method);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { ConvertArg(arg, ps[0].ParameterType) };
            try
            {
                var r = m.Invoke(target, args);
                if (r is IEnumerator e && target is MonoBehaviour mb) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { LogException(ex.InnerException ?? ex); }
            catch (ArgumentException ex) { LogException(ex); }
            return true;
        }
        static object ConvertArg(object arg, Type t)
        {
            if (arg is AnimationEvent && t != typeof(AnimationEvent)) arg = null;   // no parameters are set on the events
            if (arg == null && t.IsValueType) return Activator.CreateInstance(t);
            return arg;
        }
        internal static void LogException(Exception ex)
        {
            var frame = new System.Diagnostics.StackTrace(ex).GetFrames()?.FirstOrDefault(f => f.GetMethod()?.DeclaringType != null);
            string where = frame == null ? "" : " (at " + frame.GetMethod().DeclaringType.Name + "." + frame.GetMethod().Name + ")";
            Player.Print("exception: " + ex.GetType().Name + ": " + ex.Message + where);
        }
        internal static void Guard(Action a) { try { a(); } catch (Exception ex) { LogException(ex is TargetInvocationException t && t.InnerException != null ? t.InnerException : ex); } }

        internal static void SendMessage(GameObject g, string method, object arg)
        {
            bool any = false;
            foreach (var mb in g.comps.OfType<MonoBehaviour>().ToList()) if (!mb.destroyed) any |= Call(mb, method, arg, true);
            if (!any) Player.Print("error: AnimationEvent '" + method + "' on " + g.name + " has no receiver");
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
        {
            if (e == null) return null;
            if (!owner.go.activeInHierarchy)
            {
                Player.Print("error: coroutine couldn't be started because the game object '" + owner.name + "' is inactive");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(e);
            coroutines.Add(c);
            Step(c);
            return c;
        }
        static void Step(Coroutine c)
        {
            c.resumeAt = float.NegativeInfinity; c.waitFor = null;
            while (!c.done)
            {
                var e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { LogException(ex); c.done = true; return; }
                if (c.done) return;
                if (!more) { c.stack.Pop(); if (c.stack.Count == 0) c.done = true; continue; }
                switch (e.Current)
                {
                    case IEnumerator sub: c.stack.Push(sub); continue;
                    case WaitForSeconds w: c.resumeAt = Time.time + w.seconds; return;
                    case Coroutine other: c.waitFor = other; return;
                    default: c.resumeFrame = Time.frameCount + 1; return;
                }
            }
        }
        static bool Ready(Coroutine c)
        {
            if (c.waitFor != null) return c.waitFor.done;
            if (!float.IsNegativeInfinity(c.resumeAt)) return Time.time + Eps >= c.resumeAt;
            return Time.frameCount >= c.resumeFrame;
        }

        // ---- the frame ----
        static IEnumerable<MonoBehaviour> Behaviours() => AllObjects().SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();

        /// <summary>
        /// Only Start and Update are sent to scripts each frame here; unlike Unity, FixedUpdate and
        /// LateUpdate are never called, so code placed in those methods does not run in this stub.
        /// </summary>
        internal static void Frame()
        {
            Time.Advance(Player.FrameTime);
            Input.BeginFrame();
            foreach (var b in Behaviours())
                if (b.live && !b.started && !b.destroyed) { b.started = true; Call(b, "Start"); }
            foreach (var b in Behaviours())
                if (b.live && b.started && !b.destroyed) Call(b, "Update");

            foreach (var inv in invokes.ToList())
            {
                if (!invokes.Contains(inv) || Time.time + Eps < inv.at) continue;
                if (inv.owner.destroyed || inv.owner.go == null || inv.owner.go.destroyed) { invokes.Remove(inv); continue; }
                invokes.Remove(inv);
                if (!Call(inv.owner, inv.method)) Player.Print("error: Invoke: no method " + inv.method + " on " + inv.owner.name);
            }

            foreach (var c in coroutines.ToList())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.Alive || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
                if (Ready(c)) Step(c);
            }
            coroutines.RemoveAll(c => c.done);

            StandIns.Tick();

            while (destroyQueue.Count > 0)
            {
                var list = destroyQueue.ToList(); destroyQueue.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            var ends = endOfFrame.ToList(); endOfFrame.Clear();
            foreach (var a in ends) Guard(a);
            Input.EndFrame();
            if (pendingLoad is int n) { pendingLoad = null; Player.Load(n); }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                Physics2D.Leave(Subtree(g).ToList());
                foreach (var x in Subtree(g).ToList())
                    foreach (var b in x.comps.OfType<Behaviour>().ToList())
                    { if (b.live) { b.live = false; b.LiveChanged(false); Call(b, "OnDisable"); } if (b.awoken) Call(b, "OnDestroy"); }
                foreach (var x in Subtree(g).ToList()) { x.destroyed = true; foreach (var c in x.comps) c.destroyed = true; }
                if (g.rt.parentT == null) roots.Remove(g); else g.rt.parentT.children.Remove(g.rt);
            }
            else if (o is Component c && !(o is Transform))
            {
                if (c is Behaviour b) { if (b.live) { b.live = false; b.LiveChanged(false); Call(b, "OnDisable"); } if (b.awoken) Call(b, "OnDestroy"); }
                c.destroyed = true;
                c.go?.comps.Remove(c);
            }
            else o.destroyed = true;
            invokes.RemoveAll(i => i.owner.destroyed || !i.owner.Alive);
        }

        // ---- Instantiate: deep copy of the object, children and serialized fields, references remapped ----
        internal static T Instantiate<T>(T original, Vector3 position) where T : Object
        {
            var srcGo = GameObjectOf(original);
            if (srcGo == null) throw new ArgumentException("Instantiate: the object to copy is null or not a GameObject/Component");
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component src, Component dst)>();
            var copy = CloneTree(srcGo, map, pairs);
            foreach (var (s, d) in pairs) CopyFields(s, d, map);
            copy.name = srcGo.name + "(Clone)";
            roots.Add(copy); copy.rt.localPosition = position;
            Refresh(copy);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }
        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var g = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
            g.activeSelfFlag = src.activeSelfFlag;
            map[src] = g;
            pairs.Add((src.rt, g.rt));
            map[src.rt] = g.rt;
            foreach (var c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var d = (Component)Activator.CreateInstance(c.GetType(), true);
                d.go = g; g.comps.Add(d); map[c] = d; pairs.Add((c, d));
            }
            foreach (var ch in src.rt.children.ToList())
            {
                if (ch.go.destroyed) continue;
                var cg = CloneTree(ch.go, map, pairs);
                cg.rt.parentT = g.rt; g.rt.children.Add(cg.rt);
            }
            return g;
        }
        static readonly Assembly stubAssembly = typeof(Engine).Assembly;
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (var t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
                    bool ours = t.Assembly == stubAssembly;
                    // Non-public fields of game scripts are skipped even when they carry
                    // SerializeField, unlike Unity, whose Instantiate copies those fields into the
                    // clone as well.
                    if (!ours && !f.IsPublic) continue;
                    if (!ours && !Serializable(f.FieldType)) continue;
                    f.SetValue(dst, Remap(f.GetValue(src), map));
                }
        }
        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType) return true;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsDefined(typeof(SerializableAttribute), false) || typeof(Events.UnityEvent).IsAssignableFrom(t);
        }
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                    return na;
                case IDictionary d:
                    var nd = (IDictionary)Activator.CreateInstance(d.GetType());
                    foreach (DictionaryEntry e in d) nd[e.Key] = Remap(e.Value, map);
                    return nd;
                case IList l when v.GetType().IsGenericType:
                    var nl = (IList)Activator.CreateInstance(l.GetType());
                    foreach (var x in l) nl.Add(Remap(x, map));
                    return nl;
                case Events.UnityEvent ev: return ev.Copy();
                // A field holding an instance of a serializable class falls through to here and is
                // returned as the same reference, so original and clone share one object, unlike
                // Unity, which gives the clone its own copy; struct values are copied by the
                // language itself.
                default: return v;
            }
        }
    }
}
