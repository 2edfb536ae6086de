/*
 * Displays one scenic-spot panorama as a selectable item. SetData loads its preview image into the
 * item's own Image and sets a one-line title. ToPlay and ToDetail check the network first: mobile
 * data asks for confirmation through a dialog, no network shows a toast, and otherwise they jump
 * to the target page. Pointer handlers build reusable DOTween sequences on first hover, then play
 * them forward on enter and backward on exit. Hovering lifts and enlarges the item, fades in its
 * frame and buttons, and moves it to the top sibling until the reverse finishes.
 */
using System;
using DG.Tweening;
using caltetra;
using UnityEngine;
using UnityEngine.UI;

public class PanoramaItem : PageItem
{
    public Text mTitle;
    public GameObject playButton;
    public GameObject detailButton;
    public GameObject selectFrame;

    /// <summary>
    /// Null until SetData; ToPlay and ToDetail do nothing while it is null.
    /// </summary>
    private ScenerySpotInfo mPanoramaInfo;
    private int mSiblingIndex;
    private Sequence hoverUpTween;
    private Sequence playButtonAnim;
    private Sequence detailButtonAnim;
    private Vector3 vectorScale = new Vector3(1.1f, 1.1f, 1.1f);

    public Action OnClick { get; set; }

    private void Start() { }

    public override void OnHide()
    {
        base.OnHide();
        mTitle.gameObject.SetActive(false);
    }

    public override void OnShow()
    {
        base.OnShow();
        mTitle.gameObject.SetActive(true);
    }

    /// <summary>
    /// Starts reversing the hover and play-button sequences when the item is disabled.
    /// </summary>
    private void OnDisable()
    {
        if (hoverUpTween != null)
        {
            hoverUpTween.PlayBackwards();
        }

        if (playButtonAnim != null)
        {
            playButtonAnim.PlayBackwards();
        }
    }

    public void SetData(ScenerySpotInfo panoramaInfo)
    {
        mPanoramaInfo = panoramaInfo;
        Logger.Log("VideoItem VideoItem SetData() mPanoramaInfo.sPreviewPicUrl = " + mPanoramaInfo.sPreviewPicUrl);
        ImageLoader.Load(mPanoramaInfo.sPreviewPicUrl).Into(GetComponent<Image>());
        mTitle.text = TextUtils.GetOneLine(mTitle, mPanoramaInfo.sName);
    }

    public void ToPlay()
    {
        if (mPanoramaInfo != null)
        {
            // Reported before the network check, so it is sent even when no playback follows.
            PlatformInterfaceManager.Instance.Protocol.panoramaDirectPlayButton(mPanoramaInfo.iId);
            if (NetWorkState.NetworkState() == NetWorkState.NetworkType.MOBILE)
            {
                // Passing this item's canvas makes the dialog disable that canvas's raycaster
                // while open; only the positive button is configured, so the negative keeps its
                // default label and has no callback.
                NoticeCanvas.Instance.DialogHolder(GetComponent<Graphic>().canvas)
                    .SetTitle("流量提醒")
                    .SetMessage("正在使用数据流量，播放可能产生费用。")
                    .SetPositive("确定",
                        () =>
                        {
                            JumpUtil.Go2PanoramaPlay(mPanoramaInfo.iId, 0);
                        })
                    .Show();
            }
            else if (NetWorkState.NetworkState() == NetWorkState.NetworkType.NONE)
            {
                NoticeCanvas.Instance.ToastHolder().makeToast("无法连接网络，请检查网络情况。", 3f, 3f);
            }
            else
            {
                JumpUtil.Go2PanoramaPlay(mPanoramaInfo.iId, 0);
            }
        }
    }

    public void ToDetail()
    {
        if (mPanoramaInfo != null)
        {
            if (NetWorkState.NetworkState() == NetWorkState.NetworkType.NONE)
            {
                NoticeCanvas.Instance.ToastHolder().makeToast("无法连接网络，请检查网络情况。", 3f, 3f);
                return;
            }
            // Reached only with a network; the jump happens first, then OnClick, then the click
            // report.
            JumpUtil.Go2PanoramaDetail(mPanoramaInfo.iId);
            if (OnClick != null)
            {
                OnClick();
            }
            PlatformInterfaceManager.Instance.Protocol.sceneryClick(mPanoramaInfo.iId);
        }
    }

    public void PointerEnter()
    {
        float duration = 0.4f;
        if (hoverUpTween == null)
        {
            // The target is 0.2 world units against the item's forward direction, converted to
            // parent space because DOLocalMove takes local coordinates; it is computed only once,
            // from the position at first hover.
            Vector3 position = transform.parent.InverseTransformPoint(transform.position + transform.forward * -0.2f);
            hoverUpTween = DOTween.Sequence();
            // Keeping the sequence alive lets the same tween play forward and backward on every
            // hover.
            hoverUpTween.SetAutoKill(false);
            hoverUpTween.Append(transform.DOLocalMove(position, duration));
            hoverUpTween.Join(transform.DOScale(vectorScale, duration));
            // A single 0 to 1 tween drives the alpha of all three CanvasGroups together.
            hoverUpTween.Join(DOTween.To(() => { return 0f; }, (a) =>
            {
                selectFrame.GetComponent<CanvasGroup>().alpha = a;
                playButton.GetComponent<CanvasGroup>().alpha = a;
                detailButton.GetComponent<CanvasGroup>().alpha = a;
            }, 1f, duration));
            // Fires at both ends; only when the reverse finishes is the old sibling index
            // restored, so the item stays drawn on top while it shrinks back.
            hoverUpTween.OnStepComplete(() =>
            {
                if (hoverUpTween.IsBackwards())
                {
                    transform.SetSiblingIndex(mSiblingIndex);
                }
            });
        }
        // Saved on every enter, before moving to last, so the reverse returns the item to its
        // current slot.
        mSiblingIndex = transform.GetSiblingIndex();
        transform.SetAsLastSibling();
        hoverUpTween.PlayForward();
    }

    public void PointerExit()
    {
        // Must follow PointerEnter, which creates hoverUpTween.
        hoverUpTween.PlayBackwards();
    }

    public void PlayButtonEnter()
    {
        if (playButtonAnim == null)
        {
            playButtonAnim = DOTween.Sequence();
            playButtonAnim.SetAutoKill(false);
            // Same lift as the item hover but smaller: 0.1 units over 0.2 seconds.
            Vector3 positionPlayButton = playButton.transform.parent.InverseTransformPoint(playButton.transform.position + playButton.transform.forward * -0.1f);
            playButtonAnim.Append(playButton.transform.DOLocalMove(positionPlayButton, 0.2f));
            playButtonAnim.Join(playButton.transform.DOScale(vectorScale, 0.2f));
        }
        playButtonAnim.PlayForward();
    }

    public void PlayButtonExit()
    {
        playButtonAnim.PlayBackwards();
    }

    public void DetailButtonEnter()
    {
        if (detailButtonAnim == null)
        {
            detailButtonAnim = DOTween.Sequence();
            detailButtonAnim.SetAutoKill(false);
            Vector3 positionDetailButton = detailButton.transform.parent.InverseTransformPoint(detailButton.transform.position + detailButton.transform.forward * -0.1f);
            detailButtonAnim.Append(detailButton.transform.DOLocalMove(positionDetailButton, 0.2f));
            detailButtonAnim.Join(detailButton.transform.DOScale(vectorScale, 0.2f));
        }
        detailButtonAnim.PlayForward();
    }

    public void DetailButtonExit()
    {
        detailButtonAnim.PlayBackwards();
    }
}
