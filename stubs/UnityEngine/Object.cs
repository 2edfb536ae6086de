// Stand-in for Unity's Object: Unity's null rules (a destroyed object == null), Instantiate,
// Destroy, DontDestroyOnLoad and the Find calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int id = System.Threading.Interlocked.Increment(ref nextId);
        internal bool destroyed;

        public virtual string name { get; set; } = "";

        public int GetInstanceID() { return id; }

        /// <summary>A shallow copy that is alive and has an id of its own.</summary>
        internal Object CloneObject()
        {
            Object copy = (Object)MemberwiseClone();
            copy.destroyed = false;
            copy.id = System.Threading.Interlocked.Increment(ref nextId);
            return copy;
        }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

        public override int GetHashCode() { return id; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            StandIn.Frames.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) obj.DestroyNow(); }

        internal virtual void DestroyNow() { destroyed = true; }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Marks the root of whatever object is passed, unlike Unity, which applies this only
            // to root GameObjects and warns otherwise; the object also keeps its scene handle here
            // rather than moving to Unity's DontDestroyOnLoad scene.
            if (go != null) go.transform.root.gameObject.keepOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Instantiate((Object)original, parent, worldPositionStays);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Instantiate((Object)original, position, rotation);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object clone = Instantiate(original);
            Transform t = clone is GameObject g ? g.transform : (clone as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return clone;
        }

        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            GameObject go = original as GameObject ?? (original as Component)?.gameObject;
            if (go == null) return Instantiate(original);
            GameObject copy = Cloner.Clone(go, parent, worldPositionStays);
            return original is Component c ? copy.GetComponent(c.GetType()) : copy;
        }

        public static Object Instantiate(Object original)
        {
            // A null original reaches CloneObject and throws NullReferenceException, unlike Unity,
            // which throws ArgumentException for a null original.
            if (original is GameObject || original is Component) return Instantiate(original, null, false);
            // A shallow copy, so arrays, lists and other reference fields stay shared with the
            // original, whereas Unity copies the object's serialized data.
            Object copy = original.CloneObject();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in GameObject.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components)
                {
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
                }
            }
            return found.ToArray();
        }
    }

    /// <summary>Deep copy of a GameObject tree; references into the copied tree point at the copies.</summary>
    static class Cloner
    {
        public static GameObject Clone(GameObject source, Transform parent, bool worldPositionStays)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            using (StandIn.Assets.Suspend())
            {
                copy = CopyTree(source, map);
            }
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            }
            copy.transform.SetParent(parent, worldPositionStays);
            copy.Activate();
            return copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.activeSelfValue = source.activeSelf;
            copy.layer = source.layer;
            copy.tag = source.tag;
            map[source] = copy;
            Transform st = source.transform;
            Transform ct = copy.transform;
            if (st is RectTransform srt)
            {
                ct = copy.ReplaceTransform(new RectTransform());
                ((RectTransform)ct).CopyRect(srt);
            }
            else ct.localPosition = st.localPosition;
            ct.localRotation = st.localRotation;
            ct.localScale = st.localScale;
            map[st] = ct;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // Every field is copied by MemberwiseClone, private unserialized ones too, and
                // non-Object references such as plain lists stay shared with the source; Unity
                // copies only serialized fields and gives each copy its own data.
                Component cc = (Component)c.CloneForInstantiate();
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in st.children)
            {
                GameObject cg = CopyTree(child.gameObject, map);
                cg.transform.SetParentRaw(ct);
            }
            return copy;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v is Object o)
                    {
                        if (map.TryGetValue(o, out Object m)) f.SetValue(c, m);
                    }
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        Array na = (Array)arr.Clone();
                        for (int i = 0; i < na.Length; i++)
                            if (na.GetValue(i) is Object e && map.TryGetValue(e, out Object m2)) na.SetValue(m2, i);
                        f.SetValue(c, na);
                    }
                    else if (v is IList list && f.FieldType.IsGenericType && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
                    {
                        IList nl = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object e in list) nl.Add(e is Object eo && map.TryGetValue(eo, out Object m3) ? m3 : e);
                        f.SetValue(c, nl);
                    }
                    else if (v is Events.UnityEventBase ev)
                    {
                        f.SetValue(c, ev.CloneEmpty());
                    }
                }
            }
        }
    }
}
