/*
 * Drives one video tile: SetData binds a LocalVideo and loads its thumbnail and title, and ToPlay
 * reports the play to the platform before jumping to local playback. Hover calls build DOTween
 * sequences once, keep them alive with SetAutoKill(false), and play them forward on enter and
 * backward on exit. The tile sequence also moves the tile to the last sibling slot so it draws on
 * top, and its completion callback puts it back. OnDisable rewinds both sequences.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class LocalVideoItem : PageItem {
    private LocalVideo mVideoData;
    public Text mTitle;
    public GameObject playButton;
    public GameObject selectFrame;
    public GameObject topTitle;

    private Sequence hoverUpTween;
    private Sequence playButtonAnim;
    private Vector3 playButtonIdealLocalPosition;
    private Vector3 vectorScale = new Vector3(1.1f, 1.1f, 1.1f);

    /// <summary>
    /// The tile's slot before the hover raised it; -1 while it is not raised.
    /// </summary>
    private int mSiblingIndex = -1;

    // Use this for initialization
    void Start () {
		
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

    private void OnDisable()
    {
        // The sequences exist only after the first hover, so both are null-checked.
        if (hoverUpTween != null)
        {
            hoverUpTween.PlayBackwards();
        }
        if (playButtonAnim != null)
        {
            playButtonAnim.PlayBackwards();
        }
    }

    public void SetData(LocalVideo video)
    {
        mVideoData = video;

        // A null or empty mini thumbnail falls back to the thumb path.
        if (
            video.getMiniThumbData() == null ||
            string.Empty.Equals(video.getMiniThumbData()))
        {
            ImageLoader.Load(video.getThumbPath())
                .Into(GetComponent<Image>());
        }
        else 
        {
            ImageLoader.Load(video.getMiniThumbData())
                .Into(GetComponent<Image>());
        }
        mTitle.text = mVideoData.getDisplayName();
    }

    public void setTopTileActive()
    {
    }

    /// <summary>
    /// 到播放
    /// </summary>
    public void ToPlay() 
    {
        if (mVideoData != null) 
        {
            // Only positive ids send the three platform reports, tagged as a downloaded play;
            // every non-null entry still jumps to playback.
            if (mVideoData.videoId > 0)
            {
                PlatformInterfaceManager.Instance.Protocol.videoClick(mVideoData.videoId);
                PlatformInterfaceManager.Instance.Protocol.videoDownloadedPlay(mVideoData.videoId);
                PlatformInterfaceManager.Instance.Protocol.videoPlayButton(mVideoData.videoId, "download");
            }

            JumpUtil.Go2LocalPlay(mVideoData);
        }
    }

    public void PointerEnter()
    {
        float durationTime = 0.4f;
        if (hoverUpTween == null)
        {
            Vector3 idealLocalPosition;

            hoverUpTween = DOTween.Sequence();
            hoverUpTween.SetAutoKill(false);
            // The raised target is computed once, 0.2 units against the tile's forward, from where
            // the tile sits at its first hover.
            idealLocalPosition = gameObject.transform.parent.InverseTransformPoint(gameObject.transform.position + gameObject.transform.forward * -0.2f);
            hoverUpTween.Append(gameObject.transform.DOLocalMove(idealLocalPosition, durationTime));
            hoverUpTween.Join(gameObject.transform.DOScale(vectorScale, durationTime));
            hoverUpTween.Join(DOTween.To(() => 0f , (a) => { selectFrame.GetComponent<CanvasGroup>().alpha = a; playButton.GetComponent<CanvasGroup>().alpha = a; }, 1f, durationTime));
            // Fires at either end of the sequence; only the backward finish restores the saved
            // slot and clears it to -1.
            hoverUpTween.OnStepComplete(()=>{
                if (hoverUpTween.IsBackwards())
                {
                    transform.SetSiblingIndex(mSiblingIndex);
                    mSiblingIndex = -1;
                }
            });
        }
        // PlayForward continues from the current point, so re-entering during an exit reverses
        // smoothly.
        hoverUpTween.PlayForward();
        // Recorded before moving the tile last so the original slot can be restored when the hover
        // ends; a tile still raised from the last hover keeps the slot recorded then.
        if (mSiblingIndex < 0)
        {
            mSiblingIndex = gameObject.transform.GetSiblingIndex();
        }
        gameObject.transform.SetAsLastSibling();
    }

    public void PointerExit()
    {
        // Expects PointerEnter to have run; before that hoverUpTween is null and this throws.
        hoverUpTween.PlayBackwards();
    }

    public void PlayButtonEnter()
    {
        if (playButtonAnim == null)
        {
            playButtonAnim = DOTween.Sequence();
            playButtonAnim.SetAutoKill(false);
            Vector3 idealLocalPosition = playButton.transform.parent.InverseTransformPoint(playButton.transform.position + playButton.transform.forward * -0.1f);
            playButtonAnim.Append(playButton.transform.DOLocalMove(idealLocalPosition, 0.2f));
            playButtonAnim.Join(playButton.transform.DOScale(vectorScale, 0.2f));
        }
        playButtonAnim.PlayForward();
    }

    public void PlayButtonExit()
    {
        playButtonAnim.PlayBackwards();
    }

    /// <summary>
    /// Runs action after delay seconds; with a delay of 0 or less it runs on the first step, in the
    /// frame the coroutine starts.
    /// </summary>
    IEnumerator StartActionDelay(Action action, float delay)
    {
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }
        action();
    }
}
