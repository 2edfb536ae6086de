/*
 * Drives the in-VR video playback panel by turning the events of an AndroidVideoPlayer into UI
 * changes. It creates the player, registers itself as the player's listener, and queues any
 * callback work that touches Unity objects through DoOnMainThread; OnPositionUpdate only sets
 * fields that Update reads later. Update checks the input keys on every frame, and every fifth
 * frame it samples head pitch, network changes, the volume icon and the progress text. Play,
 * resume, seek and quality switches go through CheckNetwork. On mobile data without consent,
 * CheckNetwork shows a dialog that holds a PendingEvent and replays it when the user accepts. The
 * panel, its content, the volume slider and the quality list are shown and hidden with reusable
 * DOTween sequences and with hide timers that restart on each call.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Fenrelor;

/// <summary>
/// Awake stores this component in a static field, and it receives the player's callbacks as
/// VideoPlayer.IEventListener. The network flags, the play flags and the stored media item are
/// shared by the callbacks, Update and the pointer handlers.
/// </summary>
public class VideoPlayerPanel : MonoBehaviour, VideoPlayer.IEventListener
{
    private const bool DEBUG_IN_PC = false;

    /// <summary>
    /// The dialog, the toast and the loading indicator all get this distance, so they appear the
    /// same distance along the camera's flattened forward.
    /// </summary>
    private const float NOTICE_DISTANCE = 1.8f;

    /// <summary>
    /// Used for media of type 0. OnPrepared keeps its z scale and sets its x scale from the video's
    /// aspect ratio.
    /// </summary>
    public GameObject mCinemaView;

    /// <summary>
    /// Whether this object is active decides whether the panel follows the head in OnNewPoses, how
    /// Menu and Enter act in HandleKeyEvent, and what a head-pitch change does in Update.
    /// </summary>
    public GameObject mPanelController;

    /// <summary>
    /// Toggles the content area. Its sprite switches between the show and hide sprites when the
    /// content fade finishes.
    /// </summary>
    public GameObject mPannelTrigger;
    public GameObject mBackButton;
    public Sprite mPanelTriggerShowSprite;
    public Sprite mPanelTriggerHideSprite;

    /// <summary>
    /// Must carry a CanvasGroup, because the content fade tweens that group's alpha.
    /// </summary>
    public GameObject mPanelContent;
    public Text mVideoName;
    public Text mProgressTime;
    /// <summary>
    /// OnPrepared sets maxValue to the player's duration, so the slider value uses the same units
    /// as the positions passed to SeekTo.
    /// </summary>
    public Slider mSliderProgress;

    public GameObject mLikeButton;

    public GameObject mVolumeButton;
    public Sprite mVolumeMuteSprite;
    public Sprite mVolumeSprite;
    public GameObject mVolumeSlider;

    public GameObject mCurrentQualityBtn;
    public GameObject mQualityListPanel;
    /// <summary>
    /// Holds the item objects built by InitQualityItemList, and UpdateQualityPanel iterates over
    /// it. It stays null until a list with more than one source has been built.
    /// </summary>
    private System.Collections.ArrayList mQualityItemList;
    /// <summary>
    /// Read once in Start, before anything moves the list. Each rebuild therefore offsets from the
    /// same base, so repeated rebuilds do not push the list higher and higher.
    /// </summary>
    private float mQualityListInitPosY;

    public Image mPlayButton;
    public Sprite mPauseSprite;
    public Sprite mPlaySprite;

    public GameObject mPopPanel;

    // tweening
    private Sequence mPanelTriggerHoverAnim;

    /// <summary>
    /// Created on first use by either OnPointerClickForPanelTriggerBtn or ShowPanel, and shared by
    /// both afterwards. Auto-kill is off so the same sequence can be played forward to fade in and
    /// backward to fade out.
    /// </summary>
    private Sequence mPanelContentAnim;

    /// <summary>
    /// Created in ShowPanel, and HidePanelNow plays it backward, so ShowPanel has to run before the
    /// first HidePanelNow.
    /// </summary>
    private Sequence mPanelControllerAnim;

    /// <summary>
    /// The running 3 second auto-hide, if any. ShowPanel and HidePanelDelayed stop it, so only one
    /// hide is ever pending.
    /// </summary>
    private System.Collections.IEnumerator mHidePanelCoroutine;

    /// <summary>
    /// The material that receives the video texture. OnSwitchMedia picks it by media type and
    /// OnPrepared hands it to InitTexture, so OnSwitchMedia must come before OnPrepared.
    /// </summary>
    private Material mRenderMaterial;

    private Sequence mBackButtonHoverAnim;

    // following head
    private float mPitch = 330;

    /// <summary>
    /// Counts frames for the throttled block in Update. It resets to 0 each time it reaches a
    /// multiple of 5, so that block runs on frames 5, 10, 15 and so on.
    /// </summary>
    private int updateCount;

    private static VideoPlayerPanel instance;

    /// <summary>
    /// Awake sets this, so if several panels exist the one that woke last is returned.
    /// </summary>
    public static VideoPlayerPanel Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        instance = this;
    }

    // rotating head
    private bool mHeadIsLowing;
    /// <summary>
    /// The pitch state from the previous sample. The panel is toggled only when the state changes,
    /// not on every sample while the head stays down.
    /// </summary>
    private bool mLastHeadIsLowing;

    // 焦点UI是否处于UI上
    private bool mIsEnterPanelArea;

    /// <summary>
    /// Set whenever a Play is issued. OnPrepared consumes it once, so the screen aspect, the slider
    /// range and the initial panel show are applied for a new play but not for a later prepare
    /// without a new Play.
    /// </summary>
    private bool mShowPanelOnPrepared;

    VRPlayerVideoLike mVRVideoLike;

    // others
    private void Start()
    {
        Logger.Log("<playerpanel>Start");
        // The listener is attached before Init, so the panel is registered before the player is
        // initialised.
        mPlayer = new AndroidVideoPlayer();
        mPlayer.SetEventListener(this);
        mPlayer.Init();

        // The camera's pitch is read in Update to detect a lowered head.
        mCameraHead = GameObject.FindGameObjectWithTag("MainCamera").transform;
        // The panel's starting z is kept as the radius of the sphere that OnNewPoses places the
        // panel on.
        mPositionZ = transform.position.z;
        // The rig's yaw is added to the head pose yaw in OnNewPoses.
        mCameraRig = GameObject.Find("[ZionVR]").transform;
        mQualityListInitPosY = mQualityListPanel.transform.localPosition.y;

        // Seeded with the current state so that Update reacts only to later changes. Starting on
        // mobile data counts as consent, so no dialog appears for the first play.
        mLastNetwork = Application.internetReachability;
        if (mLastNetwork == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            mIsAllowedToPlayInMobileData = true;
        }

        StartCoroutine(SceneController.Instance.OnSceneShown());
    }

    public void setVideoDataSource(VideoMediaItem mediaInfo)
    {
        // A null item leaves mCurMediaInfo and the player untouched and only shows a toast.
        if (mediaInfo == null)
        {
            Logger.Log("<playerpanel>setVideoDataSource null");
            ShowToast("该视频暂时无法播放");
            return;
        }
        Logger.Log("<playerpanel>setVideoDataSource mediaInfo"
            + " ; title = " + mediaInfo.getTitle()
            + "; progress = " + mediaInfo.getPlayProgress()
            + "; referer = " + mediaInfo.getReferer()
            + "; curPlayUrl = " + mediaInfo.getCurPlayUrl()
            + "; isIsLikeAndFavoriteSupported:" + mediaInfo.isIsLikeAndFavoriteSupported()
            + "; type:" + mediaInfo.getType());

        // Stored before the queued work runs. The queued work reads the field, not the parameter,
        // as do CheckNetwork and the dialog replay.
        mCurMediaInfo = mediaInfo;
        // Playback is started on the main thread. When the network check fails, the mobile data
        // dialog holds the pending PLAY event and plays the same way once accepted.
        DoOnMainThread.Enqueue(() =>
        {
            if (CheckNetwork(PendingEvent.PLAY))
            {
                Logger.Log("<playerpanel>play:" + mCurMediaInfo.mCurPlayUrl
                    + ", " + mCurMediaInfo.getQualityByUrl(mCurMediaInfo.mCurPlayUrl)
                    + ", " + mCurMediaInfo.getPlayProgress());
                // The quality name is looked up from the current URL, and playback starts from the
                // item's saved progress.
                mPlayer.Play(mCurMediaInfo, mCurMediaInfo.getQualityByUrl(mCurMediaInfo.mCurPlayUrl), mCurMediaInfo.getPlayProgress());
                mShowPanelOnPrepared = true;
            }
        });
    }

    private void Update()
    {
        // Key input is polled on every frame, outside the throttled block below.
        int mode = VRBrowser.InputController.Instance.GetInputConfig().GetInteractiveMode();
        if (mode == VRBrowser.InputConfigBase.INTERACTIVE_MODE_KEY)
        {
            HandleKeyEvent();
        }

        if (++updateCount % 5 == 0)
        {
            updateCount = 0;

            // 低头
            if (mode == VRBrowser.InputConfigBase.INTERACTIVE_MODE_GAZE)
            {
                // Unity reports pitch in the range 0 to 360, and looking down gives positive
                // values. For example, 45 counts as lowered, while looking up gives values such as
                // 350, which do not.
                if (mCameraHead.eulerAngles.x > 30 && mCameraHead.eulerAngles.x < 90)
                {
                    mHeadIsLowing = true;
                }
                else
                {
                    mHeadIsLowing = false;
                }

                // The else branch does not check which way the head moved. Any change while only
                // the controller is visible hides it, and that includes lowering the head.
                if (mLastHeadIsLowing != mHeadIsLowing)
                {
                    if (!mPanelController.activeSelf && mHeadIsLowing)
                    {
                        ShowPanel(false);
                    }
                    else if (!mPanelContent.activeSelf && mPanelController.activeSelf)
                    {
                        HidePanelNow();
                    }
                    // Updated only in gaze mode, so in key mode the stored state stays as it was.
                    mLastHeadIsLowing = mHeadIsLowing;
                }
            }

            // network
            NetworkReachability currentNetwork = Application.internetReachability;
            // Runs only on a transition, so a dialog or auto-resume fires once per change and not
            // every fifth frame.
            if (mLastNetwork != currentNetwork)
            {
                Logger.Log("<playerpanel>network change:" + currentNetwork);
                if (currentNetwork == NetworkReachability.ReachableViaCarrierDataNetwork)
                {
                    // On a switch to mobile data, playback resumes automatically only if consent
                    // was already given and playback had stopped with an error, which sets
                    // mIsPlayingBeforeNoNetwork.
                    if (!mPlayer.IsPlaying() && mIsAllowedToPlayInMobileData && mIsPlayingBeforeNoNetwork)
                    {
                        Logger.Log("<playerpanel>auto resume in mobile network");
                        mPlayer.Resume();
                    }

                    // Playback on mobile data without consent, for a remote URL, is paused. Both
                    // flags are set so that a later switch to wifi or an app resume brings
                    // playback back, and the dialog replays RESUME if the user accepts.
                    if (mPlayer.IsPlaying() && !mIsAllowedToPlayInMobileData && !VideoPlayerUtils.IsLocalVideo(mPlayer.CurrentUrl))
                    {
                        Logger.Log("<playerpanel>pause and show mobile network dialog");
                        mIsPlayingBeforeMobileDialog = true;
                        mIsPlayingBeforeWorldPaused = true;
                        mPlayer.Pause();
                        ShowMobileDataDialog(PendingEvent.RESUME, 0, 0, null);
                    }
                }
                else if (currentNetwork == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                    // On wifi, any of the three remembered-playing flags triggers a resume.
                    // OnMediaPlaying clears all three once playback really runs.
                    if (!mPlayer.IsPlaying() && (mIsPlayingBeforeWorldPaused || mIsPlayingBeforeMobileDialog || mIsPlayingBeforeNoNetwork))
                    {
                        Logger.Log("<playerpanel>auto resume in wifi network");
                        mPlayer.Resume();
                    }
                    // On wifi the mobile data dialog is no longer relevant.
                    HideMobileDataDialog();
                }
                else
                {
                    // With no network, or any other state, only the dialog is closed. Playback is
                    // left as it is.
                    HideMobileDataDialog();
                }

                mLastNetwork = currentNetwork;
            }

            // volume button
            float volume = mPlayer.GetVolume();
            // The sprite is compared before it is assigned, so it is not reassigned on every pass.
            Sprite buttonSprite = mVolumeButton.GetComponent<Image>().sprite;
            if (volume == 0 && buttonSprite != mVolumeMuteSprite)
            {
                mVolumeButton.GetComponent<Image>().sprite = mVolumeMuteSprite;
            }
            else if (volume > 0 && buttonSprite != mVolumeSprite)
            {
                mVolumeButton.GetComponent<Image>().sprite = mVolumeSprite;
            }

            // time
            if (mIsPositionUpdated && !mIsSeeking)
            {
                // OnPositionUpdate writes the position directly and sets the flag, which is
                // cleared here. While a seek is pending the slider is not overwritten, so it keeps
                // the value the user dropped it at until OnSeekComplete.
                mProgressTime.text = VideoPlayerUtils.FormatMediaTime(mCurrentPosition, mPlayer.GetDuration());
                mSliderProgress.value = mCurrentPosition;
                mIsPositionUpdated = false;
            }
        }

        if (mIsPlaying)
        {
            // mIsPlaying is set by OnMediaPlaying and cleared by the pause and completion
            // callbacks, so the player's Update runs only during playback.
            mPlayer.Update();
        }
    }

    private void OnPause()
    {
        Logger.Log("<playerpanel>OnPause");
    }

    private void OnStop()
    {
        Logger.Log("<playerpanel>OnStop");
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // Unity can call this before Start has created the player.
        if (mPlayer == null)
        {
            return;
        }

        if (pauseStatus)
        {
            Logger.Log("<playerpanel>OnApplicationPause");
            // Remembers whether the player was playing so that coming back to the foreground can
            // resume it. The position and the quality level are saved before leaving.
            mIsPlayingBeforeWorldPaused = mPlayer.IsPlaying();
            mPlayer.Pause();
            if (mCurMediaInfo != null)
            {
                Unity2AndroidProxy.Instance.setPlayRecord((int)mCurrentPosition, mCurMediaInfo.getLevelByQuality(mCurrentQuality));
            }
        }
        else
        {
            Logger.Log("<playerpanel>OnApplicationResume");
            // The world-paused flag is checked first. The mobile-dialog and no-network flags lead
            // to a resume only when wifi is present on return.
            if (mIsPlayingBeforeWorldPaused)
            {
                Logger.Log("<playerpanel>auto resume because we are foreground");
                if (CheckNetwork(PendingEvent.RESUME))
                {
                    // The flag is cleared only when the check passes. Otherwise the dialog holds
                    // RESUME and the flag stays set until OnMediaPlaying clears it.
                    mIsPlayingBeforeWorldPaused = false;
                    mPlayer.Resume();
                }
            }
            else if (mIsPlayingBeforeMobileDialog || mIsPlayingBeforeNoNetwork)
            {
                if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                    Logger.Log("<playerpanel>auto resume because wifi is coming");
                    // On wifi this check passes, because CheckNetwork blocks only on carrier data.
                    if (CheckNetwork(PendingEvent.RESUME))
                    {
                        mPlayer.Resume();
                    }
                }
            }
        }
    }

    // ui logic
    private void InitQualityItemList(VideoMediaItem media)
    {
        Logger.Log("<playerpanel>InitQualityItemList");
        // The loader calls back after the quality_item prefab has loaded, so the list is built
        // later than this call returns.
        UIPlayContentAssetLoader.Instance.LoadAssetAsync<GameObject>("quality_item", delegate(GameObject prefab)
        {
            int qualityNum = media.getSources().Count;
            Logger.Log("<playerpanel>initQualityItemList " + media.getQualityByUrl(media.mCurPlayUrl));
            // A single source with the default label hides the quality button. If the like button
            // is visible, it moves to the x position of that button.
            if (qualityNum == 1 && media.getQualityByUrl(media.mCurPlayUrl) == "默认")
            {
                if (mLikeButton.activeSelf)
                {
                    Vector3 pos = new Vector3();
                    pos.x = mCurrentQualityBtn.transform.position.x;
                    pos.y = mLikeButton.transform.position.y;
                    pos.z = mLikeButton.transform.position.z;
                    mLikeButton.transform.position = pos;
                }

                mCurrentQualityBtn.SetActive(false);
            }
            else if (qualityNum <= 1)
            {
                // Zero sources, or one named source, keep the label visible but close the list and
                // remove its Button component, so clicking it does nothing.
                mQualityListPanel.SetActive(false);
                Button button = mCurrentQualityBtn.GetComponent<Button>();
                if (button != null)
                {
                    Destroy(button);
                }
            }
            else
            {
                // Example with 3 sources: listHeight = 3*64 + 2*20 = 232 and posY = init + 116.
                // firstItemYPos = -116 + 20 + 32 + 10 = -54, so the items sit at -54, 10 and 74.
                float itemHeight = 64f;
                float padding = 20;
                float listHeight = qualityNum * itemHeight + padding * 2;
                float width = mQualityListPanel.GetComponent<RectTransform>().rect.width;

                mQualityListPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(width, listHeight);
                // The list is raised by half its height from its first position so it grows upward
                // from the button.
                float posY = mQualityListInitPosY + listHeight / 2;
                mQualityListPanel.transform.localPosition = new Vector3(mQualityListPanel.transform.localPosition.x, posY, mQualityListPanel.transform.localPosition.z);

                float firstItemYPos = -listHeight / 2 + padding + itemHeight / 2 + 10;

                Logger.Log("<playerpanel>initQualityItemList  qualityNum:" + qualityNum);
                // Items appear in this fixed order from lowest to highest, whatever order the
                // source keys have. A source whose key is not in this list gets no item.
                System.Collections.ArrayList qualityList = new System.Collections.ArrayList();
                qualityList.Add("流畅");
                qualityList.Add("标清");
                qualityList.Add("高清");
                qualityList.Add("超清");
                qualityList.Add("蓝光");
                qualityList.Add("4K");

                int index = 0;
                // Items from an earlier media item are destroyed before the rebuild, so repeated
                // OnSwitchMedia calls do not stack lists.
                if (mQualityItemList != null)
                {
                    foreach (GameObject item in mQualityItemList)
                    {
                        Destroy(item);
                    }
                }
                mQualityItemList = new System.Collections.ArrayList();
                foreach (string quality in qualityList)
                {
                    if (media.getSources().ContainsKey(quality))
                    {
                        Logger.Log("<playerpanel>has quality:" + quality);
                        // The item is created under this object and then moved under the list. Its
                        // local transform is reset afterwards so it sits at the computed slot
                        // whatever the prefab's transform was.
                        GameObject qualityItem = GameObjectExtension.InstantiateChild(gameObject, prefab);
                        qualityItem.transform.FindChild("Text").GetComponent<Text>().text = quality;
                        qualityItem.transform.SetParent(mQualityListPanel.transform);
                        // index counts only the items actually added, so the slots have no gaps
                        // when some qualities are missing.
                        qualityItem.transform.localPosition = new Vector3(0, firstItemYPos + index * itemHeight, 0);
                        qualityItem.transform.localScale = Vector3.one;
                        qualityItem.transform.localRotation = Quaternion.identity;
                        qualityItem.SetActive(true);
                        mQualityItemList.Add(qualityItem);
                        ++index;
                    }
                }

                // The highlighted item follows the quality of the URL now playing.
                string curQuality = media.getQualityByUrl(media.getCurPlayUrl());
                mCurrentQualityBtn.GetComponentInChildren<Text>().text = curQuality;
                mCurrentQualityBtn.SetActive(true);
                UpdateQualityPanel(curQuality);
            }
        });
    }

    private Sequence mPlayButtonHoverAnim;

    public void OnPointerEnterForPlayBtn()
    {
        if (mPlayButtonHoverAnim == null)
        {
            // Built once and kept with auto-kill off. It moves the button 0.1 units opposite its
            // forward, converted into the parent's local space, and scales it to 1.1 over 0.2
            // seconds. Exit plays the same sequence backward.
            mPlayButtonHoverAnim = DOTween.Sequence();
            mPlayButtonHoverAnim.SetAutoKill(false);
            Vector3 pos = mPlayButton.transform.parent.InverseTransformPoint(mPlayButton.transform.position + mPlayButton.transform.forward * -0.1f);
            mPlayButtonHoverAnim.Append(mPlayButton.transform.DOLocalMove(pos, 0.2f));
            mPlayButtonHoverAnim.Join(mPlayButton.transform.DOScale(Vector3.one * 1.1f, 0.2f));
        }

        mPlayButtonHoverAnim.PlayForward();
    }

    public void OnPointerExitForPlayBtn()
    {
        // This relies on an enter having happened first to create the sequence.
        mPlayButtonHoverAnim.PlayBackwards();
    }

    public void OnPointerClickForPlayBtn()
    {
        // Pausing needs no network check. Resuming goes through CheckNetwork, which may hold the
        // resume in the dialog.
        if (mPlayer.IsPlaying())
        {
            mPlayer.Pause();
        }
        else
        {
            if (CheckNetwork(PendingEvent.RESUME))
            {
                mPlayer.Resume();
            }
        }
    }

    public void OnPointerClickForCurQualityBtn()
    {
        if (mQualityListPanel != null)
        {
            bool isActive = mQualityListPanel.activeSelf;
            // The list toggles. When it opens, the highlight is refreshed and any pending hide
            // timer is cancelled.
            mQualityListPanel.SetActive(!isActive);
        }

        if (mQualityListPanel.activeSelf)
        {
            UpdateQualityPanel(mCurrentQuality);
            ShowQualityList();
        }
    }

    public void OnPointerExitForCurQualityBtn()
    {
        if (mQualityListPanel.activeSelf)
        {
            // Starts a 1 second hide. Entering the list cancels it through ShowQualityList, so the
            // gaze can move from the button onto the list.
            HideQualityListDelayed();
        }
    }

    public void OnPointerEnterForQualityList()
    {
        Logger.Log("<playerpanel>OnPointerEnterForQualityList");
        ShowQualityList();
    }

    public void OnPointerExitForQualityList()
    {
        Logger.Log("<playerpanel>OnPointerExitForQualityList");
        HideQualityListDelayed();
    }

    public void OnPointerClickForQualityItem(Text qualitySeleted)
    {
        string newQuality = qualitySeleted.text;
        string oldQuality = mCurrentQualityBtn.GetComponentInChildren<Text>().text;
        Logger.Log("<playerpanel>OnQualitySelected ole:" + oldQuality + " new:" + newQuality);
        // The current quality is read from the button label. Picking the same quality only closes
        // the list. The new quality is passed on so the dialog can replay SWITCH_QUALITY.
        if (!oldQuality.Equals(newQuality) && CheckNetwork(PendingEvent.SWITCH_QUALITY, 0, 0, newQuality))
        {
            mPlayer.SwitchQuality(newQuality);
        }
        mQualityListPanel.SetActive(false);
    }

    public void OnPointerClickForVolumeBtn()
    {
        if (mVolumeSlider != null)
        {
            bool isActive = mVolumeSlider.activeSelf;
            mVolumeSlider.SetActive(!isActive);

            if (mVolumeSlider.activeSelf)
            {
                // When the slider opens it is synced with the player's current volume.
                mVolumeSlider.GetComponent<Slider>().value = mPlayer.GetVolume();
            }
        }
    }

    public void OnPointerExitForVolumeBtn()
    {
        if (mVolumeSlider.activeSelf)
        {
            HideVolumeSliderDelayed();
        }
    }

    public void OnPointerEnterForVolumeSlider()
    {
        ShowVolumeSlider();
    }

    public void OnPointerExitForVolumeSlider()
    {
        HideVolumeSliderDelayed();
    }

    public void OnPointerUpForVolumeSlider()
    {
        float value = mVolumeSlider.GetComponent<Slider>().value;
        Logger.Log("<playerpanel>OnPoniterUpForVolumeSlider:" + value);
        if (mPlayer != null)
        {
            mPlayer.SetVolume(value);
        }

        // The icon is updated at once, instead of waiting for the throttled refresh in Update.
        if (value == 0)
        {
            mVolumeButton.GetComponent<Image>().sprite = mVolumeMuteSprite;
        }
        else
        {
            mVolumeButton.GetComponent<Image>().sprite = mVolumeSprite;
        }
    }

    public void OnPointerEnterForPanelTriggerBtn()
    {
        if (mPanelTriggerHoverAnim == null)
        {
            // Same hover sequence as the play button: 0.1 units toward the viewer and scale 1.1
            // over 0.2 seconds, played backward on exit.
            mPanelTriggerHoverAnim = DOTween.Sequence();
            mPanelTriggerHoverAnim.SetAutoKill(false);
            Vector3 pos = mPannelTrigger.transform.parent.InverseTransformPoint(mPannelTrigger.transform.position + mPannelTrigger.transform.forward * -0.1f);
            mPanelTriggerHoverAnim.Append(mPannelTrigger.transform.DOLocalMove(pos, 0.2f));
            mPanelTriggerHoverAnim.Join(mPannelTrigger.transform.DOScale(Vector3.one * 1.1f, 0.2f));
        }

        mPanelTriggerHoverAnim.PlayForward();
    }

    public void OnPointerExitForPanelTriggerBtn()
    {
        mPanelTriggerHoverAnim.PlayBackwards();
    }

    public void OnPointerClickForPanelTriggerBtn()
    {
        if (mPanelContentAnim == null)
        {
            mPanelContentAnim = DOTween.Sequence();
            mPanelContentAnim.SetAutoKill(false);
            // The getter always returns 0, so the tween runs alpha from 0 to 1 forward and from 1
            // to 0 backward.
            mPanelContentAnim.Append(DOTween.To(() => 0f, a =>
            {
                mPanelContent.GetComponent<CanvasGroup>().alpha = a;
            }, 1, 0.2f));

            mPanelContentAnim.OnStepComplete(() =>
            {
                Logger.Log("mPanelTriggerClickAnim.OnStepComplete:" + !mPanelContentAnim.IsBackwards());
                // The content is deactivated only when the backward fade has finished, so it stays
                // visible while it fades out.
                if (mPanelContentAnim.IsBackwards())
                {
                    mPanelContent.SetActive(false);
                    mPannelTrigger.GetComponent<Image>().sprite = mPanelTriggerHideSprite;
                }
                else
                {
                    mPanelContent.SetActive(true);
                    mPannelTrigger.GetComponent<Image>().sprite = mPanelTriggerShowSprite;
                }
            });
        }

        bool shouldActive = !mPanelContent.activeSelf;
        Logger.Log("shoudActive:" + shouldActive);
        if (shouldActive)
        {
            mQualityListPanel.SetActive(false);
            mVolumeSlider.SetActive(false);

            // The content is activated before the forward fade so the fade can be seen. The
            // quality list and the volume slider are closed first so the content opens without
            // them.
            mPanelContent.SetActive(true);
            mPanelContentAnim.PlayForward();
        }
        else
        {
            mPanelContentAnim.PlayBackwards();
        }
    }

    public void OnPointerEnterForBackBtn()
    {
        if (mBackButtonHoverAnim == null)
        {
            mBackButtonHoverAnim = DOTween.Sequence();
            mBackButtonHoverAnim.SetAutoKill(false);
            Vector3 pos = mBackButton.transform.parent.InverseTransformPoint(mBackButton.transform.position + mBackButton.transform.forward * -0.1f);
            mBackButtonHoverAnim.Append(mBackButton.transform.DOLocalMove(pos, 0.2f));
            mBackButtonHoverAnim.Join(mBackButton.transform.DOScale(Vector3.one * 1.1f, 0.2f));
        }

        mBackButtonHoverAnim.PlayForward();
    }

    public void OnPointerExitForBackBtn()
    {
        mBackButtonHoverAnim.PlayBackwards();
    }

    public void OnPointerClickForBackBtn()
    {
        // The scene name tells the scene controller what to leave.
        SceneController.Instance.BackToMainContent("VRVideoPlayer");
    }

    // 焦点UI line
    public void OnPointerEnterForPanelArea()
    {
        Logger.Log("<playerpanel>EnterPanel");
        // HandleKeyEvent reads this flag and does not hide the panel from a key press while the
        // gaze is on it. ShowPanel(false) also cancels the pending auto-hide.
        mIsEnterPanelArea = true;
        if (mPanelContent.activeSelf)
        {
            ShowPanel(false);
        }
    }

    public void OnPointerExitForPanelArea()
    {
        Logger.Log("<playerpanel>LeavePanel");
        mIsEnterPanelArea = false;
        if (mPanelContent.activeSelf)
        {
            // Leaving restarts the 3 second hide, but only while the content is visible.
            HidePanelDelayed();
        }
    }
    // 焦点UI line

    public void OnPointerUpForProgressSlider()
    {
        Logger.Log("<playerpanel>OnPoniterUpForProgressSlider:" + mSliderProgress.value);
        if (mPlayer != null)
        {
            // The slider value is cut to whole units, the same units as the duration set in
            // OnPrepared.
            long progress = (long)mSliderProgress.value;
            if (CheckNetwork(PendingEvent.SEEK, progress))
            {
                mPlayer.SeekTo(progress);
                // Holds off the slider refresh in Update until OnSeekComplete.
                mIsSeeking = true;
            }
        }
    }

    // key event
    private void HandleKeyEvent()
    {
        // Menu or Enter shows the full panel when it is hidden. When it is visible they hide it,
        // but only while the gaze is off the panel. Either return skips the back and volume keys
        // for that frame.
        if (mPanelController.activeSelf == false)
        {
            if (FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Menu)
                || FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Enter))
            {
                ShowPanel(true);
                return;
            }
        }
        else
        {
            if (mIsEnterPanelArea == false)
            {
                if (FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Menu)
                || FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Enter))
                {
                    HidePanelNow();
                    return;
                }
            }
        }

        // The else-if order means only one of back, increase and decrease is handled per frame.
        if (FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Back))
        {
            OnPointerClickForBackBtn();
        }
        else if (FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Increase))
        {
            // Steps of one twelfth, clamped. For example, 0.95 + 0.083 = 1.033 becomes 1.0, and
            // going from 0 to full takes about twelve presses.
            float volume = mPlayer.GetVolume() + 1.0f / 12;
            if (volume > 1.0f)
            {
                volume = 1.0f;
            }
            mPlayer.SetVolume(volume);
        }
        else if (FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Decrease))
        {
            float volume = mPlayer.GetVolume() - 1.0f / 12;
            if (volume < 0f)
            {
                volume = 0f;
            }
            mPlayer.SetVolume(volume);
        }
    }

    private void ShowPanel(bool showContent)
    {
        Logger.Log("<playerpanel>ShowPanel:" + showContent);
        if (mHidePanelCoroutine != null)
        {
            // Showing always cancels a pending auto-hide, even when everything is already visible.
            StopCoroutine(mHidePanelCoroutine);
        }

        // panel controller
        if (mPanelController.activeSelf == false)
        {
            // Each time the controller appears, the trigger's z rotation is cleared, its sprite is
            // set to the hide state, and both pop-ups are closed.
            Vector3 euler = mPannelTrigger.transform.eulerAngles;
            euler.z = 0;
            mPannelTrigger.transform.eulerAngles = euler;
            mPannelTrigger.GetComponent<Image>().sprite = mPanelTriggerHideSprite;

            mQualityListPanel.SetActive(false);
            mVolumeSlider.SetActive(false);
            mPanelController.SetActive(true);

            // anim
            if (mPanelControllerAnim == null)
            {
                // Built once and played forward here. HidePanelNow plays it backward, and the
                // step-complete callback deactivates the controller, which is what actually hides
                // it.
                mPanelControllerAnim = DOTween.Sequence();
                mPanelControllerAnim.SetAutoKill(false);
                mPanelControllerAnim.Append(DOTween.To(() => 0f, a =>
                {
                    mPanelController.GetComponent<CanvasGroup>().alpha = a;
                }, 1, 0.2f));

                mPanelControllerAnim.OnStepComplete(() =>
                {
                    Logger.Log("mPanelControllerAnim.OnStepComplete:" + !mPanelControllerAnim.IsBackwards());
                    if (mPanelControllerAnim.IsBackwards())
                    {
                        mPanelController.SetActive(false);
                    }
                    else
                    {
                        mPanelController.SetActive(true);
                    }

                });
            }

            mPanelControllerAnim.PlayForward();
        }

        //content
        if (showContent && mPanelContent.activeSelf == false)
        {
            mPanelContent.SetActive(true);

            // anim
            if (mPanelContentAnim == null)
            {
                // Built the same way as in OnPointerClickForPanelTriggerBtn. Whichever runs first
                // creates it, and both reuse it afterwards.
                mPanelContentAnim = DOTween.Sequence();
                mPanelContentAnim.SetAutoKill(false);
                mPanelContentAnim.Append(DOTween.To(() => 0f, a =>
                {
                    mPanelContent.GetComponent<CanvasGroup>().alpha = a;
                }, 1, 0.2f));

                mPanelContentAnim.OnStepComplete(() =>
                {
                    Logger.Log("mPanelTriggerClickAnim.OnStepComplete:" + !mPanelContentAnim.IsBackwards());
                    if (mPanelContentAnim.IsBackwards())
                    {
                        mPanelContent.SetActive(false);
                        mPannelTrigger.GetComponent<Image>().sprite = mPanelTriggerHideSprite;
                    }
                    else
                    {
                        mPanelContent.SetActive(true);
                        mPannelTrigger.GetComponent<Image>().sprite = mPanelTriggerShowSprite;
                    }
                });
            }

            mPanelContentAnim.PlayForward();
        }
    }

    private void HidePanelDelayed()
    {
        Logger.Log("<playerpanel>HidePanelDelayed");
        // Each call stops the pending 3 second timer before it starts a new one.
        if (mHidePanelCoroutine != null)
        {
            StopCoroutine(mHidePanelCoroutine);
        }
        mHidePanelCoroutine = HidePanelCoroutine();
        this.StartCoroutine(this.mHidePanelCoroutine);
    }

    /// <summary>
    /// Waits 3 seconds and then hides. A new HidePanelDelayed or ShowPanel stops it before it
    /// fires.
    /// </summary>
    private System.Collections.IEnumerator HidePanelCoroutine()
    {
        yield return new UnityEngine.WaitForSeconds(3);
        HidePanelNow();
    }

    private void HidePanelNow()
    {
        Logger.Log("<playerpanel>HidePanelNow");
        // After completion nothing is hidden, so the panel that OnCompletion shows stays up until
        // OnMediaPlaying clears mIsCompleted.
        if (!mIsCompleted)
        {
            // panel controller
            mPanelControllerAnim.PlayBackwards();

            // content
            if (mPanelContent.activeSelf == true)
            {
                // The content fades out only if it is active. Its callback then sets the trigger
                // sprite back.
                mPanelContentAnim.PlayBackwards();
            }
        }
    }

    /// <summary>
    /// The pending 1 second slider hide, handled with the same stop-then-start pattern as the panel
    /// hide.
    /// </summary>
    private System.Collections.IEnumerator mHideVolumeSliderCoroutine;
    private void ShowVolumeSlider()
    {
        Logger.Log("<playerpanel>ShowVolumeSlider");
        if (mHideVolumeSliderCoroutine != null)
        {
            StopCoroutine(mHideVolumeSliderCoroutine);
        }

        mVolumeSlider.SetActive(true);
    }

    private void HideVolumeSliderDelayed()
    {
        Logger.Log("<playerpanel>HideVolumeSliderDelayed");
        if (mHideVolumeSliderCoroutine != null)
        {
            // Stopping first keeps a single timer, so each exit restarts the full second.
            StopCoroutine(mHideVolumeSliderCoroutine);
        }
        mHideVolumeSliderCoroutine = HideVolumeSliderCoroutine();
        this.StartCoroutine(this.mHideVolumeSliderCoroutine);
    }

    private System.Collections.IEnumerator HideVolumeSliderCoroutine()
    {
        yield return new UnityEngine.WaitForSeconds(1);
        HideVolumeSliderNow();
    }

    private void HideVolumeSliderNow()
    {
        Logger.Log("<playerpanel>HideVolumeSliderNow");
        mVolumeSlider.SetActive(false);
    }

    /// <summary>
    /// The pending 1 second quality-list hide, with the same pattern.
    /// </summary>
    private System.Collections.IEnumerator mHideQualityListCoroutine;
    private void ShowQualityList()
    {
        Logger.Log("<playerpanel>ShowQualityList");
        if (mHideQualityListCoroutine != null)
        {
            StopCoroutine(mHideQualityListCoroutine);
        }

        mQualityListPanel.SetActive(true);
    }

    private void HideQualityListDelayed()
    {
        Logger.Log("<playerpanel>HideQualityListDelayed");
        if (mHideQualityListCoroutine != null)
        {
            StopCoroutine(mHideQualityListCoroutine);
        }
        mHideQualityListCoroutine = HideQualityListCoroutine();
        this.StartCoroutine(this.mHideQualityListCoroutine);
    }

    private System.Collections.IEnumerator HideQualityListCoroutine()
    {
        yield return new UnityEngine.WaitForSeconds(1);
        HideQualityListNow();
    }

    private void HideQualityListNow()
    {
        Logger.Log("<playerpanel>HideQualityListNow");
        mQualityListPanel.SetActive(false);
    }
    // ui logic end

    // playlifecycle
    private void OnDestroy()
    {
        Logger.Log("<playerpanel>OnDestroy");
        // The position and quality level are saved for the current item before the player is
        // released.
        if (mCurMediaInfo != null)
        {
            Unity2AndroidProxy.Instance.setPlayRecord((int)mCurrentPosition, mCurMediaInfo.getLevelByQuality(mCurrentQuality));
        }

        if (mHidePanelCoroutine != null)
        {
            StopCoroutine(mHidePanelCoroutine);
        }

        if (mHideVolumeSliderCoroutine != null)
        {
            StopCoroutine(mHideVolumeSliderCoroutine);
        }

        if (mHideQualityListCoroutine != null)
        {
            StopCoroutine(mHideQualityListCoroutine);
        }

        if (mPlayer != null)
        {
            if (mPlayer.IsPlaying())
            {
                // OnMediaPaused adds time only when playback pauses, so a run still going at
                // destruction is added here. For example, started at 10 s and destroyed at 70 s
                // adds 60.
                mPlayTotalTime += Time.time - mPlayStartTime;
            }
            Logger.Log("<playerpanel>total play time:" + mPlayTotalTime);
            if (mCurMediaInfo != null)
            {
                // The total is reported in whole seconds.
                Unity2AndroidProxy.videoPlayDuration(mCurMediaInfo.getVideoId(), (int)mPlayTotalTime);
            }

            // The player is released and then its listener is cleared.
            mPlayer.Release();
            mPlayer.SetEventListener(null);
        }

        HideLoading();
        HideMobileDataDialog();

        AdjustPanel.Instance.AdjustViewingAngle();
    }

    public void OnPrepared(VideoPlayer player)
    {
        Logger.Log("<playerpanel>OnPrepared");
        DoOnMainThread.Enqueue(() =>
        {
            // Binds the video texture to the material that OnSwitchMedia chose.
            mPlayer.InitTexture(mRenderMaterial);
            if (mShowPanelOnPrepared)
            {
                mShowPanelOnPrepared = false;

                int width = mPlayer.GetWidth();
                int height = mPlayer.GetHeight();
                Vector3 scale = mCinemaView.transform.localScale;
                // The z scale multiplies first, so there is no integer division. For example, with
                // 1920x1080 and z = 1, x = 1920/1080 = 1.78.
                scale.x = scale.z * width / height;
                mCinemaView.transform.localScale = scale;

                mSliderProgress.maxValue = mPlayer.GetDuration();

                if (mPlayer.GetVolume() == 0)
                {
                    mVolumeButton.GetComponent<Image>().sprite = mVolumeMuteSprite;
                }
                else
                {
                    mVolumeButton.GetComponent<Image>().sprite = mVolumeSprite;
                }
                // The full panel is shown and the 3 second auto-hide starts right away.
                ShowPanel(true);
                HidePanelDelayed();
            }
        });
    }

    public void OnMediaPlaying(VideoPlayer player)
    {
        Logger.Log("<playerpanel>OnMediaPlaying");
        // The flags are set outside the queued work. Clearing the three resume flags keeps the
        // network and app-resume logic from resuming again.
        mIsPlaying = true;
        mIsCompleted = false;
        mIsPlayingBeforeWorldPaused = false;
        mIsPlayingBeforeMobileDialog = false;
        mIsPlayingBeforeNoNetwork = false;

        DoOnMainThread.Enqueue(() =>
        {
            HideLoading();
            mPlayButton.GetComponent<Image>().sprite = mPauseSprite;
            // The start time for the next interval added to the total play time.
            mPlayStartTime = Time.time;
        });
    }

    public void OnMediaPaused(VideoPlayer player)
    {
        mIsPlaying = false;
        DoOnMainThread.Enqueue(() =>
        {
            HideLoading();
            mPlayButton.GetComponent<Image>().sprite = mPlaySprite;
            // Adds the interval since the last OnMediaPlaying.
            mPlayTotalTime += Time.time - mPlayStartTime;
        });
    }

    public void OnPositionUpdate(VideoPlayer player, long pos)
    {
        // Set without queueing. Update picks the value up on its next throttled pass.
        mCurrentPosition = pos;
        mIsPositionUpdated = true;
    }

    public void OnSeekComplete(VideoPlayer player)
    {
        Logger.Log("<playerpanel>OnSeekComplete");
        DoOnMainThread.Enqueue(() =>
        {
            // Ends the seek hold and takes the player's real position, so the next refresh shows
            // where playback landed.
            mIsSeeking = false;
            mCurrentPosition = player.GetCurrentPosition();
        });
    }

    public void OnSubtitleData(VideoPlayer player, string subtitle)
    {
    }

    public void OnBufferingUpdate(VideoPlayer player, float percent)
    {
    }

    public void OnCompletion(VideoPlayer player)
    {
        Logger.Log("<playerpanel>OnCompletion");
        mIsPlaying = false;
        // mIsCompleted stops HidePanelNow, so the panel shown below stays visible.
        mIsCompleted = true;
        DoOnMainThread.Enqueue(() =>
        {
            // play button
            mPlayButton.GetComponent<Image>().sprite = mPlaySprite;

            ShowPanel(true);
            mPlayTotalTime += Time.time - mPlayStartTime;
        });
    }

    public void OnSwitchMedia(VideoPlayer player, VideoMediaItem media, string quality, long pos)
    {
        Logger.Log("<playerpanel>OnSwitchMedia");
        DoOnMainThread.Enqueue(() =>
        {
            mCurMediaInfo = media;
            mCurrentQuality = quality;

            // 2d 3d switch
            if (mCurMediaInfo.getType() == 0)
            {
                mCinemaView.SetActive(true);
                mRenderMaterial = mCinemaView.GetComponent<Renderer>().material;
                ZionEvent.Remove("new_poses", OnNewPoses);
            }
            else
            {
                mCinemaView.SetActive(false);
                mRenderMaterial = GameObject.Find("VRVideo/SphereView").GetComponent<Renderer>().material;
                ZionEvent.Listen("new_poses", OnNewPoses);
            }

            mVideoName.text = mCurMediaInfo.getTitle();
            // The list is rebuilt after the prefab loads. The label is set right away from the
            // quality reported by the player.
            InitQualityItemList(mCurMediaInfo);
            mCurrentQualityBtn.GetComponentInChildren<Text>().text = quality;

            if (mCurMediaInfo.isIsLikeAndFavoriteSupported())
            {
                mLikeButton.SetActive(true);
                // The like component is enabled and pointed at this video only when the item
                // supports likes. Otherwise the button and the component are both off.
                gameObject.GetComponent<VRPlayerVideoLike>().enabled = true;
                mVRVideoLike = GetComponent<VRPlayerVideoLike>();
                mVRVideoLike.SetVideoId(mCurMediaInfo.getVideoId());
                mVRVideoLike.Refresh();
            }
            else
            {
                mLikeButton.SetActive(false);
                gameObject.GetComponent<VRPlayerVideoLike>().enabled = false;
            }
            ShowLoading();

            // Only positive video ids are reported.
            if (mCurMediaInfo.getVideoId() > 0)
            {
                Unity2AndroidProxy.videoPlay(mCurMediaInfo.getVideoId());
            }
        });
    }

    public void OnSwitchQuality(VideoPlayer player, string lastQuality, long lastPos, string currentQuality)
    {
        Logger.Log("<playerpanel>OnSwitchQuality");
        DoOnMainThread.Enqueue(() =>
        {
            // Uses mCurMediaInfo as set by OnSwitchMedia to turn the quality name into a level.
            Unity2AndroidProxy.Instance.setPlayQuality(mCurMediaInfo.getLevelByQuality(currentQuality));

            ShowLoading();
            mCurrentQuality = currentQuality;
            mCurrentQualityBtn.GetComponentInChildren<Text>().text = currentQuality;
            UpdateQualityPanel(currentQuality);
        });
    }

    /// <summary>
    /// Requires mQualityItemList to have been built. The current item gets a white background and
    /// black text and stops being a raycast target so it cannot be picked again. The others get a
    /// background with zero alpha and white text, and become clickable again.
    /// </summary>
    private void UpdateQualityPanel(string curQuality)
    {
        foreach (GameObject item in mQualityItemList)
        {
            Text itemText = item.transform.FindChild("Text").GetComponent<Text>();
            if (itemText.text.Equals(curQuality))
            {
                item.transform.FindChild("background").GetComponent<Image>().color = Color.white;
                itemText.color = Color.black;
                item.GetComponent<Image>().raycastTarget = false;
            }
            else
            {
                item.transform.FindChild("background").GetComponent<Image>().color = new Color(255, 255, 255, 0);
                itemText.color = Color.white;
                if (!item.GetComponent<Image>().raycastTarget)
                {
                    item.GetComponent<Image>().raycastTarget = true;
                }
            }
        }
    }

    public void OnMediaExtra(VideoPlayer player, int type, AndroidJavaObject value)
    {
    }

    public void OnUIEvent(VideoPlayer player, int uievent, int extra) { }

    public void OnPlayerInfo(VideoPlayer player, int info, int extra)
    {
        switch (info)
        {
            // Buffering start and end show and hide the loading indicator.
            case AndroidVideoPlayer.MEDIA_INFO_BUFFERING_START:
                DoOnMainThread.Enqueue(() =>
                {
                    ShowLoading();
                });
                break;
            case AndroidVideoPlayer.MEDIA_INFO_BUFFERING_END:
                DoOnMainThread.Enqueue(() =>
                {
                    HideLoading();
                });
                break;
            default:
                break;
        }
    }

    public bool OnError(VideoPlayer player, int what, int extra)
    {
        Logger.Log("<playerpanel>OnError:" + what);
        // Marks playback as interrupted so that a network change or an app resume can resume it.
        // The toast appears only when there is no network.
        mIsPlayingBeforeNoNetwork = true;
        player.Pause();
        DoOnMainThread.Enqueue(() =>
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                ShowToast("无法连接网络，请检查网络情况。");
            }
        });
        return true;
    }

    // network change
    private enum PendingEvent
    {
        /// <summary>
        /// PLAY replays Play with the saved progress, SEEK uses extra1 as the position, and
        /// SWITCH_QUALITY uses extraString as the quality.
        /// </summary>
        PLAY,
        RESUME,
        SEEK,
        SWITCH_QUALITY
    }

    // network and notice
    private bool CheckNetwork(PendingEvent pendingEvent, long extra1 = 0, long extra2 = 0, string extraString = null)
    {
        // Blocks only on carrier data without consent and with a remote URL. Every other state,
        // including no network, returns true. mCurMediaInfo must not be null.
        NetworkReachability network = Application.internetReachability;
        Logger.Log("<playerpanel>CheckNetwork:" + network);
        if (network == NetworkReachability.ReachableViaCarrierDataNetwork && !mIsAllowedToPlayInMobileData && !VideoPlayerUtils.IsLocalVideo(mCurMediaInfo.mCurPlayUrl))
        {
            ShowMobileDataDialog(pendingEvent, extra1, extra2, extraString);
            return false;
        }
        return true;
    }

    private void ShowMobileDataDialog(PendingEvent pendingEvent, long extra1, long extra2, string extraString)
    {
        Vector3 forward = VideoPlayerUtils.GetMainCamera().transform.forward;
        // Only y is zeroed so the dialog sits level in front of the user. This vector is not
        // normalized, unlike the one in ShowLoading.
        forward.y = 0;
        Logger.Log("<playerpanel>ShowMobileDataDialog:" + pendingEvent);
        NoticeCanvas.Instance.DialogHolder(GetComponent<Canvas>())
            .SetTitle("流量提醒")
            .SetMessage("正在使用数据流量，播放可能产生费用。")
            .SetPositive("确定", () =>
            {
                // Accepting gives consent for the rest of this panel's life and then replays the
                // held action with its stored arguments.
                mIsAllowedToPlayInMobileData = true;
                switch (pendingEvent)
                {
                    case PendingEvent.PLAY:
                        mPlayer.Play(mCurMediaInfo, mCurMediaInfo.getQualityByUrl(mCurMediaInfo.mCurPlayUrl), mCurMediaInfo.getPlayProgress());
                        mShowPanelOnPrepared = true;
                        // A replayed PLAY also shows the loading indicator, since OnSwitchMedia
                        // may not have run yet.
                        ShowLoading();
                        break;
                    case PendingEvent.RESUME:
                        mPlayer.Resume();
                        break;
                    case PendingEvent.SEEK:
                        mPlayer.SeekTo(extra1);
                        mIsSeeking = true;
                        break;
                    case PendingEvent.SWITCH_QUALITY:
                        mPlayer.SwitchQuality(extraString);
                        break;
                    default:
                        break;
                }
            })
            .SetDistace(NOTICE_DISTANCE)
            .SetForward(forward)
            .Show();
    }

    private void HideMobileDataDialog()
    {
        NoticeCanvas.Instance.DialogHolder(GetComponent<Canvas>()).Hide();
    }

    private void ShowToast(string content)
    {
        Vector3 forward = VideoPlayerUtils.GetMainCamera().transform.forward;
        forward.y = 0;
        // The 3 is the toast's duration argument.
        NoticeCanvas.Instance.ToastHolder().makeToast(content, 3, forward, NOTICE_DISTANCE);
    }

    private void ShowLoading()
    {
        Vector3 forward = VideoPlayerUtils.GetMainCamera().transform.forward;
        forward.y = 0;
        // Normalized after y is zeroed, so the indicator keeps NOTICE_DISTANCE even when the user
        // looks up or down.
        forward = forward.normalized;
        Logger.Log("loading: x:" + forward.x + " y:" + forward.y + " z:" + forward.z);
        NoticeCanvas.Instance.LoadingHolder().ShowLoading(forward, NOTICE_DISTANCE);
    }

    private void HideLoading()
    {
        NoticeCanvas.Instance.LoadingHolder().HideLoading();
    }

    // following head
    private float mPositionZ;
    private Transform mCameraHead;
    private Transform mCameraRig;

    private void OnDisable()
    {
        // Stops head following whenever the panel is disabled. OnSwitchMedia adds the listener
        // again for sphere media.
        ZionEvent.Remove("new_poses", OnNewPoses);
    }

    private void OnNewPoses(params object[] args)
    {
        // While the controller is open the panel stays put, so the user can aim at it.
        if (mPanelController == null || mPanelController.activeSelf)
        {
            return;
        }

        if (args.Length <= 0)
        {
            return;
        }

        FenrelorTransform pose = (FenrelorTransform)args[0];
        // Head yaw plus rig yaw places the panel in world space.
        float yaw = pose.rotation.eulerAngles.y + mCameraRig.eulerAngles.y;

        // Places the panel on a sphere of radius mPositionZ around the world origin, at pitch
        // mPitch. For example, with pitch 330 (sin -0.5, cos 0.866), radius 3 and yaw 0, the
        // position is (0, -1.5, 2.6).
        this.transform.position = new Vector3(
            mPositionZ * Mathf.Cos(mPitch * Mathf.Deg2Rad) * Mathf.Sin(yaw * Mathf.Deg2Rad),
            mPositionZ * Mathf.Sin(mPitch * Mathf.Deg2Rad),
            mPositionZ * Mathf.Cos(mPitch * Mathf.Deg2Rad) * Mathf.Cos(yaw * Mathf.Deg2Rad)
        );
        // Facing along the normalized position turns the panel away from the origin, in line with
        // the view direction.
        this.transform.forward = this.transform.position.normalized;
    }

    // video player
    private VideoPlayer mPlayer;
    private VideoMediaItem mCurMediaInfo;
    private string mCurrentQuality;
    /// <summary>
    /// Written by OnPositionUpdate and OnSeekComplete. Read by Update and by the saved play record,
    /// which casts it to int.
    /// </summary>
    private long mCurrentPosition;
    private bool mIsPositionUpdated;
    private bool mIsPlaying;
    private bool mIsSeeking;
    /// <summary>
    /// Set by OnCompletion and cleared by OnMediaPlaying. HidePanelNow does nothing while it is
    /// true.
    /// </summary>
    private bool mIsCompleted;

    // network
    private NetworkReachability mLastNetwork;
    /// <summary>
    /// Only ever set to true: in Start when starting on mobile data, or when the dialog is
    /// accepted.
    /// </summary>
    private bool mIsAllowedToPlayInMobileData;
    private bool mIsPlayingBeforeWorldPaused;
    private bool mIsPlayingBeforeMobileDialog;
    /// <summary>
    /// The three flags record why playback stopped. The network logic in Update and
    /// OnApplicationPause resume on them, and OnMediaPlaying clears them.
    /// </summary>
    private bool mIsPlayingBeforeNoNetwork;

    // report to server
    private float mPlayStartTime;
    /// <summary>
    /// Seconds of play measured with Time.time and reported in OnDestroy.
    /// </summary>
    private float mPlayTotalTime;
}
