// Stand-in for the Unity engine (UnityEngine): the player loop on a simulated clock, lifecycle messages,
// coroutines, SendMessage, scenes, prefabs, cloning, and the host-facing UnityPlayer class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
#pragma warning disable SYSLIB0050

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal object wait;
        internal int waitFrame, stepFrame = -1;
        internal double waitUntil;
        internal bool done;
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Time
    {
        // The clock is kept in double (the sum of the frames' steps) and handed out as floats, as Unity's is.
        internal static double clock, realClock, levelLoadTime;
        public static float deltaTime { get; internal set; } = UnityPlayer.FixedStep;
        public static float time => (float)clock;
        public static float timeSinceLevelLoad => (float)(clock - levelLoadTime);
        public static float realtimeSinceStartup => (float)realClock;
        static float scale = 1;
        public static float timeScale { get => scale; set => scale = Math.Max(0, value); }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => UnityPlayer.RequestLoad(name, -1, false);
        public static void LoadLevel(int index) => UnityPlayer.RequestLoad(null, index, false);
        public static AsyncOperation LoadLevelAsync(string name) => UnityPlayer.RequestLoad(name, -1, false);
        public static AsyncOperation LoadLevelAdditiveAsync(string name) => UnityPlayer.RequestLoad(name, -1, true);
        /// <summary>
        /// targetFrameRate is stored here but never read, so frames always advance by the fixed
        /// 1/60 step. Unity uses this value to pace the player's frame rate.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// OpenURL only writes the URL to the log in this stub. Unity hands the URL to the
        /// operating system to open.
        /// </summary>
        public static void OpenURL(string url) => UnityPlayer.Log("OpenURL " + url);
        /// <summary>
        /// Quit does not end anything in this stub. It sends OnApplicationQuit, saves PlayerPrefs
        /// and sets UnityPlayer.QuitRequested, leaving the host to stop calling Frame. Unity shuts
        /// down the player.
        /// </summary>
        public static void Quit() => UnityPlayer.Quit();
        /// <summary>
        /// dataPath is built from the folder of PlayerPrefsPath, or from the temp folder when that
        /// path is null. Unity returns the folder of the game's own data.
        /// </summary>
        public static string dataPath => Path.Combine(UnityPlayer.DataFolder, "Data");
    }

    public static class Debug
    {
        public static bool isDebugBuild => UnityPlayer.DebugBuild;
        public static void Log(object message) => UnityPlayer.Log(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => UnityPlayer.Log("Warning: " + message);
        public static void LogError(object message) { UnityPlayer.ErrorCount++; UnityPlayer.Log("Error: " + message); }
        public static void LogException(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            LogError($"{e.GetType().Name}: {e.Message}\n{e.StackTrace}");
        }
    }

    public static class UnityPlayer
    {
        // ---- host-facing API ----
        public const float FixedStep = 1f / 60f;
        public static string ResourcesFolder { get; set; } = "Resources";
        public static string PlayerPrefsPath { get => prefsPath; set { prefsPath = value; PlayerPrefs.Load(); } }
        public static Action<string> Log = Console.WriteLine;
        public static bool QuitRequested { get; set; }
        public static bool DebugBuild { get; set; }
        public static int ErrorCount { get; set; }
        public static string LoadedScene { get; private set; } = "";
        public static IReadOnlyList<GameObject> AllObjects => SceneObjects().ToList();

        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));
        public static void RegisterPrefab(string path, Func<GameObject> build) { prefabBuilders[Norm(path)] = build; prefabs.Remove(Norm(path)); }
        public static GameObject Prefab(string path)
        {
            if (prefabs.TryGetValue(Norm(path), out var g) && g) return g;
            if (!prefabBuilders.TryGetValue(Norm(path), out var b)) return null;
            return prefabs[Norm(path)] = Asset(b);
        }
        public static GameObject Asset(Func<GameObject> build)
        {
            bool prev = buildingAsset; buildingAsset = true;
            try { return build(); } finally { buildingAsset = prev; }
        }
        public static void LoadFirstScene(string name) { RequestLoad(name, -1, false); ProcessLoads(); }

        public static void Frame()
        {
            frame++;
            // In this stub, deltaTime is always the fixed 1/60 second step times timeScale. Unity
            // instead reports the measured, varying length of the last frame, scaled by timeScale.
            // At timeScale 0.5, every frame here gets exactly 1/120.
            Time.deltaTime = FixedStep * Time.timeScale;
            Time.clock += 1.0 / 60 * Time.timeScale;
            // realtimeSinceStartup advances by exactly 1/60 per simulated frame, whatever
            // wall-clock time passes. Unity's value follows real elapsed time and ignores frames.
            Time.realClock += 1.0 / 60;
            Input.BeginFrame(touchQueue.Count > 0 ? touchQueue[0] : null, keyQueue.Count > 0 ? keyQueue[0] : null);
            if (touchQueue.Count > 0) touchQueue.RemoveAt(0);
            if (keyQueue.Count > 0) keyQueue.RemoveAt(0);
            ProcessLoads();
            foreach (var b in Behaviours())
                if (!b.started && b.awoken && b.isActiveAndEnabled && !b.destroyed) { b.started = true; CallMessage(b, "Start"); }
            // FixedUpdate runs exactly once per frame here, or not at all when timeScale is 0.
            // Unity runs it zero or more times per frame, depending on how much scaled time has
            // built up against fixedDeltaTime.
            if (Time.timeScale > 0) CallAll("FixedUpdate");
            foreach (var a in Components<AudioSource>()) a.Tick(FixedStep);
            CallAll("Update");
            RunCoroutines();
            foreach (var a in Components<Animation>()) a.Tick(Time.deltaTime);
            foreach (var p in Components<ParticleSystem>()) p.Tick(Time.deltaTime);
            CallAll("LateUpdate");
            // OnGUI is called once per frame in this stub. Unity calls it once for each GUI event,
            // so usually several times per frame (at least a layout and a repaint pass).
            CallAll("OnGUI");
            foreach (var cam in Components<Camera>().Where(c => c.isActiveAndEnabled).ToList())
                foreach (var c in cam.go.components.OfType<MonoBehaviour>().ToList())
                    if (c.isActiveAndEnabled && c.started) CallMessage(c, "OnPostRender");
            EndOfFrame();
            Input.EndFrame();
        }
        public static void Run(float seconds) { int n = (int)Math.Ceiling(seconds / FixedStep - 1e-4); for (int i = 0; i < n; i++) Frame(); }

        public static void Touch(Vector2 screenPos)
        {
            while (touchQueue.Count < 2) touchQueue.Add(new List<Touch>());
            int id = touchQueue[0].Count(t => t.phase == TouchPhase.Began);
            touchQueue[0].Add(new Touch { fingerId = id, phase = TouchPhase.Began, position = screenPos });
            touchQueue[1].Add(new Touch { fingerId = id, phase = TouchPhase.Ended, position = screenPos });
        }
        public static void TapObject(GameObject go)
        {
            var box = go.GetComponent<BoxCollider>();
            var p = box != null ? go.transform.position + box.center : go.transform.position;
            Touch(new Vector2(p.x, p.y));
        }
        public static void Key(KeyCode key) { if (keyQueue.Count == 0) keyQueue.Add(new List<KeyCode>()); keyQueue[0].Add(key); }
        public static void Click(GameObject go) => go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        public static void Pause(bool paused) => SendToAll("OnApplicationPause", paused);
        public static void Focus(bool focused) => SendToAll("OnApplicationFocus", focused);
        public static void Quit() { SendToAll("OnApplicationQuit", null); PlayerPrefs.Save(); QuitRequested = true; }

        public static void Reset()
        {
            foreach (var g in objects) g.destroyed = true;
            objects.Clear(); routines.Clear(); scenes.Clear(); prefabBuilders.Clear(); prefabs.Clear();
            pendingLoads.Clear(); destroyQueue.Clear(); delayedDestroys.Clear(); deferred.Clear();
            touchQueue.Clear(); keyQueue.Clear(); Input.EndFrame();
            frame = 0; deferDepth = 0; buildingAsset = false;
            Time.clock = 0; Time.realClock = 0; Time.levelLoadTime = 0; Time.timeScale = 1; Time.deltaTime = FixedStep;
            prefsPath = null; PlayerPrefs.Load(); Resources.ClearCache();
            QuitRequested = false; ErrorCount = 0; LoadedScene = "";
            Screen.width = 1280; Screen.height = 720;
        }

        // ---- internals ----
        internal static int frame, deferDepth;
        internal static bool buildingAsset;
        static string prefsPath;
        internal static string DataFolder => prefsPath != null ? Path.GetDirectoryName(Path.GetFullPath(prefsPath)) : Path.GetTempPath();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> deferred = new List<GameObject>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<(string name, bool additive, AsyncOperation op)> pendingLoads = new List<(string, bool, AsyncOperation)>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<(Object obj, double at)> delayedDestroys = new List<(Object, double)>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<List<Touch>> touchQueue = new List<List<Touch>>();
        static readonly List<List<KeyCode>> keyQueue = new List<List<KeyCode>>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methodCache = new Dictionary<(Type, string, bool), MethodInfo>();

        static string Norm(string path) => path.Replace('\\', '/').Trim('/');
        internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed);
        static List<MonoBehaviour> Behaviours() => objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        static List<T> Components<T>() where T : Component => objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
        internal static IEnumerable<Object> FindComponents(Type t) => t == typeof(GameObject)
            ? SceneObjects().Where(g => g.activeInHierarchy).Cast<Object>()
            : SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => t.IsInstanceOfType(c) && !c.destroyed);

        internal static void Register(GameObject go)
        {
            if (go.asset) return;
            objects.Add(go);
            if (deferDepth > 0) deferred.Add(go);
        }

        static void CallAll(string message)
        {
            foreach (var b in Behaviours())
                if (b.started && !b.destroyed && b.isActiveAndEnabled) CallMessage(b, message);
        }

        static void SendToAll(string message, object arg)
        {
            foreach (var g in SceneObjects().ToList())
                if (g.activeInHierarchy) Send(g, message, arg, arg != null, SendMessageOptions.DontRequireReceiver, false);
        }

        internal static object CallMessage(Component c, string name)
        {
            var m = FindMessage(c.GetType(), name, false);
            return m == null ? null : InvokeMethod(c, m, null, false);
        }

        internal static MethodInfo FindMessage(Type type, string name, bool hasArg)
        {
            var key = (type, name, hasArg);
            if (methodCache.TryGetValue(key, out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                var ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                          .Where(m => m.Name == name && !m.IsGenericMethodDefinition).ToList();
                bool Optional(ParameterInfo[] ps, int from) => ps.Skip(from).All(p => p.IsOptional);
                found = hasArg
                    ? ms.FirstOrDefault(m => m.GetParameters().Length >= 1 && Optional(m.GetParameters(), 1)) ?? ms.FirstOrDefault(m => m.GetParameters().Length == 0)
                    : ms.FirstOrDefault(m => m.GetParameters().Length == 0) ?? ms.FirstOrDefault(m => Optional(m.GetParameters(), 0));
                if (found == null && ms.Count > 0)
                    Debug.LogError($"Failed to call function {name} of class {type.Name}: no overload takes {(hasArg ? "one parameter" : "no parameters")}.");
                if (ms.Count > 0) break;
            }
            return methodCache[key] = found;
        }

        internal static object InvokeMethod(Component target, MethodInfo m, object value, bool hasArg, bool runCoroutine = true)
        {
            var ps = m.GetParameters();
            var args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++)
            {
                if (i == 0 && hasArg)
                {
                    var pt = ps[0].ParameterType;
                    args[0] = value != null && !pt.IsInstanceOfType(value) && value is IConvertible && !pt.IsEnum
                        ? Convert.ChangeType(value, Nullable.GetUnderlyingType(pt) ?? pt) : value;
                }
                else args[i] = ps[i].HasDefaultValue ? ps[i].DefaultValue : (ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null);
            }
            object result;
            try { result = m.Invoke(m.IsStatic ? null : target, args); }
            catch (Exception e) { Debug.LogException(e); return null; }
            if (runCoroutine && result is IEnumerator routine && target is MonoBehaviour mb && m.ReturnType == typeof(IEnumerator))
                StartRoutine(mb, routine, m.Name);
            return result;
        }

        internal static void Send(GameObject go, string name, object value, bool hasArg, SendMessageOptions options, bool broadcast)
        {
            bool received = false;
            var targets = broadcast ? go.transform.Walk().Select(t => t.gameObject).ToList() : new List<GameObject> { go };
            foreach (var g in targets)
            {
                if (!g.activeInHierarchy && !g.asset) continue;
                foreach (var c in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (c.destroyed) continue;
                    var m = FindMessage(c.GetType(), name, hasArg);
                    if (m == null) continue;
                    received = true;
                    if (m.ReturnType == typeof(IEnumerator) && (!g.activeInHierarchy)) continue;
                    InvokeMethod(c, m, value, hasArg);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {name} has no receiver! (object '{go.name}')");
        }

        // lifecycle
        internal static Component NewComponent(Type type, GameObject go)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = go;
            go.components.Add(c);
            return c;
        }

        internal static void ComponentAdded(Component c)
        {
            if (c.go.asset) return;
            if (deferDepth > 0) { deferred.Add(c.go); return; }
            if (c.go.activeInHierarchy) Awaken(c);
        }

        static void Awaken(Component c)
        {
            if (c.destroyed || c.go.asset) return;
            if (!c.awoken) { c.awoken = true; CallMessage(c, "Awake"); }
            if ((!(c is Behaviour b) || b.enabledFlag) && !c.enableCalled && !c.destroyed && c.go.activeInHierarchy)
            {
                c.enableCalled = true;
                CallMessage(c, "OnEnable");
                c.EngineEnable();
            }
        }

        static void Activated(GameObject go)
        {
            foreach (var t in go.transform.Walk())
                foreach (var c in t.gameObject.components.ToList())
                    if (t.gameObject.activeInHierarchy) Awaken(c);
        }

        static void Deactivated(GameObject go)
        {
            foreach (var t in go.transform.Walk())
                foreach (var c in t.gameObject.components.ToList())
                    if (c.enableCalled) { c.enableCalled = false; CallMessage(c, "OnDisable"); c.EngineDisable(); }
            foreach (var co in routines)
                if (co.owner.go == null || !co.owner.go.activeInHierarchy) co.done = true;
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (go.asset) return;
            bool now = go.activeInHierarchy;
            if (was && !now) Deactivated(go);
            else if (!was && now) { if (deferDepth > 0) deferred.Add(go); else Activated(go); }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.go == null || b.go.asset || !b.awoken || !b.go.activeInHierarchy) return;
            if (b.enabledFlag && !b.enableCalled) { b.enableCalled = true; CallMessage(b, "OnEnable"); b.EngineEnable(); }
            else if (!b.enabledFlag && b.enableCalled) { b.enableCalled = false; CallMessage(b, "OnDisable"); b.EngineDisable(); }
        }

        static void AwakenDeferred()
        {
            if (deferDepth > 0) return;
            while (deferred.Count > 0)
            {
                var list = deferred.Distinct(ReferenceEqualityComparer.Instance).Cast<GameObject>().ToList();
                deferred.Clear();
                foreach (var g in list)
                    if (!g.destroyed && g.activeInHierarchy)
                        foreach (var c in g.components.ToList())
                            if (g.activeInHierarchy) Awaken(c);
            }
        }

        // destroy
        internal static void QueueDestroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
            if (t > 0) delayedDestroys.Add((obj, Time.clock + t));
            else if (!obj.destroyQueued) { obj.destroyQueued = true; destroyQueue.Add(obj); }
        }

        static void EndOfFrame()
        {
            for (int i = delayedDestroys.Count - 1; i >= 0; i--)
                if (delayedDestroys[i].at <= Time.clock) { QueueDestroy(delayedDestroys[i].obj, 0); delayedDestroys.RemoveAt(i); }
            while (destroyQueue.Count > 0)
            {
                var list = destroyQueue.ToList(); destroyQueue.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            routines.RemoveAll(c => c.done);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (!go.asset && go.activeInHierarchy) Deactivated(go);
                var all = go.transform.Walk().ToList();
                foreach (var t in all)
                    foreach (var c in t.gameObject.components.ToList())
                        if (c.awoken && !c.destroyed) CallMessage(c, "OnDestroy");
                go.transform.SetParentRaw(null);
                foreach (var t in all)
                {
                    t.gameObject.destroyed = true;
                    foreach (var c in t.gameObject.components) c.destroyed = true;
                    objects.RemoveAll(x => ReferenceEquals(x, t.gameObject));
                }
                foreach (var co in routines) if (co.owner.destroyed) co.done = true;
            }
            else if (obj is Component c)
            {
                if (c is Transform) return;
                if (c.enableCalled) { c.enableCalled = false; CallMessage(c, "OnDisable"); }
                if (c.awoken) CallMessage(c, "OnDestroy");
                c.destroyed = true;
                c.go?.components.RemoveAll(x => ReferenceEquals(x, c));
                foreach (var co in routines) if (co.owner == c) co.done = true;
            }
            else obj.destroyed = true;
        }

        // find
        internal static GameObject FindByPath(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            bool rooted = path.StartsWith("/");
            var parts = path.Trim('/').Split('/');
            foreach (var g in SceneObjects())
            {
                if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                var t = g.transform.parentTf; bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    if (t == null || t.gameObject.name != parts[i]) ok = false;
                    else t = t.parentTf;
                }
                if (ok && (!rooted || t == null)) return g;
            }
            return null;
        }

        // coroutines
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (owner.go == null || owner.destroyed || (!owner.go.activeInHierarchy && deferDepth == 0))
            {
                Debug.LogError($"Coroutine couldn't be started because the the game object '{owner.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, method = method };
            routines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.stepFrame = frame;
            try { if (!co.routine.MoveNext()) { Finish(co); return; } }
            catch (Exception e) { Debug.LogException(e); Finish(co); return; }
            var cur = co.routine.Current;
            co.wait = cur; co.waitFrame = frame;
            if (cur is WaitForSeconds w) co.waitUntil = Time.clock + w.seconds;
            else if (cur is IEnumerator nested) co.wait = StartRoutine(co.owner, nested, null);
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            foreach (var w in routines.ToList())
                if (w.wait == co && !w.done && w.owner.go != null && w.owner.go.activeInHierarchy) Step(w);
        }

        static bool Ready(Coroutine co) => co.wait switch
        {
            WaitForSeconds _ => Time.clock >= co.waitUntil - 1e-5 && frame > co.waitFrame,
            Coroutine c => c.done,
            AsyncOperation a => a.isDone,
            _ => frame > co.waitFrame,
        };

        static void RunCoroutines()
        {
            foreach (var co in routines.ToList())
            {
                if (co.done || co.stepFrame == frame) continue;
                if (co.owner.destroyed || co.owner.go == null || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
                if (Ready(co)) Step(co);
            }
            routines.RemoveAll(c => c.done);
        }

        internal static void StopRoutines(MonoBehaviour owner, string method)
        {
            foreach (var co in routines)
                if (co.owner == owner && (method == null || co.method == method)) co.done = true;
        }

        // scenes
        internal static AsyncOperation RequestLoad(string name, int index, bool additive)
        {
            if (name == null) name = index >= 0 && index < scenes.Count ? scenes[index].name : null;
            if (name == null || !scenes.Any(s => s.name == name))
            {
                Debug.LogError(name == null
                    ? $"Level {index} couldn't be loaded because it has not been added to the build settings."
                    : $"Level '{name}' (-1) couldn't be loaded because it has not been added to the build settings.\nTo add a level to the build settings use the menu File->Build Settings...");
                return null;
            }
            var op = new AsyncOperation();
            pendingLoads.Add((name, additive, op));
            return op;
        }

        static void ProcessLoads()
        {
            while (pendingLoads.Count > 0)
            {
                var (name, additive, op) = pendingLoads[0];
                pendingLoads.RemoveAt(0);
                Log($"[scene] {(additive ? "additive " : "")}load '{name}'");
                if (!additive)
                {
                    foreach (var g in SceneObjects().Where(g => g.transform.parentTf == null).ToList())
                        if (!g.dontDestroy) DestroyNow(g);
                    LoadedScene = name;
                    Time.levelLoadTime = Time.clock;
                }
                deferDepth++;
                try { scenes.First(s => s.name == name).build(); }
                catch (Exception e) { Debug.LogException(e); }
                finally { deferDepth--; }
                AwakenDeferred();
                op.isDone = true; op.progress = 1f;
                if (!additive)
                {
                    int idx = scenes.FindIndex(s => s.name == name);
                    foreach (var g in SceneObjects().ToList())
                        if (g.activeInHierarchy) Send(g, "OnLevelWasLoaded", idx, true, SendMessageOptions.DontRequireReceiver, false);
                }
            }
        }

        // Instantiate
        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            if (original is null || original.destroyed) { Debug.LogError("The Object you want to instantiate is null."); return null; }
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null) return original;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            deferDepth++;
            GameObject clone;
            try
            {
                clone = CloneTree(srcGo, null, map);
                clone.name = srcGo.name + "(Clone)";
                clone.transform.localPosition = pos ?? srcGo.transform.position;
                clone.transform.localRotation = rot ?? srcGo.transform.rotation;
                clone.transform.localScale = srcGo.transform.localScale;
                foreach (var kv in map.ToList())
                    if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)kv.Value, map);
                foreach (var c in map.Values.OfType<Component>()) c.AfterClone();
            }
            finally { deferDepth--; }
            AwakenDeferred();
            return original is GameObject ? clone : map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var dst = new GameObject(src.name, true) { tag = src.tag };
            dst.activeSelfFlag = src.activeSelfFlag;
            map[src] = dst; map[src.transform] = dst.transform;
            dst.transform.SetParentRaw(parent);
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
                if (!(c is Transform) && !c.destroyed) map[c] = NewComponent(c.GetType(), dst);
            foreach (var child in src.transform.children.ToList()) CloneTree(child.gameObject, dst.transform, map);
            return dst;
        }

        static readonly Assembly engine = typeof(Object).Assembly;

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0)
        {
            for (var t = src.GetType(); t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (typeof(IDictionary).IsAssignableFrom(f.FieldType)) continue;
                    bool engineField = t.Assembly == engine;
                    if (!engineField)
                    {
                        if (f.IsInitOnly || f.IsNotSerialized) continue;
                        if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                        if (!Serializable(f.FieldType)) continue;
                    }
                    f.SetValue(dst, Remap(f.GetValue(src), map, depth));
                }
            }
            if (src is Behaviour sb) ((Behaviour)dst).enabledFlag = sb.enabledFlag;
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsClass && !typeof(Delegate).IsAssignableFrom(t) && t.IsSerializable && !typeof(IDictionary).IsAssignableFrom(t);
        }

        static object Remap(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Array a when a.Rank == 1:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map, depth), i);
                    return na;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) nl.Add(Remap(e, map, depth));
                    return nl;
            }
            var type = v.GetType();
            if (type.IsClass && type.IsSerializable && type.Assembly != engine && type.Namespace?.StartsWith("System") != true && depth < 8 && !(v is Delegate) && !(v is IDictionary)
                && type.GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = Activator.CreateInstance(type);
                CopyFields(v, copy, map, depth + 1);
                return copy;
            }
            return v;
        }
    }
}
