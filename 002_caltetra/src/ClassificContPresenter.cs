/*
 * Presenter that pages through the VR videos of one category. It asks the Android proxy for 24
 * videos at a time and gets the reply through the OnVRClassificationDataLoaded event. Each
 * non-empty reply goes to the paging base class, which dispatches it to the view. When a page is
 * shown, every video on it is reported as exposed. The constructor subscribes and sends the first
 * request, and OnDettachToUI unsubscribes.
 */
using System.Collections.Generic;
using caltetra;

public class ClassificContPresenter : AbstractPagePresenter<VRVideo>, IPresenter, ClassificContContract.Presenter, IPagePresenter
{
    public int mCateId;
    /// <summary>
    /// Set when a request goes out and cleared when any reply arrives, so calls to LoadData in
    /// between are ignored.
    /// </summary>
    private bool isLoading;
    private bool isFirstPage;

    public ClassificContPresenter(ClassificContContract.View view,int cateId)
    {
        this.mView = view;
        this.mCateId = cateId;
        isFirstPage = true;
        EventManager.Listen(EventType.OnVRClassificationDataLoaded, OnClassificationDataLoaded);
        LoadData();
    }


    public override void LoadData()
    {
        if (!isLoading)
        {
            Unity2AndroidProxy.Instance.getVRClassificationData(mCateId, isFirstPage, 24);
            isLoading = true;
        }
    }

    public void SetCateId(int cateId)
    {
        this.mCateId = cateId;
    }


    public void OnClassificationDataLoaded(params object[] args)
    {
        // Cleared before the category check, so a reply for another category also allows the next
        // request.
        isLoading = false;
        int code = (int)args[0];
        int id = (int)args[1];
        // Reply layout: [1] category id, [2] has-next flag, [4] total count, [5] video list.
        if (id == mCateId)
        {
            mHasNext = (bool)args[2];
            mTotalNum = (int)args[4];
            int tid = (int) args[1];
            if (mCateId != tid)
            {
                Logger.Log("ClassificContPresenter data Error  mCateId =" + mCateId + " categoryId = " + tid);
                return;
            }
            List<VRVideo> videos = (List<VRVideo>) args[5];
            if (videos.Count == 0)
            {
                // The error reaches the view through the DoOnMainThread queue rather than being
                // called directly.
                DoOnMainThread.Enqueue(() =>
                {
                    mView.OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.RequestNetworkFail);
                });
                return;
            }
            // isFirstPage is cleared only after a non-empty batch, so an empty first reply leaves
            // the next LoadData asking for the first page again.
            SchedulePage(isFirstPage, videos);
            if(isFirstPage)
            {
                isFirstPage = false;
            }
            DispatchData();
        }

    }

    public override int PageItemCount(int pageNum)
    {
        // Twelve items per page, so one 24-video request fills two pages.
        return pageNum == 0 ? 12 : 12;
    }

    public override void OnPageExposure(int pageNum)
    {
        base.OnPageExposure(pageNum);
        // Skips page numbers that mPageList does not hold yet.
        if (pageNum < 0 || pageNum >= mPageList.Count)
        {
            return;
        }
        List<VRVideo> videos = mPageList[pageNum];
        foreach(VRVideo video in videos)
        {
            Unity2AndroidProxy.videoExposure(video.iId);
        }
    }

    public override void OnDettachToUI()
    {
        base.OnDettachToUI();
        EventManager.Remove(EventType.OnVRClassificationDataLoaded, OnClassificationDataLoaded);
    }
}
