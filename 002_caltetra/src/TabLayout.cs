/*
 * Lays out its active direct UIItem children as equal-width tabs spread across its own width, and
 * tracks which one is selected. Awake and Relayout rebuild the child list from the hierarchy,
 * which then places and colors every tab. Relayout then anchors itself in its parent and anchors
 * each tab inside itself. Selection, by tab or by index, turns the old tab off and the new one on,
 * keeps mSelectChild and mSelectIndex in step, and reports the new index to the listener given to
 * SetListener.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class TabLayout : UIItem
{
    /// <summary>
    /// Width given to every tab; together with the layout's width it also decides the gap between
    /// tabs in UpdateTabItem.
    /// </summary>
    public float itemWidth;
    public Color normalColor;
    public Color highlightColor;
    public Color selectedColor;

    /// <summary>
    /// 当前选择的 tab
    /// </summary>
    private TabItem mSelectChild;

    /// <summary>
    /// 所有的子 tab item
    /// </summary>
    protected List<UIItem> directChildern;

    /// <summary>
    /// Index into directChildern of the selected tab; -1 means nothing has been selected yet.
    /// </summary>
    private int mSelectIndex = -1;
    private int mDefaultSelect = -1;
    private ITabSelectListener mListener;

    protected override void Awake()
    {
        base.Awake();
        directChildern = new List<UIItem>();
        UpdateDirectChildren();
    }

    protected virtual void Start()
    {
    }

    /// <summary>
    /// 设置 tab listener
    /// </summary>
    /// <param name="listener">Listener.</param>
    public void SetListener(ITabSelectListener listener)
    {
        mListener = listener;
    }

    /// <summary>
    /// 判断child是否被选中
    /// </summary>
    /// <returns><c>true</c>, 被选中, <c>false</c> 未被选中.</returns>
    /// <param name="child">Child.</param>
    public bool isSelected(TabItem child)
    {
        return child == mSelectChild;
    }

    /// <summary>
    /// 设置指定的子 item 被选中
    /// </summary>
    /// <param name="child">Child.</param>
    public void SetSelect(TabItem child)
    {
        // Matches by reference, so a child not in directChildern changes nothing. Unlike the index
        // overload, there is no early return here: reselecting the current tab calls SetSelected
        // again and notifies the listener again.
        for (int i = 0; i < directChildern.Count; i++)
        {
            if (directChildern[i] == child)
            {
                if (mSelectChild != null)
                {
                    mSelectChild.SetSelected(false);
                }

                mSelectIndex = i;
                mSelectChild = child;
                mSelectChild.SetSelected(true);

                if (mListener != null)
                {
                    mListener.OnTabSelected(mSelectIndex);
                }
                break;
            }
        }
    }

    /// <summary>
    /// 设置指定的 item 被选中
    /// </summary>
    /// <param name="index">Index.</param>
    public void SetSelect(int index)
    {
        Logger.Log(this + " select " + index + " " + directChildern.Count);

        if (index >= 0 && index < directChildern.Count)
        {
            if (index == mSelectIndex)
            {
                return;
            }

            // The old index is range-checked because the child list may have been rebuilt shorter
            // since it was stored.
            if (mSelectIndex >= 0 && mSelectIndex < directChildern.Count)
            {
                directChildern[mSelectIndex].GetComponent<TabItem>().SetSelected(false);
            }
            mSelectChild = directChildern[index].GetComponent<TabItem>();
            mSelectIndex = index;
            mSelectChild.SetSelected(true);

            if (mListener != null)
            {
                mListener.OnTabSelected(mSelectIndex);
            }
        }
    }

    /// <summary>
    /// 设置默认的 item 被选中
    /// </summary>
    /// <param name="index">Index.</param>
    public void SetDefaultSelect(int index)
    {
        Logger.Log(this + " set defalut when select is " + mSelectIndex);

        // Selects at once only when a selection already exists; otherwise the index is only kept
        // in mDefaultSelect.
        if (mSelectIndex != -1)
        {
            SetSelect(index);
        }
        else
        {
            mDefaultSelect = index;
        }
    }

    /// <summary>
    /// 获取当前被选中的子 item index
    /// </summary>
    /// <returns>The selected.</returns>
    public int GetSelected()
    {
        return mSelectIndex;
    }

    public override void Relayout()
    {
        // Rebuilding first recomputes the tabs' position and width before base.Relayout anchors
        // this layout and RelayoutChildren turns those values into anchors inside it.
        UpdateDirectChildren();
        base.Relayout();
        RelayoutChildren();
    }

    public virtual void RelayoutChildren()
    {
        foreach (UIItem item in directChildern)
        {
            item.Relayout();
        }
    }

    protected virtual void UpdateDirectChildren()
    {
        // Covers this object and all its descendants but skips inactive ones; the parent test
        // below keeps only the active direct children, in hierarchy order.
        UIItem[] children = GetComponentsInChildren<UIItem>();
        if (directChildern == null)
        {
            directChildern = new List<UIItem>();
        }
        else
        {
            directChildern.Clear();
        }
        foreach (UIItem item in children)
        {
            if (item.transform.parent == transform)
            {
                directChildern.Add(item);
            }
        }
        UpdateTabItem();
    }

    /// <summary>
    /// 更新 每个 item 的位置及背景色
    /// </summary>
    protected virtual void UpdateTabItem()
    {
        float space;
        if (directChildern.Count <= 1)
        {
            space = 0F;
        }
        else
        {
            // The gap makes the first tab start at 0 and the last end at the right edge. Example:
            // width 400, itemWidth 80 and three tabs give (400 - 240) / 2 = 80, so the tabs sit at
            // 0, 160 and 320.
            space = (RectTrans.rect.width - directChildern.Count * itemWidth) / (directChildern.Count - 1);
        }

        for (int i = 0; i < directChildern.Count; i++)
        {
            directChildern[i].position = new Vector3(i * (space + itemWidth), 0, 0);

            directChildern[i].width = itemWidth;
            directChildern[i].height = RectTrans.rect.height;
        }

        foreach (UIItem item in directChildern)
        {
            TabItem child = item.GetComponent<TabItem>();
            child.NormalColor = normalColor;
            child.HighlightColor = highlightColor;
            child.SelectedColor = selectedColor;
        }
    }
}
