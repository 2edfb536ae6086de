// Stand-in for Unity's Transform and RectTransform: local and world position, rotation, scale,
// parent, children and siblings; a RectTransform's rect from its size and pivot, and world corners.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentValue;
        Vector3 local = Vector3.zero;
        public virtual Vector3 localPosition { get { return local; } set { local = value; } }
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public bool hasChanged { get; set; } = true;   // true on a new transform, as in Unity; changes don't set it again here

        public Transform parent
        {
            get { return parentValue; }
            set { SetParent(value, true); }
        }

        public Transform root { get { Transform t = this; while (t.parentValue != null) t = t.parentValue; return t; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Enumerates a copy of the child list, so reparenting children inside a foreach neither
        /// throws nor skips any. Unity's enumerator walks the live children by index instead.
        /// </summary>
        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        internal void SetParentRaw(Transform p)
        {
            if (parentValue != null && p == null) gameObject.sceneHandle = root.gameObject.sceneHandle;
            if (parentValue != null) parentValue.children.Remove(this);
            parentValue = p;
            if (p != null) p.children.Add(this);
        }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentValue) return;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            SetParentRaw(p);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            gameObject.Activate();
        }

        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        public Vector3 position
        {
            get { return parentValue == null ? localPosition : parentValue.TransformPoint(localPosition); }
            set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
            set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 lossyScale
        {
            // Multiplies the scales axis by axis and ignores the parents' rotations. Unity's
            // lossyScale also accounts for rotation, so the two differ under a rotated parent with
            // a non-uniform scale.
            get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

        /// <summary>
        /// Getter only in this stub; in Unity, right and up can also be set to turn the transform.
        /// </summary>
        public Vector3 right { get { return rotation * Vector3.right; } }

        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        public Vector3 TransformVector(Vector3 v) { return rotation * Vector3.Scale(lossyScale, v); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }

        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            Vector3 d = worldPosition - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.children) if (c.gameObject.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string path) { return Find(path); }

        /// <summary>
        /// A root object reports 0 here, whereas Unity gives its place among the scene's root
        /// objects. SetSiblingIndex on a root likewise does nothing here, where Unity reorders the
        /// roots.
        /// </summary>
        public int GetSiblingIndex() { return parentValue == null ? 0 : parentValue.children.IndexOf(this); }

        public void SetSiblingIndex(int index)
        {
            if (parentValue == null) return;
            List<Transform> list = parentValue.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

        public void SetAsFirstSibling() { SetSiblingIndex(0); }

        /// <summary>The object's path from its root, for the Player's listing.</summary>
        public string Path() { return parentValue == null ? gameObject.name : parentValue.Path() + "/" + gameObject.name; }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchoredPosition;
        float z;

        /// <summary>As in Unity the anchored position is kept, so the local position follows the anchors and the parent's rect.</summary>
        public override Vector3 localPosition
        {
            get { Vector2 a = anchoredPosition + AnchorReference; return new Vector3(a.x, a.y, z); }
            set { anchoredPosition = new Vector2(value.x, value.y) - AnchorReference; z = value.z; }
        }

        internal void CopyRect(RectTransform other)
        {
            anchorMin = other.anchorMin;
            anchorMax = other.anchorMax;
            pivot = other.pivot;
            sizeDelta = other.sizeDelta;
            anchoredPosition = other.anchoredPosition;
            z = other.z;
        }

        internal void TakeOver(Transform old)
        {
            Vector3 oldLocal = old.localPosition;
            localRotation = old.localRotation;
            localScale = old.localScale;
            Transform p = old.parent;
            int index = old.GetSiblingIndex();
            old.SetParentRaw(null);
            SetParentRaw(p);
            localPosition = oldLocal;
            if (p != null) SetSiblingIndex(index);
            foreach (Transform c in old.children.ToArray()) c.SetParentRaw(this);
        }

        /// <summary>Where the pivot sits in the parent's rect at anchoredPosition zero: the anchors' point at the pivot.</summary>
        Vector2 AnchorReference
        {
            get
            {
                RectTransform p = parent as RectTransform;
                if (p == null) return Vector2.zero;
                Rect r = p.rect;
                return new Vector2(r.x + (anchorMin.x + (anchorMax.x - anchorMin.x) * pivot.x) * r.width, r.y + (anchorMin.y + (anchorMax.y - anchorMin.y) * pivot.y) * r.height);
            }
        }

        public Rect rect
        {
            get
            {
                RectTransform p = parent as RectTransform;
                Vector2 size = sizeDelta + (p != null ? Vector2.Scale(anchorMax - anchorMin, p.rect.size) : Vector2.zero);
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
            set { Vector2 max = offsetMax; SetOffsets(value, max); }
        }

        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
            set { Vector2 min = offsetMin; SetOffsets(min, value); }
        }

        void SetOffsets(Vector2 min, Vector2 max)
        {
            sizeDelta = max - min;
            anchoredPosition = min + Vector2.Scale(sizeDelta, pivot);
        }

        public void GetLocalCorners(Vector3[] corners)
        {
            Rect r = rect;
            corners[0] = new Vector3(r.xMin, r.yMin, 0);
            corners[1] = new Vector3(r.xMin, r.yMax, 0);
            corners[2] = new Vector3(r.xMax, r.yMax, 0);
            corners[3] = new Vector3(r.xMax, r.yMin, 0);
        }

        public void GetWorldCorners(Vector3[] corners)
        {
            GetLocalCorners(corners);
            for (int i = 0; i < 4; i++) corners[i] = TransformPoint(corners[i]);
        }
    }
}
