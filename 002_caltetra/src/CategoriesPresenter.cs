/*
 * Loads the category list once per request and hands it to the view. LoadData sets isLoading and
 * asks the platform protocol for navigation data. OnNavigationDataLoaded, registered in the
 * constructor, clears the flag and queues either an error or the list through DoOnMainThread for
 * the view.
 */
using System.Collections.Generic;
using UnityEngine;
using caltetra;
using UnityEngine.UI;
using DG.Tweening;

public class CategoriesPresenter : IPresenter,CategoriesContract.Presenter
{
    private CategoriesContract.View mView;
    private bool isLoading;

    public CategoriesPresenter(CategoriesContract.View view)
    {
        mView = view;
        EventManager.Listen(EventType.OnVRNavigationDataLoaded, new EventManager.Handler(OnNavigationDataLoaded));
    }

    public void LoadData()
    {
        // A second call while a request is pending does nothing; only the reply clears the flag.
        if(!isLoading)
        {
            isLoading = true;
            PlatformInterfaceManager.Instance.Protocol.getVRNavigationData();
        }
    }

    public void OnNavigationDataLoaded(params object[] args)
    {
        Logger.Log(this.ToString()+" data loaded");
        isLoading = false;

        int retCode = (int)args[0];

        List<VRCategoryInfo> datas = (List<VRCategoryInfo>)args[1];
        // A null list and an empty list both become the no-data error, and OnDataLoaded is then
        // not called.
        if (datas == null || (datas != null && datas.Count == 0))
        {
            DoOnMainThread.Enqueue(
                    () => {
                        mView.OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.RequestNetworkFail);
                    }
                    );
            return;
        }
        DoOnMainThread.Enqueue(
                () => {
                    mView.OnDataLoaded(datas);
                }
            );
    }

    public void OnAttachToUI()
    {
    }

    public void OnDettachToUI()
    {
        mView = null;
        EventManager.Remove(EventType.OnVRNavigationDataLoaded, new EventManager.Handler(OnNavigationDataLoaded));
    }
}
