/*
 * Base for laid-out UI elements. A parent layout sets position, width and height in the parent's
 * units, and Relayout turns them into anchors relative to the parent's RectTransform, with padding
 * applied as inset offsets.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIItem : MonoBehaviour
{
    private RectTransform mRectTransform;

    /// <summary>
    /// 当前子控件的 position
    /// </summary>
    public Vector3 position;
    /// <summary>
    /// 控件的宽度
    /// </summary>
    public float width;
    /// <summary>
    /// 控件的高度
    /// </summary>
    public float height;
    /// <summary>
    /// 控件的 padding
    /// </summary>
    public Padding padding;

    /// <summary>
    /// Lazy lookup, so callers get the RectTransform even before Awake has run.
    /// </summary>
    protected RectTransform RectTrans
    {
        get
        {
            if (mRectTransform == null)
            {
                mRectTransform = GetComponent<RectTransform>();
            }
            return mRectTransform;
        }
    }

    protected virtual void Awake()
    {
        mRectTransform = GetComponent<RectTransform>();
    }

    public virtual void Relayout()
    {
        RectTransform parentTransform;
        if (transform.parent == null)
        {
            Logger.Log(this + " transform parent is null");
            parentTransform = null;
        }
        else
        {
            parentTransform = transform.parent.GetComponent<RectTransform>();
        }

        if (parentTransform == null)
        {
            Logger.Log(this + " parentTransform parent is null");
            return;
        }

        // Only z is kept here; x and y come entirely from the anchors and offsets set below.
        RectTrans.localPosition = new Vector3(0, 0, position.z);
        if (parentTransform.rect.width == 0 || parentTransform.rect.height == 0)
        {
            // A zero-size parent would make the division below meaningless, so the item stretches
            // over the whole parent instead.
            RectTrans.anchorMin = Vector2.zero;
            RectTrans.anchorMax = Vector2.one;
        }
        else
        {
            // Example: a parent of 400 by 100, with position (160, 0), width 80 and height 100,
            // gives anchors (0.4, 0) to (0.6, 1).
            RectTrans.anchorMin = new Vector2(position.x / parentTransform.rect.width,
                position.y / parentTransform.rect.height);
            RectTrans.anchorMax = new Vector2((position.x + width) / parentTransform.rect.width,
                (position.y + height) / parentTransform.rect.height);

        }

        RectTrans.offsetMax = new Vector2(-padding.right, -padding.top);
        RectTrans.offsetMin = new Vector2(padding.left, padding.bottom);
    }

    protected virtual void OnDestroy()
    {
        // Asks Unity to unload assets that are no longer referenced, each time any UIItem is
        // destroyed.
        Resources.UnloadUnusedAssets();
    }
}
