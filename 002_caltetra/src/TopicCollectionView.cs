/*
 * Builds a paged grid of topic tiles. On each resume it checks connectivity. When offline, it
 * disables the previous/current/next panels and queues a no-network error on the main thread. When
 * online, it re-enables the panels and queues removal of the empty page. The presenter is created
 * once, on the first online resume, and is asked for pages 0 and 1. OnGetPage then turns each
 * page's items into TopicItem objects and passes them to SetPageContent.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using caltetra;

public class TopicCollectionView : AbstractPageView<TopicCollectionContract.Presenter, VRVideoTopicInfo>,
    TopicCollectionContract.View
{
    public TopicCollectionView ()
    {
    }

    // Use this for initialization
    protected override void Start ()
    {
        base.Start ();
    }

    public override void OnResume ()
    {
        base.OnResume ();

        // Returning here happens before the presenter is created, so no page is requested until a
        // later resume finds a network.
        if (NetWorkState.NetworkState() == NetWorkState.NetworkType.NONE)
        {
            ActivePreCurrentNextPanel.SetDisablePreCurNext(transform);
            DoOnMainThread.Enqueue(() => {
                OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.No_Network);
            });
            return;
        }
        else
        {
            ActivePreCurrentNextPanel.SetActivePreCurNext(transform);
            DoOnMainThread.Enqueue(() => {
                DestroyEmptyPage();
            });
        }

        if (mPresenter == null)
        {
            mPresenter = new TopicCollectionPresenter(this);

            mPresenter.GetPageAt(0);
            mPresenter.GetPageAt(1);
        }
    }
   
    public override void OnGetPage(int pageNum, List<VRVideoTopicInfo> items)
    {
        Logger.Log ("page num " + pageNum + " count " + items.Count);
        var pageObjs = new List<GameObject> ();
        for (int i = 0; i < items.Count; i++)
        {
            var item = items [i];
            var topicItemGo = Instantiate<GameObject> (UIContentAssetLoader.Instance.LoadAsset<GameObject> ("TopicItem"));
            topicItemGo.GetComponent<TopicItem> ().SetData (item);

            // The first two items of every page are set to span 3 columns by 3 rows, and the rest
            // keep their default grid size.
            if (i == 0 || i == 1) 
            {
                var gridItem = topicItemGo.GetComponent<GridItem> ();
                gridItem.expandColumn = 3;
                gridItem.expandRow = 3;
            }
                
            pageObjs.Add (topicItemGo);
        }
        SetPageContent (pageNum, pageObjs);
    }
}
