/*
 * Fetches and submits likes for videos through the platform Protocol and relays the results, which
 * arrive as EventManager events, to the view on the main thread.
 */
using UnityEngine;
using System.Collections.Generic;

public class VideoLikePresenter : BasePresenter , VideoLikeContract.Presenter
{
    private VideoLikeContract.View mView;

    public VideoLikePresenter(VideoLikeContract.View view)
    {
        mView = view;
        // Both listeners stay registered until OnDettachToUI removes them.
        EventManager.Listen(EventType.OnVRThumbsUpLoaded,OnVRThumbsUpLoaded);
        EventManager.Listen(EventType.OnVRThumbsUpSucessORFail,OnVRThumbsUpSucessORFail);
    }

    public void OnVRThumbsUpSucessORFail(params object[] args)
    {
        int errorCode = (int)args[0];
        int videoId = (int)args[1];
        // The view is called from the main-thread queue, not from the thread that raised the
        // event.
        DoOnMainThread.Enqueue(() =>
        {
            mView.onVideoLikeCommitted(errorCode,videoId);
        });
    }

    public void getVideoLike(int videoId, int timestamp)
    {
        PlatformInterfaceManager.Instance.Protocol.getVideoLike(videoId, timestamp);
    }

    public void sendVideoLike(int videoId)
    {
        // Each like is first reported as a user event of the video-like type and then submitted,
        // so every sendVideoLike makes both calls in this order.
        PlatformInterfaceManager.Instance.Protocol.reportUserEvent((int)caltetra.UserEventReportType.USR_EVENT_REPORT_TYPE_VIDEO_LIKE, videoId);
        PlatformInterfaceManager.Instance.Protocol.sendVideoLike(videoId);
    }

    public void OnVRThumbsUpLoaded(params object[] args)
    {
        // The args order is video id, liked flag, then a count passed to the view as
        // unRefreshedCount.
        int videoId = (int) args[0];
        bool liked = (bool)args[1];
        int unRefreshedCount = (int) args[2];
        DoOnMainThread.Enqueue(() =>
        {
            mView.onVideoLikeLoaded(videoId, liked, unRefreshedCount);
        });
    }

    public override void OnDettachToUI()
    {
        base.OnDettachToUI();
        EventManager.Remove(EventType.OnVRThumbsUpLoaded,OnVRThumbsUpLoaded);
        EventManager.Remove(EventType.OnVRThumbsUpSucessORFail,OnVRThumbsUpSucessORFail);
    }
}
