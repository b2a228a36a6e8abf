// Stand-in for the engine's player loop (UnityEngine): edit and play mode, the script lifecycle
// (Awake, OnEnable, Start, FixedUpdate, Update, OnDisable), coroutines, simulated time, copying
// hierarchies for Instantiate, end-of-frame destruction and scene reloads. The host drives it
// through Engine.Play and Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool building, loadPending;
        static int frameCount, fixedStepCount;

        /// <summary>Builds the scene; SceneManager.LoadScene builds it again through it.</summary>
        public static Action SceneLoader;

        internal static bool Live => Application.isPlaying && !building;

        /// <summary>The scene's root objects, in the order they were made.</summary>
        public static List<GameObject> Roots() => objects.FindAll(o => ReferenceEquals(o.transform.parentTransform, null));

        /// <summary>Leaves edit mode: every active object gets Awake and OnEnable.</summary>
        public static void Play()
        {
            Application.isPlaying = true;
            foreach (GameObject root in Roots()) Wake(root);
        }

        /// <summary>Runs one frame: Start, one fixed step, Update, coroutines, then destruction.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.Advance();
            foreach (MonoBehaviour behaviour in ActiveComponents<MonoBehaviour>())
                if (behaviour.onEnabled && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start", null);
                }
            // Exactly one fixed step runs per frame whenever timeScale is above zero, whatever its
            // value; Unity runs as many fixed steps as the elapsed scaled time calls for, which
            // can be none or several.
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                foreach (Rigidbody2D body in ActiveComponents<Rigidbody2D>()) body.Step(Time.fixedDeltaTime);
                fixedStepCount++;
                Resume(c => c.waitFor is WaitForFixedUpdate && c.fixedStep < fixedStepCount);
            }
            // LateUpdate is never called here; Unity calls it on each enabled script after Update
            // and the coroutines resumed after Update.
            Each("Update");
            Resume(Ready);
            Input.EndFrame();
            foreach (Object obj in toDestroy.ToArray()) DestroyNow(obj);
            toDestroy.Clear();
            if (loadPending) LoadScene();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++) Frame();
        }

        /// <summary>Back to an empty edit-mode world at time zero (between test runs).</summary>
        public static void Reset()
        {
            objects.Clear();
            toDestroy.Clear();
            coroutines.Clear();
            loadPending = false;
            frameCount = fixedStepCount = 0;
            Application.isPlaying = false;
            Time.Reset();
            Input.Reset();
            Random.Reset();
            Social.Active = null;
        }

        internal static void RequestLoad() => loadPending = true;

        static void LoadScene()
        {
            loadPending = false;
            foreach (GameObject root in Roots()) DestroyNow(root);
            coroutines.Clear();
            building = true;
            try { SceneLoader(); }
            finally { building = false; }
            foreach (GameObject root in Roots()) Wake(root);
        }

        static void Each(string method)
        {
            // A script whose enabled field is set to false keeps getting FixedUpdate and Update
            // here, since only onEnabled is checked; Unity stops calling them on a disabled
            // script.
            foreach (MonoBehaviour behaviour in ActiveComponents<MonoBehaviour>())
                if (behaviour.onEnabled) Call(behaviour, method, null);
        }

        internal static List<T> ActiveComponents<T>()
        {
            var found = new List<T>();
            foreach (GameObject root in Roots())
                if (root.activeSelf) Collect(root, found);
            return found;
        }

        internal static void Collect<T>(GameObject go, List<T> found)
        {
            foreach (Component component in go.components)
                if (component is T match && !component.destroyed) found.Add(match);
            foreach (Transform child in go.transform.children)
                if (child.gameObject.activeSelf) Collect(child.gameObject, found);
        }

        // Lifecycle: scripts run only in play mode, on objects active in the hierarchy.
        internal static void ActiveChanged(GameObject go, bool before)
        {
            if (!Live) return;
            bool after = go.activeInHierarchy;
            if (!before && after) Wake(go);
            else if (before && !after) Sleep(go);
        }

        // An Awake that hides an object not reached yet keeps that object's scripts asleep.
        internal static void Wake(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
                if (component is MonoBehaviour behaviour) Enable(behaviour);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeInHierarchy) Wake(child.gameObject);
        }

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (behaviour.destroyed || !behaviour.gameObject.activeInHierarchy) return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake", null);
            }
            if (behaviour.enabled && !behaviour.onEnabled && behaviour.gameObject.activeInHierarchy)
            {
                behaviour.onEnabled = true;
                Call(behaviour, "OnEnable", null);
            }
        }

        static void Sleep(GameObject go)
        {
            foreach (Component component in go.components.ToArray())
                if (component is MonoBehaviour behaviour && behaviour.onEnabled)
                {
                    behaviour.onEnabled = false;
                    StopCoroutines(behaviour);
                    Call(behaviour, "OnDisable", null);
                }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Sleep(child.gameObject);
        }

        /// <summary>
        /// No OnDestroy is called on any destroyed script here; Unity calls OnDestroy on an awoken
        /// script when the script or its object is destroyed.
        /// </summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (Live && go.activeInHierarchy) Sleep(go);
                Transform parent = go.transform.parentTransform;
                if (!ReferenceEquals(parent, null)) parent.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour behaviour && behaviour.onEnabled && Live)
                {
                    behaviour.onEnabled = false;
                    Call(behaviour, "OnDisable", null);
                }
                if (component is MonoBehaviour stopped) StopCoroutines(stopped);
                component.owner.components.Remove(component);
                component.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component component in go.components)
            {
                component.destroyed = true;
                if (component is MonoBehaviour behaviour) StopCoroutines(behaviour);
            }
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>
        /// Calls a script's method by name (with one argument when value is given), as the engine
        /// and SendMessage do; an exception is logged and the frame goes on.
        /// </summary>
        internal static bool Call(MonoBehaviour behaviour, string name, object value)
        {
            int arity = value == null ? 0 : 1;
            MethodInfo method = Method(behaviour.GetType(), name, arity);
            if (method == null && arity == 1) method = Method(behaviour.GetType(), name, 0);
            if (method == null) return false;
            try
            {
                object result = method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
                if (result is IEnumerator routine) StartCoroutine(behaviour, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        static MethodInfo Method(Type type, string name, int arity)
        {
            if (methods.TryGetValue((type, name, arity), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (method.Name == name && method.GetParameters().Length == arity) { found = method; break; }
            return methods[(type, name, arity)] = found;
        }

        // Coroutines: run to the first yield at once, then resume as their instruction says.
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine { routine = routine, owner = owner };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in coroutines)
                if (ReferenceEquals(coroutine.owner, owner)) coroutine.done = true;
        }

        internal static IEnumerator Invoking(MonoBehaviour owner, string method, float time)
        {
            yield return new WaitForSeconds(time);
            Call(owner, method, null);
        }

        static void Step(Coroutine coroutine)
        {
            bool more;
            try { more = coroutine.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more)
            {
                coroutine.done = true;
                return;
            }
            coroutine.waitFor = coroutine.routine.Current;
            coroutine.frame = frameCount;
            coroutine.fixedStep = fixedStepCount;
            if (coroutine.waitFor is WaitForSeconds seconds) coroutine.time = Time.now + seconds.seconds;
            if (coroutine.waitFor is WaitForSecondsRealtime realtime) coroutine.realtime = Time.realNow + realtime.seconds;
        }

        static bool Ready(Coroutine c)
        {
            if (c.waitFor is WaitForFixedUpdate || frameCount <= c.frame) return false;
            if (c.waitFor is WaitForSeconds) return Time.now >= c.time - 1e-6;
            if (c.waitFor is WaitForSecondsRealtime) return Time.realNow >= c.realtime - 1e-6;
            if (c.waitFor is Coroutine other) return other.done;
            // Any other yielded value, including a nested IEnumerator, resumes on the next frame;
            // Unity runs a yielded IEnumerator as a nested coroutine and waits for it to finish.
            return true;
        }

        static void Resume(Predicate<Coroutine> ready)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
                if (!coroutine.done && ready(coroutine)) Step(coroutine);
            coroutines.RemoveAll(c => c.done);
        }

        // Instantiate: the whole hierarchy, with the references into it pointing at the copy.
        internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = CloneObjects(source, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component original) CopyFields(original, (Component)pair.Value, map);
            return copy;
        }

        static GameObject CloneObjects(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.layer = source.layer;
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components)
                if (!(component is Transform))
                    map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneObjects(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        // The engine's own components keep all their state; a script keeps its public and
        // [SerializeField] fields, and its private ones start from their initialisers.
        static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    bool engineType = type.Assembly == typeof(Object).Assembly;
                    if (!engineType && !field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) continue;
                    field.SetValue(copy, Remap(field.GetValue(source), map));
                }
        }

        // As the engine's serializer does, a script's serialized list or array is never null.
        internal static void InitSerializedLists(Component component)
        {
            foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.GetValue(component) != null || (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null)) continue;
                if (field.FieldType.IsArray) field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
                else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>)) field.SetValue(component, Activator.CreateInstance(field.FieldType));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj) return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // A field holding an instance of a plain class is shared between the original and the
            // copy here; Unity's Instantiate gives the copy its own instance of a serializable
            // class.
            return value;
        }
    }

    public static class Time
    {
        internal static double now, realNow;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float time => (float)now;
        /// <summary>
        /// deltaTime is always fixedDeltaTime times timeScale, and each frame advances game time by
        /// that and real time by fixedDeltaTime, where Unity measures the actual frame time; for
        /// example at timeScale 0.5 each frame adds 0.01 s to Time.time and 0.02 s to real time.
        /// </summary>
        public static float deltaTime => fixedDeltaTime * timeScale;

        internal static void Advance()
        {
            now += deltaTime;
            realNow += fixedDeltaTime;
        }

        internal static void Reset()
        {
            now = realNow = 0;
            timeScale = 1;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("ERROR: " + message);

        public static void LogException(Exception exception)
        {
            string[] trace = (exception.StackTrace ?? "").Split('\n');
            LogError(exception.GetType().Name + ": " + exception.Message + " " + trace[0].Trim());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>At the end of the frame the scene is destroyed and built again.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad();
    }
}
