/*
 * Pages video topics five at a time and keeps them across presenter instances through
 * TopicInfoDataCache. On detach, the loaded pages, unscheduled items, has-next flag and total are
 * saved. The next LoadData replays that snapshot through the normal reply handler instead of
 * sending a request, then clears it so later loads go to the network.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using caltetra;

public class TopicCollectionPresenter : AbstractPagePresenter<VRVideoTopicInfo>, IPresenter, TopicCollectionContract.Presenter, IPagePresenter
{
    private bool isLoading;
    private bool isFirstPage;

    public TopicCollectionPresenter(TopicCollectionContract.View view)
    {
        mView = view;

		isFirstPage = true;
        EventManager.Listen(EventType.OnVRTopicDataLoaded, new EventManager.Handler(OnVRTopicDataLoaded));
    }

    public override void LoadData()
    {
  
        if(TopicInfoDataCache.Instance.topicInfos != null)
        {
            // The argument order matches a network reply: return code 0, has-next, first page
            // true, total, then the topics.
            OnVRTopicDataLoaded(new object[] { 0, TopicInfoDataCache.Instance.hasNext, true, TopicInfoDataCache.Instance.totalNum, TopicInfoDataCache.Instance.topicInfos });
            TopicInfoDataCache.Instance.topicInfos = null;
            return;
        }

        if(!isLoading)
        {
            isLoading = true;

            int requestType = 0;
            PlatformInterfaceManager.Instance.Protocol.getVRTopicData(requestType);
        }
    }

    public void OnVRTopicDataLoaded(params object[] args)
    {
        isLoading = false;

        int retCode = (int)args[0];

        // A non-zero return code only clears isLoading; pages and flags stay as they were.
        if(retCode == 0)
        {
            mHasNext = (bool)args[1];
            isFirstPage = (bool)args[2];
            mTotalNum = (int)args[3];
            List<VRVideoTopicInfo> datas = (List<VRVideoTopicInfo>)args[4];
            // A null or empty list skips scheduling but still dispatches the current pages.
            if(datas != null && datas.Count > 0)
            {
                SchedulePage(isFirstPage, datas);
            }

            if (isFirstPage)
            {
                isFirstPage = false;
            }
            DispatchData();
        }
    }

    public override int PageItemCount(int pageNum)
    {
        return 5;
    }
    public override void OnPageExposure(int pageNum)
    {
        base.OnPageExposure(pageNum);

        if(pageNum < 0 || pageNum >= mPageList.Count)
        {
            return;
        }

        List<VRVideoTopicInfo> datas = mPageList[pageNum];
        foreach (VRVideoTopicInfo data in datas)
        {
            PlatformInterfaceManager.Instance.Protocol.videoTopicExposure(data.iId);
        }
    }

    public override void OnDettachToUI()
    {
        base.OnDettachToUI();

        List<VRVideoTopicInfo> datas = new List<VRVideoTopicInfo>();
        for (int i = 0; i < mPageList.Count; i++)
		{
			datas.AddRange(mPageList[i]);
		}
        // Items not yet placed on a page are kept too, so a restored presenter gets the full
        // loaded list.
        datas.AddRange(mUnScheduleItems);
        TopicInfoDataCache.Instance.topicInfos = datas;
        TopicInfoDataCache.Instance.hasNext = mHasNext;
        TopicInfoDataCache.Instance.totalNum = mTotalNum;

        EventManager.Remove(EventType.OnVRTopicDataLoaded, new EventManager.Handler(OnVRTopicDataLoaded));
    }
}


/// <summary>
/// Single instance created on first access that outlives any one presenter; it holds the snapshot
/// written on detach.
/// </summary>
public class TopicInfoDataCache
{
    private static TopicInfoDataCache instance;
    public static TopicInfoDataCache Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new TopicInfoDataCache();
            }
            return instance;
        }
    }

    public List<VRVideoTopicInfo> topicInfos;
    public bool hasNext;
    public int totalNum;
}
