/*
 * Loads recommended items, keeps only plain video entries and pages them 12 at a time. The
 * constructor registers the reply handler and then starts loading right away. When a page is
 * shown, each item's body is decoded according to its type, and the matching video or topic id is
 * reported as exposed.
 */
using System.Collections.Generic;
using UnityEngine;
using caltetra;
using Wup.Jce;

public class RecommendPresenter : AbstractPagePresenter<VRVideoRecommendItem>, IPresenter, RecommendContract.Presenter, IPagePresenter
{
    private bool isLoading;//判断是否正在加载数据

    public RecommendPresenter(RecommendContract.View view)
    {
        mView = view;
        EventManager.Listen(EventType.OnVRRecommendDataLoaded, new EventManager.Handler(OnRecommendItemsLoaded)); //注册监听
        // The listener is registered first so the reply to this request has a handler.
        LoadData();
    }

    public override void LoadData()
    {
        if (!isLoading)
        {
            PlatformInterfaceManager.Instance.Protocol.getVRRecommendVideoData();
            isLoading = true;
        }
    }

    public void OnRecommendItemsLoaded(params object[] args)
    {
        isLoading = false;

        int retCode = (int)args[0];

        List<VRVideoRecommendItem> datas = (List<VRVideoRecommendItem>)args[1];
        if (datas.Count == 0)
        {
            DoOnMainThread.Enqueue(
                    () =>
                    {
                        mView.OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.RequestNetworkFail);
                    }
                    );
            return;
        }
        // Removes non-video items in place; stepping i back rechecks the element that slid into
        // the freed slot. For example, video, topic, topic, video leaves video, video.
        for (int i = 0; i < datas.Count; i++)
        {
            if (datas[i].head.eType != (int)VRVideoRecommendItemType.VR_VIDEO_RECITEM_TYPE_VIDEO)
            {
                datas.RemoveAt(i);
                --i;
            }
        }

        // Set after filtering, so the total counts only the kept videos.
        mTotalNum = datas.Count;
        mHasNext = false;
        SchedulePage(true, datas);
        DispatchData();
    }

    public override int PageItemCount(int pageNum)
    {
        return 12;
    }

    public override void OnPageExposure(int pageNum)
    {
        base.OnPageExposure(pageNum);

        List<VRVideoRecommendItem> datas = mPageList[pageNum];
        for (int i = 0; i < datas.Count; ++i)
        {
            if (datas[i].head.eType == (int)VRVideoRecommendItemType.VR_VIDEO_RECITEM_TYPE_VIDEO)
            {
                VRVideo video = new VRVideo();
                // The item body is decoded into a VRVideo by JceUtils before its id is read.
                JceUtils.CreateResp2JceStruct(video, datas[i].body);
                PlatformInterfaceManager.Instance.Protocol.videoExposure(video.iId);
            }
            else if(datas[i].head.eType == (int)VRVideoRecommendItemType.VR_VIDEO_RECITEM_TYPE_VIDEO_TOPIC)
            {
                VRVideoTopicInfo topicInfo = new VRVideoTopicInfo();
                JceUtils.CreateResp2JceStruct(topicInfo, datas[i].body);
                PlatformInterfaceManager.Instance.Protocol.videoTopicExposure(topicInfo.iId);
            }
        }
    }

    public override void OnDettachToUI()
    {
        base.OnDettachToUI();

        EventManager.Remove(EventType.OnVRRecommendDataLoaded, new EventManager.Handler(OnRecommendItemsLoaded));
    }
}
