using System.Collections.Generic;
using caltetra;

/// <summary>
/// Keeps its own typed view reference, which is cleared on detach.
/// </summary>
public class VideoDetailPresenter : BasePresenter, VideoDetailContract.Presenter
{
    private int mVideoId;
    private bool isLoading;
    private VideoDetailContract.View mView;

    public VideoDetailPresenter(VideoDetailContract.View view, int videoId)
    {
        mView = view;
        mVideoId = videoId;
        isLoading = false;
        EventManager.Listen(EventType.OnVRVideoDetailLoaded, OnVRVideoDetailLoaded);
    }

    public void LoadVideoDetail()
    {
        // Repeated calls are ignored while a request is pending; its reply clears isLoading.
        if (!isLoading)
        {
            isLoading = true;
            PlatformInterfaceManager.Instance.Protocol.getVRVideoDetail(mVideoId);
        }
    }

    public void OnVRVideoDetailLoaded(params object[] args)
    {
        int code = (int)args[0];
        VRVideo videoInfo = (VRVideo)args[1];
        // The video player asks for details too; a reply for another video is not this panel's.
        if (code == 0 && videoInfo.iId != mVideoId)
        {
            return;
        }
        isLoading = false;
        // A failed request leaves the view without a video, so a later resume asks again.
        if (code != 0)
        {
            DoOnMainThread.Enqueue(() =>
            {
                if (mView != null) mView.OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.RequestNetworkFail);
            });
            return;
        }
        DoOnMainThread.Enqueue(() =>
        {
            if (mView != null) mView.OnVideoDetailLoaded(videoInfo);
        });
    }

    public override void OnDettachToUI()
    {
        Logger.Log("VideoDetailPresenter OnDettachToUI");
        base.OnDettachToUI();
        EventManager.Remove(EventType.OnVRVideoDetailLoaded, OnVRVideoDetailLoaded);
        // Cleared after unsubscribing; a callback already queued on the main thread then skips the
        // view.
        mView = null;
    }
}
