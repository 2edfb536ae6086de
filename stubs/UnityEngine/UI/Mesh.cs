// Stand-in for Unity's UI mesh types: UIVertex, VertexHelper, IMeshModifier and BaseMeshEffect.
// Nothing is drawn; mesh effects keep their values and their callbacks on the graphic.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Color32 color;
        public Vector2 uv0;
        public Vector2 uv1;
        public Vector4 tangent;
    }
}

namespace UnityEngine.UI
{
    /// <summary>Vertices and triangle indices of a UI mesh.</summary>
    public class VertexHelper
    {
        readonly List<UIVertex> verts = new List<UIVertex>();
        readonly List<int> indices = new List<int>();

        public void Clear() { verts.Clear(); indices.Clear(); }

        /// <summary>Three vertices per triangle.</summary>
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (int i in indices) stream.Add(verts[i]);
        }

        public void AddUIVertexStream(List<UIVertex> verts, List<int> indices)
        {
            int start = this.verts.Count;
            this.verts.AddRange(verts);
            foreach (int i in indices) this.indices.Add(start + i);
        }

        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            int start = this.verts.Count;
            this.verts.AddRange(verts);
            for (int i = 0; i < verts.Count; i++) indices.Add(start + i);
        }
    }

    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }

    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        /// <summary>
        /// Looks up the Graphic with GetComponent on every read, whereas Unity's BaseMeshEffect
        /// keeps the first Graphic it finds and returns that afterwards.
        /// </summary>
        protected Graphic graphic { get { return GetComponent<Graphic>(); } }

        public abstract void ModifyMesh(VertexHelper vh);

        protected override void OnEnable() { if (graphic != null) graphic.SetVerticesDirty(); }

        protected override void OnDisable() { if (graphic != null) graphic.SetVerticesDirty(); }
    }
}
