/*
 * Shows the detail page of one video and loads it the same way as the movie page. Start takes a
 * VRVideo or an id from the jump arguments; an id alone creates a VideoDetailPresenter whose reply
 * arrives through OnVideoDetailLoaded, and InitView draws the record. InitView reports an exposure
 * on each draw. For type 4 videos it adds rating stars, director and actors, and picks one of two
 * text layouts by whether the actor line fits. The play, like and back buttons animate through
 * DOTween tweens built once with auto-kill off and replayed forward or backward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using caltetra;
using DG.Tweening;

public class VideoDetailPanel : UIPanel, VideoDetailContract.View ,IView<VideoDetailContract.Presenter>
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
	public Text Director;
	public Text Actor;

	public Text IntroduceUp;
	public Text ActorUp;

	/// <summary>
	/// Built on the first PlayButtonUp and IconLikeButtonEnter; the matching Down and Exit handlers
	/// only reverse them, so they rely on those calls coming first.
	/// </summary>
	Sequence playButtonAnim;
	Sequence likeIconAnim;
	/// <summary>
	/// Built on the first BackButtonUp; BackButtonDown reverses it to the starting Z.
	/// </summary>
	Tween backButtonAnim;

	public Image[] IconRate;

	VideoDetailContract.Presenter mPresenter;

	const int CutStringLens = 89;
	int rateValueTail;
	string showstring = string.Empty;
    string showIntroduce = string.Empty;

	Vector3 vectorScale = new Vector3 (1.1f,1.1f,1.1f);

	float lastEnterTime;
	float deltaTime = 5.0f;
	bool runCoroutine;
	// Use this for initialization
	private void Start()
	{
		
		Logger.Log("VideoDetailPanel Start()");

		mVideoDetail = GetJumpArgs().Get<VRVideo>(JumpUtil.KEY_VIDOE_DETAIL);
		int videoId = GetJumpArgs().Get<int>(JumpUtil.KEY_VIDOE_ID);

		if (mVideoDetail != null)
		{
			mVideoId = mVideoDetail.iId;
		}
		else
		{
			Logger.Log("VideoDetailPanel Start() mVideoId=" + mVideoId);
			mVideoId = videoId;   
			// Only the id path creates a presenter, and OnDestroy detaches it only when it exists.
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
		if (mVideoDetail == null)
		{
			// Asks the presenter to load; the record comes back through OnVideoDetailLoaded, after
			// which resumes redraw without reloading.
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
		// Sent on every draw, including each resume with a stored record.
		PlatformInterfaceManager.Instance.Protocol.videoDetailExposure(mVideoDetail.iId);

		ImageLoader.Load(mVideoDetail.sPreviewPicUrl).Into(mPreview);
		mTitle.text = mVideoDetail.sName.Trim();
		mDuration.text = CommonUtil.FormatDuration(mVideoDetail.iDuration);

		// Other types get only a four-line introduction and skip the rating, actor and director
		// fields.
		if (mVideoDetail.eVideoType == 4)
		{
			//评分相关
			int ratingLarge = mVideoDetail.iRating / 10;
			int ratingTail = mVideoDetail.iRating % 10;
			Rating.text = ratingLarge + "." + ratingTail;
			int rateNums = mVideoDetail.iRating / 20;
			int rateValueTailNums = mVideoDetail.iRating % 20;
			showRatingStar(rateNums, rateValueTailNums);

			//演员相关
			if (!TextUtils.OverFlowLine(ActorUp, mVideoDetail.sActors))
			{
				// The two layouts exclude each other: each branch disables one pair of fields and
				// enables the other.
				mIntroduce.enabled = false;
				Actor.enabled = false;

				IntroduceUp.enabled = true;
				ActorUp.enabled = true;
				//一排无溢出
				IntroduceUp.text = TextUtils.GetIntroduceBrief(IntroduceUp, mVideoDetail.sIntroduce, 3);
				ActorUp.text = "演员：" + mVideoDetail.sActors;
				Logger.Log("IntroduceUp.text=" + mVideoDetail.sIntroduce + " mVideoDetail.sActors=" + mVideoDetail.sActors);
			}
			else
			{
				IntroduceUp.enabled = false;
				ActorUp.enabled = false;

				mIntroduce.enabled = true;
				Actor.enabled = true;
				mIntroduce.text = TextUtils.GetIntroduceBrief(mIntroduce, mVideoDetail.sIntroduce, 2);
				Actor.text = "演员：" + mVideoDetail.sActors;
				Logger.Log("mVideoDetail.sIntroduce=" + mVideoDetail.sIntroduce + " mVideoDetail.sActors=" + mVideoDetail.sActors);
			}


			Director.text = "导演：" + mVideoDetail.sDirector;
		}
		else
		{
			mIntroduce.text = TextUtils.GetIntroduceBrief(mIntroduce, mVideoDetail.sIntroduce, 4);
		}


		mVideoLikeView.setLikeCount(mVideoDetail.iLike, mVideoDetail.iVer);
		mPlayCount.text = CommonUtil.formatLargeNum(mVideoDetail.iPlayed);

	}

	/// <summary>
	/// Marks rateNums stars with hoverImage and the rest of the five with noHoverImage, then places
	/// IconRateYellow over star rateNums, filled to tail/20; for 87 that is star index 4 at 0.35.
	/// Ratings from 0 to 100 keep each index within the five icons.
	/// </summary>
	private void showRatingStar(int rateNums, int rateValueTailNums)
	{
		Logger.Log("rateNums=" + rateNums + " rateValuetailNums=" + rateValueTailNums);
		int i = 0;
		//使用Star_highlighted.flash,按照评分算
		for (i = 0; i < rateNums; i++)
		{
			IconRate[i].sprite = hoverImage;

		}
		//使用Star_noHighlight.flash，算出评分后，剩余的部分
		for (i = rateNums; i < 5; i++)
		{
			IconRate[i].sprite = noHoverImage;
		}

		// Exact multiples of 20, such as 100 giving five stars, need no partial overlay.
		if (rateValueTailNums == 0)
		{
			return;
		}

		//使用  Star_light.图显示部分，遮挡组件使用 ImgRateYellow
		RectTransform Pos = IconRate[rateNums].rectTransform; ;
		IconRateYellow.rectTransform.position = Pos.position;
		this.rateValueTail = rateValueTailNums;//最后一起的评分数
		float unitScore = rateValueTail / 20.0f;//最后一个星星要亮的星星部分
		this.IconRateYellow.fillAmount = unitScore;
	}


	public void MoreWordsButtonClick()
	{
		string moreWordsDetail = string.Empty;

        moreWordsDetailPanel.SetActive(true);
		// Text past the first CutStringLens characters fills the panel; a shorter introduction
		// leaves the panel's earlier text in place.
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
			// The play click is reported before the network check, so it goes out even when
			// playback is blocked.
			PlatformInterfaceManager.Instance.Protocol.videoDetailPlayButton(mVideoDetail.iId, mTopicId);

			// Mobile data asks for confirmation before Go2Play, no network only shows a toast, and
			// any other state plays at once.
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
		playButtonAnim.PlayBackwards();
	}

	public void PlayButtonUp()
	{
		if (playButtonAnim == null){
			playButtonAnim = DOTween.Sequence();
			playButtonAnim.SetAutoKill(false);
			// The target is 0.1 world units toward the viewer, converted to the parent's local
			// space once, from the button's position on first use.
			var forward = mPlayButton.transform.position + mPlayButton.transform.forward * -0.1f;
			var localTarget = mPlayButton.transform.parent.InverseTransformPoint(forward);
			playButtonAnim.Append(mPlayButton.transform.DOLocalMove(localTarget, 0.2f));
			playButtonAnim.Join(mPlayButton.transform.DOScale(vectorScale, 0.2f));
		}
		playButtonAnim.PlayForward();
	}


	public void IconLikeButtonEnter()
	{
		if (likeIconAnim == null){
			likeIconAnim = DOTween.Sequence();
			likeIconAnim.SetAutoKill(false);
			var forward = IconLikeBtn.transform.position + IconLikeBtn.transform.forward * -0.1f;
			var localTarget = IconLikeBtn.transform.parent.InverseTransformPoint(forward);
			likeIconAnim.Append(IconLikeBtn.transform.DOLocalMove(localTarget, 0.2f));
			likeIconAnim.Join(IconLikeBtn.transform.DOScale(vectorScale, 0.2f));
		}

		likeIconAnim.PlayForward();
	}

	public void IconLikeButtonExit()
	{
		likeIconAnim.PlayBackwards();
	}

	public override void GetExitType(out int type, out int value)
	{
		type = Unity2AndroidConstant.TYPE_PANEL_VIDEO_DETAIL;
		value = mVideoId;
	}

	public void OnVideoDetailLoaded(VRVideo videoInfo)
	{
		mVideoDetail = videoInfo;
		InitView();
	}

	public void BackButtonUp() {
		if (backButtonAnim == null)
		{
			// Moves to local Z -80 over 0.4 s; reversing it returns to the Z the button had when
			// the tween was first built.
			backButtonAnim = mBackButton.transform.DOLocalMoveZ(-80f, 0.4f);
            backButtonAnim.SetAutoKill(false);
		}
        backButtonAnim.PlayForward();
	}

	public void BackButtonDown(){
		backButtonAnim.PlayBackwards();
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
		// Clearing the flag makes a waiting MoreWordsPanelDisappear leave the panel open when its
		// wait ends, unless a later exit sets the flag again.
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
		// Each exit restarts the clock, so only the check started by the latest exit can find more
		// than deltaTime elapsed.
		lastEnterTime = Time.realtimeSinceStartup;
		StartCoroutine(MoreWordsPanelDisappear());
	}



	private IEnumerator MoreWordsPanelDisappear()
	{
		Logger.Log("MoreWordsPanelDisappear");
		runCoroutine = true;
		yield return new WaitForSeconds(5);

		// Both conditions must hold: more than deltaTime since the latest exit, and no enter
		// since; the timestamp is then reset.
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
