// Stand-in for Unity's GameObject, Component, Behaviour and MonoBehaviour: components, activation
// and the Awake/OnEnable/OnDisable/OnDestroy lifecycle, messages by name, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keepOnLoad;
        internal readonly bool isAsset;
        internal int sceneHandle;
        Transform transformValue;

        /// <summary>
        /// Any int is accepted here, unlike Unity, which rejects layers outside 0 to 31; likewise
        /// tag takes any string, where Unity throws for a tag not defined in the project.
        /// </summary>
        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] types) : this(name, true)
        {
            foreach (Type t in types) AddComponent(t);
        }

        internal GameObject(string name, bool activate)
        {
            this.name = name;
            isAsset = StandIn.Assets.Building;
            sceneHandle = SceneManagement.SceneManager.HandleForNew;
            transformValue = new Transform();
            Attach(transformValue);
            if (!isAsset) lock (all) all.Add(this);
        }

        internal static List<GameObject> SceneObjects() { lock (all) return all.Where(g => !g.destroyed).ToList(); }

        internal Transform ReplaceTransform(Transform t)
        {
            components.Remove(transformValue);
            components.Insert(0, t);
            t.gameObject = this;
            transformValue = t;
            return t;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public GameObject gameObject { get { return this; } }

        public Transform transform { get { return transformValue; } }

        public bool activeSelf { get { return activeSelfValue; } }

        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transformValue.parent == null || transformValue.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>Active in a loaded scene, so its behaviours live.</summary>
        internal bool Live { get { return !isAsset && !destroyed && activeInHierarchy; } }

        public SceneManagement.Scene scene { get { return SceneManagement.SceneManager.ByHandle(transformValue.root.gameObject.sceneHandle); } }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Activate();
        }

        /// <summary>Brings every behaviour below this object in line with its active state.</summary>
        internal void Activate()
        {
            if (isAsset) return;
            foreach (Component c in components.ToArray())
            {
                if (c is Behaviour b) b.Refresh();
            }
            foreach (Transform child in transformValue.children.ToArray()) child.gameObject.Activate();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform))
            {
                if (!(transformValue is RectTransform))
                {
                    RectTransform rt = new RectTransform();
                    Transform old = transformValue;
                    ReplaceTransform(rt);
                    rt.TakeOver(old);
                }
                return transformValue;
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is Behaviour b) b.Refresh();
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }

        public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        public Component GetComponentInChildren(Type type, bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            Component c = GetComponent(type);
            if (c != null) return c;
            foreach (Transform child in transformValue.children)
            {
                c = child.gameObject.GetComponentInChildren(type, includeInactive);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(GetComponents<T>());
            foreach (Transform child in transformValue.children) child.gameObject.Collect(found, includeInactive);
        }

        /// <summary>
        /// Walks up through parents whatever their active state, unlike Unity, whose
        /// GetComponentInParent without includeInactive returns components on active GameObjects
        /// only.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transformValue; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null && !(c is Object o && o == null)) return c;
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            // A leading slash is dropped and any object whose path ends with the name matches, so
            // "/A" also finds a nested A; in Unity a leading slash asks for a root object only.
            return SceneObjects().FirstOrDefault(g => g.activeInHierarchy && (g.name == name || ("/" + g.transform.Path()).EndsWith("/" + name.TrimStart('/'))));
        }

        /// <summary>
        /// An undefined tag just yields null here, unlike Unity, which throws UnityException for a
        /// tag not defined in the project.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return SceneObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }

        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour m && !m.destroyed) received |= StandIn.Messages.Call(m, methodName, value, true);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            // Each object is sent DontRequireReceiver, so options never leads to an error here;
            // Unity logs one when RequireReceiver is given and nothing in the tree receives the
            // message.
            SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
            foreach (Transform child in transformValue.children.ToArray()) child.gameObject.BroadcastMessage(methodName, parameter, options);
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            DisableTree();
            foreach (Transform child in transformValue.children.ToArray()) child.gameObject.DestroyNow();
            foreach (Component c in components.ToArray()) c.DestroyNow();
            destroyed = true;
            transformValue.SetParentRaw(null);
            lock (all) all.Remove(this);
        }

        /// <summary>As in Unity, a destroyed tree gets OnDisable everywhere (parent first) before any of it is destroyed.</summary>
        void DisableTree()
        {
            foreach (Component c in components.ToArray()) if (c is Behaviour b && !b.destroyed) b.Disable();
            foreach (Transform child in transformValue.children.ToArray()) child.gameObject.DisableTree();
        }

        internal static GameObject[] Roots(int handle)
        {
            return SceneObjects().Where(g => g.transform.parent == null && g.sceneHandle == handle && !g.keepOnLoad).ToArray();
        }

        internal static void UnloadScene(int handle)
        {
            foreach (GameObject g in Roots(handle)) g.DestroyNow();
        }

        internal static void UnloadScene()
        {
            foreach (GameObject g in SceneObjects())
            {
                if (g.transform.parent == null && !g.keepOnLoad) g.DestroyNow();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        internal virtual object CloneForInstantiate() { return CloneObject(); }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is Behaviour b) b.Shutdown();
            destroyed = true;
            gameObject?.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        internal bool awoken, enabledActive, started;

        public bool enabled
        {
            get { return enabledValue; }
            set { if (enabledValue != value) { enabledValue = value; Refresh(); } }
        }

        public bool isActiveAndEnabled { get { return enabledActive; } }

        internal override object CloneForInstantiate()
        {
            Behaviour b = (Behaviour)base.CloneForInstantiate();
            b.awoken = b.enabledActive = b.started = false;
            return b;
        }

        /// <summary>Calls Awake, OnEnable or OnDisable as the object's state now asks.</summary>
        internal void Refresh()
        {
            if (destroyed || gameObject == null) return;
            bool live = gameObject.Live;
            if (live && !awoken)
            {
                awoken = true;
                StandIn.Frames.Register(this);
                StandIn.Messages.Call(this, "Awake", null, false);
                if (destroyed || !gameObject.Live) return;
            }
            bool shouldEnable = live && enabledValue;
            if (shouldEnable && !enabledActive)
            {
                enabledActive = true;
                StandIn.Messages.Call(this, "OnEnable", null, false);
            }
            else if (!shouldEnable) Disable();
            if (!live && this is MonoBehaviour m) m.StopAllCoroutines();
        }

        internal void Disable()
        {
            if (enabledActive)
            {
                enabledActive = false;
                StandIn.Messages.Call(this, "OnDisable", null, false);
            }
        }

        internal void Shutdown()
        {
            Disable();
            if (this is MonoBehaviour m) m.StopAllCoroutines();
            if (awoken) StandIn.Messages.Call(this, "OnDestroy", null, false);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) return null;
            if (!gameObject.Live)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            lock (coroutines) coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.Stop();
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in CoroutinesNow()) if (co.Runs(routine)) co.Stop();
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine co in CoroutinesNow()) co.Stop();
        }

        internal Coroutine[] CoroutinesNow() { lock (coroutines) return coroutines.ToArray(); }
    }
}
