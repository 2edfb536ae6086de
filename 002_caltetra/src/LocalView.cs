/*
 * Lists local videos in pages. On the first enable it creates the presenter and requests pages 0
 * and 1. Each page that comes back becomes one item per video, which is handed to SetPageContent.
 */
using System.Collections.Generic;
using AssetBundles;
using caltetra;
using UnityEngine;

public class LocalView : AbstractPageView<LocalContract.Presenter, LocalVideo>, LocalContract.View
{
    VRVideo videoItem = new VRVideo();

    protected override void OnEnable()
    {
        base.OnEnable();
        if (mPresenter == null)
        {
            mPresenter = new LocalPresenter(this);
            mPresenter.GetPageAt(0);
            mPresenter.GetPageAt(1);
        }
    }

    protected override void Start()
    {
        base.Start();
    }

    public override void OnGetPage(int pageNum, List<LocalVideo> items)
    {
        List<GameObject> pageContent = new List<GameObject>();
        foreach (LocalVideo video in items)
        {
            var item = Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("LocalVideoItem"));
            item.GetComponent<LocalVideoItem>().SetData(video);

            // Only the 360, 3D left-right and 3D top-bottom types turn on the item's top tile.
            if (video.videoType == Constants.VIDEO_VR_TYPE_360 ||
                video.videoType == Constants.VIDEO_VR_TYPE_3D_LEFT_RIGHT ||
                video.videoType == Constants.VIDEO_VR_TYPE_3D_TOP_BOTTOM)
            {
                item.GetComponent<LocalVideoItem>().setTopTileActive();
            }

            pageContent.Add(item);
        }

        SetPageContent(pageNum, pageContent);
    }
}
