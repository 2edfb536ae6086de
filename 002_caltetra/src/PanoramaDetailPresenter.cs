/*
 * Shows one panorama's detail and pages its pictures. The constructor keeps the panorama id that
 * LoadData requests. The reply is passed whole to the view through a queued callback, and its
 * picture list is scheduled into pages of 9, then 12, and dispatched.
 */
using System.Collections.Generic;
using UnityEngine;

using caltetra;

public class PanoramaDetailPresenter : AbstractPagePresenter<SSPicture>, IPresenter, PanoramaDetailContract.Presenter,IPagePresenter
{
    private int mPanoramaId;
    private bool isLoading;
    private bool isFirstPage;

    public PanoramaDetailPresenter(PanoramaDetailContract.View view, int panoramaId)
    {
        mView = view;
        mPanoramaId = panoramaId;
		
        EventManager.Listen(EventType.OnGetVRPanoramaDetailInfo, new EventManager.Handler(OnGetVRPanoramaDetailInfo));
    }

    public override void LoadData()
    {
        if (!isLoading)
        {
            isLoading = true;
            PlatformInterfaceManager.Instance.Protocol.getVRPanoramaDetailData(mPanoramaId);
        }
    }

    public void OnGetVRPanoramaDetailInfo(params object[] args)
    {
        isLoading = false;
        // All pictures come in one reply, so each reply reschedules from the first page with no
        // next page.
        isFirstPage = true;
        mHasNext = false;

        ScenerySpotDetail sceneryDetail = (ScenerySpotDetail)args[0];
        DoOnMainThread.Enqueue(
            ()=> {
                if (mView != null) ((PanoramaDetailContract.View)mView).OnPanoramaDetailLoaded(sceneryDetail);
            }
        );
        
        List<SSPicture> datas = sceneryDetail.vPictures;
        mTotalNum = datas.Count;
        SchedulePage(isFirstPage, datas);
        DispatchData();
    }

    public override int PageItemCount(int pageNum)
    {
        // The first page holds 9 items and every later page 12; GetItemIndex depends on this.
        return pageNum == 0 ? 9 : 12;
    }

    public override void OnDettachToUI()
    {
        base.OnDettachToUI();
        EventManager.Remove(EventType.OnGetVRPanoramaDetailInfo, new EventManager.Handler(OnGetVRPanoramaDetailInfo));
    }

    /// <summary>
    /// Adds the sizes of all earlier pages to the in-page index: page 2, slot 3 gives 3 + 9 + 12 =
    /// 24.
    /// </summary>
    public int GetItemIndex(int pageNum, int indexInPage)
    {
        int index = indexInPage;
        for (int i=0; i<pageNum; i++)
        {
            index = index + PageItemCount(i);
        }
        return index;
    }
}
