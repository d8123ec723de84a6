// Stand-in for the game engine's player loop, scene loading, time, input and screen. Engine is the
// host's side (not engine API): the start in example/ and the tests use it to step frames, load
// the scenes they register, make prefabs and press keys, as the engine and the player's hands do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        /// <summary>The prefabs that Resources.Load gives, by path, as the host registers them.</summary>
        public static readonly Dictionary<string, GameObject> ResourcePrefabs = new Dictionary<string, GameObject>();

        internal sealed class Pending { public MonoBehaviour target; public string method; public double time; public float repeat; }
        internal sealed class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double wakeAt; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<(Object target, double time)> doomed = new List<(Object, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static double now;
        internal static int frame, pendingLoad = -1;
        internal static AsyncOperation loading;
        static bool building;

        /// <summary>Empties the scene, the scene and resource tables and every clock, as at a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); Scenes.Clear(); ResourcePrefabs.Clear();
            now = 0; frame = 0; pendingLoad = -1; loading = null;
            Time.timeScale = 1f; Time.deltaTime = 0f;
            Application.loadedLevel = 0;
            Screen.orientation = ScreenOrientation.Unknown;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            Input.Clear();
            Physics.touching.Clear();
            AudioListener.volume = 1f;
            Handheld.vibrations = 0;
            SystemInfo.supportsImageEffects = true;
            QualitySettings.activeColorSpace = ColorSpace.Gamma;
            Advertisements.Advertisement.Clear();
        }

        /// <summary>Destroys the scene and builds the one registered under index, then enables it.</summary>
        public static void Load(int index)
        {
            foreach (GameObject go in objects.Where(g => g.inScene && g.transform.parent is null).ToList()) DestroyNow(go);
            Application.loadedLevel = index;
            building = true;
            try { if (Scenes.TryGetValue(index, out Action build)) build(); }
            finally { building = false; }
            foreach (GameObject go in objects.Where(g => g.transform.parent is null).ToList()) Refresh(go);
        }

        /// <summary>A prefab: an object that is not in the scene until it is instantiated.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { isPrefab = true };

        public static void Press(KeyCode key) => Input.pressedKeys.Add(key);
        public static void Click(Vector3 screenPoint, int button = 0) { Input.clickAt = screenPoint; Input.pressedButtons.Add(button); }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Step();
        }

        public static void Step()
        {
            frame++;
            Input.BeginFrame();
            // Each step lasts exactly 1/60 s scaled by timeScale, unlike Unity, where deltaTime
            // follows the real frame time.
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours()) if (b.isOn && !b.started) { b.started = true; b.Call("Start"); }
            // FixedUpdate runs once per Step in this stub, unlike Unity, which runs it on its own
            // fixed timestep zero or more times per frame. This loop also calls no LateUpdate.
            foreach (MonoBehaviour b in Behaviours()) if (b.isOn && b.started) b.Call("FixedUpdate");
            Physics.Step();
            foreach (MonoBehaviour b in Behaviours()) if (b.isOn && b.started) b.Call("Update");
            RunInvokes();
            RunRoutines();
            foreach (var d in doomed.Where(d => d.time <= now).ToList()) { doomed.Remove(d); DestroyNow(d.target); }
            if (loading != null)
            {
                if (loading.progress < 0.9f) loading.progress = 0.9f;
                else { pendingLoad = loading.scene; loading.progress = 1f; loading.isDone = true; loading = null; }
            }
            if (pendingLoad >= 0) { int index = pendingLoad; pendingLoad = -1; Load(index); }
        }

        internal static List<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.inScene).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static IEnumerable<T> Live<T>() where T : Component =>
            objects.Where(g => g.inScene && g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        // OnEnable when a behaviour turns on (enabled, on an active object in the scene), OnDisable back.
        internal static void Refresh(GameObject go, bool dying = false)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                bool on = !building && !dying && b.enabledField && !b.destroyed && go.inScene && go.activeInHierarchy;
                if (on == b.isOn) continue;
                b.isOn = on;
                b.Call(on ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToList()) Refresh(child.gameObject, dying);
        }

        internal static void Call(MonoBehaviour target, string name, object[] args)
        {
            var key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = key.Item1; m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void RunInvokes()
        {
            invokes.RemoveAll(p => p.target.destroyed);
            foreach (Pending p in invokes.Where(p => p.time <= now + 1e-6).OrderBy(p => p.time).ToList())
            {
                if (!invokes.Contains(p) || p.target.destroyed) continue;
                if (p.repeat < 0) invokes.Remove(p); else p.time += Math.Max(p.repeat, FrameTime);
                p.target.Call(p.method);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            if (Advance(r)) routines.Add(r);
        }

        static bool Advance(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.frame = frame;
            // Any yielded value other than WaitForSeconds resumes the routine on the next frame.
            // In Unity, by contrast, yielding another coroutine waits until that coroutine ends.
            r.wakeAt = r.body.Current is WaitForSeconds w ? now + w.seconds - 1e-6 : 0;
            return true;
        }

        // A routine goes on after its wait, and ends with its behaviour or when its object is hidden.
        static void RunRoutines()
        {
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.inScene || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frame && r.wakeAt <= now && !Advance(r)) routines.Remove(r);
            }
        }

        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source is null) throw new ArgumentException("Instantiate takes a live GameObject or component");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(source, null, map);
            foreach (var pair in map)
                if (pair.Key is Component c && c is not Transform) CopyFields(c, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            building = wasBuilding;
            Refresh(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components.Where(c => c is not Transform))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        // Public fields are copied as the engine serialises them; references into the copy are re-pointed.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Only public fields are copied, unlike Unity's Instantiate, which also copies private
            // fields marked SerializeField.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).enabledField = b.enabledField;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is not Array a) return value;
            // Only arrays are duplicated. A List or plain class field is shared with the original
            // here, whereas Unity gives the clone its own serialised copy.
            a = (Array)a.Clone();
            for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
            return a;
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                Refresh(go, true);
                MarkDestroyed(go);
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (o is Component c && c is not Transform)
            {
                c.destroyed = true;
                Refresh(c.gameObject);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.now;
        public static float timeScale { get; set; } = 1f;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    /// <summary>
    /// This stub defines only these two keys, unlike Unity's full KeyCode set.
    /// </summary>
    public enum KeyCode { None = 0, Escape = 27 }

    // A key or button is down for the one frame after the host pressed it.
    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>(), downKeys = new HashSet<KeyCode>();
        internal static readonly HashSet<int> pressedButtons = new HashSet<int>(), downButtons = new HashSet<int>();
        internal static Vector3 clickAt;
        public static Vector3 mousePosition { get; private set; }
        public static bool GetKeyDown(KeyCode key) => downKeys.Contains(key);
        public static bool GetMouseButtonDown(int button) => downButtons.Contains(button);

        internal static void BeginFrame()
        {
            downKeys.Clear(); downKeys.UnionWith(pressedKeys); pressedKeys.Clear();
            downButtons.Clear(); downButtons.UnionWith(pressedButtons);
            // The mouse position changes only with a click in this stub, unlike Unity, which
            // follows the pointer every frame.
            if (pressedButtons.Count > 0) mousePosition = clickAt;
            pressedButtons.Clear();
        }

        internal static void Clear() { pressedKeys.Clear(); pressedButtons.Clear(); BeginFrame(); mousePosition = default; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => Engine.pendingLoad = index;
        public static AsyncOperation LoadLevelAsync(int index) => Engine.loading = new AsyncOperation { scene = index };
    }

    public class AsyncOperation
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public enum ScreenOrientation { Unknown = 0, LandscapeLeft = 3 }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        /// <summary>
        /// The size can be set here, unlike Unity, where Screen.width and Screen.height are
        /// read-only.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }
}
