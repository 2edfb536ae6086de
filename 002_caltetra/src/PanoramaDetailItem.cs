/*
 * One picture tile in a panorama detail list. SetData stores the picture, the panorama id and a
 * list-wide index, and loads the small preview and title. ToPlay and ToDetail branch on network
 * state: mobile data asks for confirmation before playing, and no network shows a toast. Pointer
 * hover raises the tile toward the viewer, enlarges it and fades in its frame and play button,
 * drawing it above its siblings while raised. The play button has its own smaller hover animation.
 */
using DG.Tweening;
using caltetra;
using UnityEngine;
using UnityEngine.UI;

public class PanoramaDetailItem : PageItem
{
    public Text mTitle;
    public GameObject playButton;
    public GameObject selectFrame;

    private SSPicture mPanoramaPicture;
    private int mPanoramaId;
    private int mIndex;

    private int mSiblingIndex;

    private Sequence hoverUpTween;
    private Sequence playButtonAnim;
    private Sequence detailButtonAnim;
    private Vector3 vectorScale = new Vector3(1.1f, 1.1f, 1.1f);
    
    void Start()
    {
        
    }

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
    /// Rewinds any raised tile or play button so it does not stay raised when the item is
    /// re-enabled.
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

    public void SetData(SSPicture picture, int panoramId, int index)
    {
        mPanoramaPicture = picture;
        mPanoramaId = panoramId;
        mIndex = index;

        ImageLoader.Load(mPanoramaPicture.sPreviewPicSmUrl).Into(GetComponent<Image>());
        mTitle.text = TextUtils.GetOneLine(mTitle, mPanoramaPicture.sName);
    }

    public void ToPlay()
    {
        if (mPanoramaPicture != null)
        {
            PlatformInterfaceManager.Instance.Protocol.panoramaDetailPlayButton(mPanoramaId);
            // The play-button click is reported before the network check, so it is counted even
            // when playback is blocked.
            if (NetWorkState.NetworkState() == NetWorkState.NetworkType.MOBILE)
            {
                NoticeCanvas.Instance.DialogHolder(GetComponent<Graphic>().canvas)
                    .SetTitle("流量提醒")
                    .SetMessage("正在使用数据流量，播放可能产生费用。")
                    .SetPositive("确定", () => { JumpUtil.Go2PanoramaPlay(mPanoramaId, mIndex); })
                    .Show();
            }
            else if (NetWorkState.NetworkState() == NetWorkState.NetworkType.NONE)
            {
                NoticeCanvas.Instance.ToastHolder().makeToast("无法连接网络，请检查网络情况。", 3, 3);
            }
            else
            {
                JumpUtil.Go2PanoramaPlay(mPanoramaId, mIndex);
            }
        }
    }

    public void ToDetail()
    {
        if (mPanoramaPicture != null)
        {
            if (NetWorkState.NetworkState() == NetWorkState.NetworkType.NONE)
            {
                NoticeCanvas.Instance.ToastHolder().makeToast("无法连接网络，请检查网络情况。", 3, 3);
            }
            else
            {
                // Opens a detail page by the picture's own id, not by the panorama id.
                JumpUtil.Go2PanoramaDetail(mPanoramaPicture.iId);
            }
        }
    }

    public void PointerEnter()
    {
        float hoverTime = 0.4f;
        if (hoverUpTween == null)
        {
            // The point 0.2 units along the tile's negative forward axis, converted into
            // parent-local space for DOLocalMove.
            Vector3 targetPos = transform.parent.InverseTransformPoint(transform.position + transform.forward * -0.2f);
            hoverUpTween = DOTween.Sequence();
            hoverUpTween.SetAutoKill(false);
            hoverUpTween.Append(transform.DOLocalMove(targetPos, hoverTime));
            hoverUpTween.Join(transform.DOScale(vectorScale, hoverTime));
            // The getter always returns 0, so the frame and play button fade from 0 to 1 together
            // over 0.4 s.
            hoverUpTween.Join(DOTween.To(() => { return 0f; }, a =>
            {
                selectFrame.GetComponent<CanvasGroup>().alpha = a;
                playButton.GetComponent<CanvasGroup>().alpha = a;
            }, 1, hoverTime));


            // When the backward play finishes, the tile returns to the sibling slot saved on
            // enter.
            hoverUpTween.OnStepComplete(() =>
            {
                if (hoverUpTween.IsBackwards())
                {
                    transform.SetSiblingIndex(mSiblingIndex);
                }
            });
        }

        // The slot is saved on every enter, before the tile moves to the end so it draws on top.
        // For example, a tile at slot 3 of 8 moves to slot 7 and returns to 3 after exiting.
        mSiblingIndex = transform.GetSiblingIndex();
        transform.SetAsLastSibling();
        hoverUpTween.PlayForward();
    }

    public void PointerExit()
    {
        hoverUpTween.PlayBackwards();
    }

    public void PlayButtonEnter()
    {
        if (playButtonAnim == null)
        {
            playButtonAnim = DOTween.Sequence();
            playButtonAnim.SetAutoKill(false);

            // The same 0.1-unit lift and 1.1 scale as the header's like icon, applied to the play
            // button over 0.2 s.
            Vector3 targetPos = playButton.transform.parent.InverseTransformPoint(
                playButton.transform.position + playButton.transform.forward * -0.1f);
            playButtonAnim.Append(playButton.transform.DOLocalMove(targetPos, 0.2f));
            playButtonAnim.Join(playButton.transform.DOScale(vectorScale, 0.2f));
        }

        playButtonAnim.PlayForward();
    }

    public void PlayButtonExit()
    {
        playButtonAnim.PlayBackwards();
    }
}
