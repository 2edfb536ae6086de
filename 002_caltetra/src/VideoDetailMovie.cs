/*
 * Shows the detail page of one movie video. Start reads either a full VRVideo or only an id from
 * the jump arguments. With only an id it creates a VideoDetailPresenter, OnResume asks it to load,
 * and the record arrives through OnVideoDetailLoaded. InitView fills the preview, title,
 * introduction, duration, rating text with star icons, like count and play count. The other
 * members handle play with a network check, hover motion of the play, like and back buttons, and a
 * panel for the rest of the introduction that hides a few seconds after the pointer leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using caltetra;
using DG.Tweening;

public class VideoDetailMovie : UIPanel, VideoDetailContract.View ,IView<VideoDetailContract.Presenter>
{
	private bool refreshAmount;

	public Image mPreview;
    public Text mTitle;
    public Text mIntroduce;
    public Text mDuration;
	public Text mPlayCount;
	public GameObject mPlayButton;
    public GameObject mBackButton;
	VideoLikeView mVideoLikeView;

    public GameObject moreWordsDetailBtn;
    public GameObject moreWordsDetailPanel;
	public GameObject IconLikeBtn;

	VRVideo mVideoDetail;
	int mVideoId;
	int mTopicId;

	public Sprite hoverImage;
	public Sprite noHoverImage;
	public Text Rating;
	public Image IconRateYellow;
	public GameObject RateYellow;
	public Image[] IconRate;

	VideoDetailContract.Presenter mPresenter;

	/// <summary>
	/// Count of introduction characters treated as already shown; MoreWordsButtonClick puts the
	/// remainder in the extra panel.
	/// </summary>
	const int CutStringLens = 89;
	int rateValueTail;
	string showstring = string.Empty;
    string showIntroduce = string.Empty;

	Vector3 vectorScale = new Vector3 (1.1f,1.1f,1.1f);
	/// <summary>
	/// PlayButtonUp and IconLikeButtonEnter save a rest position here, and PlayButtonDown and
	/// IconLikeButtonExit move back to it; both buttons share the field, so the latest enter sets
	/// the return target.
	/// </summary>
	Vector3 playButtonIdealLocalPosition;
	float lastEnterTime;
	float deltaTime = 5.0f;
	bool runCoroutine;
	// Use this for initialization
	private void Start()
	{
		
		Logger.Log("VideoDetailMovie Start()");

		mVideoDetail = GetJumpArgs().Get<VRVideo>(JumpUtil.KEY_VIDOE_DETAIL);
		int videoId = GetJumpArgs().Get<int>(JumpUtil.KEY_VIDOE_ID);

		// With a full record no presenter is created, so OnResume must take the InitView branch.
		if (mVideoDetail != null)
		{
			mVideoId = mVideoDetail.iId;
		}
		else
		{
			Logger.Log("VideoDetailPanel Start() mVideoId=" + mVideoId);
			mVideoId = videoId;   
			mPresenter = new VideoDetailPresenter(this, mVideoId);
		}
		mTopicId = GetJumpArgs().Get<int>(JumpUtil.KEY_TOPIC_ID);

		GetComponent<BendUIEffect>().Bending = true;

		mVideoLikeView = GetComponent<VideoLikeView>();
		mVideoLikeView.setVideoId(mVideoId);

		OnResume();
	}

	public override void OnResume()
	{
		
		base.OnResume();
		// Once OnVideoDetailLoaded has stored a record, later resumes redraw from it instead of
		// loading again.
		if (mVideoDetail == null)
		{
			mPresenter.LoadVideoDetail();
		}
		else
		{
			InitView();
		}
	}

	private void OnDestroy()
	{
		// The presenter stops listening, so a later detail reply no longer reaches this panel.
		if (mPresenter != null)
		{
			mPresenter.OnDettachToUI();
		}
	}


	private void InitView()
	{
		
		ImageLoader.Load(mVideoDetail.sPreviewPicUrl).Into(mPreview);
		mTitle.text = mVideoDetail.sName.Trim();
		mIntroduce.text = TextUtils.GetIntroduceBrief(mIntroduce, mVideoDetail.sIntroduce, 4);
		mDuration.text = CommonUtil.FormatDuration(mVideoDetail.iDuration);

		//读取评分
		int ratingLarge = mVideoDetail.iRating / 10;
		int ratingTail = mVideoDetail.iRating % 10;
		Rating.text = ratingLarge + "." + ratingTail;
		//读取评分对应的星星显示画面（icon）
		int rateNums = mVideoDetail.iRating / 20;
		int rateValueTailNums = mVideoDetail.iRating % 20;
		showRatingStar(rateNums, rateValueTailNums);


		mVideoLikeView.setLikeCount(mVideoDetail.iLike,mVideoDetail.iVer);
		mPlayCount.text = CommonUtil.formatLargeNum(mVideoDetail.iPlayed);

	}

	/// <summary>
	/// Sets the first rateNums icons to hoverImage and the rest up to five to noHoverImage, then
	/// lays IconRateYellow over the next star, filled to tail/20; ratings from 0 to 100 keep every
	/// index inside the five icons.
	/// </summary>
	private void showRatingStar(int rateNums,int rateValueTailNums){
		Logger.Log("rateNums=" + rateNums + " rateValuetailNums=" + rateValueTailNums);
		int i = 0;
		//使用Star_highlighted.flash,按照评分算
		for (i = 0; i <  rateNums; i++)
		{
			IconRate[i].sprite = hoverImage;

		}
		//使用Star_noHighlight.flash，算出评分后，剩余的部分
		for (i = rateNums; i < 5; i++)
		{
		  	IconRate[i].sprite = noHoverImage;
		}




		// A whole number of stars needs no partial overlay.
		if (rateValueTailNums == 0)
		{
			return;
		} 

		//使用  Star_light.图显示部分，遮挡组件使用 ImgRateYellow
		RectTransform Pos = IconRate[rateNums].rectTransform; ;
		IconRateYellow.rectTransform.position = Pos.position;
		this.rateValueTail=rateValueTailNums;
		// Example: a tail of 7 gives a fill of 0.35.
		float unitScore = rateValueTail / 20.0f;
		this.IconRateYellow.fillAmount = unitScore;
	}

	public void MoreWordsButtonClick()
	{
        string moreWordsDetail = string.Empty;

        moreWordsDetailPanel.SetActive(true);
        // Only text past the first CutStringLens characters goes into the panel; a shorter
        // introduction leaves the panel's text as it was.
        if (mVideoDetail.sIntroduce.Length > CutStringLens)
        {
            moreWordsDetail = mVideoDetail.sIntroduce.Substring(CutStringLens);
            Debug.Log("tmpStr =" + moreWordsDetail);
            moreWordsDetailPanel.GetComponentInChildren<Text>().text = moreWordsDetail;
        }
	}

	public void ToPlay()
	{
        Debug.Log("Toplay");
		if (mVideoDetail != null)
		{
			// The play click is reported before the network check, so it is sent even when
			// playback does not start.
			PlatformInterfaceManager.Instance.Protocol.videoDetailPlayButton(mVideoDetail.iId, mTopicId);

			// On mobile data playback waits for the dialog's confirm; with no network only a toast
			// appears.
			if (NetWorkState.NetworkState() == NetWorkState.NetworkType.MOBILE)
			{
				NoticeCanvas.Instance.DialogHolder(GetComponent<Graphic>().canvas)
							 .SetTitle("流量提醒")
							 .SetMessage("正在使用数据流量，播放可能产生费用。")
							 .SetPositive("确定", () =>
							 {
								JumpUtil.Go2Play(mVideoDetail);
							 })
			 .Show();
                

			}
			else if (NetWorkState.NetworkState() == NetWorkState.NetworkType.NONE)
			{
                NoticeCanvas.Instance.ToastHolder().makeToast("无法连接网络，请检查网络情况。", 3, 3);
   
			}
			else
			{
				JumpUtil.Go2Play(mVideoDetail);
			}
		}
	}

	public void PlayPrepare()
	{
        if (mVideoDetail != null)
        {
            Unity2AndroidProxy.Instance.playPreparing(mVideoDetail);
        }
	}

	public void PlayButtonDown(){
		Logger.Log("PlayButtonDown");
		mPlayButton.transform.DOLocalMove(playButtonIdealLocalPosition,0.2f);
		mPlayButton.transform.DOScale(Vector3.one,0.2f);
	}

	public void PlayButtonUp()
	{
		Logger.Log("PlayButtonUp");
        // Records the rest position before moving so that PlayButtonDown can return to it.
        playButtonIdealLocalPosition = mPlayButton.transform.localPosition;
		var forward = mPlayButton.transform.position + mPlayButton.transform.forward * -0.1f;
		var localTarget = mPlayButton.transform.parent.InverseTransformPoint(forward);
		mPlayButton.transform.DOLocalMove(localTarget, 0.2f);
		mPlayButton.transform.DOScale(vectorScale, 0.2f);
	}


	public void IconLikeButtonEnter()
	{
		Logger.Log("PlayButtonUp");
		playButtonIdealLocalPosition = IconLikeBtn.transform.localPosition;
		var forward = IconLikeBtn.transform.position + IconLikeBtn.transform.forward * -0.1f;
		var localTarget = IconLikeBtn.transform.parent.InverseTransformPoint(forward);
		IconLikeBtn.transform.DOLocalMove(localTarget, 0.2f);
		IconLikeBtn.transform.DOScale(vectorScale, 0.2f);
	}

	public void IconLikeButtonExit()
	{
		IconLikeBtn.transform.DOLocalMove(playButtonIdealLocalPosition, 0.2f);
		IconLikeBtn.transform.DOScale(Vector3.one, 0.2f);
	}

	/// <summary>
	/// Type 6 marks a movie detail page, as ContentCanvas.SetEntrance opens it; the value carries the
	/// video id.
	/// </summary>
	public override void GetExitType(out int type, out int value)
	{
		type = Unity2AndroidConstant.TYPE_PANEL_MOVIE_DETAIL;
		value = mVideoId;
	}

	public void OnVideoDetailLoaded(VRVideo videoInfo)
	{
		mVideoDetail = videoInfo;
		InitView();
	}

	public void BackButtonUp() {
        // Moves the back button forward to Z -150; BackButtonDown sets Z to -80.
        if (mBackButton != null) mBackButton.transform.DOLocalMoveZ(-150f, 0.4f);
	}

	public void BackButtonDown(){
        if (mBackButton != null) mBackButton.transform.DOLocalMoveZ(-80f, 0.4f);
	}

	public void OnError(int errorCode, string msg)
	{
	}

	public void ShowLoading()
	{
	}

	public void HideLoading()
	{
	}

	public override void Back()
	{
		base.Back();
		if (moreWordsDetailPanel)
		{
			moreWordsDetailPanel.SetActive(false);
		}
	}

	public void MoreWordsDetailPanelEnter()
	{
        Logger.Log("MoreWordsDetailPanelEnter");
		if (runCoroutine)
		{
            Logger.Log(" runCoroutine MoreWordsDetailPanelEnter");
            StopCoroutine(MoreWordsPanelDisappear());
			runCoroutine = false;
		}
	}

	public void MoreWordsDetailPanelOuter()
	{
		Logger.Log("MoreWordsDetailPanelOuter");
		// The exit time lets MoreWordsPanelDisappear tell whether enough time has passed since the
		// latest exit.
		lastEnterTime = Time.realtimeSinceStartup;
		StartCoroutine(MoreWordsPanelDisappear());
	}



	private IEnumerator MoreWordsPanelDisappear()
	{
		Logger.Log("MoreWordsPanelDisappear");
		runCoroutine = true;
		yield return new WaitForSeconds(5);

		// Hides only when more than deltaTime seconds have passed since the latest exit and no
		// enter has cleared the flag. For example, after exits at 10 s and 12 s, the first check
		// near 15 s sees only 3 s and keeps the panel.
		if (Time.realtimeSinceStartup - lastEnterTime > deltaTime && runCoroutine)
		{
			lastEnterTime = Time.realtimeSinceStartup;
			if (moreWordsDetailPanel != null)
			{
				Logger.Log("moreWordsDetailPanel.SetActive(false)");
				moreWordsDetailPanel.SetActive(false);
			}
		}
		yield return null;
	}
}
