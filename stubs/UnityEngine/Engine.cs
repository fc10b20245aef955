// Stand-in for the game engine (UnityEngine): the host's side. It holds the scene, runs frames
// (Start, Update, coroutines, 2D physics, pending Destroys, a pending scene load), clones objects
// for Instantiate and calls scripts' methods by name. There is no rendering, audio output or editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> scene = new List<GameObject>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static string pendingScene;

        /// <summary>Puts the stand-in back to a new game: no objects, time 0, timeScale 1, no input, nothing registered.</summary>
        public static void Reset()
        {
            foreach (GameObject go in scene.ToArray()) DestroyNow(go);
            scene.Clear();
            routines.Clear();
            pendingDestroys.Clear();
            Physics2D.Reset();
            pendingScene = null;
            SceneManagement.SceneManager.activeSceneName = "";
            SceneManagement.SceneManager.ClearListeners();
            Time.Reset();
            Input.Reset();
            Resources.registered.Clear();
            PlayerPrefs.values.Clear();
            Application.quitRequested = false;
            Random.Reset();
        }

        /// <summary>A GameObject kept outside the scene, as a prefab is: its scripts do not wake.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        /// <summary>Runs one frame of deltaTime seconds (scaled by Time.timeScale).</summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.Advance(deltaTime);
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started || !script.enabled || script.destroyed) continue;
                script.started = true;
                Call(script, "Start", null);
            }
            // Frame calls Update but never LateUpdate, which Unity calls after every Update.
            foreach (MonoBehaviour script in Scripts())
                if (script.started && script.enabled && !script.destroyed) Call(script, "Update", null);
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done || c.yieldedFrame >= Time.frameCount || Time.time + 1e-5f < c.resumeAt) continue;
                Step(c);
            }
            routines.RemoveAll(c => c.done);
            Physics2D.Step();
            AudioSource.Tick();
            foreach (var pending in pendingDestroys.ToArray())
            {
                if (pending.Value > Time.time + 1e-5f) continue;
                pendingDestroys.Remove(pending);
                DestroyNow(pending.Key);
            }
            Input.EndFrame();
            if (pendingScene != null) LoadPendingScene();
        }

        /// <summary>Runs frames of deltaTime until the given seconds of frames have passed.</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-5f; t += deltaTime) Frame(deltaTime);
        }

        internal static IEnumerable<GameObject> Live() { return scene.Where(g => !g.destroyed && g.activeInHierarchy).ToArray(); }

        private static MonoBehaviour[] Scripts() { return Live().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray(); }

        internal static void AddToScene(GameObject go)
        {
            go.inScene = true;
            scene.Add(go);
        }

        internal static void Awake(Component c)
        {
            MonoBehaviour script = c as MonoBehaviour;
            if (script == null || script.awoken) return;
            script.awoken = true;
            Call(script, "Awake", null);
        }

        internal static void AwakeHierarchy(GameObject root)
        {
            if (!root.inScene) return;
            foreach (GameObject go in root.Hierarchy().Where(g => g.activeInHierarchy).ToArray())
                foreach (Component c in go.components.ToArray()) Awake(c);
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(AnyInstance).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            methods[key] = found;
            return found;
        }

        /// <summary>Calls a method by name, with the value where it takes one parameter, else without it.</summary>
        internal static bool Call(MonoBehaviour script, string name, object value)
        {
            MethodInfo withValue = Method(script.GetType(), name, 1);
            bool takesValue = withValue != null && (value == null ? !withValue.GetParameters()[0].ParameterType.IsValueType : withValue.GetParameters()[0].ParameterType.IsInstanceOfType(value));
            MethodInfo method = takesValue ? withValue : Method(script.GetType(), name, 0);
            if (method == null) return false;
            try
            {
                object result = method.Invoke(script, takesValue ? new[] { value } : null);
                if (result is IEnumerator routine) script.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                // An exception from a script's Start or Update leaves Frame here and stops the
                // run; Unity logs it and goes on with the frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        private static void Step(Coroutine c)
        {
            // A coroutine stops here only when its owner is destroyed; Unity also stops a script's
            // coroutines when its GameObject is deactivated.
            if (c.owner == null || !c.routine.MoveNext())
            {
                c.done = true;
                return;
            }
            c.yieldedFrame = Time.frameCount;
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            // Anything yielded other than WaitForSeconds, including a Coroutine, resumes next
            // frame; Unity waits for a yielded Coroutine to finish.
            c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) pendingDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            // Destroying only marks objects and drops them from the scene; unlike Unity, no
            // OnDisable or OnDestroy is called on their scripts.
            if (obj is GameObject go)
            {
                foreach (GameObject g in go.Hierarchy().ToArray())
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                    scene.Remove(g);
                }
                go.transform.parent = null;
            }
            else if (obj is Transform t)
            {
                // Destroying a Transform here destroys its whole GameObject; Unity refuses to
                // destroy a Transform and logs an error.
                DestroyNow(t.gameObject);
            }
            else
            {
                obj.destroyed = true;
                if (obj is Component c) c.gameObject.components.Remove(c);
            }
        }

        private static void LoadPendingScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in scene.Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray()) DestroyNow(go);
            SceneManagement.SceneManager.activeSceneName = name;
            SceneManagement.SceneManager.RaiseLoaded(name);
        }

        /// <summary>Clones the hierarchy of a GameObject (or of a component's object) into the scene.</summary>
        internal static Object Clone(Object original, Vector3? position)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneObject(source, null, map);
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            foreach (GameObject go in copy.Hierarchy()) AddToScene(go);
            AwakeHierarchy(copy);
            return map[original];
        }

        private static GameObject CloneObject(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false) { tag = source.tag };
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            if (parent != null) copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component clone = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children.Where(t => !t.destroyed))
                CloneObject(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>Copies what the engine keeps of a component: its public fields, and all the stand-in's own.</summary>
        private static void CopyFields(Object source, Object copy, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool own = t.Assembly == typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(AnyInstance))
                {
                    // Private fields of scripts are skipped even when marked SerializeField, which
                    // Unity copies into the clone.
                    if (f.IsNotSerialized || f.IsInitOnly || (!own && !f.IsPublic)) continue;
                    f.SetValue(copy, Remap(f.GetValue(source), map));
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Array array)
            {
                Array result = (Array)array.Clone();
                for (int i = 0; i < result.Length; i++) result.SetValue(Remap(result.GetValue(i), map), i);
                return result;
            }
            // Lists and other class instances are shared between original and clone, while Unity
            // gives the clone its own copy of serialized lists and classes.
            return value;
        }
    }
}
