/*
 * Lays out tab children in one row with equal gaps, giving each a fixed width and the layout's
 * height, and centers the row horizontally in the parent RectTransform.
 */
using UnityEngine;


/// <summary>
///  分类界面按钮布局
/// </summary>
public class ClassificationTabLayout : TabLayout
{

    public float dividerSize;

    protected override void UpdateTabItem()
    {
        // For example, 3 children, dividerSize 10 and itemWidth 100 give 3 × 110 + 10 = 340, with
        // a gap before, between and after the items.
        width = (directChildern.Count * (dividerSize + itemWidth) + dividerSize);

        if (transform.parent != null)
        {
            RectTransform tParent = transform.parent.GetComponent<RectTransform>();
            if (tParent != null)
            {
                this.position = new Vector3((tParent.rect.width - width) / 2, this.position.y, this.position.z);
            }
        }

        for (int i = 0; i < directChildern.Count; ++i)
        {
            directChildern[i].position = new Vector3(i * (dividerSize + itemWidth) + dividerSize, 0, 0);
            directChildern[i].width = this.itemWidth;
            directChildern[i].height = this.RectTrans.rect.height;
        }
    }
}
