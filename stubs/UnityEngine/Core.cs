// Stand-in for the engine's object model (UnityEngine): Object with fake-null, GameObject,
// Component, Transform, RectTransform, Behaviour, MonoBehaviour, Instantiate and Destroy, the
// yield instructions and the inspector attributes. Written from what the game's scripts call; it
// is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null and is false as a bool.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            if (!a || !b) return !a && !b;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Engine.CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            if (!ReferenceEquals(parent, null)) copy.transform.SetParent(parent, false);
            if (Engine.Live && copy.activeInHierarchy) Engine.Wake(copy);
            return (T)map[original];
        }

        // Destroy takes effect at the end of the frame, so the caller can still read the object.
        public static void Destroy(Object obj)
        {
            if (obj) Engine.toDestroy.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj) Engine.DestroyNow(obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            List<T> found = Engine.ActiveComponents<T>();
            return found.Count > 0 ? found[0] : null;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; } = true;
        public int layer;
        public string tag = "Untagged";

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
            foreach (Type type in components)
                if (type != typeof(RectTransform) && type != typeof(Transform)) AddComponent(type);
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parentTransform;
                return activeSelf && (ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool before = activeInHierarchy;
            activeSelf = value;
            Engine.ActiveChanged(this, before);
        }

        internal Component Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = Attach((Component)Activator.CreateInstance(type, true));
            Engine.InitSerializedLists(component);
            if (component is MonoBehaviour behaviour && Engine.Live && activeInHierarchy) Engine.Enable(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found && !component.destroyed) return found;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component component in components)
                if (component is T match) found.Add(match);
            return found.ToArray();
        }

        // Self included; only objects active in the hierarchy.
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            if (activeInHierarchy) Engine.Collect(this, found);
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !ReferenceEquals(t, null); t = t.parentTransform)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        // Calls the method on every script of this object that has it.
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour behaviour)
                    received |= Engine.Call(behaviour, methodName, value);
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        // Active objects only, by name or by a path from a root ("a/b").
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (GameObject root in Engine.Roots())
            {
                if (parts.Length > 1)
                {
                    if (root.name != parts[0] || !root.activeSelf) continue;
                    Transform found = root.transform.Find(name.Substring(parts[0].Length + 1));
                    if (found && found.gameObject.activeInHierarchy) return found.gameObject;
                }
                else
                {
                    GameObject found = FindActive(root, name);
                    if (found) return found;
                }
            }
            return null;
        }

        static GameObject FindActive(GameObject go, string name)
        {
            if (!go.activeSelf) return null;
            if (go.name == name) return go;
            foreach (Transform child in go.transform.children)
            {
                GameObject found = FindActive(child.gameObject, name);
                if (found) return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }
        public string tag => owner.tag;

        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
        public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 localEuler;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            bool before = gameObject.activeInHierarchy;
            Vector3 world = position;
            if (!ReferenceEquals(parentTransform, null)) parentTransform.children.Remove(this);
            parentTransform = parent;
            if (!ReferenceEquals(parent, null)) parent.children.Add(this);
            // Only the position is kept when worldPositionStays is true; Unity also adjusts the
            // local rotation and scale so that they stay the same in world space.
            if (worldPositionStays) position = world;
            Engine.ActiveChanged(gameObject, before);
        }

        public int GetSiblingIndex() => ReferenceEquals(parentTransform, null) ? 0 : parentTransform.children.IndexOf(this);

        public void SetSiblingIndex(int index)
        {
            if (ReferenceEquals(parentTransform, null)) return;
            List<Transform> siblings = parentTransform.children;
            siblings.Remove(this);
            siblings.Insert(Math.Clamp(index, 0, siblings.Count), this);
        }

        // A direct child by name, or a path "a/b"; inactive children are found too.
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(child => child.name == part);
                if (ReferenceEquals(current, null)) return null;
            }
            return current;
        }

        public Vector3 position
        {
            // World position is the parent's position plus the local offset, so parent rotation
            // and scale are ignored, whereas Unity transforms the local position by them; for
            // example a parent at (1,0,0) turned 90 degrees with a child at local (1,0,0) gives
            // (2,0,0) here.
            get => ReferenceEquals(parentTransform, null) ? localPosition : parentTransform.position + localPosition;
            set => localPosition = ReferenceEquals(parentTransform, null) ? value : value - parentTransform.position;
        }

        public Vector3 localEulerAngles { get => localEuler; set => localEuler = Normalize(value); }

        public Vector3 eulerAngles
        {
            // World angles are the parent's and the local Euler angles added axis by axis and
            // wrapped to 0 to 360; Unity composes the rotations as quaternions, which gives the
            // same result when both turn about one shared axis but not in general.
            get => ReferenceEquals(parentTransform, null) ? localEuler : Normalize(parentTransform.eulerAngles + localEuler);
            set => localEulerAngles = ReferenceEquals(parentTransform, null) ? value : value - parentTransform.eulerAngles;
        }

        public Quaternion localRotation { get => Quaternion.Euler(localEuler.x, localEuler.y, localEuler.z); set => localEulerAngles = value.eulerAngles; }
        public Quaternion rotation { get { Vector3 e = eulerAngles; return Quaternion.Euler(e.x, e.y, e.z); } set => eulerAngles = value.eulerAngles; }

        static Vector3 Normalize(Vector3 e) => new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
        static float Wrap(float angle) => ((angle % 360f) + 360f) % 360f;

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 offsetMin;
        /// <summary>
        /// The rect is always centred on the pivot with the size of sizeDelta; in Unity it also
        /// depends on the anchors and pivot, and sizeDelta equals the size only when the anchors
        /// meet.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Here enabled is a plain field: setting it calls neither OnEnable nor OnDisable and does
        /// not stop Update, whereas in Unity setting enabled runs those callbacks and stops or
        /// resumes Update.
        /// </summary>
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started, onEnabled;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(this);
        /// <summary>
        /// Invoke runs as a coroutine here, so StopAllCoroutines cancels it; in Unity only
        /// CancelInvoke cancels an Invoke.
        /// </summary>
        public void Invoke(string methodName, float time) => StartCoroutine(Engine.Invoking(this, methodName, time));
        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal object waitFor;
        internal int frame, fixedStep;
        internal double time, realtime;
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
