// Plain stand-in for the game engine: the host's side of it. The host registers scene builders,
// feeds input and runs frames; this calls the scripts' messages in the engine's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameTime = 1f / 30f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<string> screenshots = new List<string>();
        internal static int deferDepth;
        internal static bool makingPrefab;
        internal static bool inEndOfFrame;

        public static int frameCount { get; private set; }
        public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }

        /// <summary>Starts a new world: no objects, time 0, prefs read from dataPath, nothing recorded.</summary>
        public static void Reset(string dataPath)
        {
            foreach (GameObject root in roots.ToArray()) DestroyGameObject(root);
            roots.Clear(); behaviours.Clear(); pendingDestroy.Clear(); coroutines.Clear(); screenshots.Clear();
            deferDepth = 0; frameCount = 0;
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
            Directory.CreateDirectory(dataPath);
            Application.persistentDataPath = dataPath;
            Application.Reset();
            PlayerPrefs.Load();
            SceneManager.Clear();
            Input.Clear();
            GUI.Clear();
            Debug.lines.Clear();
            AndroidJNI.calls.Clear();
            AndroidJNI.answers.Clear();
        }

        /// <summary>Builds objects that a scene load would: they wake only once build returns.</summary>
        public static void Build(Action build)
        {
            deferDepth++;
            try { build(); }
            finally { deferDepth--; }
            SyncAll();
        }

        /// <summary>Makes a template that is not in any scene; Instantiate puts copies in.</summary>
        public static GameObject Prefab(Func<GameObject> make)
        {
            makingPrefab = true;
            try { return make(); }
            finally { makingPrefab = false; }
        }

        /// <summary>Runs one frame: scene loads due, Start, Update, coroutines, LateUpdate, OnGUI, end of frame.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            SceneManager.LoadDue();
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.onEnabled && !b.started && !b.destroyed) { b.started = true; Invoke(b, "Start", null); }
            Each("Update");
            foreach (Coroutine c in coroutines.ToArray()) if (c.Ready()) c.Step();
            Each("LateUpdate");
            Each("OnGUI");
            inEndOfFrame = true;
            foreach (Coroutine c in coroutines.ToArray()) if (c.ReadyAtEndOfFrame()) c.Step();
            inEndOfFrame = false;
            foreach (string path in screenshots) File.WriteAllBytes(path, Texture2D.BlankPng);
            screenshots.Clear();
            foreach (Object o in pendingDestroy.ToArray()) DestroyImmediateObject(o);
            pendingDestroy.Clear();
            Input.EndFrame();
        }

        /// <summary>Runs frames for the given game seconds, 30 a second.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / FrameTime)); i++) Frame();
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.onEnabled && b.started && !b.destroyed) Invoke(b, message, null);
        }

        /// <summary>Calls the behaviour's method by name, private ones included; false when it has none.</summary>
        internal static bool Invoke(MonoBehaviour b, string name, object value)
        {
            MethodInfo m = FindMethod(b.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            try
            {
                m.Invoke(b, ps.Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            return true;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        internal static void SyncAll()
        {
            foreach (MonoBehaviour b in behaviours.ToArray()) Sync(b);
        }

        /// <summary>Wakes, enables or disables the behaviours of go and its children as their state now says.</summary>
        internal static void Sync(GameObject go)
        {
            foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour b) Sync(b);
            foreach (Transform child in go.transform.children.ToArray()) Sync(child.gameObject);
        }

        static void Sync(MonoBehaviour b)
        {
            GameObject go = b.gameObject;
            bool live = !b.destroyed && go.inScene && deferDepth == 0 && go.activeInHierarchy;
            if (live && !b.awoken)
            {
                b.awoken = true;
                Invoke(b, "Awake", null);
                live = !b.destroyed && go.activeInHierarchy;
            }
            bool on = live && b.enabledValue;
            if (on && !b.onEnabled) { b.onEnabled = true; Invoke(b, "OnEnable", null); }
            else if (!on && b.onEnabled) { b.onEnabled = false; Invoke(b, "OnDisable", null); }
            if (!live) coroutines.RemoveAll(c => c.owner == b);
        }

        internal static void DestroyImmediateObject(Object o)
        {
            if (o is GameObject go) DestroyGameObject(go);
            else if (o is Component c) DestroyComponent(c);
            else if (!ReferenceEquals(o, null)) o.destroyed = true;
        }

        internal static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToArray()) DestroyGameObject(child.gameObject);
            foreach (Component c in go.components.ToArray()) DestroyComponent(c);
            go.destroyed = true;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
        }

        internal static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour b)
            {
                if (b.onEnabled) { b.onEnabled = false; Invoke(b, "OnDisable", null); }
                if (b.awoken) Invoke(b, "OnDestroy", null);
                behaviours.Remove(b);
                coroutines.RemoveAll(r => r.owner == b);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because " + owner.name + " is inactive");
                return null;
            }
            var c = new Coroutine(owner, routine, methodName);
            coroutines.Add(c);
            c.Step();
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in coroutines.Where(r => r.owner == owner && r.methodName == methodName).ToArray()) c.Finish();
        }

        /// <summary>Every component of type T on the scene's objects, in hierarchy order.</summary>
        public static IEnumerable<T> ComponentsOf<T>() where T : Component
        {
            var found = new List<T>();
            foreach (GameObject root in roots.ToArray()) Collect(root, found);
            return found;
        }

        static void Collect<T>(GameObject go, List<T> found) where T : Component
        {
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A running routine; nested routines run on its stack.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingOn;
        float resumeTime;
        int resumeFrame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool Ready()
        {
            if (done || waitingOn is WaitForEndOfFrame) return false;
            if (waitingOn is WaitForSeconds) return Time.time >= resumeTime;
            if (waitingOn is WWW www) return www.isDone;
            if (waitingOn is AsyncOperation op) return op.isDone;
            if (waitingOn is Coroutine other) return other.done;
            return EngineHost.frameCount >= resumeFrame;
        }

        internal bool ReadyAtEndOfFrame()
        {
            return !done && waitingOn is WaitForEndOfFrame && EngineHost.frameCount >= resumeFrame;
        }

        internal void Step()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogError(e); Finish(); return; }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) Finish();
                    continue;
                }
                if (top.Current is IEnumerator nested) { stack.Push(nested); continue; }
                waitingOn = top.Current;
                resumeFrame = EngineHost.frameCount + (waitingOn is WaitForEndOfFrame && !EngineHost.inEndOfFrame ? 0 : 1);
                if (waitingOn is WaitForSeconds wait) resumeTime = Time.time + wait.seconds;
                return;
            }
        }

        internal void Finish()
        {
            done = true;
            EngineHost.coroutines.Remove(this);
        }
    }
}
