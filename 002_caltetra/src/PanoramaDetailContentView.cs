/*
 * Shows one panorama's detail as a header followed by pages of its pictures. Setup creates the
 * presenter for an id. Each later OnResume reloads the detail and pages 0 and 1.
 * OnPanoramaDetailLoaded stores the detail that the header is built from.
 */
using System.Collections.Generic;
using caltetra;
using UnityEngine;

public class PanoramaDetailContentView : AbstractPageView<PanoramaDetailContract.Presenter, SSPicture>,
    PanoramaDetailContract.View
{
    private int mPanoramaId;
    private ScenerySpotDetail mDetail;

    private GameObject mHeader;

    private VideoLikeView mVideoLikeView;

    public override void OnResume()
    {
        base.OnResume();
        if (mPresenter != null)
        {
            mPresenter.LoadData();
            mPresenter.GetPageAt(0);
            mPresenter.GetPageAt(1);
        }
    }

    public void Setup(int panoramaId)
    {
        mPanoramaId = panoramaId;
        mPresenter = new PanoramaDetailPresenter(this, mPanoramaId);
    }

    public void OnPanoramaDetailLoaded(ScenerySpotDetail detail)
    {
        mDetail = detail;
        PlatformInterfaceManager.Instance.Protocol.sceneryDetailExposure(detail.iId);
    }

    private void CreateHeader()
    {
        //header
        mHeader = Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("PanoramaHeader"));
        // Needs mDetail, so the detail must arrive through OnPanoramaDetailLoaded before page 0 is
        // built.
        mHeader.GetComponent<PanoramaDetailHeader>().SetData(mDetail);
        mHeader.GetComponent<VideoLikeView>().setLikeCount(mDetail.iLike, mDetail.iVer);
    }

    public override void OnGetPage(int pageNum, List<SSPicture> items)
    {
        Logger.Log("page num " + pageNum + " count " + items.Count);
        List<GameObject> pageContent = new List<GameObject>();

        // The header is created only once, on the first page 0. Page 0 loaded again on a later
        // resume comes without it.
        if (pageNum == 0 && mHeader == null)
        {
            CreateHeader();
            pageContent.Add(mHeader);
        }

        for (int i = 0; i < items.Count; i++)
        {
            var item = Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("PanoramaDetailItem"));
            // The presenter turns page and position into an index across all pages, and the item
            // uses it for playback.
            item.GetComponent<PanoramaDetailItem>().SetData(items[i], mPanoramaId, mPresenter.GetItemIndex(pageNum, i));
            pageContent.Add(item);
        }

        SetPageContent(pageNum, pageContent);
    }
}
