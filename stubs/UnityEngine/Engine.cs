// Stand-in for the Unity engine: the host's side of the player loop. The host (a test or the example)
// builds objects, ticks frames, and hears which scene the game asks for; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class PendingInvoke
        {
            public MonoBehaviour owner;
            public string method;
            public float due, repeat;
        }

        /// <summary>Frame times add up in floats; a timer due within this much counts as due.</summary>
        const float Epsilon = 1e-4f;

        static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<KeyValuePair<string, AsyncOperation>> sceneLoads = new List<KeyValuePair<string, AsyncOperation>>();

        /// <summary>Every scene the game asked for, by name or build index, in order.</summary>
        public static readonly List<string> RequestedScenes = new List<string>();

        /// <summary>Called with the scene's name or index once the old scene is gone; the host builds the new one here.</summary>
        public static Action<string> SceneLoader;

        /// <summary>Whether Application.Quit was called.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Empties the world: objects, assets, prefs, time, input, and the engine's settings.</summary>
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            sceneLoads.Clear();
            RequestedScenes.Clear();
            SceneLoader = null;
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.DeleteAll();
            Resources.Clear();
            QualitySettings.Reset();
            EventSystems.EventSystem.current = null;
            GUI.Reset();
            Terrain.activeTerrain = null;
            Debug.Logs.Clear();
        }

        /// <summary>Runs one frame of the given length in seconds (unscaled).</summary>
        public static void Step(float seconds = 0.02f)
        {
            FlushDestroys();
            Time.Advance(seconds);
            foreach (Behaviour b in LiveBehaviours())
                if (!b.started && b.enabled && b.gameObject.live)
                {
                    b.started = true;
                    Messages.Call(b, "Start");
                }
            // FixedUpdate runs once per frame here whenever time is running. Unity instead runs it
            // zero or more times per frame to keep pace with its fixed timestep.
            if (Time.timeScale > 0f) CallAll("FixedUpdate");
            CallAll("Update");
            foreach (Coroutine c in coroutines.ToList())
                if (!c.finished && Time.frameCount >= c.resumeFrame && Time.time + Epsilon >= c.resumeTime) Resume(c);
            foreach (PendingInvoke i in invokes.OrderBy(i => i.due).ToList())
            {
                if (i.due > Time.time + Epsilon || !invokes.Contains(i)) continue;
                if (!i.owner) { invokes.Remove(i); continue; }
                if (i.repeat > 0f) i.due += i.repeat; else invokes.Remove(i);
                Messages.Call(i.owner, i.method);
            }
            GUI.BeginFrame();
            // OnGUI gets one call per frame in this stub. Unity calls it once per GUI event, so a
            // frame has at least a layout pass and a repaint pass.
            CallAll("OnGUI");
            GUI.EndFrame();
            FlushDestroys();
            Input.EndFrame();
            foreach (var load in sceneLoads.ToList())
            {
                sceneLoads.Remove(load);
                LoadScene(load.Key, load.Value);
            }
        }

        /// <summary>Destroys what is due; a Destroy made between frames (during a scene's Awake, say) is done before the next frame's Start.</summary>
        static void FlushDestroys()
        {
            foreach (var d in destroys.ToList())
                if (d.Value <= Time.time + Epsilon) { destroys.Remove(d); DestroyNow(d.Key); }
        }

        /// <summary>Runs frames of the given length for the given time.</summary>
        public static void Run(float seconds, float frame = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += frame) Step(frame);
        }

        /// <summary>Makes a prefab: an asset that is not in the scene, not found and not ticked.</summary>
        public static GameObject NewAsset(string name) { return new GameObject(name, true); }

        /// <summary>Takes an object built in the scene out of it, as a prefab.</summary>
        public static void MakeAsset(GameObject go)
        {
            if (go.transform.parent != null) go.transform.SetParent(null);
            foreach (Transform t in go.transform.SelfAndDescendants()) { t.gameObject.inScene = false; t.gameObject.live = false; objects.Remove(t.gameObject); }
        }

        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.destroyed && g.inScene).ToList(); }

        static IEnumerable<Behaviour> LiveBehaviours()
        {
            return objects.Where(g => g.live && !g.destroyed).ToList()
                .SelectMany(g => g.components.OfType<Behaviour>().ToList()).Where(b => b.awoken);
        }

        static void CallAll(string message)
        {
            foreach (Behaviour b in LiveBehaviours())
                if (b.enabled && b.started && b.gameObject.live && !b.destroyed) Messages.Call(b, message);
        }

        internal static void AddToScene(GameObject go)
        {
            foreach (Transform t in go.transform.SelfAndDescendants())
            {
                t.gameObject.inScene = true;
                if (!objects.Contains(t.gameObject)) objects.Add(t.gameObject);
            }
            Refresh(go);
        }

        internal static void Reparented(GameObject child, GameObject parent)
        {
            if (parent != null && parent.inScene != child.inScene)
            {
                if (parent.inScene) { AddToScene(child); return; }
                foreach (Transform t in child.transform.SelfAndDescendants()) { t.gameObject.inScene = false; objects.Remove(t.gameObject); }
            }
            Refresh(child);
        }

        /// <summary>Runs Awake/OnEnable or OnDisable where an object's live state changed.</summary>
        internal static void Refresh(GameObject go)
        {
            bool live = go.inScene && go.activeInHierarchy && !go.destroyed;
            if (live != go.live)
            {
                go.live = live;
                foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                {
                    if (live) Wake(b);
                    else
                    {
                        b.Disable();
                        StopCoroutines(c => c.owner == b);
                    }
                    if (live != go.live) return;
                }
            }
            foreach (Transform child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Messages.Call(b, "Awake");
            }
            if (b.enabled && b.gameObject.live && !b.destroyed) b.Enable();
        }

        internal static void ScheduleDestroy(Object o, float t)
        {
            destroys.Add(new KeyValuePair<Object, float>(o, Time.time + t));
        }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject)
            {
                var go = (GameObject)o;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                foreach (Transform t in go.transform.SelfAndDescendants().ToList()) Remove(t.gameObject);
            }
            else if (o is Component)
            {
                var c = (Component)o;
                EndBehaviour(c);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Remove(GameObject go)
        {
            go.live = false;
            foreach (Component c in go.components.ToList()) EndBehaviour(c);
            go.destroyed = true;
            objects.Remove(go);
        }

        static void EndBehaviour(Component c)
        {
            var b = c as Behaviour;
            if (b != null && b.awoken)
            {
                b.Disable();
                Messages.Call(b, "OnDestroy");
            }
            c.destroyed = true;
            invokes.RemoveAll(i => i.owner == c);
            StopCoroutines(x => x.owner == c);
        }

        internal static void RequestScene(string scene, AsyncOperation op)
        {
            RequestedScenes.Add(scene);
            sceneLoads.Add(new KeyValuePair<string, AsyncOperation>(scene, op));
        }

        static void LoadScene(string scene, AsyncOperation op)
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList()) DestroyNow(go);
            if (SceneLoader != null) SceneLoader(scene);
            op.done = true;
            int index;
            // OnLevelWasLoaded gets the number parsed from the request, so a scene asked for by
            // name passes 0. Unity passes the loaded scene's build index.
            int.TryParse(scene, out index);
            foreach (GameObject go in objects.Where(g => g.keptOnLoad && g.live).ToList())
                foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                    Messages.Call(b, "OnLevelWasLoaded", index);
        }

        internal static void Quit()
        {
            QuitRequested = true;
            foreach (Behaviour b in LiveBehaviours()) Messages.Call(b, "OnApplicationQuit");
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new PendingInvoke { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, name = name, root = routine };
            // A routine started on an object that is not live comes back already finished, with
            // nothing logged. Unity also refuses to start it, but logs an error saying the object
            // is inactive.
            if (routine == null || !owner.gameObject.live) { c.finished = true; return c; }
            coroutines.Add(c);
            Resume(c);
            return c;
        }

        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines.Where(x => which(x)).ToList()) { c.finished = true; coroutines.Remove(c); }
        }

        /// <summary>Runs the routine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
        static void Resume(Coroutine c)
        {
            if (c.root.MoveNext())
            {
                var wait = c.root.Current as WaitForSeconds;
                // Any yield other than WaitForSeconds waits exactly one frame here, including a
                // yielded Coroutine. Unity makes a yielded Coroutine wait until that routine has
                // ended.
                c.resumeFrame = wait == null ? Time.frameCount + 1 : 0;
                c.resumeTime = wait == null ? 0f : Time.time + wait.seconds;
                return;
            }
            c.finished = true;
            coroutines.Remove(c);
        }
    }

    /// <summary>Calls a script's message by name, as the engine and SendMessage do.</summary>
    static class Messages
    {
        static readonly Dictionary<Tuple<Type, string>, MethodInfo[]> cache = new Dictionary<Tuple<Type, string>, MethodInfo[]>();

        static MethodInfo[] Find(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            MethodInfo[] found;
            if (!cache.TryGetValue(key, out found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
                cache[key] = found = list.ToArray();
            }
            return found;
        }

        /// <summary>Calls the method with no argument; returns what it returned.</summary>
        public static object Call(Component target, string name)
        {
            MethodInfo m = Find(target.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
            return m == null ? null : Invoke(m, target, new object[0]);
        }

        /// <summary>Calls the method with the argument when its type fits, else the one that takes none.</summary>
        public static object Call(Component target, string name, object arg)
        {
            MethodInfo[] ms = Find(target.GetType(), name);
            MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && Fits(x.GetParameters()[0].ParameterType, arg));
            if (m != null) return Invoke(m, target, new[] { arg });
            m = ms.FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m != null) return Invoke(m, target, new object[0]);
            if (ms.Length > 0) Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name + ": the argument does not fit");
            return null;
        }

        static bool Fits(Type t, object arg) { return arg == null ? !t.IsValueType : t.IsInstanceOfType(arg); }

        static object Invoke(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        public static void Send(GameObject go, string name, object arg, bool hasArg)
        {
            foreach (Component c in go.components.ToList())
                if (c is MonoBehaviour && c) { if (hasArg) Call(c, name, arg); else Call(c, name); }
        }
    }
}
