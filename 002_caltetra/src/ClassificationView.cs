/*
 * Shows one category's videos as paged content. On Start it checks the network, and when offline
 * it queues the no-network error and creates no presenter. Otherwise it builds a presenter for
 * catID and requests pages 0 and 1, so SetcatID has to be called before Start for the right
 * category to load. Each delivered page becomes a set of VideoItem instances placed with
 * SetPageContent, after which the title children of the page are switched on.
 */
using caltetra;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ClassificationView : AbstractPageView<ClassificContContract.Presenter, VRVideo>, IView<IPagePresenter>, ClassificContContract.View
{
    private int catID;
    protected override void Start()
    {
        base.Start();
        if (NetWorkState.NetworkState() == NetWorkState.NO_NETWORK)
        {
            DoOnMainThread.Enqueue(delegate () {
                OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.No_Network);
            });
            return;
        }
        mPresenter = new ClassificContPresenter(this, catID);
        mPresenter.LoadData();
        mPresenter.GetPageAt(0);
        mPresenter.GetPageAt(1);
    }

    public void SetTransparent() 
    {
        Debug.Log("SetTransparent");
        // Children are counted from 1, so only the second child's CanvasGroup is dimmed to 0.4
        // alpha, and the loop stops there.
        int LocId = 0;
        foreach (Transform child in transform)
        {
            LocId++;
            if (LocId == 2)
            {
                Debug.Log("child.name = " + child.gameObject.name);
                child.gameObject.GetComponent<CanvasGroup>().alpha = 0.4f;
                break;
            }
        }
    }

    public void SetcatID(int cateId) {
        catID = cateId;
    }

    public override void OnGetPage(int pageNum, List<VRVideo> items)
    {
        Logger.Log("page num " + pageNum + " count " + items.Count);
        List<GameObject> contents = new List<GameObject>();
        foreach (VRVideo video in items)
        {
            var go = GameObject.Instantiate(UIAssetLoader.Instance.LoadAsset<GameObject>("VideoItem"));
            go.GetComponent<VideoItem>().SetData(video);
            // The closure reads the catID field when the item is clicked, so it reports the view's
            // category at that moment, the same for every video.
            go.GetComponent<VideoItem>().SetClickListener(()=> {
                Unity2AndroidProxy.videoCategoryClick(catID);
            });
            contents.Add(go);
        }
        SetPageContent(pageNum, contents);
        PanelChildTitleActive.SetTitleActive(this.transform);
    }
}
