/*
 * Requests VR navigation categories from the Android proxy and passes the result to its view
 * through the main-thread queue. The constructor subscribes to the loaded event before calling
 * LoadData, so the handler is registered before any request goes out. The isLoading flag blocks a
 * second request until a reply clears it. Detaching drops the view and unsubscribes, and each
 * queued callback checks the view for null.
 */
using caltetra;
using System.Collections.Generic;

public class ClassificationPresenter : IPresenter, ClassificationContract.Presenter
{
    private ClassificationContract.View mView;
    private bool isLoading = false;
    private bool mHasNext = false;

    public ClassificationPresenter(ClassificationContract.View view)
    {
        mView = view;
        EventManager.Listen(EventType.OnVRNavigationDataLoaded, OnNavigationDataLoaded);
        LoadData();
    }

    #region ClassificationContract.Presenter implementation
    public void LoadData()
    {
        if (!isLoading)
        {
            Unity2AndroidProxy.Instance.getVRNavigationData();
            isLoading = true;
        }
    }

    /// <summary>
    /// Reads args[1] as the category list; a null or empty list goes to the view as ERROR_NO_DATA
    /// with the network-failure message instead of OnDataLoaded.
    /// </summary>
    public void OnNavigationDataLoaded(params object[] args) {
        Logger.Log("ClassificationPresenter OnNavigationDataLoaded !!");
        // Cleared before the data is checked, so an empty reply still lets LoadData request again.
        isLoading = false;
        int retCode = (int)args[0];
        List<VRCategoryInfo> datas = (List<VRCategoryInfo>)args[1];
        if (datas == null || (datas != null && datas.Count == 0))
        {
            DoOnMainThread.Enqueue(delegate ()
            {
                if (mView != null) mView.OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.RequestNetworkFail);
            });
            return;
        }
        DoOnMainThread.Enqueue(delegate () {
            if (mView != null) mView.OnDataLoaded(datas);
        });
    }

    #endregion


    #region IPresenter implementation
    public void OnAttachToUI()
    {
    }

    public void OnDettachToUI()
    {
        mView = null;
        EventManager.Remove(EventType.OnVRNavigationDataLoaded, OnNavigationDataLoaded);
    }
    #endregion
}
