// Stand-in for the Unity engine: EngineHost, the host API that the start (Player/) and the tests
// drive (not a Unity API), with the frame loop, the MonoBehaviour lifecycle, coroutines, Invoke,
// deferred destruction, Instantiate and scene loading. Also Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class EngineHost
    {
        // ---- Settings (Reset restores these defaults) ----

        /// <summary>Debug.isDebugBuild (a development build).</summary>
        public static bool IsDebugBuild;
        /// <summary>Application.internetReachability is NotReachable when set.</summary>
        public static bool Offline;
        /// <summary>Application.persistentDataPath (created on first use).</summary>
        public static string PersistentDataPath;
        /// <summary>Application.dataPath.</summary>
        public static string DataPath;
        public static int ScreenWidth;
        public static int ScreenHeight;
        public static SystemLanguage Language;
        public static RuntimePlatform Platform;
        /// <summary>When above 0 every frame advances Time by exactly this; otherwise by real elapsed time.</summary>
        public static float FixedDeltaTime;
        /// <summary>Where the native side's calls are printed ("native: METHOD ARGS").</summary>
        public static TextWriter NativeOut;
        /// <summary>Where Debug.Log* writes (standard error by default, so standard output keeps the native lines).</summary>
        public static TextWriter LogOut;
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested;

        /// <summary>Every Debug.Log*/LogException message, as it is written.</summary>
        public static event Action<LogType, string> Logged;

        /// <summary>The device orientation: Landscape* when ScreenWidth > ScreenHeight; setting it swaps the sizes to match.</summary>
        public static ScreenOrientation Orientation
        {
            get { return ScreenWidth > ScreenHeight ? ScreenOrientation.LandscapeLeft : ScreenOrientation.Portrait; }
            set
            {
                bool landscape = value == ScreenOrientation.LandscapeLeft || value == ScreenOrientation.LandscapeRight;
                bool portrait = value == ScreenOrientation.Portrait || value == ScreenOrientation.PortraitUpsideDown;
                if ((landscape && ScreenWidth < ScreenHeight) || (portrait && ScreenWidth > ScreenHeight))
                {
                    int w = ScreenWidth;
                    ScreenWidth = ScreenHeight;
                    ScreenHeight = w;
                }
            }
        }

        static EngineHost()
        {
            ApplyDefaults();
        }

        private static void ApplyDefaults()
        {
            IsDebugBuild = false;
            Offline = false;
            PersistentDataPath = Path.Combine(Path.GetTempPath(), "fentaren-player");
            DataPath = AppContext.BaseDirectory.TrimEnd('/', '\\');
            ScreenWidth = 1080;
            ScreenHeight = 1920;
            Language = SystemLanguage.English;
            Platform = RuntimePlatform.Android;
            FixedDeltaTime = 0;
            NativeOut = Console.Out;
            LogOut = Console.Error;
            QuitRequested = false;
        }

        // ---- Text-mode GUI (GUI/GUILayout in Gui.cs record and read it) ----

        /// <summary>What the immediate-mode GUI drew in the last frame's OnGUI phase.</summary>
        public static readonly List<string> GuiLines = new List<string>();

        /// <summary>Presses the immediate-mode button (or toggle) with this text in the next frame's OnGUI; dropped if none takes it.</summary>
        public static void QueuePress(string text)
        {
            GuiFrame.QueuePress(text);
        }

        /// <summary>Types text into the n-th text field drawn in the next frame's OnGUI (1 = first drawn).</summary>
        public static void TypeText(int n, string text)
        {
            GuiFrame.TypeText(n, text);
        }

        // ---- Input queues (each queued touch frame is consumed by one RunFrame) ----

        /// <summary>A tap: Began at (x, y) in one frame, Ended in the next.</summary>
        public static void QueueTouch(float x, float y)
        {
            Input.QueueTouch(x, y);
        }

        /// <summary>One finger from (x1, y1) to (x2, y2): Began, `steps` Moved frames, Ended.</summary>
        public static void QueueDrag(float x1, float y1, float x2, float y2, int steps = 5)
        {
            Input.QueueDrag(x1, y1, x2, y2, steps);
        }

        /// <summary>One frame with exactly these touches (e.g. two fingers for a pinch or a rotation).</summary>
        public static void QueueTouches(params Touch[] touches)
        {
            Input.QueueFrame(touches);
        }

        /// <summary>A key press: held in the next frame, GetKeyUp in the one after.</summary>
        public static void QueueKey(KeyCode key)
        {
            Input.QueueKey(key);
        }

        // ---- Scenes and frames ----

        private static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        private static int pendingScene = -1;
        internal static int loadedLevel = -1;
        internal static string loadedLevelName = "";
        private static bool inFrame;

        /// <summary>Adds a scene (build index = registration order); build creates its objects. Re-registering a name replaces its builder.</summary>
        public static void RegisterScene(string name, Action build)
        {
            int i = SceneIndex(name);
            if (i >= 0)
                scenes[i] = new KeyValuePair<string, Action>(name, build);
            else
                scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        internal static int SceneIndex(string name)
        {
            return scenes.FindIndex(s => s.Key == name);
        }

        internal static void RequestLevel(int index)
        {
            if (index < 0 || index >= scenes.Count)
                Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
            else
                pendingScene = index;
        }

        /// <summary>Loads the first scene now: its builder runs, then Awake/OnEnable of what it built (no OnLevelWasLoaded, as in Unity).</summary>
        public static void Boot(string firstScene)
        {
            int index = SceneIndex(firstScene);
            if (index < 0)
                throw new ArgumentException("Scene not registered: " + firstScene);
            clock.Restart();
            lastTick = 0;
            LoadScene(index, false);
        }

        /// <summary>
        /// One frame: input and time advance; Start for new behaviours; Update; Invoke; coroutines
        /// (yield null / WaitForSeconds / isDone); LateUpdate; destructions; OnGUI; WaitForEndOfFrame
        /// coroutines; destructions; then a pending LoadLevel.
        /// </summary>
        public static void RunFrame()
        {
            if (inFrame)
                throw new InvalidOperationException("RunFrame is not re-entrant");
            inFrame = true;
            try
            {
                AdvanceTime();
                Input.Advance();
                Compact();

                // There is no FixedUpdate step or physics pass in this frame, unlike Unity's
                // player loop.
                Behaviour[] list = behaviours.ToArray();
                foreach (Behaviour b in list)
                    if (Live(b) && !b.started)
                        CallStart(b);
                foreach (Behaviour b in list)
                {
                    if (Live(b) && !b.started)
                        CallStart(b);
                    if (Live(b))
                        Call(b, "Update");
                }
                RunInvocations();
                RunCoroutines(false);
                foreach (Behaviour b in list)
                    if (Live(b) && b.started)
                        Call(b, "LateUpdate");
                ProcessDestroys();

                // OnGUI runs once per frame here; Unity calls it several times per frame, once for
                // each GUI event such as layout and repaint.
                RunGui();
                RunCoroutines(true);
                ProcessDestroys();

                if (pendingScene >= 0)
                {
                    int index = pendingScene;
                    pendingScene = -1;
                    LoadScene(index, true);
                }
            }
            finally
            {
                inFrame = false;
            }
        }

        public static void RunFrames(int count)
        {
            for (int i = 0; i < count; i++)
                RunFrame();
        }

        /// <summary>A root object outside the scene (a prefab or bundle asset): objects parented under it are assets too, get no messages and are not found; Instantiate copies it into the scene.</summary>
        public static GameObject NewPrefab(string name)
        {
            var go = new GameObject(name);
            go.isAsset = true;
            return go;
        }

        /// <summary>Destroys every object (OnDisable/OnDestroy run) and forgets scenes, queues, time, PlayerPrefs cache and settings.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parentTransform == null)
                    DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            colliders.Clear();
            cameras.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            invocations.Clear();
            deferred.Clear();
            deferDepth = 0;
            scenes.Clear();
            pendingScene = -1;
            loadedLevel = -1;
            loadedLevelName = "";
            time = deltaTime = levelLoadTime = 0;
            frameCount = 0;
            clock.Restart();
            lastTick = 0;
            GuiLines.Clear();
            GuiFrame.Begin();
            GuiFrame.End();
            Input.Clear();
            Screen.requested = ScreenOrientation.AutoRotation;
            PlayerPrefs.Forget();
            ApplyDefaults();
        }

        // ---- Time ----

        internal const float MaximumDeltaTime = 0.3333333f;
        private static readonly Stopwatch clock = Stopwatch.StartNew();
        private static double lastTick;
        internal static float time, deltaTime, levelLoadTime;
        internal static int frameCount;

        private static void AdvanceTime()
        {
            double now = clock.Elapsed.TotalSeconds;
            float dt = FixedDeltaTime > 0 ? FixedDeltaTime : (float)Math.Min(now - lastTick, MaximumDeltaTime);
            lastTick = now;
            deltaTime = dt;
            time += dt;
            frameCount++;
        }

        // ---- Registries ----

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Camera> cameras = new List<Camera>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();

        internal static void Attach(GameObject go, Component c)
        {
            c.owner = go;
            go.components.Add(c);
            if (c is Behaviour b)
                behaviours.Add(b);
            if (c is Collider col)
                colliders.Add(col);
            if (c is Camera cam)
                cameras.Add(cam);
        }

        private static void Compact()
        {
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(o => o.destroyed);
            colliders.RemoveAll(o => o.destroyed);
            cameras.RemoveAll(o => o.destroyed);
            coroutines.RemoveAll(c => c.finished);
            invocations.RemoveAll(i => i.cancelled);
        }

        private static bool Live(Behaviour b)
        {
            return b.enableCalled && !b.destroyed;
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            var list = new List<GameObject>();
            var stack = new Stack<Transform>();
            stack.Push(root.transform);
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                list.Add(t.gameObject);
                for (int i = t.children.Count - 1; i >= 0; i--)
                    stack.Push(t.children[i]);
            }
            return list;
        }

        internal static IEnumerable<Object> FindObjects(Type type)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.InScene || !go.activeInHierarchy)
                    continue;
                if (type.IsInstanceOfType(go))
                    yield return go;
                foreach (Component c in go.components.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c))
                        yield return c;
            }
        }

        // ---- Lifecycle messages ----

        private static int deferDepth;
        private static readonly List<Behaviour> deferred = new List<Behaviour>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>While building a scene or a clone, Awake/OnEnable wait until the whole build is done, as in Unity.</summary>
        internal static void BeginDefer()
        {
            deferDepth++;
        }

        internal static void EndDefer()
        {
            if (--deferDepth > 0)
                return;
            while (deferred.Count > 0)
            {
                Behaviour[] list = deferred.ToArray();
                deferred.Clear();
                foreach (Behaviour b in list)
                    Wake(b);
            }
        }

        /// <summary>Awake (once) then OnEnable, if the behaviour's object is active in the scene.</summary>
        internal static void Wake(Behaviour b)
        {
            if (b.destroyed || b.owner == null || !b.owner.InScene || !b.owner.activeInHierarchy)
                return;
            if (deferDepth > 0)
            {
                deferred.Add(b);
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (!b.destroyed && b.enabledFlag && !b.enableCalled && b.owner.activeInHierarchy)
            {
                b.enableCalled = true;
                Call(b, "OnEnable");
            }
        }

        /// <summary>OnDisable if OnEnable ran; a deactivated object's coroutines stop.</summary>
        internal static void Sleep(Behaviour b)
        {
            if (b.enableCalled)
            {
                b.enableCalled = false;
                Call(b, "OnDisable");
            }
            if (b is MonoBehaviour mb)
                StopRoutines(mb, c => true);
        }

        internal static void Propagate(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour b)
                {
                    if (active)
                        Wake(b);
                    else
                        Sleep(b);
                }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelfFlag)
                    Propagate(child.gameObject, active);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.awoken || b.destroyed || !b.owner.InScene || !b.owner.activeInHierarchy)
                return;
            if (b.enabledFlag && !b.enableCalled)
            {
                b.enableCalled = true;
                Call(b, "OnEnable");
            }
            else if (!b.enabledFlag && b.enableCalled)
            {
                b.enableCalled = false;
                Call(b, "OnDisable");
            }
        }

        private static void CallStart(Behaviour b)
        {
            b.started = true;
            Call(b, "Start");
        }

        /// <summary>The instance method of that name and parameter count, of any visibility, in the type or its bases.</summary>
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methodCache.TryGetValue(key, out MethodInfo m))
                return m;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(flags).FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == argc);
            methodCache[key] = m;
            return m;
        }

        private static void Call(Behaviour b, string message, params object[] args)
        {
            MethodInfo m = FindMethod(b.GetType(), message, args.Length);
            if (m != null)
                Invoke(b, m, args);
        }

        /// <summary>Calls m; an exception is logged and the frame goes on; an IEnumerator result runs as a coroutine.</summary>
        private static void Invoke(Component target, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(target, args.Length == 0 ? null : args);
                // Any message whose method returns an IEnumerator is started as a coroutine here,
                // Update included; Unity runs only some messages, such as Start, as coroutines and
                // logs an error for an Update that is one.
                if (result is IEnumerator routine && target is MonoBehaviour mb)
                    StartRoutine(mb, routine, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>SendMessage: the method on every component of each active target; a value goes to a one-parameter method.</summary>
        internal static void Deliver(IEnumerable<GameObject> targets, string method, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (GameObject go in targets.ToList())
            {
                if (go.destroyed || !go.activeInHierarchy)
                    continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (c.destroyed)
                        continue;
                    Type type = c.GetType();
                    MethodInfo one = FindMethod(type, method, 1);
                    MethodInfo none = FindMethod(type, method, 0);
                    bool fits = one != null && (value == null ? !one.GetParameters()[0].ParameterType.IsValueType : one.GetParameters()[0].ParameterType.IsInstanceOfType(value));
                    if (value != null && fits)
                        Invoke(c, one, new[] { value });
                    else if (none != null)
                        Invoke(c, none, new object[0]);
                    else if (fits)
                        Invoke(c, one, new object[] { null });
                    else
                        continue;
                    received = true;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        // ---- Destruction ----

        internal static void ProcessDestroys()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in list)
                    DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed)
                return;
            if (o is GameObject go)
            {
                List<GameObject> all = Subtree(go);
                List<Behaviour> scripts = all.SelectMany(g => g.components.OfType<Behaviour>()).ToList();
                foreach (Behaviour b in scripts)
                    Sleep(b);
                foreach (Behaviour b in scripts)
                    if (b.awoken && !b.destroyed)
                        Call(b, "OnDestroy");
                go.transform.parentTransform?.children.Remove(go.transform);
                go.transform.parentTransform = null;
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components)
                        c.destroyed = true;
                    g.destroyed = true;
                }
            }
            else if (o is Transform)
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c)
            {
                if (c is Behaviour b)
                {
                    Sleep(b);
                    if (b.awoken)
                        Call(b, "OnDestroy");
                }
                c.owner?.components.Remove(c);
                c.destroyed = true;
            }
            else
                o.destroyed = true;
        }

        // ---- Instantiate ----

        /// <summary>
        /// Deep copy of a GameObject's hierarchy (or of the one holding a component): the components'
        /// fields are copied, references into the copied hierarchy point at the copies; Awake/OnEnable
        /// run once the whole copy exists.
        /// </summary>
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var copy = (Object)MemberwiseCopy(original);
                copy.instanceId = Object.NextId();
                copy.destroyQueued = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            BeginDefer();
            try
            {
                var map = new Dictionary<Object, Object>();
                GameObject clone = CloneTree(source, null, map);
                clone.name = source.name + "(Clone)";
                foreach (KeyValuePair<Object, Object> pair in map.ToList())
                    if (pair.Key is Component from && !(from is Transform))
                        CopyFields(from, (Component)pair.Value, map);
                Transform t = clone.transform;
                t.localPosition = position ?? source.transform.position;
                t.localRotation = rotation ?? source.transform.rotation;
                t.localScale = source.transform.localScale;
                foreach (GameObject g in Subtree(clone))
                    foreach (Component c in g.components)
                        if (c is Behaviour b)
                            Wake(b);
                return map[original];
            }
            finally
            {
                EndDefer();
            }
        }

        private static object MemberwiseCopy(object o)
        {
            return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.activeSelfFlag = source.activeSelfFlag;
            map[source] = go;
            map[source.transform] = go.transform;
            Transform t = go.transform;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b)
                    ((Behaviour)copy).enabledFlag = b.enabledFlag;
                Attach(go, copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, t, map);
            return go;
        }

        /// <summary>
        /// Copies what Unity would carry over: values, strings, engine objects (remapped), arrays,
        /// lists and [Serializable] classes (copied). Delegates, [NonSerialized] fields and other
        /// reference types keep the fresh component's own values.
        /// </summary>
        private static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    // Every instance field is copied here, private and readonly ones included,
                    // unless it is [NonSerialized] or a delegate; Unity carries over only public
                    // or [SerializeField] fields that are not readonly, so other private fields of
                    // a Unity clone keep their initial values.
                    if (f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType))
                        continue;
                    if (TryCopy(f.GetValue(from), map, depth, out object value))
                        f.SetValue(to, value);
                }
        }

        private static bool TryCopy(object v, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            if (v == null || v is string || v.GetType().IsValueType)
                return true;
            if (v is Object uo)
            {
                result = map.TryGetValue(uo, out Object mapped) ? mapped : uo;
                return true;
            }
            if (depth >= 7)
                return false;
            Type type = v.GetType();
            if (v is Array a && a.Rank == 1)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                    if (TryCopy(a.GetValue(i), map, depth + 1, out object e))
                        copy.SetValue(e, i);
                result = copy;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v)
                    copy.Add(TryCopy(item, map, depth + 1, out object e) ? e : null);
                result = copy;
                return true;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate))
            {
                object copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(v, copy, map, depth + 1);
                result = copy;
                return true;
            }
            return false;
        }

        // ---- Scene loading ----

        private static void LoadScene(int index, bool notify)
        {
            ProcessDestroys();
            foreach (GameObject go in objects.ToArray())
                if (go.InScene && go.transform.parentTransform == null && !go.keepOnLoad)
                    DestroyNow(go);
            ProcessDestroys();
            loadedLevel = index;
            loadedLevelName = scenes[index].Key;
            levelLoadTime = time;
            BeginDefer();
            try
            {
                scenes[index].Value?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                EndDefer();
            }
            if (notify)
                foreach (Behaviour b in behaviours.ToArray())
                    if (b.awoken && !b.destroyed && b.owner.activeInHierarchy && b is MonoBehaviour)
                        Call(b, "OnLevelWasLoaded", index);
        }

        // ---- OnGUI ----

        private static void RunGui()
        {
            GuiFrame.Begin();
            foreach (Behaviour b in behaviours.ToArray())
                if (Live(b) && b.started)
                    Call(b, "OnGUI");
            GuiFrame.End();
        }

        // ---- Coroutines ----

        internal enum Wait { NextFrame, Seconds, EndOfFrame, Routine, IsDone }

        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<Type, PropertyInfo> isDoneCache = new Dictionary<Type, PropertyInfo>();

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
                return null;
            if (owner.destroyed || owner.owner == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopRoutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in coroutines)
                if (co.owner == (object)owner && !co.finished && which(co))
                    co.finished = true;
        }

        /// <summary>Runs the coroutine to its next yield and records what it waits for.</summary>
        private static void Step(Coroutine co)
        {
            while (!co.finished)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.finished = true;
                    return;
                }
                if (co.finished)
                    return;
                if (!moved)
                {
                    co.stack.Pop();
                    co.finished = co.stack.Count == 0;
                    continue;
                }
                object y = top.Current;
                co.waitFor = y;
                co.yieldFrame = frameCount;
                if (y is IEnumerator nested)
                {
                    co.stack.Push(nested);
                    continue;
                }
                // Any yielded object with a public bool isDone property is waited on until isDone
                // is true; Unity waits that way only for its own AsyncOperation types and treats
                // other unknown yielded objects as a one-frame wait.
                if (y is WaitForSeconds w)
                {
                    co.wait = Wait.Seconds;
                    co.resumeTime = time + w.seconds;
                }
                else if (y is WaitForEndOfFrame)
                    co.wait = Wait.EndOfFrame;
                else if (y is Coroutine)
                    co.wait = Wait.Routine;
                else if (y != null && IsDoneProperty(y.GetType()) != null)
                    co.wait = Wait.IsDone;
                else
                    co.wait = Wait.NextFrame;
                return;
            }
        }

        private static PropertyInfo IsDoneProperty(Type type)
        {
            lock (isDoneCache)
            {
                if (!isDoneCache.TryGetValue(type, out PropertyInfo p))
                {
                    p = type.GetProperty("isDone", BindingFlags.Instance | BindingFlags.Public);
                    if (p != null && p.PropertyType != typeof(bool))
                        p = null;
                    isDoneCache[type] = p;
                }
                return p;
            }
        }

        private static bool Ready(Coroutine co, bool endOfFrame)
        {
            if (co.finished || co.owner.destroyed)
                return false;
            if (endOfFrame)
                return co.wait == Wait.EndOfFrame;
            switch (co.wait)
            {
                case Wait.NextFrame:
                    return frameCount > co.yieldFrame;
                case Wait.Seconds:
                    return frameCount > co.yieldFrame && time >= co.resumeTime;
                case Wait.Routine:
                    return ((Coroutine)co.waitFor).finished;
                case Wait.IsDone:
                    if (frameCount <= co.yieldFrame)
                        return false;
                    try
                    {
                        return (bool)IsDoneProperty(co.waitFor.GetType()).GetValue(co.waitFor);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e.InnerException ?? e);
                        return true;
                    }
                default:
                    return false;
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.Where(c => Ready(c, endOfFrame)).ToList())
                if (!co.finished && !co.owner.destroyed)
                    Step(co);
        }

        // ---- Invoke / InvokeRepeating ----

        private sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float repeat;
            public bool cancelled;
        }

        private static readonly List<Invocation> invocations = new List<Invocation>();

        internal static void AddInvocation(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invocations.Add(new Invocation { owner = owner, method = method, due = time + delay, repeat = repeat });
        }

        internal static void CancelInvocations(MonoBehaviour owner, string method)
        {
            foreach (Invocation i in invocations)
                if (i.owner == (object)owner && (method == null || i.method == method))
                    i.cancelled = true;
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return invocations.Any(i => !i.cancelled && i.owner == (object)owner && (method == null || i.method == method));
        }

        private static void RunInvocations()
        {
            foreach (Invocation i in invocations.ToArray())
            {
                if (i.cancelled || i.owner.destroyed)
                {
                    i.cancelled = true;
                    continue;
                }
                if (time < i.due)
                    continue;
                if (i.repeat > 0)
                    i.due = Math.Max(i.due + i.repeat, time);
                else
                    i.cancelled = true;
                if (FindMethod(i.owner.GetType(), i.method, 0) == null)
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else
                    Call(i.owner, i.method);
            }
        }

        // ---- Logging ----

        private static readonly object logGate = new object();

        internal static void Log(LogType type, string text)
        {
            lock (logGate)
            {
                LogOut?.WriteLine(text);
                LogOut?.Flush();
            }
            Logged?.Invoke(type, text);
        }
    }

    /// <summary>
    /// Only time, deltaTime, timeSinceLevelLoad and frameCount exist here; Unity's Time also has
    /// timeScale, fixedDeltaTime, unscaledTime, realtimeSinceStartup and others, and no time
    /// scaling is applied.
    /// </summary>
    public static class Time
    {
        public static float time { get { return EngineHost.time; } }
        public static float deltaTime { get { return EngineHost.deltaTime; } }
        public static float timeSinceLevelLoad { get { return EngineHost.time - EngineHost.levelLoadTime; } }
        public static int frameCount { get { return EngineHost.frameCount; } }
    }
}
