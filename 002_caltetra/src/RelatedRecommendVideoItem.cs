/*
 * Handles one recommended-video tile. SetData fills its preview image and title. Hovering plays a
 * reusable tween that lifts the tile toward the viewer, enlarges it and fades in a frame. A play
 * click switches the player to the stored video. Tiles whose title is still empty ignore hover.
 */
using caltetra;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

class RelatedRecommendVideoItem : MonoBehaviour
{
    public GameObject selectFrame;
    public GameObject playButton;
    public Text mTitle;
    private Vector3 vectorScale = new Vector3 (1.1f, 1.1f, 1.1f);
    private int mSiblingIndex;
    private Sequence hoverUpTween;
    private VRVideo mVideoPreviewData;

    public void SetData (VRVideo video)
    {
        playButton.transform.localEulerAngles = Vector3.zero;
        mTitle.transform.localEulerAngles = Vector3.zero;

        mVideoPreviewData = video;
        ImageLoader.Load (video.sPreviewPicSmUrl).Into (GetComponent<Image> ());
        DoOnMainThread.Enqueue (() => {
            mTitle.text = TextUtils.GetOneLine (mTitle, video.sName);
        });
    }

    public void PointerEnter ()
    {
        Logger.Log ("PointerEnter");
        if (mTitle.text == string.Empty) {
            Logger.Log ("The item's tittle is null");
            return;
        }
        float duraTime = 0.4f;
        playButton.SetActive (true);
        if (hoverUpTween == null) {
            // The tween is built once and kept alive with SetAutoKill(false), so enter and exit
            // can replay it forward and backward. Its target is 0.1 units against the tile's
            // forward direction, converted into the parent's local space for DOLocalMove.
            Vector3 moveLocalPos = transform.parent.InverseTransformPoint (transform.position + transform.forward * -0.1f);
            hoverUpTween = DOTween.Sequence ();
            hoverUpTween.SetAutoKill (false);
            hoverUpTween.Append (transform.DOLocalMove (moveLocalPos, duraTime));
            hoverUpTween.Join (transform.DOScale (vectorScale, duraTime));
            hoverUpTween.Join (DOTween.To (() =>  0f, (a) =>  {
                selectFrame.GetComponent<CanvasGroup> ().alpha = a;
            }, 1f, duraTime));

            // The original sibling index is restored only when the backward run finishes, so the
            // tile keeps drawing over its neighbours while it shrinks.
            hoverUpTween.OnStepComplete (() =>  {
                if (hoverUpTween.IsBackwards ()) {
                    transform.SetSiblingIndex (mSiblingIndex);
                }
            });
        }
        // The index is saved before the tile moves to last sibling, which draws it on top of its
        // siblings.
        mSiblingIndex = transform.GetSiblingIndex ();
        transform.SetAsLastSibling ();
        hoverUpTween.PlayForward ();
    }

    public void PointerExit ()
    {
        Logger.Log ("PointerExit");
        if (mTitle.text == string.Empty) {
            Logger.Log ("The item's tittle is null");
            return;
        }
        playButton.SetActive (false);
        hoverUpTween.PlayBackwards ();
    }

    public void OnPointerClickForPlayBtn ()
    {
        if (mVideoPreviewData != null) {
            VRVideoPlayerPanel.Instance.UpdateMoreVideoSprite (false);
            VRVideoPlayerPanel.Instance.switchVideoPlay (mVideoPreviewData);
        }
    }

    void OnDisable ()
    {
        playButton.SetActive (false);
        if (hoverUpTween != null) {
            hoverUpTween.PlayBackwards ();
        }
    }
}
