/*
 * Runs a Unity control panel for a video player: title, progress slider, play button, volume,
 * quality and local play-type buttons, a like button and a related-videos ("more video") popup.
 * RefreshPanelContent records the current video id and sets each button from the media item's
 * sources and flags. It then asks for related videos by subscribing OnRelatedRecommendItemsLoaded
 * to the recommend-data event and calling getVRVideoDetail. That handler accepts only a reply for
 * the current id, fills the related panel, unsubscribes itself and clears mShouldRefresh. Opening
 * the quality or volume popup closes the related panel. Destroy removes the listener; it is a
 * plain method rather than Unity's OnDestroy, so the owner has to call it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using caltetra;
using Newtonsoft.Json;
using DG.Tweening;


public class PanelContent : MonoBehaviour
{
    public GameObject mPanelQualityList;
    public GameObject mPanelTypeList;
    public GameObject mPanelVolumeSlider;
    public GameObject mPanelRelatedRecommend;
    public Text mVideoName;
    public Text mProgressTime;
    public Slider mSliderProgress;
    public GameObject mLikeButton;
    public GameObject mVolumeButton;
    public GameObject mCurrentQualityBtn;
    public Image mPlayButton;
    public GameObject mCurLocalPlayTypeBtn;
    public GameObject mMoreVideo;

    public Sprite mPauseSprite;
    public Sprite mPlaySprite;
    public Sprite mVolumeMuteSprite;
    public Sprite mVolumeSprite;
    public Sprite mMoreVideoSelectedSprite;
    public Sprite mMoreVideoSprite;

    /// <summary>
    /// Fetched from this same GameObject in RefreshPanelContent, and only for media that supports
    /// like and favorite.
    /// </summary>
    private VRPlayerVideoLike mVRVideoLike;
    /// <summary>
    /// Built on the first hover. Auto-kill is off so the same sequence can be played forward and
    /// backwards any number of times.
    /// </summary>
    private Sequence mPlayButtonHoverAnim;
    /// <summary>
    /// Zero means no video. Requests, recommend reports and the related panel's opening are all
    /// skipped while it is zero.
    /// </summary>
    private int mCurrentVideoId;
    /// <summary>
    /// Stays true until a related list for the current video has been delivered.
    /// RefreshPanelContent sets it back to true for each new video.
    /// </summary>
    private bool mShouldRefresh = true;

    /**
    * 相关推荐视频数据加载完成
    */
    public void OnRelatedRecommendItemsLoaded(params object[] args)
    {
        // The handler only enqueues; the UI work runs when DoOnMainThread drains its queue.
        // args[0] must be the int video id and args[1] a List<VRVideo>, or the casts throw.
        DoOnMainThread.Enqueue(() =>
        {
            Logger.Log("<playerpanel>PanelContent OnRelatedRecommendItemsLoaded");
            int videoId = (int)args[0];
            List<VRVideo> recommendationList = (List<VRVideo>)args[1];
            // A reply for a video that is no longer the current one is dropped; the listener stays
            // for the current video's own reply.
            if (videoId != mCurrentVideoId)
            {
                return;
            }

            Logger.Log("<playerpanel>PanelContent PanelContent Count = " + recommendationList.Count + "; name = " + (recommendationList.Count > 0 ? recommendationList[0].sName : ""));

            // This early return comes before the listener is removed and mShouldRefresh is
            // cleared. The subscription therefore stays, and the next click on the more button
            // requests again.
            if (mPanelRelatedRecommend == null)
            {
                Logger.Log("<playerpanel>mPanelRelatedRecommend is null");
                return;
            }

            // 没有相关的视频
            if (recommendationList.Count > 0)
            {
                // The more button shows only when the list is non-empty; RefreshPanelContent hid
                // it while the request was pending.
                mMoreVideo.SetActive(true);
            }
            else
            {
                mMoreVideo.SetActive(false);
            }

            // An empty list is passed on as well, so the panel is rebuilt even when there is
            // nothing to recommend.
            mPanelRelatedRecommend.GetComponent<PanelRelatedRecommend>().InitMediaData(recommendationList);

            // The listener is one-shot. It is removed after the current video's delivery, and the
            // flag is cleared so that later clicks reuse the list instead of fetching again.
            EventManager.Remove(EventType.OnVideoRecommendDataLoaded, OnRelatedRecommendItemsLoaded);
            mShouldRefresh = false;
        });
    }

    public void OnPointerEnterForPlayBtn()
    {
        if (mPlayButtonHoverAnim == null)
        {
            mPlayButtonHoverAnim = DOTween.Sequence();
            mPlayButtonHoverAnim.SetAutoKill(false);

            // Target is 0.1 world units along the button's negative forward axis, converted into
            // the parent's local space because DOLocalMove works in local coordinates.
            Vector3 localMovePoint = mPlayButton.transform.parent.InverseTransformPoint(mPlayButton.transform.position + (mPlayButton.transform.forward * -0.1f));
            mPlayButtonHoverAnim.Append(ShortcutExtensions.DOLocalMove(mPlayButton.transform, localMovePoint, 0.2f,false));
            // Join runs the 1.1x scale in parallel with the move, so both finish together after
            // 0.2 seconds.
            mPlayButtonHoverAnim.Join(ShortcutExtensions.DOScale(mPlayButton.transform, Vector3.one * 1.1f, 0.2f));
        }

        // The sequence plays forward from wherever it stands, so a quick exit and re-enter turns
        // it around mid-way instead of restarting it.
        mPlayButtonHoverAnim.PlayForward();

    }

    public void OnPointerExitForPlayBtn()
    {
        // Depends on an enter having happened first, because the sequence is only created in
        // OnPointerEnterForPlayBtn.
        mPlayButtonHoverAnim.PlayBackwards();
    }

    /*
     * 点击暂停和播放
     */
    public void OnPointerClickForPlayBtn()
    {
        VRVideoPlayerPanel.Instance.PlayVideo();
    }

    /*
     * 点击清晰度或码率按钮
     */
    public void OnPointerClickForCurQualityBtn()
    {
        if (mPanelQualityList != null)
        {
            bool isActive = mPanelQualityList.activeSelf;
            mPanelQualityList.SetActive(!isActive);
        }

        if (mPanelQualityList.activeSelf)
        {
            // The current quality is read back from the button's own label, which
            // RefreshPanelContent and UpdateCurQualityBtn write.
            string quality = mCurrentQualityBtn.GetComponentInChildren<Text>().text;
            mPanelQualityList.GetComponent<PanelQualityList>().UpdateQualityPanel(quality);
            mPanelQualityList.GetComponent<PanelQualityList>().ShowQualityList();
            // 当播放器相关视频是激活状态的时候, 隐藏
            HideMoreVideoPanel();
        }
    }

    /*
     * 光标离开当前清晰度码率按钮
     */
    public void OnPointerExitForCurQualityBtn()
    {
        if(mPanelQualityList.activeSelf)
        {
            // Hiding is left to the list's own delayed call rather than done here.
            mPanelQualityList.GetComponent<PanelQualityList>().HideQualityListDelayed();
        }
    }

    /*
     * 点击音量按钮,显示当前音量的slider
     */
    public void OnPointerClickForVolumeBtn()
    {
        if (mPanelVolumeSlider != null)
        {
            bool isActive = mPanelVolumeSlider.activeSelf;

            mPanelVolumeSlider.SetActive(!isActive);
            if (mPanelVolumeSlider.activeSelf)
            {
                // The slider is reloaded from the player's volume each time it opens, so it never
                // shows a stale value.
                mPanelVolumeSlider.GetComponent<Slider>().value = VRVideoPlayerPanel.Instance.GetPlayerVolume();
                // 当播放器相关视频是激活状态的时候, 隐藏
                HideMoreVideoPanel();
            }
                
        }
    }

    /*
     * 光标离开音量控制按钮
     */
    public void OnPointerExitForVolumeBtn()
    {
        if (mPanelVolumeSlider.activeSelf)
        {
            mPanelVolumeSlider.GetComponent<PanelVolumeSlider>().HideVolumeSliderDelayed();
        }
    }

    public void OnPointerClickForCurPlayTypeBtn()
    {
        bool isActive = mPanelTypeList.activeSelf;
        mPanelTypeList.SetActive(!isActive);
    }

    public void OnPointerExitForCurPlayTypeBtn()
    {
        if (mPanelTypeList.activeSelf)
        {
            // Like the other popups, the type list hides itself on a delay instead of at once.
            mPanelTypeList.GetComponent<PanelVideoTypeSwitch>().HideTypeListPanelDelayed();
        }
    }

    /*
         * 光标离开更多视频按钮
         */
    public void OnPointerExitForMoreVideo()
    {
        if (mPanelRelatedRecommend.activeSelf)
        {
            mPanelRelatedRecommend.GetComponent<PanelRelatedRecommend>().HideRelatedRecommendPanelDelayed();
        }
    }


    public void OnPointerClickForMoreVideo()
    {
        // A list already delivered for this video is reused. Otherwise the request is sent again,
        // for example after an earlier offline attempt.
        if (mShouldRefresh)
        {
            RefreshRelatedPanel();
        }

        // isActive holds the new state after the toggle, and it drives both the sprite and the
        // report.
        bool isActive = !mPanelRelatedRecommend.activeSelf;
        mPanelRelatedRecommend.SetActive(isActive);

        if (isActive)
        {
            mMoreVideo.GetComponent<Image>().sprite = mMoreVideoSelectedSprite;

        }
        else
        {
            mMoreVideo.GetComponent<Image>().sprite = mMoreVideoSprite;
        }

        // 上报相关视频列表显示
        if (isActive && mCurrentVideoId != 0)
        {
            VideoPlayerUtils.ReportVideoCommendListShow(mCurrentVideoId, -1, "vr_player");
        }
    }

    private void HideMoreVideoPanel()
    {
        // Does nothing when the panel is already closed, so the button's sprite is left as it is.
        bool isActive = mPanelRelatedRecommend.activeSelf;

        if (isActive)
        {
            mPanelRelatedRecommend.SetActive(false);
            mMoreVideo.GetComponent<Image>().sprite = mMoreVideoSprite;
        }
    }

    private void RefreshRelatedPanel()
    {
        NetworkReachability networkReachability = Application.internetReachability;

        // When offline only a toast is shown: no listener is added and mShouldRefresh stays true,
        // so the next click tries again.
        if (networkReachability == NetworkReachability.NotReachable)
        {
            Logger.Log("<PlayerPanel>OnPointerClickForMoreVideo NetworkReachability.NotReachable");
            VRVideoPlayerPanel.Instance.ShowToast("无法连接网络，请检查网络情况。");
        }
        else
        {
            Logger.Log("<PlayerPanel>OnPointerClickForMoreVideo getVRVideoDetail mCurrentVideoId：" + mCurrentVideoId);

            if (mCurrentVideoId != 0)
            {
                // Listening starts before the request so that a reply arriving quickly is not
                // missed. A zero id sends nothing.
                EventManager.Listen(EventType.OnVideoRecommendDataLoaded, OnRelatedRecommendItemsLoaded);
                PlatformInterfaceManager.Instance.Protocol.getVRVideoDetail(mCurrentVideoId);
            }
        }
    }

    /// <summary>
    /// Unlike the click handler this always opens the panel rather than toggling it, and it does
    /// nothing while no video id is set.
    /// </summary>
    public void ShowRelatedPanel()
    {
        if(mCurrentVideoId != 0)
        {
            if(mShouldRefresh)
            {
                RefreshRelatedPanel();
            }

            mPanelRelatedRecommend.SetActive(true);
            mMoreVideo.GetComponent<Image>().sprite = mMoreVideoSelectedSprite;

            VideoPlayerUtils.ReportVideoCommendListShow(mCurrentVideoId, -1, "vr_player");
        }
    }

    public void UpdateMoreVideoSprite(bool isRelatedCommentPanelActive)
    {
        // Only the false branch also closes the panel; true just changes the icon.
        if(isRelatedCommentPanelActive)
        {
            mMoreVideo.GetComponent<Image>().sprite = mMoreVideoSelectedSprite;
        }
        else
        {
            mMoreVideo.GetComponent<Image>().sprite = mMoreVideoSprite;
            mPanelRelatedRecommend.SetActive(false);
        }
    }

    public void OnPointerUpForProgressSlider()
    {
        Logger.Log("<playerpanel>OnPoniterUpForProgressSlider:" + mSliderProgress.value);
        // The position is sent only on pointer release, so dragging the slider does not seek on
        // every change.
        VRVideoPlayerPanel.Instance.updateProgressValue(mSliderProgress.value);
    }

    public void UpdateCurQualityBtn(string quality)
    {
        // Passing true lets GetComponentInChildren find the label even while it is inactive.
        // UpdateCurPlayTypeBtn below omits it and so finds only active children.
        mCurrentQualityBtn.GetComponentInChildren<Text>(true).text = quality;
    }

    public void UpdateCurPlayTypeBtn(string typeText)
    {
        mCurLocalPlayTypeBtn.GetComponentInChildren<Text>().text = typeText;
    }


    /*
     * 根据音量规范化音量控制按钮的图形
     */
    public void UpdateVolumeSprite(float volume)
    {
        Sprite volumeButtonSprite = mVolumeButton.GetComponent<Image>().sprite;

        // The sprite is written only when it has to change. A negative volume matches neither
        // branch and leaves the icon as it is.
        if (volume == 0 && volumeButtonSprite != mVolumeMuteSprite)
        {
            mVolumeButton.GetComponent<Image>().sprite = mVolumeMuteSprite;
        }
        else if (volume > 0 && volumeButtonSprite != mVolumeSprite)
        {
            mVolumeButton.GetComponent<Image>().sprite = mVolumeSprite;
        }
    }

    public void UpdateSliderProgressPosition(long position, long duration)
    {
        mProgressTime.text = VideoPlayerUtils.FormatMediaTime(position, duration);
        // The raw position is the slider value, so it must be in the same units as the maxValue
        // given to InitSlider.
        mSliderProgress.value = position;
    }


    public void RefreshPanelContent(VideoMediaItem media)
    {
        Logger.Log("<PanelContent> refreshPanelContent");

        // Set first, so any reply still pending for the previous video is dropped by
        // OnRelatedRecommendItemsLoaded.
        mCurrentVideoId = media.getVideoId();

        mVideoName.text = TextUtils.GetOneLine(mVideoName, media.getTitle());

        // Only a local video shows the play type button, turned on below; the more video button
        // shows again when this video's related list arrives.
        mCurLocalPlayTypeBtn.SetActive(false);
        mMoreVideo.SetActive(false);

        //在线视频初始化喜欢按钮
        if (media.isIsLikeAndFavoriteSupported())
        {
            mLikeButton.SetActive(true);
            // Requires a VRPlayerVideoLike component on the same GameObject as this panel.
            mVRVideoLike = gameObject.GetComponent<VRPlayerVideoLike>();
            mVRVideoLike.SetVideoId(media.getVideoId());
            mVRVideoLike.Refresh();
        }
        else
        {
            mLikeButton.SetActive(false);

            //本地视频
            if (VideoPlayerUtils.IsLocalVideo(media.mCurPlayUrl))
            {
                mMoreVideo.SetActive(false);
                mCurLocalPlayTypeBtn.SetActive(true);

                string videoType = VideoPlayerUtils.GetVideoTypeNameByType(media.getType());

                mCurLocalPlayTypeBtn.GetComponentInChildren<Text>(true).text = videoType;

                Logger.Log("<playerpanel>UpdateVideoTypeListPanel:" + videoType);

                // 更新类型显示列表
                mPanelTypeList.GetComponent<PanelVideoTypeSwitch>().UpdateVideoTypeListPanel(videoType);
            }
        }


        // 设置清晰度或码率按钮
        int qualityNum = media.getSources().Count;
        string currentQuality = media.getQualityByUrl(media.getCurPlayUrl());

        Logger.Log("<playerpanel>refreshPanelContent qualityNum:" + qualityNum + " currentQuality:" + currentQuality);


        // Cases: 0 sources hides the button. 1 source labelled "默认" hides it too. 1 source with
        // another label shows it with raycastTarget off, so it cannot be clicked. 2 or more
        // sources show a clickable button and build the list.
        if (qualityNum <= 1)
        {
            if (qualityNum == 0 || (qualityNum == 1 && currentQuality == "默认"))
            {
                // The hidden quality button frees its slot, so the like button moves into it.
                TranslateLikeBtnPosition(true);

                mCurrentQualityBtn.SetActive(false);
            }
            else
            {
                TranslateLikeBtnPosition(false);

                mCurrentQualityBtn.SetActive(true);
                mCurrentQualityBtn.GetComponentInChildren<Text>(true).text = currentQuality;
                mCurrentQualityBtn.GetComponent<Image>().raycastTarget = false;
            }

            mPanelQualityList.GetComponent<PanelQualityList>().HideQualityListNow();

        }
        else
        {
            TranslateLikeBtnPosition(false);

            mCurrentQualityBtn.SetActive(true);
            mCurrentQualityBtn.GetComponent<Image>().raycastTarget = true;
            mCurrentQualityBtn.GetComponentInChildren<Text>(true).text = currentQuality;


            //初始化清晰度list
            mPanelQualityList.GetComponent<PanelQualityList>().InitQualityItemList(media);
        }


        // Reset before the request so that, if the request cannot be sent, a later click on the
        // more button retries.
        mShouldRefresh = true;

        // 刷新相关推荐
        RefreshRelatedPanel();
    }

    /*
     * 由于节目单vrvideo 没有相关属性,所以需要重置前面的设置
     */ 
    public void initPanelContent(VRVideo video)
    {
        // Sets only the id, the name and a quality reset. No related request is sent here, and
        // mShouldRefresh is left as it was.
        mCurrentVideoId = video.iId;
        mVideoName.text = TextUtils.GetOneLine(mVideoName, video.sName);
        //清晰度或码率
        mPanelQualityList.GetComponent<PanelQualityList>().ResetQualityPanel();
    }


    /*
     * 根据清晰度按钮是否占用空间,平移 喜欢按钮
     */
    private void TranslateLikeBtnPosition(bool shouldTranslate)
    {
        //如本身没有这个按钮就直接返回
        if (!mLikeButton.activeSelf)
        {
            return;
        }

        // World-space positions are used. Only x changes; y and z are copied from the like button
        // itself.
        Vector3 likeBtnPos;
        likeBtnPos = new Vector3();

        likeBtnPos.y = mLikeButton.transform.position.y;
        likeBtnPos.z = mLikeButton.transform.position.z;

        if (shouldTranslate)
        {
            likeBtnPos.x = mCurrentQualityBtn.transform.position.x;
        }
        else
        {

            float deltaX = mCurrentQualityBtn.transform.position.x - mVolumeButton.transform.position.x;
            // Places the like button one step past the quality button, using the volume-to-quality
            // spacing. Example: volume at x=1 and quality at x=2 give deltaX 1, so the like button
            // lands at x=3.
            likeBtnPos.x = mCurrentQualityBtn.transform.position.x + deltaX;
        }

        mLikeButton.transform.position = likeBtnPos;
    }

    /*
     * 初始化控制面板的进度条
     */
    public void InitSlider(float value, float max)
    {
        // Sets the progress slider's range, while the first argument goes to the volume icon.
        mSliderProgress.maxValue = max;

        UpdateVolume(value);
    }

    public void UpdateVolume(float value)
    {
        // Unlike UpdateVolumeSprite this always writes the sprite: exactly 0 shows mute, and any
        // other value, negative included, shows the normal icon.
        if (value == 0)
        {
            mVolumeButton.GetComponent<Image>().sprite = mVolumeMuteSprite;
        }
        else
        {
            mVolumeButton.GetComponent<Image>().sprite = mVolumeSprite;
        }

    }


    public void UpdatePlayBtnSprite(bool isPlaying)
    {
        Logger.Log("<PlayerPanel>PanelContent updatePlayBtnSprite isPlaying:" + isPlaying);
        if (isPlaying)
        {
            mPlayButton.GetComponent<Image>().sprite = mPauseSprite;
        }
        else
        {
            mPlayButton.GetComponent<Image>().sprite = mPlaySprite;
        }

    }

    /// <summary>
    /// Closes the quality, volume and related popups, but leaves the play-type list as it is.
    /// </summary>
    public void HidePopPanel()
    {
        mPanelQualityList.SetActive(false);
        mPanelVolumeSlider.SetActive(false);

        mPanelRelatedRecommend.SetActive(false);
        mMoreVideo.GetComponent<Image>().sprite = mMoreVideoSprite;
    }

    public void HideRelatedRecommendPanel()
    {
        mPanelRelatedRecommend.SetActive(false);
        mMoreVideo.GetComponent<Image>().sprite = mMoreVideoSprite;
    }

    /// <summary>
    /// Changes the id without resetting mShouldRefresh. A reply still pending for the old id will
    /// then be dropped.
    /// </summary>
    public void SetCurVideoId(int id)
    {
        mCurrentVideoId = id;
    }

    public void Destroy()
    {
        Logger.Log("<PlayerPanel> Destroy");
        // Removes the one-shot listener in case a related request is still pending when the panel
        // goes away.
        EventManager.Remove(EventType.OnVideoRecommendDataLoaded, OnRelatedRecommendItemsLoaded);
    }
}
