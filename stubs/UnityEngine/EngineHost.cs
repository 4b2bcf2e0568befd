// The host side of the engine stand-in (Unity's player loop): scenes from a table, the fixed-step frame in Unity's order, input for the next frames, the live objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static bool loadingAsset;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Queue<(char kind, Vector2 pos, KeyCode key)> input = new Queue<(char, Vector2, KeyCode)>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static string pendingLevel;

        public static string DataFolder = Directory.GetCurrentDirectory();
        public static string ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static bool Quit;
        public static event Action<string> SceneLoaded;

        // Defining a scene again replaces its build.
        public static void DefineScene(string name, Action build)
        {
            scenes.RemoveAll(s => s.name == name);
            scenes.Add((name, build));
        }

        public static void Start(string firstScene)
        {
            Reset();
            Load(firstScene);
        }

        // Back to an empty world: every object gone (kept ones too), no pending load or input, Time and Screen fresh, PlayerPrefs read again.
        public static void Reset()
        {
            foreach (GameObject g in objects) Kill(g);
            objects.Clear();
            pendingDestroy.Clear();
            pendingLevel = null;
            input.Clear();
            Quit = false;
            Input.Clear();
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
            Time.timeScale = 1;
            // The screen here is always 800 by 480 after a reset, whereas Unity reports the size
            // of the real display.
            Screen.width = 800;
            Screen.height = 480;
            Resources.cache.Clear();
            PlayerPrefs.Load();
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds * 30); frames > 0 && !Quit; frames--) Step();
        }

        public static void Step()
        {
            // Every frame lasts a fixed 1/30 s scaled by timeScale, whereas Unity measures the
            // real time each frame took; for example, a timeScale of 0.5 gives a deltaTime of
            // about 0.0167 on every frame.
            Time.deltaTime = Time.timeScale / 30;
            Time.time += Time.deltaTime;
            // realtimeSinceStartup moves by a fixed 1/30 s each frame whatever the timeScale, not
            // by wall-clock time as in Unity.
            Time.realtimeSinceStartup += 1f / 30;
            ApplyInput();
            foreach (MonoBehaviour mb in Scripts())
                if (!mb.started) { mb.started = true; Call(mb, "Start", null); }
            Physics.Step();
            Each("Update");
            Animation.Step(Time.deltaTime);
            AudioSource.Step(Time.deltaTime);
            Each("LateUpdate");
            // OnGUI runs once a frame here, while Unity calls it once for each GUI event, so at
            // least twice a frame.
            Each("OnGUI");
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
            if (pendingLevel != null) Load(pendingLevel);
        }

        public static void Pause(bool pause)
        {
            foreach (MonoBehaviour mb in Live<MonoBehaviour>().ToArray()) Call(mb, "OnApplicationPause", pause);
        }

        // Input for the coming frames, one change a frame: a tap is a touch (and mouse button) down, then up the next frame.
        public static void Tap(float x, float y) { Down(x, y); Up(); }
        public static void Down(float x, float y) => input.Enqueue(('d', new Vector2(x, y), default));
        public static void Move(float x, float y) => input.Enqueue(('m', new Vector2(x, y), default));
        public static void Up() => input.Enqueue(('u', default, default));
        public static void KeyDown(KeyCode key) => input.Enqueue(('k', default, key));

        static void ApplyInput()
        {
            Input.NextFrame();
            if (input.Count == 0) return;
            var (kind, pos, key) = input.Dequeue();
            if (kind == 'k') Input.keysDown.Add(key);
            else Input.Pointer(kind, pos);
        }

        internal static IEnumerable<T> Live<T>() where T : Component =>
            objects.ToArray().Where(g => g.Live && g.active).SelectMany(g => g.components.OfType<T>().ToArray());

        static IEnumerable<MonoBehaviour> Scripts() =>
            Live<MonoBehaviour>().Where(mb => mb.enabled && mb.awoken && !mb.destroyed && mb.go.Live && mb.go.active).ToArray();

        static void Each(string method)
        {
            foreach (MonoBehaviour mb in Scripts())
                if (mb.started && mb.enabled && !mb.destroyed && mb.go.active) Call(mb, method, null);
        }

        // The level being loaded counts as pending (Application.isLoadingLevel) while the old objects go and the new ones are built.
        static void Load(string name)
        {
            pendingLevel = name;
            Action build = scenes.FirstOrDefault(s => s.name == name).build;
            if (build == null)
            {
                pendingLevel = null;
                Debug.LogError("Level '" + name + "' couldn't be loaded because it is not in the scene table");
                return;
            }
            foreach (GameObject g in objects.ToArray())
                if (g.Live && g.transform.root.gameObject.keep == false) DestroyNow(g);
            int first = objects.Count;
            loadingScene = true;
            try { build(); }
            finally { loadingScene = false; }
            pendingLevel = null;
            foreach (GameObject g in objects.Skip(first).ToArray())
                if (g.Live && g.active) g.WakeAll();
            SceneLoaded?.Invoke(name);
        }

        internal static bool loadingScene;

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in g.components.ToArray()) DestroyNow(c);
                g.transform.SetParentLocal(null);
                objects.Remove(g);
                g.destroyed = true;
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                c.go.components.Remove(c);
                if (c.go.active && c is MonoBehaviour mb && mb.enabled) c.Disabled();
                if (c is MonoBehaviour && c.awoken) Call(c, "OnDestroy", null);
            }
            else o.destroyed = true;
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
        }

        // Calls a script's method by name (the most derived, any access), with the value if it takes a parameter; errors are logged as Unity does.
        internal static bool Call(Component target, string name, object value)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name, value == null), out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethodDefinition)
                        .OrderBy(x => x.GetParameters().Length == (value == null ? 0 : 1) ? 0 : 1).FirstOrDefault();
                methods[(type, name, value == null)] = m;
            }
            if (m == null) return false;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        internal static Type FindType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null);
    }
}
