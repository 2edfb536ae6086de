/*
 * Shows one video's like count and whether the user has liked it. The presenter reports liked and
 * unrefreshed counts through onVideoLikeLoaded, and onVideoLikeCommitted reports a like sent by a
 * click. The number shown is the base count from setLikeCount plus the unrefreshed likes. Results
 * for any other video id are ignored. A click disables the like image's raycast until a failed
 * commit turns it back on.
 */
using UnityEngine;
using VRBrowser;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class VideoLikeView : ContextMono, VideoLikeContract.View
{
	public Sprite iconVideoLikeHover;
	public Sprite iconVideoLike;
	public Image likeCountImage;
	public Text likeCountText;

	private int mVideoId;
	private bool mLiked;
	private int mLikeCount;
	/// <summary>
	/// Added to mLikeCount for display: 120 plus 3 shows formatLargeNum(123).
	/// </summary>
	private int mUnRefreshedCount;
	private int mTimestamp;

	private VideoLikeContract.Presenter mPresenter;

	void Start () {

	}
	void OnEnable()
	{
		// A new presenter is made on every enable, so setLikeCount must not run before the first
		// OnEnable; the one before it stops listening.
		if (mPresenter != null) {
			mPresenter.OnDettachToUI ();
		}
		mPresenter = new VideoLikePresenter (this);
	}

	void OnApplicationPause(bool pause) {  
		// Reloads the like state when the app resumes.
		if (!pause) {
			refresh ();
		}
	} 

	public void setVideoId (int videoId)
	{
		mVideoId = videoId;
	}

	public void setLikeCount (int likeCount, int timestamp)
	{
		mLikeCount = likeCount;
		mTimestamp = timestamp;
		mPresenter.getVideoLike (mVideoId, mTimestamp);
	}
		
	public void refresh () {
		// Skipped until setVideoId gives an id above zero.
		if (mVideoId > 0) {
			mPresenter.getVideoLike (mVideoId, mTimestamp);
		}
	}

	public void ThumbsUpCountClick ()
	{
        if (NetWorkState.NetworkState() == NetWorkState.NetworkType.NONE)
        {
            NoticeCanvas.Instance.ToastHolder().makeToast("无法连接网络，请检查网络情况。", 3f, 3f);
        }
        else
        {
            // Blocking raycasts stops repeat clicks while the like is being sent; only a failed
            // commit unblocks it.
            likeCountImage.raycastTarget = false;
            mPresenter.sendVideoLike(mVideoId);
        }
    }

	public void onVideoLikeLoaded (int videoId, bool liked, int unRefreshedCount) {
		if (videoId != mVideoId) {
			return;
		}
		// Stored before the null check so onVideoLikeCommitted adds to the latest values.
		mLiked = liked;
		mUnRefreshedCount = unRefreshedCount;
		if (likeCountImage == null) {
			return;
		}
		if (liked) {
			likeCountImage.raycastTarget = false;
			likeCountImage.sprite = iconVideoLikeHover;
		} else {
			likeCountImage.raycastTarget = true;
			if (likeCountImage.IsActive ()) {
				likeCountImage.sprite = iconVideoLike;
			}
		}
		if (likeCountText != null) {
			likeCountText.text = CommonUtil.formatLargeNum(mLikeCount + unRefreshedCount);
		}	
	}

	public void onVideoLikeCommitted (int errorCode, int videoId)
	{
		if (videoId != mVideoId) {
			return;
		}
		if (errorCode == 0) {
			mLiked = true;
			// Counting the new like locally updates the shown total without another load.
			mUnRefreshedCount++;
			likeCountImage.sprite = iconVideoLikeHover;
			likeCountText.text = CommonUtil.formatLargeNum(mLikeCount + mUnRefreshedCount);
		} else {
			likeCountImage.raycastTarget = true;
		}
	}

	public void OnError (int errorCode, string msg) {
		
	}

	public void ShowLoading()
	{

	}

	public void HideLoading()
	{

	
	}
		
}
