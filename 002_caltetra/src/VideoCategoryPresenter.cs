/*
 * Pages through the videos of one category for a category view, asking the platform Protocol for
 * items and receiving them through the OnVRClassificationDataLoaded event. Replies for other
 * categories are ignored, so several category presenters can listen at once.
 */
using System;
using System.Collections.Generic;
using caltetra;
using UnityEngine;

public class VideoCategoryPresenter : AbstractPagePresenter<VRVideo>, VideoCategoryContract.Presenter
{
    private bool isLoading;
    private int mCateId;
    private bool isFirstPage;

    public VideoCategoryPresenter(VideoCategoryContract.View view, int cateId)
    {
        mView = view;
        mCateId = cateId;
        isFirstPage = true;
        isLoading = false;
        EventManager.Listen(EventType.OnVRClassificationDataLoaded, OnClassificationDataLoaded);
    }

    public override void LoadData()
    {
        if (!isLoading)
        {
            isLoading = true;
            // Requests 24 items at a time, while PageItemCount gives 12 per page.
            PlatformInterfaceManager.Instance.Protocol.getVRClassificationData(mCateId, isFirstPage, 24);
        }
    }

    /// <summary>
    /// Only a reply for this presenter's category clears isLoading and is taken.
    /// </summary>
    public void OnClassificationDataLoaded(params object[] args)
    {
        int code = (int) args[0];
        int cateId = (int) args[1];
        if (cateId == mCateId)
        {
            isLoading = false;
            mHasNext = (bool) args[2];
            // isFirstPage is read from the reply rather than kept locally, and that value is what
            // SchedulePage receives as its first argument.
            isFirstPage = (bool) args[3];
            mTotalNum = (int) args[4];
            var data = (List<VRVideo>)args[5];
            Logger.Log(ToString()+" "+mHasNext+" "+isFirstPage+" "+mTotalNum+" "+data.Count);
            // An empty list is shown as a no-data error, and nothing is scheduled or dispatched.
            // isLoading is already cleared at this point, so LoadData can ask again.
            if (data.Count == 0)
            {
                DoOnMainThread.Enqueue(() =>
                {
                    if (mView != null) mView.OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.RequestNetworkFail);
                });
                return;
            }
            SchedulePage(isFirstPage, data);
            if (isFirstPage)
            {
                isFirstPage = false;
            }

            DispatchData();
        }
    }

    public override int PageItemCount(int pageNum)
    {
        return 12;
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
            // Uses the one-argument exposure overload, so no topic id is reported.
            PlatformInterfaceManager.Instance.Protocol.videoExposure(videoId);
        }
    }

    public override void OnDettachToUI()
    {
        base.OnDettachToUI();
        EventManager.Remove(EventType.OnVRClassificationDataLoaded, OnClassificationDataLoaded);
    }
}
