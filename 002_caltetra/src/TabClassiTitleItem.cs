/*
 * Text-only tab item: on hover its child text slides to local z -60 and back, and on click it asks
 * the parent layout to select it. Selection switches the text between the highlight and normal
 * colours and turns off gaze pressing for the selected item.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent (typeof(Image))]
public class TabClassiTitleItem : TabItem {
    Text childText;
    public Color highlightColor;
    public Color normalColor;

    /// <summary>
    /// The text is looked up in Awake so that SetTitle works even before Start runs.
    /// </summary>
    protected override void Awake() {
        childText = GetComponentInChildren<Text>();
    }
    protected override void Start()
    {
        base.Start();
    }

    public void SetTitle(string title)
    {
        childText.text = title;
    }

    public override void OnPointerEnter()
    {
        childText.transform.DOLocalMoveZ (-60f, 0.2f);
    }

    public override void OnPointerExit()
    {
        childText.transform.DOLocalMoveZ (0, 0.2f) ;
    }

    public override void OnClick()
    {
        Parent.SetSelect(this);
    }

    public override void SetSelected(bool select)
    {
        childText.color = select ? highlightColor : normalColor;
        GazeDisable(select);
    }
    public void GazeDisable(bool select) {
        if (select) {
            this.gameObject.GetComponent<GazeResponder>().SetPressEnable(false);
        } else {
            this.gameObject.GetComponent<GazeResponder>().SetPressEnable(true);
        }
    }
}
