/*
 * Generic container that keeps a list of its UIItem direct children and relays each of them out.
 * Unlike TabLayout, it neither places its children nor positions itself in its parent. Children
 * can be collected from the hierarchy, added or removed one at a time, or destroyed together.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI布局父类
/// </summary>
public class UILayout : UIItem
{

    /// <summary>
    /// 所有的子 items 从 UIItem 继承; empty before Awake (a page panel the offline branch disabled never wakes).
    /// </summary>
    protected List<UIItem> directChildern = new List<UIItem>();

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
    /// 更新子 items
    /// </summary>
    protected virtual void UpdateDirectChildren()
    {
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
    }

    /// <summary>
    /// base.Relayout is not called, so this layout's own anchors are left as they are.
    /// </summary>
    public override void Relayout()
    {
        UpdateDirectChildren();
        RelayoutChildren();
    }

    public virtual void RelayoutChildren()
    {
        foreach (UIItem item in directChildern)
        {
            item.Relayout();
        }
    }

    /// <summary>
    /// 添加单个子控件
    /// </summary>
    /// <param name="child">Child.</param>
    public void AddChild(GameObject child)
    {
        Logger.Log("add child size is " + directChildern.Count);
        // Assigning parent this way keeps the child's world position. The item is added even if it
        // is already listed, and objects without a UIItem are parented but not tracked.
        child.transform.parent = transform;
        UIItem item = child.GetComponent<UIItem>();
        if (item != null)
        {
            directChildern.Add(item);
        }
    }

    /// <summary>
    /// 添加 list 类型的子控件 list
    /// </summary>
    /// <param name="children">Children.</param>
    public void AddChildren(List<GameObject> children)
    {
        foreach (GameObject item in children)
        {
            // Only objects already parented here are added; others are skipped without notice, and
            // duplicates are not checked.
            if (item.transform.parent == transform)
            {
                directChildern.Add(item.GetComponent<UIItem>());
            }
        }
    }

    /// <summary>
    /// 移除指定的 item
    /// </summary>
    /// <param name="item">Item.</param>
    public void RemoveChild(UIItem item)
    {
        item.transform.SetParent(null);
        directChildern.Remove(item);
    }

    public void DestroyChildren()
    {
        foreach (UIItem child in directChildern)
        {
            // Detaching comes first because Destroy only takes effect at the end of the frame;
            // until then, a rebuild through GetComponentsInChildren would still find the child.
            child.transform.SetParent(null);
            Destroy(child.gameObject);
        }
        directChildern.Clear();
        Resources.UnloadUnusedAssets();
    }
}
