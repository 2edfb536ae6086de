/*
 * Shows a row of recommended videos and fades it in and out with pointer hover. Empty or null data
 * produces a toast and leaves the current items untouched. Otherwise the "video_preview_item"
 * prefab is loaded asynchronously once, and each data entry gets an item centred in a row 340
 * units apart. Exactly four old items and four new entries are refreshed in place instead of being
 * rebuilt. Showing and hiding both report to VRVideoPlayerPanel.UpdateMoreVideoSprite, and
 * mIsCompleted keeps the panel visible after playback completes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using caltetra;

public class PanelRelatedRecommend : MonoBehaviour {
    private List<GameObject> mVideoItemList;
    private IEnumerator mHideRelatedRecommendPanelCoroutine;
    private Color mItemHoverColor;
    private Color mItemDefaultColor;
    private bool mIsCompleted;
    private GameObject mVideoPreviewItemPrefab;


    void Start () {
        Logger.Log("<PlayerPanel>PanelRelatedRecommend Start");
        mItemHoverColor = Color.white;
        mItemHoverColor.a = 0.4f;
        mItemDefaultColor = new Color(255, 255, 255, 0);
	}

    public void InitMediaData(List<VRVideo> datas)
    {
        Logger.Log("<PlayerPanel>PanelRelatedRecommend InitMediaData");
        // Returns before any item is touched, so the previous row stays as it was.
        if (datas == null || datas.Count == 0)
        {
            Logger.Log("<PlayerPanel>PanelRelatedRecommend SetData the data is null");
            VRVideoPlayerPanel.Instance.ShowToast("没有更多相关视频了");
            return;
        }

        if (mVideoPreviewItemPrefab == null)
        {
            UIPlayContentAssetLoader.Instance.LoadAssetAsync<GameObject>("video_preview_item", delegate (GameObject prefab)
            {
                Logger.Log("<playerpanel>init video preview item by LoadAssetAsync");
                mVideoPreviewItemPrefab = prefab;
                initPreviewListPanel(datas);
            });
        }
        else
        {
            Logger.Log("<playerpanel>use video preview item directly");
            initPreviewListPanel(datas);
        }
    }

    private void initPreviewListPanel(List<VRVideo> datas)
    {
        Logger.Log("<PlayerPanel> initPreviewListPanel Count:" + datas.Count);
        if (mVideoItemList != null && mVideoItemList.Count > 0)
        {
            // The fast path calls SetData on the four existing items with no destroy, create or
            // relayout. Every other count rebuilds the row from scratch.
            if (mVideoItemList.Count == 4 && datas.Count == 4)
            {
                for (int i = 0; i < datas.Count; i++)
                {
                    mVideoItemList[i].GetComponent<RelatedRecommendVideoItem>().SetData(datas[i]);
                }
                return;
            }
            foreach (GameObject item in mVideoItemList)
            {
                Destroy(item);
            }
        }
        // Bending is switched off while the items are created and placed, and switched back on
        // once the row is laid out.
        gameObject.GetComponent<BendImage>().Bending = false;
        mVideoItemList = new List<GameObject>();
        for (int i = 0; i < datas.Count; i++)
        {
            var videoItem = base.gameObject.InstantiateChild(mVideoPreviewItemPrefab);
            videoItem.transform.localEulerAngles = Vector3.zero;
            videoItem.transform.localScale = Vector3.one;
            videoItem.GetComponent<RelatedRecommendVideoItem>().SetData(datas[i]);
            mVideoItemList.Add(videoItem);


        }
        // Centre-to-centre spacing is width + margin = 340. Two items sit at -170 and 170, three
        // at -340, 0 and 340, and four at -510, -170, 170 and 510. Any other count keeps the
        // positions the items were created with.
        int width = 310;
        int margin = 30;
        switch (mVideoItemList.Count)
        {
            case 2:
                mVideoItemList[0].transform.localPosition = new Vector3((-width / 2 - margin / 2), 0, 0);
                mVideoItemList[1].transform.localPosition = new Vector3((width / 2 + margin / 2), 0, 0);
                break;
            case 3:
                mVideoItemList[0].transform.localPosition = new Vector3(-(width + margin), 0, 0);
                mVideoItemList[1].transform.localPosition = new Vector3(0, 0, 0);
                mVideoItemList[2].transform.localPosition = new Vector3((width + margin), 0, 0);
                break;
            case 4:
                mVideoItemList[0].transform.localPosition = new Vector3(-(width + margin) * 3 / 2, 0, 0);
                mVideoItemList[1].transform.localPosition = new Vector3(-(width + margin) / 2, 0, 0);
                mVideoItemList[2].transform.localPosition = new Vector3((width + margin) / 2, 0, 0);
                mVideoItemList[3].transform.localPosition = new Vector3((width + margin) * 3 / 2, 0, 0);
                break;

        }
        gameObject.GetComponent<BendImage>().Bending = true;
    }

    public void OnPointerEnterForRelatedRecommendPanel()
    {
        Logger.Log("<PlayerPanel>PanelRelatedRecommend OnPointerEnterForRelatedRecommendPanel");
        ShowRelatedRecommendPanel();
    }

    public void OnPointerExitForRelatedRecommendPanel()
    {
        Logger.Log("<PlayerPanel>PanelRelatedRecommend OnPointerExitForRelatedRecommendPanel");
        HideRelatedRecommendPanelDelayed();
    }

    public void ShowRelatedRecommendPanel()
    {
        Logger.Log("<<PlayerPanel>PanelRelatedRecommend ShowRelatedRecommendPanel");
        if (mHideRelatedRecommendPanelCoroutine != null)
        {
            // Stops a pending hide, so hovering back within three seconds keeps the panel open.
            StopCoroutine(mHideRelatedRecommendPanelCoroutine);
        }
        this.gameObject.SetActive(true);

        // Tells the player panel to show the sprite for the open state.
        VRVideoPlayerPanel.Instance.UpdateMoreVideoSprite(true);
    }


    public void SetIsPlayCompleted(bool isCompleted)
    {
        // When set, HideRelatedRecommendPanelNow leaves the panel shown.
        mIsCompleted = isCompleted;
    }

    public void HideRelatedRecommendPanelDelayed()
    {
        // Each exit restarts the three-second timer rather than stacking timers.
        if (mHideRelatedRecommendPanelCoroutine != null)
        {
            StopCoroutine(mHideRelatedRecommendPanelCoroutine);
        }
        mHideRelatedRecommendPanelCoroutine = HideRelatedRecommendPanelCoroutine();
        Logger.Log("<PlayerPanel>PanelRelatedRecommend HideRelatedRecommendPanelDelayed");
        StartCoroutine(mHideRelatedRecommendPanelCoroutine);

    }

    IEnumerator HideRelatedRecommendPanelCoroutine()
    {
        yield return new WaitForSeconds(3);
        HideRelatedRecommendPanelNow();

    }

    public void HideRelatedRecommendPanelNow()
    {
        Logger.Log("<PlayerPanel>PanelRelatedRecommend HideRelatedRecommendPanelNow");
        // Both the hide and the sprite update are skipped once playback is completed.
        if (!mIsCompleted)
        {
            this.gameObject.SetActive(false);

            VRVideoPlayerPanel.Instance.UpdateMoreVideoSprite(false);
        }
    }

    void OnDestroy()
    {
        Logger.Log("<PlayerPanel>PanelRelatedRecommend OnDestroy");
        // Stops a pending hide before the object goes away.
        if(mHideRelatedRecommendPanelCoroutine!=null)
        {
            StopCoroutine(mHideRelatedRecommendPanelCoroutine);
        }
    }
}
