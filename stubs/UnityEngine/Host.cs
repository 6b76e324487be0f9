// The host side of the engine stand-in (not a Unity API): it holds every live GameObject, sends the
// script messages in the engine's order, steps coroutines, and loads the scenes that the start
// registers. One call of Frame() runs one frame with a fixed time step, so runs and tests repeat.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>The real time one frame takes; game time advances by it times Time.timeScale.</summary>
        public const float FrameTime = 0.02f;

        static readonly List<GameObject> gameObjects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<KeyValuePair<float, Action>> timed = new List<KeyValuePair<float, Action>>();
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly Dictionary<string, Func<Object>> resourceBuilds = new Dictionary<string, Func<Object>>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly Queue<Action> posted = new Queue<Action>();
        static List<MonoBehaviour> pendingAwake;
        static string pendingScene;
        static AsyncOperation pendingOperation;

        /// <summary>Set by Application.Quit; the start stops its loop when it sees it.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>The folder Application.persistentDataPath names; the start sets it from a setting.</summary>
        public static string PersistentDataPath { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "persistent");

        /// <summary>The device model SystemInfo reports in place of this machine's when set; the start sets it from a setting.</summary>
        public static string DeviceModel { get; set; }

        /// <summary>
        /// Registers a scene in build order; build creates its root objects and scripts. Another call
        /// for a registered scene adds what its build creates to that scene.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0)
            {
                scenes.Add(new KeyValuePair<string, Action>(name, build));
                return;
            }
            Action first = scenes[index].Value;
            scenes[index] = new KeyValuePair<string, Action>(name, () => { first(); build(); });
        }

        /// <summary>Loads a registered scene now, as the player does with the first scene of the build.</summary>
        public static void LoadScene(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in RootGameObjects().ToArray())
                if (!go.keepOnLoad) go.DestroyNow();
            Application.loadedLevel = index;
            Application.loadedLevelName = name;
            Debug.Log("Loaded scene " + index + " " + name + " at " + Time.time.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " s");
            DeferAwake(scenes[index].Value);
        }

        /// <summary>
        /// Puts an asset where Resources.Load finds it by path, as a project's Resources folder holds
        /// it; build makes it on the first load, and none of its scripts runs, as none of an asset's does.
        /// </summary>
        public static void AddResource(string path, Func<Object> build)
        {
            resourceBuilds[path] = build;
        }

        internal static Object Resource(string path)
        {
            Object asset;
            Func<Object> build;
            if (resources.TryGetValue(path, out asset) || !resourceBuilds.TryGetValue(path, out build)) return asset;
            List<MonoBehaviour> outer = pendingAwake;
            int count = gameObjects.Count;
            pendingAwake = new List<MonoBehaviour>();
            try
            {
                asset = build();
            }
            finally
            {
                foreach (MonoBehaviour mb in pendingAwake) behaviours.Remove(mb);
                gameObjects.RemoveRange(count, gameObjects.Count - count);
                pendingAwake = outer;
            }
            return resources[path] = asset;
        }

        internal static string SceneName(int index)
        {
            if (index >= 0 && index < scenes.Count) return scenes[index].Key;
            Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
            return null;
        }

        internal static void RequestScene(string name, AsyncOperation operation)
        {
            if (name == null) return;
            pendingScene = name;
            pendingOperation = operation;
        }

        /// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, end of frame, destruction, scene load.</summary>
        public static void Frame()
        {
            Time.Advance(FrameTime);
            while (true)
            {
                Action action;
                lock (posted)
                {
                    if (posted.Count == 0) break;
                    action = posted.Dequeue();
                }
                Guard(action);
            }
            foreach (var entry in timed.Where(e => e.Key <= Time.time).ToArray())
            {
                timed.Remove(entry);
                Guard(entry.Value);
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started || !Runs(mb)) continue;
                mb.started = true;
                Call(mb, "Start");
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Runs(mb)) Call(mb, "Update");
            if (pendingOperation != null) pendingOperation.progress = 0.9f;
            foreach (Coroutine c in coroutines.ToArray())
                if (c.Ready()) c.Step();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && Runs(mb)) Call(mb, "LateUpdate");
            foreach (Coroutine c in coroutines.ToArray())
                if (c.endOfFrame && !c.done) c.Step();
            coroutines.RemoveAll(c => c.done);
            foreach (Object o in destroyQueue.ToArray()) o.DestroyNow();
            destroyQueue.Clear();
            if (pendingScene != null)
            {
                string name = pendingScene;
                AsyncOperation op = pendingOperation;
                pendingScene = null;
                pendingOperation = null;
                LoadScene(name);
                if (op != null)
                {
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
        }

        /// <summary>Runs frames for the given seconds of real time (game time when timeScale is 1) or until the game quits.</summary>
        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0 && !QuitRequested; frames--) Frame();
        }

        /// <summary>Destroys every object and forgets scenes and time, so each test starts from nothing.</summary>
        public static void Reset()
        {
            foreach (GameObject go in gameObjects.ToArray()) if (go.transform.parent == null) go.DestroyNow();
            gameObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            timed.Clear();
            lock (posted) posted.Clear();
            scenes.Clear();
            resourceBuilds.Clear();
            resources.Clear();
            pendingScene = null;
            pendingOperation = null;
            QuitRequested = false;
            Time.Reset();
            Random.Reset();
            Input.Reset();
            PlayerPrefs.Reload();
            Application.loadedLevel = 0;
            Application.loadedLevelName = "";
            DeviceModel = null;
        }

        internal static void Quit() { QuitRequested = true; }

        /// <summary>Runs the action on the main thread at the start of the next frame; any thread may post.</summary>
        internal static void Post(Action action)
        {
            lock (posted) posted.Enqueue(action);
        }

        static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static void AddGameObject(GameObject go) { gameObjects.Add(go); }

        internal static void RemoveGameObject(GameObject go) { gameObjects.Remove(go); }

        internal static IEnumerable<GameObject> AllGameObjects() { return gameObjects.Where(g => !g.destroyed).ToArray(); }

        internal static IEnumerable<GameObject> RootGameObjects() { return gameObjects.Where(g => !g.destroyed && g.transform.parent == null).ToArray(); }

        internal static void QueueDestroy(Object o) { destroyQueue.Add(o); }

        internal static void After(float seconds, Action action)
        {
            timed.Add(new KeyValuePair<float, Action>(Time.time + seconds, action));
        }

        /// <summary>Runs build with Awake held back, then sends Awake and OnEnable to what it created, as a scene load does.</summary>
        internal static void DeferAwake(Action build)
        {
            List<MonoBehaviour> outer = pendingAwake;
            pendingAwake = new List<MonoBehaviour>();
            List<MonoBehaviour> mine = pendingAwake;
            try
            {
                Guard(build);
            }
            finally
            {
                pendingAwake = outer;
            }
            foreach (MonoBehaviour mb in mine)
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) Activate(mb);
        }

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            behaviours.Add(mb);
            if (pendingAwake != null) pendingAwake.Add(mb);
            else if (mb.gameObject.activeInHierarchy) Activate(mb);
        }

        static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && !mb.enableSent && mb.gameObject.activeInHierarchy)
            {
                mb.enableSent = true;
                Call(mb, "OnEnable");
            }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            if (mb.enableSent)
            {
                mb.enableSent = false;
                Call(mb, "OnDisable");
            }
        }

        internal static List<KeyValuePair<MonoBehaviour, bool>> ActivityOf(GameObject go)
        {
            var list = new List<KeyValuePair<MonoBehaviour, bool>>();
            foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>(true))
                list.Add(new KeyValuePair<MonoBehaviour, bool>(mb, mb.gameObject.activeInHierarchy));
            return list;
        }

        /// <summary>Sends Awake/OnEnable or OnDisable to the scripts whose object turned on or off.</summary>
        internal static void ApplyActivity(List<KeyValuePair<MonoBehaviour, bool>> before)
        {
            foreach (var entry in before)
            {
                MonoBehaviour mb = entry.Key;
                if (mb.destroyed) continue;
                bool now = mb.gameObject.activeInHierarchy;
                if (now == entry.Value) continue;
                if (now)
                {
                    if (pendingAwake != null && !mb.awoken) continue;
                    Activate(mb);
                }
                else
                {
                    foreach (Coroutine c in mb.coroutines.ToArray()) c.Stop();
                    Deactivate(mb);
                }
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
        {
            if (!mb.awoken) return;
            if (enabled) Activate(mb);
            else Deactivate(mb);
        }

        internal static void BehaviourDestroyed(MonoBehaviour mb, bool wasActive)
        {
            if (wasActive) Deactivate(mb);
            foreach (Coroutine c in mb.coroutines.ToArray()) c.Stop();
            if (mb.awoken) Call(mb, "OnDestroy");
            behaviours.Remove(mb);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine, methodName);
            owner.coroutines.Add(c);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        static MethodInfo Find(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters && !m.ContainsGenericParameters);
            methods[key] = found;
            return found;
        }

        static object Invoke(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        /// <summary>Sends a script message; an IEnumerator it returns runs as a coroutine, as Start may.</summary>
        static void Call(MonoBehaviour mb, string message)
        {
            MethodInfo m = Find(mb.GetType(), message, 0);
            if (m == null) return;
            if (Invoke(mb, m, null) is IEnumerator routine && !mb.destroyed) StartCoroutine(mb, routine, null);
        }

        internal static bool SendTo(MonoBehaviour mb, string methodName, object value)
        {
            MethodInfo m = (value != null ? Find(mb.GetType(), methodName, 1) : null) ?? Find(mb.GetType(), methodName, 0)
                ?? Find(mb.GetType(), methodName, 1);
            if (m == null) return false;
            object result = Invoke(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            if (result is IEnumerator routine && !mb.destroyed) StartCoroutine(mb, routine, methodName);
            return true;
        }

        internal static IEnumerator CallForCoroutine(MonoBehaviour mb, string methodName, object value)
        {
            MethodInfo m = value != null ? Find(mb.GetType(), methodName, 1) : Find(mb.GetType(), methodName, 0);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Invoke(mb, m, value != null ? new[] { value } : null) as IEnumerator;
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}
