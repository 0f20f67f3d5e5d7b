// A plain stand-in for the Unity engine, which cannot run here: objects, components and behaviours,
// with Awake, Start, Update and coroutines, and the frame loop that the host drives.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o && this == o;

        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        // The active objects of the loaded scenes, and their components, in the order they were made.
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();

        /// <summary>
        /// Here destruction is immediate, takes only a GameObject and destroys its children first;
        /// Unity's Destroy takes any Object and waits until after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform.children.ToArray()) {
                Destroy(child.gameObject);
            }
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
            Engine.objects.Remove(gameObject);
            Engine.EndCoroutines();
        }

        /// <summary>
        /// Unity honours this only for root objects; here any object is marked, but LoadScene
        /// checks only roots, so a marked child still goes with its parent.
        /// </summary>
        public static void DontDestroyOnLoad(GameObject target) { target.kept = true; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            // Each object here starts with a RectTransform, where Unity gives a new GameObject a
            // plain Transform; transform casts components[0], so this must stay the first
            // component added.
            AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        public string tag { get; set; }
        public bool activeSelf { get; private set; } = true;
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// Unity calls Awake as soon as a component is added to an active object; here Awake waits
        /// for the next Engine.Awake, which runs when a scene loads or an object is activated.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) {
                Engine.Awake();
            } else {
                Engine.EndCoroutines();
            }
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => FindObjectsOfType<GameObject>().Where(o => o.tag == tag).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
        public Vector2 pivot { get; set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        // Runs at once up to the routine's first yield; the frame loop resumes it after that.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Resume(coroutine);
            return coroutine;
        }

        // Awake, Start and Update are found by name, private ones too, as Unity does.
        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        internal bool live => !destroyed && gameObject.activeInHierarchy;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // The host's side of the engine: the objects of the loaded scenes, their frames and coroutines.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool loading;
        static int frame;

        // Awake, once, for each behaviour whose object is active in a loaded scene.
        internal static void Awake()
        {
            if (loading) {
                return;
            }
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>()) {
                if (!behaviour.awoken && behaviour.live) {
                    behaviour.awoken = true;
                    behaviour.Call("Awake");
                }
            }
        }

        // One frame: Start where it has not run yet, then Update, then the coroutines that are due.
        public static void RunFrame()
        {
            frame++;
            Time.now += Time.deltaTime;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours) {
                if (!behaviour.started && behaviour.live) {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours) {
                if (behaviour.started && behaviour.live) {
                    behaviour.Call("Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray()) {
                if (coroutine.frame < frame && Time.now >= coroutine.resumeAt && coroutines.Contains(coroutine)) {
                    Resume(coroutine);
                }
            }
            Input.held.Clear();
        }

        internal static void Resume(Coroutine coroutine)
        {
            coroutine.frame = frame;
            if (!coroutine.routine.MoveNext()) {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.resumeAt = Time.now + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        // A coroutine ends when its object is deactivated or destroyed.
        internal static void EndCoroutines() => coroutines.RemoveAll(c => !c.owner.live);
    }
}
