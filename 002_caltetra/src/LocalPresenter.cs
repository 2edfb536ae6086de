/*
 * Fetches the device's local videos through the Android proxy and pages them for the view.
 * OnLocalDataLoaded receives either an empty string, meaning nothing was found, or a list. For a
 * list it queues removal of the view's empty page, then schedules and dispatches the videos.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using caltetra;

public class LocalPresenter : AbstractPagePresenter<LocalVideo>, IPresenter, LocalContract.Presenter, IPagePresenter
{
    private bool isLoading;
    private bool isFirstPage;
    private LocalView localViewT;
    
	public LocalPresenter(LocalContract.View view)
    {
        mView = view;
   
        isLoading = false;
        isFirstPage = true;
        EventManager.Listen(EventType.OnVRLocalDataLoaded, new EventManager.Handler(OnLocalDataLoaded));
    }

    public void OnLocalDataLoaded(params object[] args)
    {
        isLoading = false;
        // The first argument is compared as a string before any cast, so a no-video reply never
        // reaches the list cast below.
        if (string.Empty.Equals(args[0]))
        {
            DoOnMainThread.Enqueue(
                    () => {
                        if (mView != null) mView.OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.No_Video);
                    }
            );
            return;
        }

        localViewT = (LocalView)mView;
        if (localViewT != null)
        {
            DoOnMainThread.Enqueue(
                () =>
                {
                    localViewT.DestroyEmptyPage();
                }
            );
        }
		
		List<LocalVideo> videoInfos = (List<LocalVideo>)args[0]; //接上层返回的数据转换

        // The whole list arrives in one reply, so the total equals its size and there is never a
        // next page.
        mTotalNum = videoInfos.Count;
        mHasNext = false;
        foreach (LocalVideo video in videoInfos)
        {
            Logger.Log("LocalPresenter OnGetPage info lastmodify=" + video.getDateModified() + " name=" + video.getDisplayName());
        }
        SchedulePage(true,videoInfos);
		DispatchData();  // 把数据推送到view UI上 
    }
	/// <summary>
	/// Only one request is in flight at a time; its reply clears isLoading.
	/// </summary>
	public override void LoadData()
    {
        Logger.Log("LoadData LocalPresenter ");
        if (!isLoading)
        {
            Unity2AndroidProxy.Instance.getVRLocalVideoData();
            isLoading = true;
        }
	}
    public override int PageItemCount(int pageNum)
    {
        return 12;
    }

    public class LocalVideoComparer : IComparer<LocalVideo>
    {
        /// <summary>
        /// The arguments are swapped so a later modification date sorts first, giving newest-first
        /// order.
        /// </summary>
        public int Compare(LocalVideo x, LocalVideo y)
        {
            return y.getDateModified().CompareTo(x.getDateModified());
        }
    }
}
