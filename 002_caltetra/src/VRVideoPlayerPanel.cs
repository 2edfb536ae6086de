/*
 * Drives a VR video player scene. It owns one VideoPlayer, receives that player's callbacks as its
 * event listener, and mirrors playback state onto the panel components: controller, content,
 * quality list, play-type list and related recommendations. Playback requests from the UI pass
 * through CheckNetwork; on carrier data without consent it shows a dialog whose confirm button
 * replays the held request. Player callbacks are queued with DoOnMainThread.Enqueue, and only the
 * queued work touches fields and UI. The media type chooses between a flat cinema screen and a
 * sphere, and a locked cinema mode makes the panel and screen follow head pose events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using caltetra;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VRBrowser;
using Fenrelor;

public class VRVideoPlayerPanel : MonoBehaviour, VideoPlayer.IEventListener
{
    /// <summary>
    /// Scene objects assigned in the inspector. Start fetches a panel component from each of the
    /// first five, and every later UI call goes through those cached components.
    /// </summary>
    public GameObject mPanelController;
    public GameObject mPanelContent;
    public GameObject mPanelQualityList;
    public GameObject mPanelPlayTypeList;
    public GameObject mPanelVolumeSlider;
    public GameObject mPanelRelatedRecommend;
    public GameObject mCinemaEnviroment;

    private PanelController mPanelControllerComponent;
    private PanelContent mPanelContentComponent;
    private PanelQualityList mPanelQualityListComponent;
    private PanelVideoTypeSwitch mPanelPlayTypeListComponent;
    private PanelRelatedRecommend mPanelRelatedRecommendComponent;

    public GameObject mSphereView;
    public GameObject mCinemaView;
    /// <summary>
    /// Material the player renders into. SwitchVideoPlayType or OnSwitchMedia sets it to the cinema
    /// or sphere material, and OnPrepared binds the video texture to it.
    /// </summary>
    private Material mRenderMaterial;
    private Material mSphereRenderMaterial;
    private Material mCinemaRenderMaterial;

    /// <summary>
    /// Difference in degrees between ModifyAngleX of the current pitch and the pitch itself,
    /// recomputed on each pose event in locked cinema mode. A value above 9 counts as head down.
    /// </summary>
    public double diffAngleX;
    /// <summary>
    /// Previous head-down state, used for edge detection in OnNewPoses. Because it starts true, the
    /// first pose with a level head counts as a head-up change and starts the hide timer.
    /// </summary>
    private bool mLastHeadDown = true;
    private bool mHeadUp;
    private bool mHeadDown = false;
    /// <summary>
    /// Handle of the running hide-after-3-seconds coroutine, kept so a head-down pose or
    /// UnlockCinemaMode can stop it.
    /// </summary>
    private IEnumerator mHideInputFocusPointCoroutine;

    /// <summary>
    /// Gaze-mode pitch state, sampled every fifth frame in Update. The panel reacts only when the
    /// new sample differs from the last one.
    /// </summary>
    private bool mHeadIsLowing;
    private bool mLastHeadIsLowing;
    /// <summary>
    /// True while the pointer is over the panel area. While set, the menu and enter keys do not
    /// hide the open controller.
    /// </summary>
    private bool mIsEnterPanelArea;
    private Transform mCameraHead;
    private Transform mZionVR;
    /// <summary>
    /// Set by LockCinemaMode and cleared by UnlockCinemaMode. While set, Update skips gaze head
    /// tracking and OnNewPoses moves the panel instead.
    /// </summary>
    private bool mIsInCinemaLockedMode;

    private VideoPlayer mPlayer;
    private VideoMediaItem mCurMediaInfo;
    /// <summary>
    /// Quality string of the current stream, taken from OnSwitchMedia or OnSwitchQuality.
    /// getLevelByQuality turns it into a level when play records are saved.
    /// </summary>
    private string mCurrentQuality;
    /// <summary>
    /// Last position reported by the player, written by OnPositionUpdate and OnSeekComplete. It is
    /// read for play records and the progress slider.
    /// </summary>
    private long mCurrentPosition;
    /// <summary>
    /// Raised on each position report and cleared once Update has pushed that position to the
    /// slider, so each report reaches the slider at most once.
    /// </summary>
    private bool mIsPositionUpdated;

    /// <summary>
    /// True from a seek request until playing starts, the seek completes or playback ends. While
    /// set, Update leaves the slider alone so it does not snap back to a stale position.
    /// </summary>
    private bool mIsSeeking;
    /// <summary>
    /// Asks the next OnPrepared to show the panel briefly. It is set with each Play call and
    /// consumed once.
    /// </summary>
    private bool mShowPanelOnPrepared;

    /// <summary>
    /// Current play type: 0 selects the cinema screen and any other value the sphere. It starts as
    /// -1001, which is not 0, so ShowPanel still turns the panel toward the head before any media
    /// arrives.
    /// </summary>
    private int mCurPlayType = -1001;

    /// <summary>
    /// Set one frame after LoadCinemaEnv instantiates the environment prefab, so later
    /// OnSwitchMedia calls do not start another load.
    /// </summary>
    private bool mHasCinemaEnvLoaded;
    /// <summary>
    /// Panel position captured in Start and restored by ResetPanelPosition when the type switches
    /// to cinema.
    /// </summary>
    private Vector3 mPanelInitPosition;

    /// <summary>
    /// Start-time transforms that UnlockCinemaMode restores. OnPrepared also overwrites
    /// mCinemaViewRotationInit for rotated local videos.
    /// </summary>
    private Vector3 mPanelPositionInit;
    private Quaternion mPanelRotationInit;
    private Vector3 mCinemaViewPositionInit;
    private Quaternion mCinemaViewRotationInit;
    private Vector3 mCinemaViewEPositionInit;
    private Quaternion mCinemaViewEnvRotationInit;
    private Vector3 mCinemaViewEnvPositionInit;
    /// <summary>
    /// Original parent of the cinema view. LockCinemaMode reparents the view and the environment
    /// under the panel, and UnlockCinemaMode returns both to this parent.
    /// </summary>
    private Transform mCinemaParentTransform;

    //Network
    private NetworkReachability mLastNetwork;
    /// <summary>
    /// Consent to stream over carrier data. The dialog's confirm button or Start (when the app
    /// starts on carrier data) sets it true, and this class never clears it.
    /// </summary>
    private bool mIsAllowedToPlayInMobileData = false;

    /// <summary>
    /// Resume hints recording that playback was stopped by an app pause, the mobile data dialog or
    /// an error. OnMediaPlaying clears all three, and OnApplicationPause and NetworkChanged read
    /// them to decide on an automatic resume.
    /// </summary>
    private bool mIsPlayingBeforeWorldPaused = false;
    private bool mIsPlayingBeforeMobileDialog = false;
    private bool mIsPlayingBeforeNoNetwork = false;
    /// <summary>
    /// Frame counter for the every-fifth-frame work in Update. It is reset to 0 each time it hits,
    /// so it never grows large.
    /// </summary>
    private int mUpdateCount;

    private int mInteractiveMode = 0;

    /// <summary>
    /// Play-time accounting. mPlayStartTime is Time.time when playback last began; each pause,
    /// completion, or destroy while playing adds the elapsed seconds to mPlayTotalTime, which
    /// OnDestroy reports.
    /// </summary>
    private float mPlayStartTime;
    private float mPlayTotalTime;

    /// <summary>
    /// Assigned in Awake and never cleared, so Instance returns the panel that awoke most recently.
    /// </summary>
    private static VRVideoPlayerPanel instance;

    public static VRVideoPlayerPanel Instance
    {
        get { return instance; }
    }

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        Logger.Log("<playerpanel>Start");
        mPanelControllerComponent = mPanelController.GetComponent<PanelController>();
        mPanelContentComponent = mPanelContent.GetComponent<PanelContent>();
        mPanelQualityListComponent = mPanelQualityList.GetComponent<PanelQualityList>();
        mPanelPlayTypeListComponent = mPanelPlayTypeList.GetComponent<PanelVideoTypeSwitch>();
        mPanelRelatedRecommendComponent = mPanelRelatedRecommend.GetComponent<PanelRelatedRecommend>();

        // One player serves the panel's whole life. Its listener is attached before Init, and
        // OnDestroy releases the player.
        mPlayer = VideoPlayerUtils.CreatePlayer();
        mPlayer.SetEventListener(this);
        mPlayer.Init();
        mCameraHead = GameObject.FindGameObjectWithTag("MainCamera").transform;
        mZionVR = GameObject.Find("[ZionVR]").transform;
        mSphereRenderMaterial = mSphereView.GetComponent<Renderer>().material;
        mCinemaRenderMaterial = mCinemaView.GetComponent<Renderer>().material;

        // Starting on carrier data counts as consent, so the first play in that case shows no
        // mobile data dialog.
        mLastNetwork = Application.internetReachability;
        if (mLastNetwork == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            mIsAllowedToPlayInMobileData = true;
        }
        mCinemaParentTransform = mCinemaView.transform.parent;

        // mPanelInitPosition and mPanelPositionInit both capture the same start position.
        // ResetPanelPosition uses the first and UnlockCinemaMode the second.
        mPanelInitPosition = gameObject.transform.position;

        mPanelPositionInit = transform.position;
        mPanelRotationInit = transform.rotation;
        mCinemaViewPositionInit = mCinemaView.transform.position;
        mCinemaViewRotationInit = mCinemaView.transform.rotation;
        mCinemaViewEnvRotationInit = mCinemaEnviroment.transform.rotation;
        mCinemaViewEnvPositionInit = mCinemaEnviroment.transform.position;

        // Registered here and unregistered in OnDestroy. The callback defers its work through
        // DoOnMainThread.
        NetWorkState.Instance.RegisterCallback(NetworkChanged);

        StartCoroutine(SceneController.Instance.OnSceneShown());
    }

    /// <summary>
    /// Entry point for a new media item. Invalid media (null, or an empty current URL) only records
    /// its id on the content panel when the id is non-zero, then shows a toast. Valid media becomes
    /// mCurMediaInfo, and a queued task plays it from the item's saved progress, using the quality
    /// that matches its current URL.
    /// </summary>
    public void setVideoDataSource(VideoMediaItem mediaInfo)
    {
        Logger.Log("<playerpanel> mediaInfo:" + mediaInfo);
        if (!IsMediaInfoValid(mediaInfo))
        {
            if (mediaInfo != null && mediaInfo.getVideoId() != 0)
            {
                mPanelContentComponent.SetCurVideoId(mediaInfo.getVideoId());
            }
            Logger.Log("<playerpanel>setVideoDataSource null");
            ShowToast("该视频暂时无法播放");
            return;
        }

        Logger.Log("<playerpanel>setVideoDataSource mediaInfo ; title = " + mediaInfo.getTitle() +
                   "; progress = " + mediaInfo.getPlayProgress() +
                   "; referer = " + mediaInfo.getReferer() +
                   "; curPlayUrl = " + mediaInfo.getCurPlayUrl() +
                   "; isIsLikeAndFavoriteSupported:" + mediaInfo.isIsLikeAndFavoriteSupported() +
                   "; type:" + mediaInfo.getType());
        mCurMediaInfo = mediaInfo;
        DoOnMainThread.Enqueue(() =>
        {
            // On mobile data without consent this shows the dialog instead, whose PLAY branch
            // plays the same way once accepted.
            if (CheckNetwork(VideoPlayerUtils.PendingEvent.PLAY))
            {
                Logger.Log("<playerpanel>play:" + mCurMediaInfo.mCurPlayUrl + ", " + mCurMediaInfo.getQualityByUrl(mCurMediaInfo.mCurPlayUrl) + ", " + mCurMediaInfo.getPlayProgress());
                ShowLoading();
                mPlayer.Play(mCurMediaInfo, mCurMediaInfo.getQualityByUrl(mCurMediaInfo.mCurPlayUrl), mCurMediaInfo.getPlayProgress());
                // Set after Play so OnPrepared opens the panel briefly once the stream is ready.
                mShowPanelOnPrepared = true;
            }
        });
    }

    /// <summary>
    /// Moves to a recommended video. The content panel is filled first, then the current position
    /// is saved as a play record and the click is reported. On carrier data without consent the
    /// player pauses and the dialog holds the switch as SWITCH_VIDEO; with no network only a toast
    /// appears; otherwise loading shows and JumpUtil performs the switch.
    /// </summary>
    public void switchVideoPlay(VRVideo video)
    {
        mPanelContentComponent.initPanelContent(video);

        if (mCurMediaInfo != null)
        {
            VideoPlayerUtils.SavePlayRecord((int)mCurrentPosition, mCurMediaInfo.getLevelByQuality(mCurrentQuality));
        }
        VideoPlayerUtils.ReportVideoCommendPlayClick(video.iId, mCurMediaInfo.getVideoId(), "vr_player");

        NetworkReachability networkReachability = Application.internetReachability;
        if (networkReachability == NetworkReachability.ReachableViaCarrierDataNetwork
            && !mIsAllowedToPlayInMobileData
            && !VideoPlayerUtils.IsLocalVideo(mPlayer.CurrentUrl))
        {
            Logger.Log("<playerpanel>OnMediaPlaying and show mobile network dialog");
            mPlayer.Pause();
            mIsPlayingBeforeMobileDialog = true;
            mIsPlayingBeforeWorldPaused = true;
            ShowMobileDataDialog(VideoPlayerUtils.PendingEvent.SWITCH_VIDEO, 0, 0, null, video);
        }
        else if (networkReachability == NetworkReachability.NotReachable)
        {
            ShowToast("无法连接网络，请检查网络情况。");
        }
        else
        {
            ShowLoading();
            JumpUtil.SwitchVideoPlay(video);
        }
    }

    /// <summary>
    /// Handles keys every frame in key mode and does the gaze panel logic and slider refresh every
    /// fifth frame. It always ends by pumping mPlayer.Update.
    /// </summary>
    void Update()
    {
        mInteractiveMode = InputController.Instance.GetInputConfig().GetInteractiveMode();
        if (mInteractiveMode == InputConfigBase.INTERACTIVE_MODE_KEY)
        {
            HandleKeyEvent();
        }

        // Example: frames 1 to 4 skip this block; frame 5 runs it and resets the counter to 0.
        if (++mUpdateCount % 5 == 0)
        {
            mUpdateCount = 0;
            if (mCameraHead != null && mInteractiveMode == InputConfigBase.INTERACTIVE_MODE_GAZE && !mIsInCinemaLockedMode)
            {
                //head angle,if camera looks down
                if (mCameraHead.eulerAngles.x > 30 && mCameraHead.eulerAngles.x < 90)
                {
                    mHeadIsLowing = true;
                }
                else
                {
                    mHeadIsLowing = false;
                }
                // Acts only when the state changes. Lowering the head shows the controller without
                // content; raising it hides the controller at once unless the content panel is
                // open.
                if (mLastHeadIsLowing != mHeadIsLowing)
                {
                    if (!mPanelController.activeSelf && mHeadIsLowing)
                    {
                        ShowPanel(false);
                    }
                    else if (!mPanelContent.activeSelf && mPanelController.activeSelf)
                    {
                        mPanelControllerComponent.HidePanelNow();
                    }
                    mLastHeadIsLowing = mHeadIsLowing;
                }
            }

            if (mPlayer == null)
            {
                return;
            }
            mPanelContentComponent.UpdateVolumeSprite(mPlayer.GetVolume());

            // Clearing the flag stops the same position from being pushed twice. The update is
            // skipped while a seek is pending.
            if (mIsPositionUpdated && !mIsSeeking)
            {
                mPanelContentComponent.UpdateSliderProgressPosition(mCurrentPosition, mPlayer.GetDuration());
                mIsPositionUpdated = false;
            }

        }

        // Runs every frame, not only on the fifth-frame passes.
        mPlayer.Update();
    }

    /// <summary>
    /// On pause, it records whether playback was running, pauses, and saves a play record. On
    /// resume, a run that was playing resumes after the network check. A run stopped by the data
    /// dialog or an error resumes only if the device is now on a local area network.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (mPlayer == null)
        {
            return;
        }
        if (pauseStatus == true)
        {
            Logger.Log("<playerpanel>OnApplicationPause");
            mIsPlayingBeforeWorldPaused = mPlayer.IsPlaying();
            mPlayer.Pause();
            if (mCurMediaInfo != null)
            {
                VideoPlayerUtils.SavePlayRecord((int)mCurrentPosition, mCurMediaInfo.getLevelByQuality(mCurrentQuality));
            }
        }
        else
        {
            Logger.Log("<playerpanel>OnApplicationResume");
            if (mIsPlayingBeforeWorldPaused)
            {
                Logger.Log("<playerpanel>auto resume because we are foreground");
                if (CheckNetwork(VideoPlayerUtils.PendingEvent.RESUME))
                {
                    // Cleared only when the resume actually goes ahead. If CheckNetwork shows the
                    // dialog instead, the flag stays set so a later network change can still
                    // resume.
                    mIsPlayingBeforeWorldPaused = false;
                    mPlayer.Resume();
                }
            }
            else if (mIsPlayingBeforeMobileDialog || mIsPlayingBeforeNoNetwork)
            {
                if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                    Logger.Log("<playerpanel>auto resume because wifi is coming");
                    if (CheckNetwork(VideoPlayerUtils.PendingEvent.RESUME))
                    {
                        mPlayer.Resume();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Play button toggle: pauses if playing, otherwise resumes with loading shown once
    /// CheckNetwork allows it. It does nothing without valid media.
    /// </summary>
    public void PlayVideo()
    {
        if (!IsMediaInfoValid(mCurMediaInfo))
        {
            return;
        }
        if (mPlayer.IsPlaying())
        {
            mPlayer.Pause();
        }
        else
        {
            if (CheckNetwork(VideoPlayerUtils.PendingEvent.RESUME))
            {
                ShowLoading();
                mPlayer.Resume();
            }
        }
    }

    public float GetPlayerVolume()
    {
        return mPlayer.GetVolume();
    }

    /// <summary>
    /// Switches quality at once or, on blocked carrier data, passes the new quality to the dialog
    /// as extraString. The quality list closes in both cases.
    /// </summary>
    public void UpdateQuality(string newQuality)
    {
        if (CheckNetwork(VideoPlayerUtils.PendingEvent.SWITCH_QUALITY, 0, 0, newQuality))
        {
            mPlayer.SwitchQuality(newQuality);
        }
        mPanelQualityListComponent.HideQualityListNow();
    }

    /// <summary>
    /// The slider value is truncated to a long position; for example, 12345.9 becomes 12345. The
    /// seek either runs now or is held as SEEK with the position in extra1.
    /// </summary>
    public void updateProgressValue(float value)
    {
        if (IsMediaInfoValid(mCurMediaInfo) && mPlayer != null)
        {
            long newPos = (long)value;
            if (CheckNetwork(VideoPlayerUtils.PendingEvent.SEEK, newPos))
            {
                mPlayer.SeekTo(newPos);
                mIsSeeking = true;
            }
        }
    }

    /// <summary>
    /// Valid means non-null with a non-null, non-empty current play URL. The URL is not checked
    /// further.
    /// </summary>
    bool IsMediaInfoValid(VideoMediaItem media)
    {
        if (media == null)
        {
            Logger.Log("<PlayerPanel>error the media is null");
            return false;
        }
        if (media.getCurPlayUrl() == null || media.getCurPlayUrl() == string.Empty)
        {
            Logger.Log("<PlayerPanel>error,the url of the media is null");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Applies a slider volume to the player when one exists, and always updates the content panel.
    /// </summary>
    public void UpdateVolumeValue(float value)
    {
        Logger.Log("<playerpanel>OnPoniterUpForVolumeSlider:" + value);
        if (mPlayer != null)
        {
            mPlayer.SetVolume(value);
        }
        mPanelContentComponent.UpdateVolume(value);
    }

    /// <summary>
    /// Switches the render target by type name. Type 0 enables the cinema environment, resets and
    /// re-aims the panel, shows the flat screen, and gives the sphere material an empty 0x0
    /// texture; any other type shows the sphere. The player then renders into the chosen material,
    /// both type controls refresh, the type list closes, and a player that is not playing is
    /// resumed.
    /// </summary>
    public void SwitchVideoPlayType(string typeText)
    {
        int videoType = VideoPlayerUtils.GetVideoTypeByName(typeText);
        Logger.Log("<playerpanel>SwitchVideoPlayType, new selected type:" + typeText + " type:" + videoType);
        mPanelControllerComponent.InitPanelController(videoType);
        if (videoType == 0)
        {
            mCinemaEnviroment.SetActive(true);
            ResetPanelPosition();
            Logger.Log("AdjustViewingAngle");
            AdjustPanel.Instance.AdjustViewingAngle();
            mCinemaView.SetActive(true);
            mSphereView.SetActive(false);
            mRenderMaterial = mCinemaRenderMaterial;

            // While the cinema screen is in use, the sphere holds an empty texture instead of the
            // video.
            mSphereRenderMaterial.mainTexture = new Texture2D(0, 0, TextureFormat.RGBA32, false);
        }
        else
        {
            mCinemaEnviroment.SetActive(false);
            mCinemaView.SetActive(false);
            mSphereView.SetActive(true);
            mRenderMaterial = mSphereRenderMaterial;
        }

        mCurPlayType = videoType;
        mPlayer.SwitchPlayType(mRenderMaterial, videoType);
        mPanelContentComponent.UpdateCurPlayTypeBtn(typeText);
        mPanelPlayTypeListComponent.UpdateVideoTypeListPanel(typeText);
        mPanelPlayTypeListComponent.HideTypeListPanelNow();

        // Picking a type always leaves playback running, even if the user had paused.
        if (!mPlayer.IsPlaying())
        {
            mPlayer.Resume();
        }
    }

    /// <summary>
    /// Entering the panel area keeps the panel open while its content is shown. Leaving the area
    /// starts the controller's delayed hide.
    /// </summary>
    public void OnPointerEnterForPanelArea()
    {
        mIsEnterPanelArea = true;
        if (mPanelContent.activeSelf)
        {
            ShowPanel(false);
        }
    }

    public void OnPointerExitForPanelArea()
    {
        mIsEnterPanelArea = false;
        if (mPanelContent.activeSelf)
        {
            mPanelControllerComponent.HidePanelDelayed();
        }
    }

    /// <summary>
    /// Handles right-controller keys; the else-if chain performs at most one action per frame. Menu
    /// or enter opens a closed controller (with content unless in locked cinema mode) or closes an
    /// open one when the pointer is not over it. Back, volume up and volume down follow in that
    /// order.
    /// </summary>
    void HandleKeyEvent()
    {
        if (!mPanelController.activeSelf &&
            (FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Menu) ||
            FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Enter)))
        {
            if (!mIsInCinemaLockedMode)
            {
                ShowPanel(true);
            }
            else
            {
                ShowPanel(false);
            }
        }
        else if (mPanelController.activeSelf && !mIsEnterPanelArea &&
           (FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Menu) ||
           FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Enter)))
        {
            mPanelControllerComponent.HidePanelNow();
        }
        else if (FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Back))
        {
            mPanelControllerComponent.OnPointerClickForBackBtn();
        }
        else if (FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Increase))
        {
            // Volume steps by 1/12 and is clamped to the 0 to 1 range. For example, 0.95 + 0.083 =
            // 1.033 becomes 1, so about twelve presses go from silent to full.
            float volume = mPlayer.GetVolume() + 1.0f / 12.0f;
            if (volume > 1.0f)
            {
                volume = 1.0f;
            }
            mPlayer.SetVolume(volume);
        }
        else if (FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Decrease))
        {
            float volume = mPlayer.GetVolume() - 1.0f / 12.0f;
            if (volume < 0)
            {
                volume = 0;
            }
            mPlayer.SetVolume(volume);
        }
    }

    /// <summary>
    /// Saves a final play record, adds the running span to the play time if still playing, and
    /// reports the total in whole seconds. It then releases the player and detaches the listener.
    /// Locked cinema mode is undone so the saved transforms return, the network callback is
    /// removed, and any loading or dialog is hidden.
    /// </summary>
    void OnDestroy()
    {
        Logger.Log("<playerpanel>OnDestroy");
        if (mCurMediaInfo != null)
        {
            VideoPlayerUtils.SavePlayRecord((int)mCurrentPosition, mCurMediaInfo.getLevelByQuality(mCurrentQuality));
        }
        if (mPlayer != null)
        {
            if (mCurMediaInfo != null)
            {
                if (mPlayer.IsPlaying())
                {
                    // Adds time only while playing, because OnMediaPaused and OnCompletion have
                    // already added the span that ended there.
                    mPlayTotalTime += Time.time - mPlayStartTime;
                }
                Logger.Log("<playerpanel>total play time:" + mPlayTotalTime);
                VideoPlayerUtils.ReportTotalPlayTime(mCurMediaInfo.getVideoId(), (int)mPlayTotalTime);
            }
            mPlayer.Release();
            mPlayer.SetEventListener(null);
        }
        if (mIsInCinemaLockedMode)
        {
            UnlockCinemaMode();
        }

        NetWorkState.Instance.UnregisterCallback(NetworkChanged);
        HideLoading();
        HideMobileDataDialog();
        AdjustPanel.Instance.AdjustViewingAngle();
    }

    /// <summary>
    /// Runs once the stream is ready. It binds the player texture to mRenderMaterial, turns local
    /// videos by their rotation degree, and scales the cinema screen's width to the frame's aspect
    /// ratio. Volume and duration then set up the slider, and a pending mShowPanelOnPrepared opens
    /// the panel and starts its delayed hide.
    /// </summary>
    public void OnPrepared(VideoPlayer player)
    {
        Logger.Log("<playerpanel>OnPrepared");
        DoOnMainThread.Enqueue(() =>
        {
            Logger.Log("<playerpanel>OnPrepared start");
            mPlayer.InitTexture(mRenderMaterial);
            int width = mPlayer.GetWidth();
            int height = mPlayer.GetHeight();
            int degree = mPlayer.GetDegree();
            Logger.Log("<PlayerPanel>OnPrepared width:" + width + " height:" + height + " degree:" + degree);
            // Only local files are rotated: 90 or 180 degrees turns the screen about Y, and other
            // values leave it as is. The result becomes the saved rotation, so UnlockCinemaMode
            // restores the turned orientation.
            if (VideoPlayerUtils.IsLocalVideo(mCurMediaInfo.getCurPlayUrl()))
            {
                if (degree == 90)
                {
                    //Rotate Y left side clickwise
                    mCinemaView.transform.rotation *= Quaternion.Euler(0, 90, 0);
                }
                else if (degree == 180)
                {
                    //Rotate Y left side clickwise
                    mCinemaView.transform.rotation *= Quaternion.Euler(0, 180, 0);
                }
                mCinemaViewRotationInit = mCinemaView.transform.rotation;
            }

            // Width follows the video aspect ratio against the depth scale. For example, with z =
            // 1 and a 1920x1080 frame, x becomes about 1.78.
            Vector3 localScale = mCinemaView.transform.localScale;
            localScale.x = localScale.z * width / height;
            mCinemaView.transform.localScale = localScale;

            mPanelContentComponent.InitSlider(mPlayer.GetVolume(), mPlayer.GetDuration());
            if (mShowPanelOnPrepared)
            {
                mShowPanelOnPrepared = false;
                ShowPanel(true);
                mPanelControllerComponent.HidePanelDelayed();
            }
            Logger.Log("<playerpanel>OnPrepared end");
        });
    }

    /// <summary>
    /// Handles the start of playback: all resume hints and the seek flag clear and loading hides.
    /// On carrier data without consent for a non-local URL, it pauses at once and shows the dialog
    /// with RESUME. Otherwise the completion flags clear, the button shows playing, and a new
    /// play-time span starts.
    /// </summary>
    public void OnMediaPlaying(VideoPlayer player)
    {
        Logger.Log("<playerpanel>OnMediaPlaying");
        DoOnMainThread.Enqueue(() =>
        {
            mIsPlayingBeforeWorldPaused = false;
            mIsPlayingBeforeMobileDialog = false;
            mIsPlayingBeforeNoNetwork = false;
            mIsSeeking = false;
            NetworkReachability networkReachability = Application.internetReachability;
            HideLoading();
            if (networkReachability == NetworkReachability.ReachableViaCarrierDataNetwork
                && !mIsAllowedToPlayInMobileData
                && !VideoPlayerUtils.IsLocalVideo(mPlayer.CurrentUrl))
            {
                Logger.Log("<playerpanel>OnMediaPlaying and show mobile network dialog");
                mPlayer.Pause();
                mIsPlayingBeforeMobileDialog = true;
                mIsPlayingBeforeWorldPaused = true;
                ShowMobileDataDialog(VideoPlayerUtils.PendingEvent.RESUME);
            }
            else
            {
                Logger.Log("<playerpanel>hideloading and updatePlayBtnSprite");
                mPanelControllerComponent.SetIsPlayCompleted(false);
                mPanelRelatedRecommendComponent.SetIsPlayCompleted(false);
                mPanelContentComponent.UpdatePlayBtnSprite(true);

                mPlayStartTime = Time.time;
            }
        });
    }

    /// <summary>
    /// Adds the span since mPlayStartTime to the total play time and shows the play button as
    /// paused.
    /// </summary>
    public void OnMediaPaused(VideoPlayer player)
    {
        Logger.Log("<playerpanel>OnMediaPaused");
        DoOnMainThread.Enqueue(() =>
        {
            HideLoading();
            mPanelContentComponent.UpdatePlayBtnSprite(false);

            mPlayTotalTime += Time.time - mPlayStartTime;
        });
    }

    /// <summary>
    /// Only stores the position and raises a flag; Update refreshes the slider on its next
    /// fifth-frame pass.
    /// </summary>
    public void OnPositionUpdate(VideoPlayer player, long pos)
    {
        DoOnMainThread.Enqueue(() =>
        {
            mCurrentPosition = pos;
            mIsPositionUpdated = true;
        });
    }

    /// <summary>
    /// Ends the seek and reads the actual position back from the player, rather than keeping the
    /// requested one.
    /// </summary>
    public void OnSeekComplete(VideoPlayer player)
    {
        Logger.Log("<playerpanel>OnSeekComplete");
        DoOnMainThread.Enqueue(() =>
        {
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

    /// <summary>
    /// Marks the controller and the recommendations as completed and shows the paused button.
    /// Outside locked cinema mode it opens the panel and, for non-local URLs, the related videos.
    /// The last play span is added to the total.
    /// </summary>
    public void OnCompletion(VideoPlayer player)
    {
        Logger.Log("<playerpanel>OnCompletion");
        DoOnMainThread.Enqueue(() =>
        {
            mIsSeeking = false;
            mPanelControllerComponent.SetIsPlayCompleted(true);
            mPanelRelatedRecommendComponent.SetIsPlayCompleted(true);
            mPanelContentComponent.UpdatePlayBtnSprite(false);

            if (!mIsInCinemaLockedMode)
            {
                ShowPanel(true);
                if (!VideoPlayerUtils.IsLocalVideo(mCurMediaInfo.getCurPlayUrl()))
                {
                    mPanelContentComponent.ShowRelatedPanel();
                }
            }
            mPlayTotalTime += Time.time - mPlayStartTime;
        });
    }

    /// <summary>
    /// Adopts the media and quality reported by the player. Type 0 turns on the cinema screen and
    /// environment, loads the environment prefab the first time, targets the cinema material, and
    /// turns the panel to the head's yaw; other types target the sphere. The controller and content
    /// are then rebuilt, a play is reported for positive ids, and the quality is reported when
    /// getVideoType returns 0.
    /// </summary>
    public void OnSwitchMedia(VideoPlayer player, VideoMediaItem media, string quality, long pos)
    {
        Logger.Log("<playerpanel>OnSwitchMedia");
        DoOnMainThread.Enqueue(() =>
        {
            Logger.Log("<playerpanel>OnSwitchMedia start");
            mCurMediaInfo = media;
            mCurrentQuality = quality;
            mCurPlayType = mCurMediaInfo.getType();
            if (mCurPlayType == 0)
            {
                Logger.Log("<playerpanel>play in cinema mode");
                mCinemaView.SetActive(true);
                mSphereView.SetActive(false);
                mCinemaEnviroment.SetActive(true);
                if (!mHasCinemaEnvLoaded)
                {
                    StartCoroutine(LoadCinemaEnv());
                }
                mRenderMaterial = mCinemaView.GetComponent<Renderer>().material;
                AdjustPanel.Instance.AdjustViewingAngle();
                // Rotates the panel about the world Y axis through the origin by the yaw gap to
                // the head. For example, with the head at 90 and the panel at 30, it turns the
                // panel by 60.
                transform.RotateAround(Vector3.zero, Vector3.up, mCameraHead.eulerAngles.y - transform.rotation.eulerAngles.y);
            }
            else
            {
                Logger.Log("<playerpanel>play in panorama mode");
                mCinemaView.SetActive(false);
                mSphereView.SetActive(true);
                mCinemaEnviroment.SetActive(false);
                mRenderMaterial = mSphereView.GetComponent<Renderer>().material;
            }
            mPanelControllerComponent.InitPanelController(media.getType());
            mPanelContentComponent.RefreshPanelContent(media);

            if (mCurMediaInfo.getVideoId() > 0)
            {
                VideoPlayerUtils.ReportVideoPlay(mCurMediaInfo.getVideoId());
            }
            if (mCurMediaInfo.getVideoType() == 0)
            {
                VideoPlayerUtils.ReportVideoQualityPlay(mCurrentQuality);
            }
            Logger.Log("<playerpanel>OnSwitchMedia end");
        });

    }

    /// <summary>
    /// Saves the new quality's level as the default, shows loading until playback continues, and
    /// updates the quality button and list.
    /// </summary>
    public void OnSwitchQuality(VideoPlayer player, string lastQuality, long lastPos, string currentQuality)
    {
        Logger.Log("<playerpanel>OnSwitchQuality");
        DoOnMainThread.Enqueue(() =>
        {
            VideoPlayerUtils.SaveDefaultQuality(mCurMediaInfo.getLevelByQuality(currentQuality));
            ShowLoading();
            mCurrentQuality = currentQuality;
            mPanelContentComponent.UpdateCurQualityBtn(currentQuality);
            mPanelQualityListComponent.UpdateQualityPanel(currentQuality);
            Logger.Log("<playerpanel>OnSwitchQuality type:" + mCurMediaInfo.getVideoType());
            if (mCurMediaInfo.getVideoType() == 0)
            {
                VideoPlayerUtils.ReportVideoQualityPlay(currentQuality);
            }
        });
    }

    public void OnMediaExtra(VideoPlayer player, int type, AndroidJavaObject value)
    {

    }

    /// <summary>
    /// Missing video data shows loading, and arriving data hides it. Lag events are counted
    /// directly in the callback, without queueing; the fifth one sets mHasShowLaggingNotice, so the
    /// lag log line is written once.
    /// </summary>
    public void OnPlayerInfo(VideoPlayer player, int info, int extra)
    {
        switch (info)
        {
            case VideoPlayer.MEDIA_INFO_NO_VIDEO_DATA:
                DoOnMainThread.Enqueue(() =>
                {
                    Logger.Log("<PlayerPanel>onPlayerInfo no video data");
                    ShowLoading();
                });

                break;
            case VideoPlayer.MEDIA_INFO_HAVE_VIDEO_DATA:
                DoOnMainThread.Enqueue(() =>
                {
                    HideLoading();
                });
                break;
            case VideoPlayer.MEDIA_INFO_VIDEO_TRACK_LAGGING:
                mLaggingCount++;
                if (mLaggingCount > 4 && !mHasShowLaggingNotice)
                {
                    Logger.Log("the video is lagging");
                    mHasShowLaggingNotice = true;
                }
                break;
            default:
                break;
        }
    }

    private int mLaggingCount;
    private bool mHasShowLaggingNotice;

    /// <summary>
    /// Maps UI events from the player to loading, dialog and toast actions. The show-dialog event
    /// sets both resume hints, so a later resume or network change can continue playback.
    /// </summary>
    public void OnUIEvent(VideoPlayer player, int uievent, int extra)
    {
        Logger.Log("<playerpanel>OnUIEvent:" + uievent);
        DoOnMainThread.Enqueue(() =>
        {
            switch (uievent)
            {
                case VideoPlayer.MEDIA_UIEVENT_SHOW_LOADING:
                    ShowLoading();
                    break;
                case VideoPlayer.MEDIA_UIEVENT_HIDE_LOADING:
                    HideLoading();
                    break;
                case VideoPlayer.MEDIA_UIEVENT_SHOW_MOBILE_DIALOG:
                    HideLoading();
                    mIsPlayingBeforeMobileDialog = true;
                    mIsPlayingBeforeWorldPaused = true;
                    ShowMobileDataDialog(VideoPlayerUtils.PendingEvent.RESUME);
                    break;
                case VideoPlayer.MEDIA_UIEVENT_HIDE_MOBILE_DIALOG:
                    HideMobileDataDialog();
                    break;
                case VideoPlayer.MEDIA_UIEVENT_SHOW_NONETWORK_TOAST:
                    HideLoading();
                    ShowToast("无法连接网络，请检查网络情况。");
                    break;
                default:
                    break;
            }
        });
    }

    /// <summary>
    /// Marks the run as stopped by network loss so NetworkChanged can restart it. A toast appears
    /// only when there is no network and no toast is already showing. It returns true in every
    /// case.
    /// </summary>
    public bool OnError(VideoPlayer player, int what, int extra)
    {
        Logger.Log("<playerpanel>OnError:" + what);
        DoOnMainThread.Enqueue(() =>
        {
            mIsPlayingBeforeNoNetwork = true;
            HideLoading();
            bool isToastShowIng = NoticeCanvas.Instance.ToastHolder().IsShowing();
            if (Application.internetReachability == NetworkReachability.NotReachable && !isToastShowIng)
            {
                ShowToast("无法连接网络，请检查网络情况。");
            }
        });
        return true;
    }

    /// <summary>
    /// Attaches the cinema screen and environment to the panel, lowers the screen by 1.2, tilts it
    /// by -30 degrees about X, and hides the environment. It then subscribes to new_poses so
    /// OnNewPoses moves everything with the head, enables pointer acceleration, and disables
    /// AdjustPanel.
    /// </summary>
    public void LockCinemaMode()
    {
        Logger.Log("<playerpanel>LockCinemaMode Input.deviceOrientation:" + Input.deviceOrientation);
        mCinemaEnviroment.SetActive(false);
        mCinemaView.transform.parent = transform;
        mCinemaView.transform.position -= new Vector3(0, 1.2f, 0);

        mCinemaView.transform.rotation *= Quaternion.Euler(-30, 0, 0);
        mCinemaEnviroment.transform.parent = transform;
        mIsInCinemaLockedMode = true;
        Fenrelor.ZionEvent.Listen("new_poses", OnNewPoses);
        EventManager.Send(EventType.InputPointerAccel, true);

        AdjustPanel.Instance.SetEnable(false);
    }

    /// <summary>
    /// Reverses LockCinemaMode. It unsubscribes from poses, returns the screen and environment to
    /// their saved parent with their Start transforms, restores the panel transform, and re-enables
    /// AdjustPanel after re-aiming. It also stops any pending hide coroutine.
    /// </summary>
    public void UnlockCinemaMode()
    {
        Logger.Log("<playerpanel>UnlockCinemaMode");
        mCinemaEnviroment.SetActive(true);
        mIsInCinemaLockedMode = false;
        Fenrelor.ZionEvent.Remove("new_poses", OnNewPoses);
        EventManager.Send(EventType.InputPointerAccel, false);

        mCinemaView.transform.position += new Vector3(0, 1.2f, 0);
        mCinemaView.transform.parent = mCinemaParentTransform;
        mCinemaView.transform.position = mCinemaViewPositionInit;
        mCinemaView.transform.rotation = mCinemaViewRotationInit;

        mCinemaEnviroment.transform.parent = mCinemaParentTransform;
        mCinemaEnviroment.transform.position = mCinemaViewEnvPositionInit;
        mCinemaEnviroment.transform.rotation = mCinemaViewEnvRotationInit;

        transform.position = mPanelPositionInit;
        transform.rotation = mPanelRotationInit;

        AdjustPanel.Instance.AdjustViewingAngle();
        AdjustPanel.Instance.SetEnable(true);

        if (mHideInputFocusPointCoroutine != null)
        {
            StopCoroutine(mHideInputFocusPointCoroutine);
        }
    }

    /// <summary>
    /// Places the panel 2 units ahead along the head rotation (the rig's rotation times the pose
    /// rotation) and faces it the same way. Entering head down shows the controller and stops the
    /// hide timer; leaving it starts a 3-second timer that hides the controller.
    /// </summary>
    void OnNewPoses(params object[] args)
    {
        if (!mIsInCinemaLockedMode || args.LongLength <= 0)
        {
            return;
        }
        FenrelorTransform pose = (FenrelorTransform)args[0];

        Quaternion rotation = mZionVR.rotation * pose.rotation;

        transform.position = pose.position + rotation * Vector3.forward * 2.0f;
        transform.rotation = rotation;
        // Example: pitch 20 gives ModifyAngleX 30 and a difference of 10, which is head down.
        // Pitch 10 gives 5, and pitch 350 gives 345 - 350 = -5; neither counts. In effect, pitch
        // above 18 and below 180 means head down.
        diffAngleX = ModifyAngleX(rotation.eulerAngles.x) - rotation.eulerAngles.x;
        if (diffAngleX > 9)
        {
            mHeadDown = true;
        }
        else
        {
            mHeadDown = false;
        }

        if (mLastHeadDown != mHeadDown)
        {
            if (mLastHeadDown && !mHeadDown)
            {
                Logger.Log("<PlayerPanel>head up");
                mHideInputFocusPointCoroutine = HideInputFocusPointCoroutine();
                StartCoroutine(mHideInputFocusPointCoroutine);
            }
            if (!mLastHeadDown && mHeadDown)
            {
                Logger.Log("<PlayerPanel>head down");
                mPanelController.SetActive(true);
                if (mHideInputFocusPointCoroutine != null)
                {
                    StopCoroutine(mHideInputFocusPointCoroutine);
                }
            }
            mLastHeadDown = mHeadDown;
        }
    }

    /// <summary>
    /// Wraps the angle into the 0 to 360 range, then stretches its signed distance from 0 by 1.5
    /// while keeping it on the same side. For example, 40 becomes 60, and 340 (that is, -20)
    /// becomes 330.
    /// </summary>
    private float ModifyAngleX(float angle)
    {
        float modifiedAngle = angle;

        while (modifiedAngle > 360)
        {
            modifiedAngle -= 360;
        }
        while (modifiedAngle < 0)
        {
            modifiedAngle += 360;
        }
        if (modifiedAngle < 180)
        {
            modifiedAngle *= 1.5f;
        }
        else
        {
            modifiedAngle = (modifiedAngle - 360) * 1.5f + 360;
        }
        return modifiedAngle;
    }

    /// <summary>
    /// Hides the controller after 3 seconds unless a head-down pose or UnlockCinemaMode stops it
    /// first.
    /// </summary>
    IEnumerator HideInputFocusPointCoroutine()
    {
        yield return new WaitForSeconds(3.0f);
        Logger.Log("3s waited");
        mPanelController.SetActive(false);
    }

    /// <summary>
    /// Gate for each network-bound action. It returns true to go ahead, or shows the dialog with
    /// the event and its extras and returns false. Local URLs and granted consent pass; a missing
    /// network is not checked here.
    /// </summary>
    private bool CheckNetwork(VideoPlayerUtils.PendingEvent pendingEvent, long extra1 = 0, long extra2 = 0, string extraString = null)
    {
        NetworkReachability networkReachability = Application.internetReachability;
        Logger.Log("<playerpanel>CheckNetwork:" + networkReachability);
        if (networkReachability == NetworkReachability.ReachableViaCarrierDataNetwork
                        && !mIsAllowedToPlayInMobileData
                        && !VideoPlayerUtils.IsLocalVideo(mCurMediaInfo.mCurPlayUrl))
        {
            ShowMobileDataDialog(pendingEvent, extra1, extra2, extraString);
            return false;
        }
        return true;
    }

    public void UpdateMoreVideoSprite(bool isActive)
    {
        mPanelContentComponent.UpdateMoreVideoSprite(isActive);
    }

    /// <summary>
    /// Places the dialog along the camera's level forward direction at NOTICE_DISTANCE. Confirming
    /// grants consent and replays the held event: PLAY from the item's saved progress, RESUME, SEEK
    /// to extra1, SWITCH_QUALITY to extraString, or SWITCH_VIDEO to video. No negative action is
    /// attached here.
    /// </summary>
    void ShowMobileDataDialog(VideoPlayerUtils.PendingEvent pendingEvent, long extra1 = 0, long extra2 = 0, string extraString = null, VRVideo video = null)
    {
        Vector3 forward = VideoPlayerUtils.GetMainCamera().transform.forward;
        // Zeroing y before normalising keeps notices level in front of the user whatever the head
        // pitch.
        forward.y = 0;
        forward = forward.normalized;
        Logger.Log("<playerpanel>ShowMobileDataDialog:" + pendingEvent);
        NoticeCanvas.Instance.DialogHolder(GetComponent<Canvas>()).
               SetTitle("\u6d41\u91cf\u63d0\u9192").
                   SetMessage("\u6b63\u5728\u4f7f\u7528\u6570\u636e\u6d41\u91cf\uff0c\u64ad\u653e\u53ef\u80fd\u4ea7\u751f\u8d39\u7528\u3002").
               SetPositive("\u786e\u5b9a", () =>
               {
                   mIsAllowedToPlayInMobileData = true;
                   switch (pendingEvent)
                   {
                       case VideoPlayerUtils.PendingEvent.PLAY:
                           mPlayer.Play(mCurMediaInfo, mCurMediaInfo.getQualityByUrl(mCurMediaInfo.mCurPlayUrl), mCurMediaInfo.getPlayProgress());
                           mShowPanelOnPrepared = true;
                           ShowLoading();
                           break;
                       case VideoPlayerUtils.PendingEvent.RESUME:
                           mPlayer.Resume();
                           break;
                       case VideoPlayerUtils.PendingEvent.SEEK:
                           mPlayer.SeekTo(extra1);
                           mIsSeeking = true;
                           break;
                       case VideoPlayerUtils.PendingEvent.SWITCH_QUALITY:
                           mPlayer.SwitchQuality(extraString);
                           break;
                       case VideoPlayerUtils.PendingEvent.SWITCH_VIDEO:
                           JumpUtil.SwitchVideoPlay(video);
                           break;
                       default:
                           break;
                   }
               }).
               SetDistace(VideoPlayerUtils.NOTICE_DISTANCE).SetForward(forward).Show();
    }

    void HideMobileDataDialog()
    {
        NoticeCanvas.Instance.DialogHolder(GetComponent<Canvas>()).Hide();
    }

    /// <summary>
    /// Shows the message for 3 seconds, placed level in front of the camera like the other notices.
    /// </summary>
    public void ShowToast(string content)
    {
        Vector3 forward = VideoPlayerUtils.GetMainCamera().transform.forward;
        forward.y = 0;
        forward = forward.normalized;
        NoticeCanvas.Instance.ToastHolder().makeToast(content, 3.0f, forward, VideoPlayerUtils.NOTICE_DISTANCE);
    }

    /// <summary>
    /// Does nothing when a loading indicator is already showing, so repeated calls do not place it
    /// again.
    /// </summary>
    void ShowLoading()
    {
        bool isLoadingShowIng = NoticeCanvas.Instance.LoadingHolder().IsShowing();
        Logger.Log("<PlayerPanel>showLoading isshowing = " + isLoadingShowIng);
        if (!isLoadingShowIng)
        {
            Vector3 forward = VideoPlayerUtils.GetMainCamera().transform.forward;
            forward.y = 0;
            forward = forward.normalized;
            NoticeCanvas.Instance.LoadingHolder().ShowLoading(forward, VideoPlayerUtils.NOTICE_DISTANCE);
        }
    }

    void HideLoading()
    {
        NoticeCanvas.Instance.LoadingHolder().HideLoading();
    }

    /// <summary>
    /// When opening a closed controller outside the cinema type, first turns the panel about the
    /// world Y axis to the head's yaw so it opens in view. showContent decides whether the content
    /// panel opens too.
    /// </summary>
    void ShowPanel(bool showContent)
    {
        if (!mPanelController.activeSelf
            && mCurPlayType != 0)
        {
            transform.RotateAround(Vector3.zero, Vector3.up, mCameraHead.eulerAngles.y - transform.rotation.eulerAngles.y);
        }
        mPanelControllerComponent.ShowPanel(showContent);
    }

    /// <summary>
    /// Returns the panel to its Start position and faces it away from the world origin along that
    /// position.
    /// </summary>
    void ResetPanelPosition()
    {
        gameObject.transform.position = mPanelInitPosition;
        transform.forward = transform.position.normalized;
    }

    /// <summary>
    /// Instantiates the movie_env resource under the environment object, then marks it loaded after
    /// the end of the frame.
    /// </summary>
    IEnumerator LoadCinemaEnv()
    {
        GameObject prefab = Resources.Load<GameObject>("movie_env");
        mCinemaEnviroment.InstantiateChild(prefab);
        yield return new WaitForEndOfFrame();
        mHasCinemaEnvLoaded = true;
    }

    /// <summary>
    /// Acts only when the current reachability differs from mLastNetwork; the before and after
    /// arguments are only logged. On carrier data, it resumes after an error if consent exists, or
    /// pauses a playing remote video and asks. On a local area network, it resumes if any hint is
    /// set and hides the dialog; in any other state it only hides the dialog.
    /// </summary>
    public void NetworkChanged(NetworkReachability before, NetworkReachability after)
    {
        Logger.Log("<PlayerPanel>NetworkChanged: before:" + before + " after:" + after);
        DoOnMainThread.Enqueue(() =>
        {
            NetworkReachability networkReachability = Application.internetReachability;
            if (mLastNetwork != networkReachability)
            {
                Logger.Log("<playerpanel>network change:" + networkReachability);
                if (networkReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                {
                    // Both checks run in turn, so the second one sees the player state after the
                    // first one's resume call.
                    if (!mPlayer.IsPlaying() && mIsAllowedToPlayInMobileData && mIsPlayingBeforeNoNetwork)
                    {
                        Logger.Log("<playerpanel>auto resume in mobile network");
                        mPlayer.Resume();
                    }
                    if (mPlayer.IsPlaying() && !mIsAllowedToPlayInMobileData && !VideoPlayerUtils.IsLocalVideo(mPlayer.CurrentUrl))
                    {
                        Logger.Log("<playerpanel>pause and show mobile network dialog");
                        mIsPlayingBeforeMobileDialog = true;
                        mIsPlayingBeforeWorldPaused = true;
                        mPlayer.Pause();
                        ShowMobileDataDialog(VideoPlayerUtils.PendingEvent.RESUME);
                    }
                }
                else if (networkReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                {
                    if (!mPlayer.IsPlaying() && (mIsPlayingBeforeWorldPaused || mIsPlayingBeforeMobileDialog || mIsPlayingBeforeNoNetwork))
                    {
                        Logger.Log("<playerpanel>auto resume in wifi network");
                        mPlayer.Resume();
                    }
                    HideMobileDataDialog();
                }
                else
                {
                    HideMobileDataDialog();
                }
                mLastNetwork = networkReachability;
            }
        });
    }
}
