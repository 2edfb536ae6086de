using System;
using DG.Tweening;
using caltetra;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tile for one video: loads its preview and name, lifts toward the viewer on hover, and on click
/// reports the click and opens the video's detail.
/// </summary>
public class VideoItem : PageItem
{
    public Text mTitle;
    public GameObject selectFrame;

    private VRVideo mVideo;
    private int mTopicId;
    private int mCateId;
    private Action mClickListener;
    private int mSiblingIndex;
    private Sequence hoverUpTween;
    private Vector3 vectorScale = new Vector3(1.1f, 1.1f, 1.1f);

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
    /// Reverses the hover so a tile hidden while lifted is not shown lifted again.
    /// </summary>
    private void OnDisable()
    {
        if (hoverUpTween != null)
        {
            hoverUpTween.PlayBackwards();
        }
    }

    public void SetData(VRVideo video)
    {
        mVideo = video;
        ImageLoader.Load(video.sPreviewPicSmUrl).Into(GetComponent<Image>());
        mTitle.text = TextUtils.GetOneLine(mTitle, video.sName);
    }

    /// <summary>
    /// The topic the tile is shown in; passed on to the detail panel.
    /// </summary>
    public void SetTopicId(int topicId)
    {
        mTopicId = topicId;
    }

    public void SetCateId(int cateId)
    {
        mCateId = cateId;
    }

    /// <summary>
    /// Runs on click, after the click report and before the jump.
    /// </summary>
    public void SetClickListener(Action listener)
    {
        mClickListener = listener;
    }

    public void ToDetail()
    {
        if (mVideo != null)
        {
            PlatformInterfaceManager.Instance.Protocol.videoClick(mVideo.iId);
            if (mClickListener != null)
            {
                mClickListener();
            }
            JumpUtil.Go2VideoDetail(mVideo, mTopicId);
        }
    }

    public void PointerEnter()
    {
        float duration = 0.4f;
        if (hoverUpTween == null)
        {
            // Built once with auto-kill off, so exit plays the same sequence backwards.
            Vector3 position = transform.parent.InverseTransformPoint(transform.position + transform.forward * -0.2f);
            hoverUpTween = DOTween.Sequence();
            hoverUpTween.SetAutoKill(false);
            hoverUpTween.Append(transform.DOLocalMove(position, duration));
            hoverUpTween.Join(transform.DOScale(vectorScale, duration));
            hoverUpTween.Join(DOTween.To(() => 0f, (a) => { selectFrame.GetComponent<CanvasGroup>().alpha = a; }, 1f, duration));
            hoverUpTween.OnStepComplete(() =>
            {
                if (hoverUpTween.IsBackwards())
                {
                    transform.SetSiblingIndex(mSiblingIndex);
                }
            });
        }
        // Drawn last while lifted; the old slot comes back after the reverse run.
        mSiblingIndex = transform.GetSiblingIndex();
        transform.SetAsLastSibling();
        hoverUpTween.PlayForward();
    }

    public void PointerExit()
    {
        if (hoverUpTween != null)
        {
            hoverUpTween.PlayBackwards();
        }
    }
}
