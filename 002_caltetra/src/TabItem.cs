/*
 * A tab button that colors its Image by state. Hover sets HighlightColor and exit restores
 * NormalColor, but only when the parent TabLayout does not report this item as selected, so the
 * selected color is kept. A click asks the parent to select the item, and SetSelected applies
 * SelectedColor or NormalColor. Parent is resolved in Start, so the pointer and click handlers
 * depend on Start having run.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 当前的 button 实现方式：
/// 1. 【横向布局】中所有 button 继承该组件
/// 2. 重写需要的方法，实现相应监听：
///     *Tab*TabLayout 组件挂载到 布局GameObj 上；
///     *TabItem*组件挂载到 每个button 上；
///     *点击*TabItem组件有自带默认实现；
///     *设置每个item的 颜色/点击事件/放大/下划线/图片替换/显示小红点/特殊判断 等等*重写该组件OnClick方法实现
/// </summary>
[RequireComponent(typeof(Image))]
public class TabItem : UIItem
{

    private Image image;

    public TabLayout Parent { get; set; }

    public Color NormalColor { get; set; }

    public Color HighlightColor { get; set; }

    public Color SelectedColor { get; set; }


    protected override void Awake()
    {
        base.Awake();
        image = this.GetComponent<Image>();
    }

    protected virtual void Start()
    {
        image = this.GetComponent<Image>();
        // Takes the nearest TabLayout on this object or an ancestor as the owner used by every
        // handler.
        Parent = this.GetComponentInParent<TabLayout>();
    }

    // 进入变亮
    public virtual void OnPointerEnter()
    {
        if (!Parent.isSelected(this))
        {
            image.color = HighlightColor;
        }
    }

    // 离开变暗
    public virtual void OnPointerExit()
    {
        if (!Parent.isSelected(this))
        {
            image.color = NormalColor;
        }
    }

    // 设置选中
    public virtual void OnClick()
    {
        Parent.SetSelect(this);
    }

    // 看情况，是否显示选中效果
    public virtual void SetSelected(bool select)
    {
        image.color = (select ? SelectedColor : NormalColor);
    }

    //重写 bend,防止显示错乱
    public override void Relayout()
    {
        // When a BendUIEffect is actively bending, bending is switched off for base.Relayout and
        // switched back on afterwards. Without the component, or with bending already off,
        // base.Relayout runs directly.
        BendUIEffect bendEffect = this.GetComponent<BendUIEffect>();
        if (bendEffect != null)
        {
            if (bendEffect.Bending)
            {
                bendEffect.Bending = false;
                base.Relayout();
                bendEffect.Bending = true;
            }
            else
            {
                base.Relayout();
            }
        }
        else
        {
            base.Relayout();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Drops the layout reference after base cleanup.
        Parent = null;
    }
}
