/*
 * Loads one video topic's info, and its videos page by page, for a topic detail view. Requests go
 * out through the platform Protocol, and replies come back as EventManager events. The handlers
 * cast positional args, pass results to the view on the main thread, and leave page scheduling and
 * dispatch to the base class. Listeners are registered in the constructor and removed in
 * OnDettachToUI, so a detached presenter stops receiving topic events.
 */
using System;
using System.Collections.Generic;
using caltetra;

public class TopicDetailPresenter : AbstractPagePresenter<VRVideo>, TopicDetailContract.Presenter
{
    private int mTopicId;
    private bool isLoading;
    private bool isFirstPage;

    public TopicDetailPresenter(TopicDetailContract.View view, int topicId)
    {
        mView = view;
        mTopicId = topicId;
        isLoading = false;
        isFirstPage = true;
        EventManager.Listen(EventType.OnVRTopicInfoDataLoaded, OnVRTopicInfoLoaded);
        EventManager.Listen(EventType.OnVRVideoByTopicDataLoaded, OnVRVideoByTopicDataLoaded);
    }

    public void LoadTopicInfo()
    {
        PlatformInterfaceManager.Instance.Protocol.getVRTopicInfoData(mTopicId);
    }

    public override void LoadData()
    {
        // isLoading blocks a second request until a video reply arrives, and the handler clears it
        // whatever the reply code.
        if (!isLoading)
        {
            isLoading = true;
            // Asks for 20 videos per request; isFirstPage stays true until the first successful
            // reply.
            PlatformInterfaceManager.Instance.Protocol.getVRVideoByTopicData(mTopicId, 20, isFirstPage);
        }
    }

    /// <summary>
    /// A failed request is shown to the view as a no-data error, and no pages are asked for.
    /// </summary>
    public void OnVRTopicInfoLoaded(params object[] args)
    {
        int code = (int)args[0];
        VRVideoTopicInfo topicInfo = (VRVideoTopicInfo)args[1];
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
            if (mView != null) ((TopicDetailContract.View)mView).OnVRTopicInfoLoaded(topicInfo);
        });
    }

    public void OnVRVideoByTopicDataLoaded(params object[] args)
    {
        isLoading = false;
        int code = (int)args[0];
        if (code == 0)
        {
            // args[2] is not read: index 3 holds the total count and index 4 the video list.
            mHasNext = (bool) args[1];
            mTotalNum = (int) args[3];
            var data = (List<VRVideo>) args[4];
            if (data != null && data.Count > 0)
            {
                SchedulePage(isFirstPage, data);
            }

            // The flag flips even when the first reply brings no videos, so the next request asks
            // for a later page.
            if (isFirstPage)
            {
                isFirstPage = false;
            }
            
            DispatchData();
        }
    }

    public override int PageItemCount(int pageNum)
    {
        // The first page shows 9 items and each later page 12.
        return pageNum == 0 ? 9 : 12;
    }

    public override void OnPageExposure(int pageNum)
    {
        base.OnPageExposure(pageNum);
        if (pageNum < 0 || pageNum >= mPageList.Count)
            return;
        List<VRVideo> videos = mPageList[pageNum];
        for (var i = 0; i < videos.Count; i++)
        {
            int videoId = videos[i].iId;
            // Each video on the exposed page is reported together with this topic's id.
            PlatformInterfaceManager.Instance.Protocol.videoExposure(videoId, mTopicId);
        }
    }

    public override void OnDettachToUI()
    {
        base.OnDettachToUI();
        EventManager.Remove(EventType.OnVRTopicInfoDataLoaded, OnVRTopicInfoLoaded);
        EventManager.Remove(EventType.OnVRVideoByTopicDataLoaded, OnVRVideoByTopicDataLoaded);
    }
}
