/*
 * Pages the scenery-spot items of one category. When enabled with a network, it creates the
 * presenter once and requests pages 0 and 1. CategoriesView adds this component to an active
 * content object, so this OnEnable runs as soon as it is added.
 */
using System.Collections.Generic;
using caltetra;
using UnityEngine;

public class PanoramaCategoryView : AbstractPageView<PanoramaCategoryContract.Presenter, ScenerySpotInfo>,
    PanoramaCategoryContract.View
{
    protected override void OnEnable()
    {
        base.OnEnable();
        if (NetWorkState.NetworkState() == NetWorkState.NetworkType.NONE)
        {
            ActivePreCurrentNextPanel.SetDisablePreCurNext(transform);
            // The no-network error is queued rather than shown inside OnEnable. The
            // previous/current/next controls are disabled first.
            DoOnMainThread.Enqueue(() =>
            {
                OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.No_Network);
            });
        }
        else
        {
            if (mPresenter == null)
            {
                mPresenter = new PanoramaCategoryPresenter(this);
                mPresenter.GetPageAt(0);
                mPresenter.GetPageAt(1);
            }
        }
    }

    protected override void Start()
    {
        base.Start();
    }

    public override void OnGetPage(int pageNum, List<ScenerySpotInfo> items)
    {
        Logger.Log(this + "page num " + pageNum + " count " + items.Count);
        List<GameObject> pageContent = new List<GameObject>();
        foreach (ScenerySpotInfo panorama in items)
        {
            var item = Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("PanoramaItem"));
            item.GetComponent<PanoramaItem>().SetData(panorama);

            // Each item's click is reported to the platform, besides whatever the item itself
            // does.
            item.GetComponent<PanoramaItem>().OnClick = () => { PlatformInterfaceManager.Instance.Protocol.sceneryCategoryClick(); };
            pageContent.Add(item);
        }

        SetPageContent(pageNum, pageContent);
    }
}
