/*
 * Pages panorama scenery spots fetched in batches from the platform protocol. LoadData sends
 * isFirstPage with the request. OnPanoramaCategoryLoaded reads the has-next flag, the first-page
 * flag and the list from the reply, then schedules and dispatches them. When a page is shown, each
 * spot id on it is reported.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

using caltetra;

public class PanoramaCategoryPresenter : AbstractPagePresenter<ScenerySpotInfo>, IPresenter, PanoramaCategoryContract.Presenter, IPagePresenter
{
    private bool isLoading;
    private bool isFirstPage;

    public PanoramaCategoryPresenter(PanoramaCategoryContract.View view)
	{
        mView = view;
        isFirstPage = true;

        EventManager.Listen(EventType.OnPanoramaCategoryLoaded, new EventManager.Handler(OnPanoramaCategoryLoaded));
    }

    public override void LoadData()
    {
		if (!isLoading)
		{
			isLoading = true;
            PlatformInterfaceManager.Instance.Protocol.getVRPanoramaTypeData(-1,isFirstPage,24);
		}
    }

    public void OnPanoramaCategoryLoaded(params object[] args)
    {
        isLoading = false;

        // Reply layout: return code, has-next flag, first-page flag, then the spot list.
        int retcode = (int)args[0];
        mHasNext = (bool)args[1];
        isFirstPage = (bool)args[2];
        List<ScenerySpotInfo> datas = (List<ScenerySpotInfo>)args[3];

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

        SchedulePage(isFirstPage, datas);
        // Cleared after the first batch so the next LoadData asks for a following batch.
        if (isFirstPage)
        {
            isFirstPage = false;
        }
        DispatchData();
    }

    public override int PageItemCount(int pageNum)
    {
        return 12;
    }

    public override void OnPageExposure(int pageNum)
    {
        base.OnPageExposure(pageNum);

        // Out-of-range page numbers report nothing.
        if(pageNum < 0 || pageNum >= mPageList.Count)
        {
            return;
        }

        List<ScenerySpotInfo> datas = mPageList[pageNum];
        for (int i = 0; i < datas.Count; ++i)
        {
            // One exposure report is sent per spot on the page, so a full page of 12 makes 12
            // calls.
            PlatformInterfaceManager.Instance.Protocol.sceneryExposure(datas[i].iId);
        }
    }

    public override void OnDettachToUI()
    {
        base.OnDettachToUI();

        EventManager.Remove(EventType.OnPanoramaCategoryLoaded, new EventManager.Handler(OnPanoramaCategoryLoaded));
    }
}
