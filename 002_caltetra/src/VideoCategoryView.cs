/*
 * Lists the videos of one category as pages. Once a category id is set, Start or a later enable
 * creates the presenter and requests pages 0 and 1. Each OnGetPage call builds one VideoItem per
 * video and passes them to SetPageContent for that page.
 */
using System.Collections.Generic;
using caltetra;
using UnityEngine;

public class VideoCategoryView : AbstractPageView<VideoCategoryContract.Presenter, VRVideo>, VideoCategoryContract.View
{
    private int mCateId;

    protected override void OnEnable()
    {
        base.OnEnable();
        // With no network, the error is queued to run on the main thread and no presenter is made,
        // so a later enable while online can still create it.
        if (NetWorkState.NetworkState() == NetWorkState.NetworkType.NONE)
        {
            DoOnMainThread.Enqueue(() => { OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.No_Network); });
            return;
        }

        //如果presenter为空说明此时view没有初始化，不用管
        if (mPresenter == null && mCateId > 0)
        {
            // SetCateId must run before Start or OnEnable; an id of zero or less never creates a
            // presenter.
            mPresenter = new VideoCategoryPresenter(this, mCateId);
            mPresenter.GetPageAt(0);
            mPresenter.GetPageAt(1);
        }
    }


    protected override void Start()
    {
        base.Start();
        //如果presenter为空说明此时view没有初始化，不用管
        if (mPresenter == null && mCateId > 0)
        {
            mPresenter = new VideoCategoryPresenter(this, mCateId);
            mPresenter.GetPageAt(0);
            mPresenter.GetPageAt(1);
        }
    }

    public void SetCateId(int cateId)
    {
        mCateId = cateId;
    }

    public override void OnGetPage(int pageNum, List<VRVideo> items)
    {
        Logger.Log(this + "page num " + pageNum + " count " + items.Count);
        List<GameObject> pageContent = new List<GameObject>();
        foreach (VRVideo vrVideo in items)
        {
            GameObject child =
                Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("VideoItem"));
            child.GetComponent<VideoItem>().SetData(vrVideo);
            child.GetComponent<VideoItem>().SetCateId(mCateId);
            // Each item click reports the category id, not the video id.
            child.GetComponent<VideoItem>().SetClickListener(() =>
            {
                PlatformInterfaceManager.Instance.Protocol.videoCategoryClick(mCateId);
            });
            pageContent.Add(child);
        }
        SetPageContent(pageNum, pageContent);
    }

}
