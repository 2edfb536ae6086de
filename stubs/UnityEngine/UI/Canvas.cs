// Stand-in for Unity's Canvas, CanvasRenderer and CanvasGroup: they hold their values; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode = RenderMode.ScreenSpaceOverlay;
        public Camera worldCamera;
        public int sortingOrder;
        public int sortingLayerID;

        void Awake() { if (!(transform is RectTransform)) gameObject.AddComponent<RectTransform>(); }

        /// <summary>The rebuild before drawing (the frame loop runs it after LateUpdate): the dirty graphics' meshes.</summary>
        public static void ForceUpdateCanvases() { UI.Graphic.RebuildDirty(); }
    }

    /// <summary>Holds the alpha the UI would be drawn with.</summary>
    public class CanvasRenderer : Component
    {
        float alpha = 1f;

        public void SetAlpha(float alpha) { this.alpha = alpha; }

        public float GetAlpha() { return alpha; }

        public void SetVertices(List<UIVertex> vertices) { StandInVertices = new List<UIVertex>(vertices); }

        /// <summary>Stand-in only: the mesh last set, three vertices a triangle, in the object's space (what would be drawn).</summary>
        public List<UIVertex> StandInVertices { get; private set; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        /// <summary>When false, the graphics below get no raycast hits.</summary>
        public bool blocksRaycasts = true;
    }
}
