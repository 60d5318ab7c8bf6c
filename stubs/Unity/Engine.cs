// Stand-in for the Unity engine's player loop: the scene's object list, messages by name, the frame (Start,
// Update, Invoke, coroutines, LateUpdate, OnGUI, end-of-frame destroys) and scene loads. The host drives it
// through Host; Unity itself cannot run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    internal static class Engine
    {
        internal class Invocation { public MonoBehaviour target; public string method; public float due; public float rate; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        internal static readonly List<KeyValuePair<Object, float>> timedDestroys = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static AsyncOperation loading;
        internal static string pendingScene;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) go.destroyed = true;
            foreach (Component c in objects.SelectMany(g => g.components)) c.destroyed = true;
            objects.Clear(); pendingDestroys.Clear(); timedDestroys.Clear(); invokes.Clear(); coroutines.Clear();
            loading = null; pendingScene = null;
        }

        // The message method of that name on the type or its bases, private ones included.
        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            return methods[(type, name)] = found;
        }

        internal static bool Call(Component c, string name, object arg = null)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null || c.destroyed) return false;
            try
            {
                object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            return true;
        }

        internal static bool IsLive(Component c)
        {
            return !c.destroyed && !c.gameObject.isAsset && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b._enabled);
        }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToArray())
                foreach (GameObject go in Tree(child.gameObject)) yield return go;
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            if (IsLive(c)) Call(c, "OnEnable");
        }

        // Runs Awake, OnEnable and OnDisable for the components whose state a change of activation flips.
        internal static void ChangeActivation(GameObject go, Action change)
        {
            List<Component> all = Tree(go).SelectMany(g => g.components).ToList();
            HashSet<Component> live = new HashSet<Component>(all.Where(IsLive));
            change();
            if (go.isAsset) return;
            foreach (Component c in all)
            {
                if (c.destroyed) continue;
                if (!c.awoken && c.gameObject.activeInHierarchy) { c.awoken = true; Call(c, "Awake"); }
                bool now = IsLive(c);
                if (now && !live.Contains(c)) Call(c, "OnEnable");
                if (!now && live.Contains(c)) Call(c, "OnDisable");
            }
        }

        internal static IEnumerable<Component> FindAll(Type type)
        {
            return objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (GameObject g in Tree(go).Reverse())
                {
                    foreach (Component c in g.components.ToArray()) DestroyComponent(c);
                    g.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.DetachFromParent();
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component comp) { DestroyComponent(comp); comp.gameObject.components.Remove(comp); }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (IsLive(c)) Call(c, "OnDisable");
            if (c.awoken) Call(c, "OnDestroy");
            c.destroyed = true;
        }

        static List<Component> Live() { return objects.ToArray().SelectMany(g => g.components.ToArray()).Where(IsLive).ToList(); }

        internal static bool Step(Coroutine co)
        {
            // Any yielded value but an unfinished AsyncOperation resumes the routine on the next
            // frame, so a yielded WaitForSeconds, for one, waits one frame here rather than its
            // seconds as in Unity.
            if (co.waitFor is AsyncOperation op && !op.isDone) return true;
            if (!co.routine.MoveNext()) return false;
            co.waitFor = co.routine.Current;
            return true;
        }

        /// <summary>
        /// FixedUpdate is never sent here, though Unity sends it on its fixed time step before
        /// Update; OnGUI goes out once a frame, where Unity sends it for each GUI event, usually
        /// more than once a frame.
        /// </summary>
        internal static void Frame()
        {
            Time.Advance();
            foreach (Component c in Live()) if (!c.started && IsLive(c)) { c.started = true; Call(c, "Start"); }
            foreach (Component c in Live()) if (c.started && IsLive(c)) Call(c, "Update");
            foreach (Invocation i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                if (i.rate > 0f) i.due += i.rate; else invokes.Remove(i);
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                Call(i.target, i.method);
            }
            foreach (Coroutine co in coroutines.ToList())
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy || !Step(co)) coroutines.Remove(co);
            foreach (Component c in Live()) if (c.started && IsLive(c)) Call(c, "LateUpdate");
            foreach (Component c in Live()) if (c.started && IsLive(c)) Call(c, "OnGUI");
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (var d in timedDestroys.Where(d => d.Value <= Time.time).ToList()) { timedDestroys.Remove(d); pendingDestroys.Add(d.Key); }
            while (pendingDestroys.Count > 0)
            {
                List<Object> batch = pendingDestroys.ToList();
                pendingDestroys.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
            if (loading != null)
            {
                if (loading.progress < 0.9f) loading.progress = Math.Min(0.9f, loading.progress + 0.1f);
                else { pendingScene = loading.scene; loading.isDone = true; loading.progress = 1f; loading = null; }
            }
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) DestroyNow(go);
                Application.loadedLevelName = scene;
                SceneManagement.SceneManager.RaiseLoaded(scene);
            }
        }
    }
}
