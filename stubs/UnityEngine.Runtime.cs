// Plain stand-in for Unity's runtime services (UnityEngine, UnityEngine.SceneManagement): Time, Input,
// Application, SceneManager, Debug, Camera, LayerMask, Resources, PlayerPrefs, sprites and audio,
// legacy Animation and a bool-driven Animator, and 2D trigger boxes. Written for this build; not Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        internal static void Advance(float real)
        {
            frameCount++;
            deltaTime = real * timeScale; time += deltaTime;
        }
        internal static void Reset() { time = deltaTime = 0; frameCount = 0; timeScale = 1f; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32 }

    public static class Input
    {
        static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// True only during the frame after PressKey, exactly like GetKeyDown; Unity's GetKey stays
        /// true on every frame the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) => down.Contains(key);
        /// <summary>Host: the key is down (GetKeyDown and GetKey true) during the next frame only.</summary>
        public static void PressKey(KeyCode key) => pending.Add(key);
        internal static void BeginFrame() { down.Clear(); down.UnionWith(pending); pending.Clear(); }
        internal static void EndFrame() => down.Clear();
        internal static void Reset() { pending.Clear(); down.Clear(); mousePosition = Vector3.zero; }
    }

    public static class Application
    {
        public static void LoadLevel(int index) => Engine.pendingLoad = index;
        /// <summary>
        /// Closes nothing itself, unlike Unity, which shuts the player down: it only sets
        /// Player.HasQuit and prints.
        /// </summary>
        public static void Quit() { Player.HasQuit = true; Player.Print("application: quit"); }
        /// <summary>
        /// Only prints the address; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Player.Print("application: open url " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Player.Print("log: " + (message ?? "Null"));
        public static void LogError(object message) => Player.Print("error: " + (message ?? "Null"));
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        /// <summary>
        /// Knows only the listed built-in names, so any other name gives -1, even one Unity would
        /// find in its layer settings.
        /// </summary>
        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
    }

    public sealed class Camera : Behaviour
    {
        public int cullingMask = -1;
        /// <summary>Screen and world are one to one here.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public sealed class Sprite : Object
    {
        public Rect rect { get; }
        /// <summary>
        /// Every sprite gets a 100 by 100 rect at the origin, whatever its name, so SetNativeSize
        /// always gives 100 by 100; in Unity the rect is the sprite's region of its texture.
        /// </summary>
        public Sprite(string name) { this.name = name; rect = new Rect(0, 0, 100, 100); }
    }

    public sealed class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> cache = new Dictionary<(Type, string), Object>();
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue((type, path), out var o)) return o;
            // Any path gives a new Sprite or AudioClip with that name, even with no asset there,
            // where Unity returns null; only a TextAsset needs a .json or .txt file in a Resources
            // folder beside the program.
            if (type == typeof(Sprite)) o = new Sprite(path);
            else if (type == typeof(AudioClip)) o = new AudioClip(path);
            else if (type == typeof(TextAsset))
            {
                var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
                var file = new[] { ".json", ".txt" }.Select(e => Path.Combine(dir, path + e)).FirstOrDefault(File.Exists);
                if (file != null) o = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            if (o != null) cache[(type, path)] = o;
            return o;
        }
        internal static void Reset() => cache.Clear();
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static string filePath;
        /// <summary>Host: null keeps prefs in memory only; a path loads them now and saves on each change.</summary>
        public static string FilePath
        {
            get => filePath;
            set
            {
                filePath = value;
                if (value == null || !File.Exists(value)) return;
                ints.Clear();
                foreach (var line in File.ReadAllLines(value))
                {
                    int tab = line.LastIndexOf('\t');
                    if (tab > 0 && int.TryParse(line.Substring(tab + 1), out var v)) ints[line.Substring(0, tab)] = v;
                }
            }
        }
        /// <summary>Host: every saved pref, sorted by key.</summary>
        public static IEnumerable<KeyValuePair<string, int>> All => ints.OrderBy(p => p.Key, StringComparer.Ordinal).ToList();
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) { ints[key] = value; Save(); }
        static void Save()
        {
            if (filePath != null) File.WriteAllLines(filePath, All.Select(p => p.Key + "\t" + p.Value));
        }
        internal static void Reset() { filePath = null; ints.Clear(); }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() { if (Can()) Player.Print("audio: " + name + " plays " + ClipName(clip)); }
        public void Stop() => Player.Print("audio: " + name + " stops " + ClipName(clip));
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        /// <summary>
        /// volumeScale is ignored and the printed line matches Play, where Unity scales the shot's
        /// volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) { if (Can()) Player.Print("audio: " + name + " plays " + ClipName(clip)); }
        bool Can()
        {
            if (isActiveAndEnabled) return true;
            Player.Print("audio: " + name + " can not play (disabled audio source)");
            return false;
        }
        static string ClipName(AudioClip c) => c == null ? "(no clip)" : c.name;
    }

    // ---- animation ----
    public sealed class AnimationEvent
    {
        public string functionName;
        public float time;
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> eventList = new List<AnimationEvent>();
        /// <summary>Settable here (Unity's is read-only): the builder sets each clip's length.</summary>
        public float length { get; set; } = 1f;
        public AnimationEvent[] events => eventList.OrderBy(e => e.time).ToArray();
        public void AddEvent(AnimationEvent evt) => eventList.Add(evt);
    }

    public sealed class AnimationState
    {
        public string name { get; internal set; }
        public AnimationClip clip { get; internal set; }
    }

    /// <summary>One clip playing on a component: advances on scaled time and sends the clip's events.</summary>
    internal sealed class Playback
    {
        internal Behaviour owner; internal AnimationClip clip; internal AnimationState state;
        internal float t; internal int next;
        static readonly List<Playback> all = new List<Playback>();

        internal static void Start(Behaviour owner, AnimationClip clip, AnimationState state)
        {
            StopAll(owner);
            all.Add(new Playback { owner = owner, clip = clip, state = state });
        }
        internal static void StopAll(Behaviour owner) => all.RemoveAll(p => p.owner == (object)owner);
        internal static bool IsPlaying(Behaviour owner, string stateName = null)
            => all.Any(p => p.owner == (object)owner && (stateName == null || p.state?.name == stateName));
        internal static void Clear() => all.Clear();

        internal static void Tick()
        {
            foreach (var p in all.ToList())
            {
                if (!all.Contains(p)) continue;
                if (!p.owner.Alive || !p.owner.live) { all.Remove(p); continue; }
                p.t += Time.deltaTime;
                var evs = p.clip.events;
                bool ended = p.t + Engine.Eps >= p.clip.length;
                while (p.next < evs.Length && (ended || evs[p.next].time <= p.t + Engine.Eps) && all.Contains(p))
                {
                    var e = evs[p.next++];
                    Engine.SendMessage(p.owner.go, e.functionName, e);
                }
                if (ended) all.Remove(p);
            }
        }
    }

    public sealed class Animation : Behaviour
    {
        public AnimationClip clip;
        public List<AnimationState> states = new List<AnimationState>();
        public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);
        public void AddClip(AnimationClip clip, string newName)
        {
            states.RemoveAll(s => s.name == newName);
            states.Add(new AnimationState { name = newName, clip = clip });
        }
        public bool isPlaying => Playback.IsPlaying(this);
        public bool IsPlaying(string name) => Playback.IsPlaying(this, name);
        public bool Play()
        {
            if (clip == null) { Player.Print("error: " + this.name + ": Animation has no default clip to play"); return false; }
            return PlayState(states.FirstOrDefault(s => s.clip == clip) ?? new AnimationState { name = clip.name, clip = clip });
        }
        public bool Play(string animation)
        {
            var st = this[animation];
            if (st == null) { Player.Print("error: the animation state " + animation + " could not be played because it couldn't be found (" + this.name + ")"); return false; }
            return PlayState(st);
        }
        bool PlayState(AnimationState st)
        {
            if (!live) return false;
            if (Playback.IsPlaying(this, st.name)) return true;   // already playing: not rewound
            Playback.Start(this, st.clip, st);
            Player.Print("animation: " + this.name + " plays " + st.name);
            return true;
        }
        public void Stop() => Playback.StopAll(this);
        internal override void LiveChanged(bool nowLive) { if (!nowLive) Playback.StopAll(this); }
    }

    public sealed class Animator : Behaviour
    {
        Dictionary<(string, bool), AnimationClip> boolClips = new Dictionary<(string, bool), AnimationClip>();
        [NonSerialized] Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>Host: SetBool(param, value) changing the bool to value plays that clip and its events.</summary>
        public void AddBoolClip(string param, bool value, AnimationClip clip) => boolClips[(param, value)] = clip;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public void SetBool(string name, bool value)
        {
            if (!live) return;   // an inactive Animator keeps no parameters, as in Unity
            if (GetBool(name) == value) return;
            bools[name] = value;
            if (boolClips.TryGetValue((name, value), out var c)) Playback.Start(this, c, new AnimationState { name = c.name, clip = c });
        }
        internal override void LiveChanged(bool nowLive) { if (!nowLive) { bools = new Dictionary<string, bool>(); Playback.StopAll(this); } }
    }

    // ---- 2D physics: trigger boxes ----
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;
        internal virtual Vector2 Size => default;
        internal bool Box(out Vector2 center, out Vector2 half)
        {
            var s = transform.lossyScale;
            var p = transform.position;
            center = new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
            // The box ignores the transform's rotation and keeps its sides along x and y, unlike
            // Unity's BoxCollider2D, which turns with the object.
            half = new Vector2(Math.Abs(Size.x * s.x) / 2, Math.Abs(Size.y * s.y) / 2);
            return true;
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Size => size;
    }

    /// <summary>
    /// Empty and simulates nothing, unlike Unity's, so no body here moves or falls.
    /// </summary>
    public sealed class Rigidbody2D : Component { }

    internal static class Physics2D
    {
        static readonly List<(Collider2D a, Collider2D b)> contacts = new List<(Collider2D, Collider2D)>();
        internal static void Clear() => contacts.Clear();

        /// <summary>
        /// Steps once on each StandIns.Tick, not at Unity's fixed physics rate.
        /// </summary>
        internal static void Tick()
        {
            if (Time.timeScale == 0) return;   // physics does not step while time is stopped
            var cols = Engine.AllObjects().Where(g => g.activeInHierarchy)
                             .SelectMany(g => g.comps.OfType<Collider2D>()).Where(c => c.live && !c.destroyed).ToList();
            var now = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider2D a = cols[i], b = cols[j];
                    // A pair touches when either collider is a trigger, with no Rigidbody2D
                    // needed; Unity sends trigger messages only when one of the two has a
                    // Rigidbody2D.
                    if (a.go == b.go || !(a.isTrigger || b.isTrigger)) continue;
                    a.Box(out var ca, out var ha); b.Box(out var cb, out var hb);
                    if (Math.Abs(ca.x - cb.x) < ha.x + hb.x && Math.Abs(ca.y - cb.y) < ha.y + hb.y) now.Add((a, b));
                }
            foreach (var (a, b) in contacts.ToList())
                if (!now.Contains((a, b)))
                {
                    contacts.Remove((a, b));
                    Send(a, b, "OnTriggerExit2D"); Send(b, a, "OnTriggerExit2D");
                }
            foreach (var (a, b) in now)
            {
                if (!a.Alive || !b.Alive) continue;
                bool stay = contacts.Contains((a, b));
                if (!stay) contacts.Add((a, b));
                var msg = stay ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Send(a, b, msg); Send(b, a, msg);
            }
        }
        /// <summary>A destroyed object's contacts end while its components can still be read.</summary>
        internal static void Leave(ICollection<GameObject> going)
        {
            foreach (var (a, b) in contacts.Where(p => going.Contains(p.a.go) || going.Contains(p.b.go)).ToList())
            {
                contacts.Remove((a, b));
                Send(a, b, "OnTriggerExit2D"); Send(b, a, "OnTriggerExit2D");
            }
        }
        static void Send(Collider2D to, Collider2D other, string msg)
        {
            if (to.go == null || to.go.destroyed) return;
            foreach (var mb in to.go.comps.OfType<MonoBehaviour>().ToList()) if (!mb.destroyed) Engine.Call(mb, msg, other, true);
        }
    }

    /// <summary>Per-frame and reset hooks of the stand-ins, called by the engine's frame.</summary>
    internal static class StandIns
    {
        internal static void Tick()
        {
            LeanTween.Tick();
            Playback.Tick();
            Physics2D.Tick();
        }
        internal static void Clear() { LeanTween.Clear(); Playback.Clear(); Physics2D.Clear(); }
        internal static void Reset() => ThirdPartyHost.Reset();
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only here so the game's using compiles.</summary>
    public static class SceneManager { }
}
