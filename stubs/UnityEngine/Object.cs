// Stand-in for Unity's object model: Object, GameObject and the component base classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable CS0660, CS0661
namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object. A destroyed one equals null, while its fields stay readable.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (a is null || a.destroyed)
            {
                return b is null || b.destroyed;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override string ToString() => name;

        /// <summary>
        /// Destroys the object at the end of this frame, or after t seconds of scaled time.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!(obj is null))
            {
                Engine.pendingDestroys.Add((obj, Engine.time + t));
            }
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// An active copy named "(Clone)", with the same tag and each component's field values.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.components.Clear();
            foreach (Component c in original.components)
            {
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.name = copy.name;
                clone.stage = 0;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// Live objects, or components of them, oldest first.
        /// </summary>
        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            IEnumerable<GameObject> found = Engine.objects.Where(g => includeInactive || g.activeSelf).ToList();
            return found.OfType<T>().Concat(found.SelectMany(g => g.components).OfType<T>()).ToArray();
        }
    }

    public class Component : Object
    {
        /// <summary>
        /// 0 before Awake, 1 before Start, 2 once started.
        /// </summary>
        internal int stage;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its first yield now; the engine resumes it in later frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Step(coroutine);
            return coroutine;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public GameObject gameObject => this;

        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Calls the method by name on each MonoBehaviour here; none having it is logged.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToList())
            {
                received |= Engine.Call(c, methodName, value);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// The first active object of that name, oldest first.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.activeSelf && g.tag == tag).ToArray();

        internal void Kill()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            Engine.objects.Remove(this);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// Turns the rotation by these Euler angles in degrees, about the object's own axes.
        /// </summary>
        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
    }
}
