/*
 * Shows a paged feed of recommended videos, with the same resume handling as the topic list. When
 * offline, it disables the panels and queues a no-network error. When online, it re-enables them
 * and queues removal of the empty page. On the first online resume, it creates the presenter and
 * asks for pages 0 and 1.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

using caltetra;

public class VideoRecommendView : AbstractPageView<RecommendContract.Presenter, VRVideoRecommendItem>,
    RecommendContract.View
{
    public VideoRecommendView ()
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

        Logger.Log (this.ToString() + "OnResume VideoRecommendView ");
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
			mPresenter = new RecommendPresenter(this);

			mPresenter.GetPageAt(0);
			mPresenter.GetPageAt(1);
    	}
    }
   
    public override void OnGetPage(int pageNum, List<VRVideoRecommendItem> items)
    {
        Debug.Log (this+" before "+pageNum+" "+Time.frameCount+" "+Time.time);

        var pageObjs = new List<GameObject> ();
        for (int i = 0; i < items.Count; i++)
        {
            GameObject videoItemGo = null;
            // Each recommendation carries a type in its head. Only video entries become tiles and
            // other types are skipped, so a page can hold fewer objects than it received items, or
            // none at all.
            switch (items[i].head.eType)
            {
                case (int)VRVideoRecommendItemType.VR_VIDEO_RECITEM_TYPE_VIDEO:
                    var vrVideo = new VRVideo ();
                    // The video is decoded from the item's body into a fresh VRVideo before it is
                    // handed to the VideoItem.
                    JceUtils.CreateResp2JceStruct(vrVideo, items[i].body);
                    videoItemGo = Instantiate<GameObject>(UIContentAssetLoader.Instance.LoadAsset<GameObject>("VideoItem"));

                    videoItemGo.GetComponent<VideoItem>().SetData (vrVideo);
                    pageObjs.Add (videoItemGo);
                    break;
                default:
                    break;
            }
        }           
            
        SetPageContent (pageNum, pageObjs);
    }

}
