/*
 * Main tab button that moves toward the viewer and fades its title in on pointer enter, reverses
 * both on exit, and asks its parent layout to select it on click. Selection swaps the icon sprite
 * and turns off gaze pressing for the selected tab, so it cannot be pressed again.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;

/// <summary>
/// Tab 子控件
/// </summary>
[RequireComponent (typeof(Image))]
public class MainTabItem : TabItem
{
    public Sprite SelectImage;
    public Sprite UnSelectImage;
    public Image icon;
    public Text title;

    private Vector3 idealLocalPosition;
    private Vector3 hoverUpLocalPosition;
    private Sequence hoverUpTween;
    private Sequence hoverDownTween;

    private GameObject[] gbs;
    private Color tab2Color;
    protected override void Start()
    {
        base.Start();
        icon = transform.GetChild(0).gameObject.GetComponent<Image>();
    }
    public override void OnPointerEnter()
    {
        // The rest and raised positions are captured only when no lowering tween is running.
        // Otherwise the lowering is killed and the stored positions are reused, so an interrupted
        // hover never records a half-lowered spot as the rest position.
        if (hoverDownTween == null || hoverDownTween.IsComplete()) {
            idealLocalPosition = transform.localPosition;
            // The raised spot is 0.15 units against the tab's forward axis, converted into the
            // parent's local space because DOLocalMove works in local coordinates.
            hoverUpLocalPosition = transform.parent.InverseTransformPoint (transform.position + transform.forward * -0.15f);
        } else {
            hoverDownTween.Kill ();
        }
        title.gameObject.SetActive (true);
        hoverUpTween = DOTween.Sequence();
        hoverUpTween.Append(transform.DOLocalMove (hoverUpLocalPosition, 0.2f))
            .Join (title.DOFade (1, 0.2f));
    }

    public override void OnPointerExit()
    {
        if (hoverUpTween != null && !hoverUpTween.IsComplete())
            hoverUpTween.Kill ();
        hoverDownTween = DOTween.Sequence ();
        hoverDownTween.Append(transform.DOLocalMove (idealLocalPosition, 0.2f))
            .Join (title.DOFade (0, 0.2f))
            .OnComplete(() => {
                // The title object is disabled only once the fade-out has finished.
                title.gameObject.SetActive(false);
            });
    }

    public override void OnClick()
    {
        Parent.SetSelect(this);
    }

    public override void SetSelected(bool select)
    {
        if (select)
        {
            transform.GetChild(0).gameObject.GetComponent<Image>().sprite = SelectImage;
        }
        else
        {
            transform.GetChild(0).gameObject.GetComponent<Image>().sprite = UnSelectImage;
        }
        GazeDisable(select);
    }
    public void GazeDisable(bool select) {
        if (select) {
            this.gameObject.GetComponent<GazeResponder>().SetPressEnable(false);
        } else {
            this.gameObject.GetComponent<GazeResponder>().SetPressEnable(true);
        }
    }

    public void SetPositionAndRefresh (UnityEngine.Vector3 pos) {
        position.x = pos.x;
        position.y = pos.y;
        position.z = pos.z;
        Relayout();
    }
}
