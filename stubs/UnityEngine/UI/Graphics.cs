// Stand-in for Unity's UI graphics: Graphic, Text, Image and the GraphicRegistry. They hold their
// values and take raycasts on their rectangle; nothing is drawn. A dirty graphic's mesh is rebuilt
// before drawing (Canvas.ForceUpdateCanvases): its rectangle's four corners, through its mesh modifiers.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        Color colorValue = Color.white;
        Material materialValue;
        event UnityAction verticesDirty, materialDirty;

        public bool raycastTarget = true;

        public Color color { get { return colorValue; } set { if (colorValue != value) { colorValue = value; SetVerticesDirty(); } } }

        static Material defaultMaterial;

        /// <summary>Unset, it is the shared default UI material, as in Unity.</summary>
        public virtual Material material
        {
            get { return materialValue != null ? materialValue : defaultMaterial ?? (defaultMaterial = new Material((Shader)null) { name = "Default UI Material" }); }
            set { materialValue = value; SetMaterialDirty(); }
        }

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        /// <summary>The nearest enabled Canvas at or above this object.</summary>
        public Canvas canvas
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Canvas c = t.gameObject.GetComponent<Canvas>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        /// <summary>Draw order within the canvas (depth-first), or -1 when the canvas would not draw it.</summary>
        public int depth { get { return GraphicRegistry.Depth(this); } }

        protected override void Awake() { if (!(transform is RectTransform)) gameObject.AddComponent<RectTransform>(); }

        protected override void OnEnable() { GraphicRegistry.Register(this); SetAllDirty(); }

        protected override void OnDisable() { GraphicRegistry.Unregister(this); }

        public virtual void SetAllDirty() { SetVerticesDirty(); SetMaterialDirty(); }

        public virtual void SetVerticesDirty()
        {
            lock (rebuildQueue) rebuildQueue.Add(this);
            verticesDirty?.Invoke();
        }

        static readonly HashSet<Graphic> rebuildQueue = new HashSet<Graphic>(ReferenceEqualityComparer.Instance);

        /// <summary>The canvas rebuild: each dirty graphic that a canvas draws makes its mesh again.</summary>
        internal static void RebuildDirty()
        {
            Graphic[] dirty;
            lock (rebuildQueue) { dirty = new Graphic[rebuildQueue.Count]; rebuildQueue.CopyTo(dirty); rebuildQueue.Clear(); }
            foreach (Graphic g in dirty)
            {
                if (g == null || !g.isActiveAndEnabled || g.canvas == null) continue;
                try { g.UpdateGeometry(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        /// <summary>Fills the mesh, lets each IMeshModifier on the object change it, and hands it to the CanvasRenderer.</summary>
        protected virtual void UpdateGeometry()
        {
            VertexHelper vh = new VertexHelper();
            OnPopulateMesh(vh);
            foreach (IMeshModifier modifier in GetComponents<IMeshModifier>()) modifier.ModifyMesh(vh);
            List<UIVertex> stream = new List<UIVertex>();
            vh.GetUIVertexStream(stream);
            canvasRenderer.SetVertices(stream);
        }

        /// <summary>The rectangle's four corners (bottom-left, top-left, top-right, bottom-right), two triangles.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Vector3[] corners = new Vector3[4];
            rectTransform.GetLocalCorners(corners);
            List<UIVertex> quad = new List<UIVertex>();
            for (int i = 0; i < 4; i++) quad.Add(new UIVertex { position = corners[i], color = color });
            vh.AddUIVertexStream(quad, new List<int> { 0, 1, 2, 2, 3, 0 });
        }

        public virtual void SetMaterialDirty() { materialDirty?.Invoke(); }

        public void RegisterDirtyVerticesCallback(UnityAction action) { verticesDirty += action; }
        public void UnregisterDirtyVerticesCallback(UnityAction action) { verticesDirty -= action; }
        public void RegisterDirtyMaterialCallback(UnityAction action) { materialDirty += action; }
        public void UnregisterDirtyMaterialCallback(UnityAction action) { materialDirty -= action; }

        /// <summary>The graphic's own filter after the rectangle test: active, and no CanvasGroup above it blocks raycasts.</summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (CanvasGroup g in t.gameObject.GetComponents<CanvasGroup>())
                    if (g.enabled && !g.blocksRaycasts) return false;
            }
            return true;
        }

        public CanvasRenderer canvasRenderer
        {
            get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); }
        }

        /// <summary>Moves the canvas renderer's alpha to the target over the duration, on the frame loop.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            if (fade != null) StopCoroutine(fade);
            fade = isActiveAndEnabled && duration > 0 ? StartCoroutine(Fade(alpha, duration)) : null;
            if (fade == null) canvasRenderer.SetAlpha(alpha);
        }

        Coroutine fade;

        IEnumerator Fade(float to, float duration)
        {
            float from = canvasRenderer.GetAlpha();
            for (float t = 0; t < duration; t += Time.deltaTime)
            {
                canvasRenderer.SetAlpha(Mathf.Lerp(from, to, t / duration));
                yield return null;
            }
            canvasRenderer.SetAlpha(to);
            fade = null;
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        static Font defaultFont;
        string textValue = "";
        TextGenerator cachedGenerator;

        /// <summary>As the editor sets it: a blank placeholder font.</summary>
        public Font font = defaultFont ?? (defaultFont = new Font { name = "Arial" });
        public int fontSize = 14;
        public FontStyle fontStyle = FontStyle.Normal;
        public TextAnchor alignment = TextAnchor.UpperLeft;

        public string text
        {
            get { return textValue; }
            set { value = value ?? ""; if (textValue != value) { textValue = value; SetVerticesDirty(); } }
        }

        /// <summary>The generator of the last layout, filled from the current text.</summary>
        public TextGenerator cachedTextGenerator
        {
            get
            {
                if (cachedGenerator == null) cachedGenerator = new TextGenerator();
                cachedGenerator.Populate(textValue, GetGenerationSettings(rectTransform != null ? rectTransform.rect.size : Vector2.zero));
                return cachedGenerator;
            }
        }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings
            {
                font = font, fontSize = fontSize, fontStyle = fontStyle, textAnchor = alignment,
                generationExtents = extents, scaleFactor = 1f, color = color
            };
        }
    }

    public class Image : MaskableGraphic
    {
        float fill = 1f;

        public Sprite sprite;

        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
    }

    /// <summary>The enabled graphics by canvas, as the raycasters read them.</summary>
    public static class GraphicRegistry
    {
        static readonly List<Graphic> graphics = new List<Graphic>();
        static readonly Dictionary<Canvas, Dictionary<Graphic, int>> depths = new Dictionary<Canvas, Dictionary<Graphic, int>>();
        static int depthsFrame = -1;

        internal static void Register(Graphic g) { if (!graphics.Contains(g)) graphics.Add(g); depthsFrame = -1; }

        internal static void Unregister(Graphic g) { graphics.Remove(g); depthsFrame = -1; }

        public static IList<Graphic> GetGraphicsForCanvas(Canvas canvas)
        {
            List<Graphic> list = new List<Graphic>();
            if (canvas == null) return list;
            graphics.RemoveAll(g => g == null);
            foreach (Graphic g in graphics) if (g.canvas == canvas) list.Add(g);
            return list;
        }

        /// <summary>Depth-first order of the enabled graphics under their canvas, computed once a frame.</summary>
        internal static int Depth(Graphic g)
        {
            Canvas canvas = g.canvas;
            if (canvas == null || !canvas.isActiveAndEnabled || !g.isActiveAndEnabled) return -1;
            if (depthsFrame != Time.frameCount) { depths.Clear(); depthsFrame = Time.frameCount; }
            if (!depths.TryGetValue(canvas, out Dictionary<Graphic, int> order))
            {
                order = new Dictionary<Graphic, int>();
                Number(canvas.transform, canvas, order);
                depths[canvas] = order;
            }
            return order.TryGetValue(g, out int d) ? d : -1;
        }

        static void Number(Transform t, Canvas canvas, Dictionary<Graphic, int> order)
        {
            if (!t.gameObject.activeInHierarchy) return;
            foreach (Graphic g in t.gameObject.GetComponents<Graphic>())
                if (g.isActiveAndEnabled && g.canvas == canvas) order[g] = order.Count;
            foreach (Transform c in t) Number(c, canvas, order);
        }
    }
}
