// Stand-in for the Unity player loop. Engine is the host's own class, not Unity's API: it keeps
// the scene's objects, loads a scene by name, runs frames (Awake, Start, Update, tweens,
// coroutines and Invokes, deferred Destroy, a pending scene load) and presses keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator steps;
            internal string method;
            internal object wait;
            internal double due;
            internal int frame;
        }

        public const int FramesPerSecond = 60;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int frameCount;
        internal static string pendingScene;
        internal static string activeScene;

        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// The active objects at the top of the hierarchy, in creation order.
        /// </summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return ActiveObjects().Where(go => go.transform.parent == null); }
        }

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Destroys every object not given to DontDestroyOnLoad and builds the named scene.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.persistent).ToList())
            {
                DestroyNow(go);
            }
            activeScene = name;
            scenes[name]();
        }

        /// <summary>
        /// A prefab: an object kept outside the scene, for Instantiate to copy.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { asset = true };
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * FramesPerSecond); i > 0 && !QuitRequested; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = Time.timeScale / FramesPerSecond;
            Time.clock += Time.deltaTime;
            // Awake waits for the next Frame here, whether the object was built by a scene,
            // Instantiate or AddComponent, whereas Unity calls it as soon as an active object is
            // created.
            foreach (MonoBehaviour b in Live().Where(x => !x.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in Live().Where(x => !x.started && x.enabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Live().Where(x => x.started && x.enabled))
            {
                Call(b, "Update");
            }
            DOTween.Tick(Time.deltaTime);
            // A coroutine is dropped only when its owner is destroyed, whereas Unity also stops a
            // behaviour's coroutines when its object is deactivated.
            foreach (Routine r in routines.ToList().Where(x => x.owner.destroyed || Due(x)))
            {
                routines.Remove(r);
                if (r.owner.destroyed)
                {
                    continue;
                }
                if (r.method != null)
                {
                    Call(r.owner, r.method);
                }
                else
                {
                    Resume(r);
                }
            }
            foreach (Object obj in doomed.ToList())
            {
                DestroyNow(obj);
            }
            doomed.Clear();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
            pressed.Clear();
            released.Clear();
        }

        public static void KeyDown(KeyCode key)
        {
            held.Add(key);
            pressed.Add(key);
        }

        public static void KeyUp(KeyCode key)
        {
            held.Remove(key);
            released.Add(key);
        }

        /// <summary>
        /// Forgets everything, as a fresh start of the program would (statics of the scripts
        /// aside): objects, routines, tweens, keys, time and PlayerPrefs.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList())
            {
                DestroyNow(go);
            }
            routines.Clear();
            doomed.Clear();
            scenes.Clear();
            held.Clear();
            pressed.Clear();
            released.Clear();
            pendingScene = null;
            QuitRequested = false;
            Time.clock = 0;
            Time.timeScale = 1f;
            PlayerPrefs.DeleteAll();
            DOTween.Clear();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return behaviours.ToList().Where(b => !b.destroyed && b.gameObject.activeInHierarchy);
        }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            return objects.ToList().Where(go => go.activeInHierarchy);
        }

        static bool Due(Routine r)
        {
            if (r.method != null || r.wait is WaitForSeconds)
            {
                return Time.clock >= r.due - 1e-6;
            }
            if (r.wait is WaitUntil until)
            {
                return until.predicate();
            }
            return frameCount > r.frame;
        }

        internal static void Resume(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log("Exception: " + e);
                return;
            }
            r.wait = r.steps.Current;
            r.frame = frameCount;
            if (r.wait is WaitForSeconds seconds)
            {
                r.due = Time.clock + seconds.seconds;
            }
            routines.Add(r);
        }

        /// <summary>
        /// Calls the named method of a behaviour, private and inherited ones included, as Unity's
        /// messages do; an exception is logged, as Unity's console would. False when it has none.
        /// </summary>
        internal static bool Call(MonoBehaviour behaviour, string name, params object[] args)
        {
            MethodInfo method = Method(behaviour.GetType(), name, args.Length);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("Exception in " + behaviour.GetType().Name + "." + name + ": " + e.InnerException);
            }
            return true;
        }

        static MethodInfo Method(Type type, string name, int count)
        {
            if (!methods.TryGetValue((type, name, count), out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
                }
                methods[(type, name, count)] = found;
            }
            return found;
        }

        internal static void Destroy(Object obj)
        {
            if (obj)
            {
                doomed.Add(obj);
            }
        }

        static void DestroyNow(Object obj)
        {
            // Unlike Unity, no OnDisable or OnDestroy message is sent to the behaviours being
            // removed.
            if (obj is GameObject go)
            {
                foreach (Transform t in go.transform.Walk().ToList())
                {
                    t.gameObject.destroyed = true;
                    t.gameObject.components.ForEach(c => c.destroyed = true);
                    objects.Remove(t.gameObject);
                }
                go.transform.parent = null;
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
            behaviours.RemoveAll(b => b.destroyed);
        }

        /// <summary>
        /// Copies an object with its children and their components; public fields are copied, and
        /// those that point inside the copied object point at the copy's own.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                // Only public fields are copied, whereas Unity's Instantiate also copies private
                // fields marked SerializeField.
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object value = field.GetValue(pair.Key);
                    if (value is Object target && map.TryGetValue(target, out Object mapped))
                    {
                        value = mapped;
                    }
                    field.SetValue(pair.Value, value);
                }
            }
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
            go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component component in source.components.Skip(1))
            {
                Component copy = (Component)Activator.CreateInstance(component.GetType());
                go.Attach(copy);
                map[component] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, go.transform, map);
            }
            return go;
        }
    }
}
