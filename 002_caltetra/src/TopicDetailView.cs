/*
 * Shows one topic's videos in pages, with a header object as the first entry of page 0. Setup must
 * be called with either a topic id or a full topic info before the first resume, because OnResume
 * does nothing while no presenter exists. With only an id, the first resume asks the presenter to
 * load the topic info. OnVRTopicInfoLoaded then fills the header and requests pages 0 and 1. With
 * a topic info already known, those two pages are requested at once.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using caltetra;
using Wup.Jce;
using DG.Tweening;

public class TopicDetailView : AbstractPageView<TopicDetailContract.Presenter, VRVideo>,
    TopicDetailContract.View
{
    private VRVideoTopicInfo mTopicInfo;
    private int mTopicId;

    private bool mInit;

    private GameObject mHeader;

    public TopicDetailView ()
    {
    }

    // Use this for initialization
    protected override void Start ()
    {
        base.Start ();

        var pageObjs = new List<GameObject> ();
        CreatHeader ();
        pageObjs.Add (mHeader);
        SetPageContent (0, pageObjs);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    public void Setup(int topicId)
    {
        mTopicId = topicId;
        mPresenter = new TopicDetailPresenter (this, mTopicId);
    }

    public void Setup(VRVideoTopicInfo topicInfo)
    {
        mTopicInfo = topicInfo;
        mTopicId = topicInfo.iId;
        mPresenter = new TopicDetailPresenter (this, mTopicId);
    }

    public override void OnResume ()
    {
        base.OnResume ();
        if (mPresenter == null) {
            return;
        }

        // mInit makes this loading run only on the first resume after Setup, so later resumes
        // don't request the topic info or pages again.
        if (!mInit) {
            mInit = true;
            if (mTopicInfo == null) {
                mPresenter.LoadTopicInfo ();
            } else {
                mPresenter.GetPageAt (0);
                mPresenter.GetPageAt (1);
            }
        }
    }

    public void OnVRTopicInfoLoaded(VRVideoTopicInfo topicInfo)
    {
        mTopicInfo = topicInfo;

        mHeader.GetComponent<TopicHeader>().SetData(topicInfo);

        mPresenter.GetPageAt (0);
        mPresenter.GetPageAt (1);
    }

    private void CreatHeader()
    {
        mHeader = Instantiate<GameObject> (UIContentAssetLoader.Instance.LoadAsset<GameObject> ("TopicHeader"));
        if (mTopicInfo != null) {
            var header = mHeader.GetComponent<TopicHeader> ();
            header.SetData (mTopicInfo);
        }
    }

    public override void OnGetPage(int pageNum, List<VRVideo> items)
    {
        Logger.Log ("page num " + pageNum + " count " + items.Count);
        var pageObjs = new List<GameObject> ();
        // Start normally builds the header and places it on page 0. It is created and added here
        // only when this page arrives while mHeader is still null.
        if (pageNum == 0 && mHeader == null) {
            CreatHeader ();
            pageObjs.Add (mHeader);
        }
        foreach (var item in items) 
	    {
            var go = Instantiate<GameObject> (UIContentAssetLoader.Instance.LoadAsset<GameObject> ("VideoItem"));
            go.GetComponent<VideoItem> ().SetData (item);
            // Each video tile also gets the topic id, taken from whichever Setup overload was
            // used.
            go.GetComponent<VideoItem> ().SetTopicId (mTopicId);
            pageObjs.Add(go);
        }
        SetPageContent (pageNum, pageObjs);
    }

}
