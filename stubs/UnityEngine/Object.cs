// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): only what the scripts call, behaving as Unity does where
// they rely on it. The frame loop that drives it is in Engine.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1,
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// A destroyed object compares equal to null and is false in a condition, as in Unity.
        /// </summary>
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b)
            {
                return !a && !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            // Unity accepts only root objects here and warns otherwise, but this stub marks the
            // root of whatever object it is given as kept across scene loads.
            go.transform.Root.gameObject.persistent = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored, and the copy's Awake runs on the next Frame rather
            // than during this call as in Unity.
            GameObject copy = Engine.Clone(original);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// The first component of type T on an active object, in creation order.
        /// </summary>
        public static T FindObjectOfType<T>()
        {
            return Engine.ActiveObjects().SelectMany(go => go.Components<T>()).FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal bool persistent;
        internal bool asset;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return active && !destroyed && (parent == null ? !asset : parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes, and no OnEnable or OnDisable message is sent as Unity would
            // send.
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Engine.behaviours.Add(behaviour);
            }
        }

        internal IEnumerable<T> Components<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>();
        }

        public T GetComponent<T>()
        {
            return Components<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return Components<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>
        /// Active objects only, this object first, then its children depth first.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return transform.Walk().Select(t => t.gameObject).Where(go => go.activeInHierarchy)
                .SelectMany(go => go.Components<T>()).ToArray();
        }

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Send(methodName, new object[0], options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Send(methodName, new[] { value }, options);
        }

        void Send(string methodName, object[] args, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in Components<MonoBehaviour>().ToList())
            {
                received |= Engine.Call(behaviour, methodName, args);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Active objects only. A name with '/' is a path: the last part names the object and the
        /// parts before it name its parents, nearest last.
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            return Engine.ActiveObjects().FirstOrDefault(go => go.Matches(path));
        }

        bool Matches(string[] path)
        {
            Transform current = transform;
            for (int i = path.Length - 1; i >= 0; i--)
            {
                if (current == null || current.gameObject.name != path[i])
                {
                    return false;
                }
                current = current.parent;
            }
            return true;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.ActiveObjects().FirstOrDefault(go => go.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Runs the routine at once up to its first yield; the frame loop resumes it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Routine { owner = this, steps = routine });
            return new Coroutine();
        }

        /// <summary>
        /// Calls the named method, private ones included, after the given seconds of scaled time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, due = Time.time + time });
        }

        /// <summary>
        /// Whether an Invoke of the named method is still waiting.
        /// </summary>
        public bool IsInvoking(string methodName)
        {
            return Engine.routines.Exists(r => r.owner == this && r.method == methodName);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                // The local position is kept, so the world position moves with the new parent,
                // whereas Unity's parent setter keeps the world position instead.
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        internal Transform Root
        {
            get { return parentTransform == null ? this : parentTransform.Root; }
        }

        public Vector3 position
        {
            // World position is the sum of the parents' local positions, whereas Unity also
            // applies each parent's rotation and scale.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>
        /// A child by name, inactive ones included; a name with '/' walks down a path.
        /// </summary>
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                current = current?.children.FirstOrDefault(c => c.gameObject.name == part);
            }
            return current;
        }

        internal IEnumerable<Transform> Walk()
        {
            yield return this;
            foreach (Transform child in children.ToList())
            {
                foreach (Transform t in child.Walk())
                {
                    yield return t;
                }
            }
        }
    }
}
