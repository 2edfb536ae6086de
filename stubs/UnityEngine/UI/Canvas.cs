// Stand-in for Unity's Canvas, CanvasRenderer and CanvasGroup: they hold their values; nothing is drawn.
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
    }

    /// <summary>Holds the alpha the UI would be drawn with.</summary>
    public class CanvasRenderer : Component
    {
        float alpha = 1f;

        public void SetAlpha(float alpha) { this.alpha = alpha; }

        public float GetAlpha() { return alpha; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        /// <summary>When false, the graphics below get no raycast hits.</summary>
        public bool blocksRaycasts = true;
    }
}
