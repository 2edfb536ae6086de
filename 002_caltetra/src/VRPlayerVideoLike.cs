/*
 * Runs the like button for the current video. It asks a VideoLikePresenter for the like state and
 * sends likes through it, and the presenter reports back through onVideoLikeLoaded and
 * onVideoLikeCommitted. The image accepts clicks only while the video is not liked and no like
 * request is pending. The presenter is created lazily in Start or Refresh, and resuming the app
 * refreshes the state.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRPlayerVideoLike : ContextMono, VideoLikeContract.View
{
    public Sprite mIconVideoLikeHover;
    public Sprite mIconVideoLike;
    public Image mLikeImage;

    private int mVideoId;
    private bool mLiked;
    private int mUnRefreshedCount;
    private int mTimestamp;

    private VideoLikeContract.Presenter mPresenter;

    void Start ()
    {
        if (mPresenter == null) {
            mPresenter = new VideoLikePresenter (this);
        }       
    }

    private void OnApplicationPause (bool pause)
    {
        if (!pause) {
            Refresh ();
        }
    }

    public void SetVideoId (int videoId)
    {
        mVideoId = videoId;
    }

    public void SetLikeCount (int likeCount ,int timestamp)
    {
        mTimestamp = timestamp;
        mPresenter.getVideoLike (mVideoId, mTimestamp);    
    }

    public void Refresh ()
    {
        if (mPresenter == null) {
            mPresenter = new VideoLikePresenter (this);
        }
        // mVideoId starts at 0, so nothing is requested until SetVideoId gives a positive id.
        if (mVideoId > 0) {
            mPresenter.getVideoLike (mVideoId,mTimestamp);
        }
    }

    public void ThumbsUpCountClick ()
    {
        Logger.Log ("ThumbsUpCountClick");
        if (NetWorkState.NetworkState () == NetState.NET_NONE) {
            NoticeCanvas.Instance.ToastHolder ().makeToast ("当前无网络连接", 3, ToastPanel.Holder.defaultDistance);
            return;
        }
        // Clicks are blocked until the commit callback arrives. Only a failed commit (a non-zero
        // errorCode) re-enables them, so a liked video stays unclickable.
        mLikeImage.raycastTarget = false;
        mPresenter.sendVideoLike (mVideoId);
    }

    #region implement voilation
    public void onVideoLikeLoaded (int videoId, bool liked, int unRefreshedCount)
    {
        if (mLikeImage == null) {
            Logger.Log ("<VRPlayerVideoLike> mLikeImage is null");
            return;
        }
        Logger.Log ("onVideoLikeLoaded: videoId:" + videoId + " liked:" + liked);
        mLiked = liked;
        mUnRefreshedCount = unRefreshedCount;
        if (liked) {
            mLikeImage.raycastTarget = false;
            mLikeImage.sprite = mIconVideoLikeHover;
        } else {
            mLikeImage.raycastTarget = true;
            // The unliked sprite is assigned only while the image is active in the hierarchy.
            if (mLikeImage.IsActive ()) {
                mLikeImage.sprite = mIconVideoLike;
            }
        }
    }

    public void onVideoLikeCommitted (int errorCode, int videoId)
    {
        if (errorCode == 0) {
            mLiked = true;
            // Adds one for each successful like on top of the count last loaded from the
            // presenter.
            mUnRefreshedCount++;
            mLikeImage.sprite = mIconVideoLikeHover;
        } else {
            mLikeImage.raycastTarget = true;
        }
    }

    public void OnError (int errorCode, string msg)
    {
    }

    public void ShowLoading ()
    {
        
    }

    public void HideLoading ()
    {
        
    }
    #endregion
}
