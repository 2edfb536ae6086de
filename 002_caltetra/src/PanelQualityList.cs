/*
 * Builds a vertical list of quality choices for the current media, sized to the number of sources.
 * The item prefab is loaded asynchronously under "quality_item" the first time. The load callback
 * resets the panel and runs the build overload. Items are created in the fixed label order for
 * each label present in the media's sources, stacked upward from the bottom. UpdateQualityPanel
 * then marks the current quality. The list is shown on pointer enter and hidden one second after
 * pointer exit through a restartable coroutine.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using System;
using System.Collections;


public class PanelQualityList : MonoBehaviour
{
    private IEnumerator mHideQualityListCoroutine;
    private ArrayList mQualityItemList;
    private Color mItemHoverColor;
    private Color mItemDefaultColor;
    private GameObject mQualityItemPrefab;
    /// <summary>
    /// The panel's y before its first resize. Each build offsets from this value, so repeated
    /// builds do not drift.
    /// </summary>
    private float mPanelInitPosY;
    private List<string> mTotalQualityList;


    void Start()
    {
        mItemHoverColor = Color.white;
        mItemHoverColor.a = 0.4f;
        mItemDefaultColor = new Color(255, 255, 255, 0);
    }

    public void InitQualityItemList(VideoMediaItem media)
    {
        // Clears the old items first, so a stale list is not shown while the prefab loads.
        ResetQualityPanel();
        if (mQualityItemPrefab == null)
        {
            mPanelInitPosY = base.gameObject.transform.localPosition.y;
            UIPlayContentAssetLoader.Instance.LoadAssetAsync<GameObject>("quality_item", delegate (GameObject prefab)
            {
                Logger.Log("<playerpanel>init quality item by LoadAssetAsync");
                mQualityItemPrefab = prefab;
                // Resets again inside the callback, so the build starts from an empty item list.
                ResetQualityPanel();
                InitQualityItemList(media, mQualityItemPrefab);
            });
        }
        else
        {
            Logger.Log("<playerpanel>init quality item directly");
            InitQualityItemList(media, mQualityItemPrefab);
        }


    }

    public void InitQualityItemList(VideoMediaItem media, GameObject prefab)
    {
        Logger.Log("<playerpanel>InitQualityItemList");
        var qualityNum = media.getSources().Count;
        var currentQuality = media.getQualityByUrl(media.getCurPlayUrl());
        Logger.Log("<playerpanel>initQualityItemList  qualityNum:" + qualityNum + " currentQuality:" + currentQuality);

        float itemHeight = 64;
        float topAndButtomMargin = 20;
        // For example, 3 sources give 3*64 + 2*20 = 232.
        float totalPanelHeight = qualityNum * itemHeight + topAndButtomMargin * 2;

        var width = base.gameObject.GetComponent<RectTransform>().rect.width;
        base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(width, totalPanelHeight);
        // Moves the panel up by half its height. With a centred pivot, the bottom edge stays at
        // mPanelInitPosY and the list grows upward. For 232 it moves up 116.
        float yUpdate = mPanelInitPosY + totalPanelHeight / 2;
        Vector3 targetPosition = new Vector3(base.gameObject.transform.localPosition.x, yUpdate, base.gameObject.transform.localPosition.z);
        base.gameObject.transform.localPosition = targetPosition;

        // For 232: -116 + 20 + 32 + 10 = -54, so the item centres are -54, 10 and 74, going
        // upward.
        var firstItemYPos = (-totalPanelHeight) / 2 + topAndButtomMargin + itemHeight / 2 + 10;
        int index = 0;
        // Walks the fixed label order rather than the sources, so the display order never depends
        // on the sources. A source whose key is not one of the six labels gets no item.
        foreach (var quality in mTotalQualityList)
        {
            if (media.getSources().ContainsKey(quality))
            {
                Logger.Log("<playerpanel>has quality:" + quality);
                var qualityItem = base.gameObject.InstantiateChild(prefab);
                // UpdateQualityPanel finds the current item by comparing against this label text.
                qualityItem.transform.FindChild("Text").GetComponent<Text>().text = quality;
                qualityItem.transform.SetParent(base.gameObject.transform);
                qualityItem.transform.localPosition = new Vector3(0, firstItemYPos + index * itemHeight, 0);
                qualityItem.transform.localScale = Vector3.one;
                qualityItem.transform.localRotation = Quaternion.identity;
                qualityItem.SetActive(true);
                mQualityItemList.Add(qualityItem);
                index++;
            }
        }

        Logger.Log("<playerpanel>InitQualityItemList currentQuality:" + currentQuality);
        UpdateQualityPanel(currentQuality);

    }

    public void UpdateQualityPanel(string curQuality)
    {
        foreach (GameObject item in mQualityItemList)
        {
            var itemText = item.transform.FindChild("Text").GetComponent<Text>();
            // The current item gets a white background, black text and raycastTarget off, so it
            // cannot be picked again. Every other item is transparent with white text and stays
            // clickable.
            if (itemText.text.Equals(curQuality))
            {
                item.transform.FindChild("background").GetComponent<Image>().color = Color.white;
                itemText.color = Color.black;
                item.GetComponent<Image>().raycastTarget = false;
            }
            else
            {
                item.transform.FindChild("background").GetComponent<Image>().color = new Color(255, 255, 255, 0);
                itemText.color = Color.white;
                if (!item.GetComponent<Image>().raycastTarget)
                {
                    item.GetComponent<Image>().raycastTarget = true;
                }
            }
        }
    }

    public void ResetQualityPanel()
    {
        // The labels are filled once, and their order is the bottom-to-top display order.
        if (mTotalQualityList == null)
        {
            mTotalQualityList = new List<string>();
            mTotalQualityList.Add("流畅");
            mTotalQualityList.Add("标清");
            mTotalQualityList.Add("高清");
            mTotalQualityList.Add("超清");
            mTotalQualityList.Add("蓝光");
            mTotalQualityList.Add("4K");
        }

        if (mQualityItemList != null)
        {
            foreach (GameObject item in mQualityItemList)
            {
                Destroy(item);
            }
        }
        // Destroy removes each item at the end of the frame, and the new empty list replaces the
        // old references immediately.
        mQualityItemList = new ArrayList();
    }

    public void OnPointerEnterForQualityList()
    {
        Logger.Log("<playerpanel>OnPointerEnterForQualityList");
        ShowQualityList();
    }

    public void OnPointerExitForQualityList()
    {
        Logger.Log("<playerpanel>OnPointerExitForQualityList");
        HideQualityListDelayed();
    }

    public void ShowQualityList()
    {
        Logger.Log("<playerpanel>ShowQualityList");
        if (mHideQualityListCoroutine != null)
        {
            // Cancels a pending hide, so re-entering within the delay keeps the list open.
            StopCoroutine(mHideQualityListCoroutine);
        }
        this.gameObject.SetActive(true);

    }

    public void HideQualityListDelayed()
    {
        // Each exit restarts the one-second timer instead of adding a second one.
        if (mHideQualityListCoroutine != null)
        {
            StopCoroutine(mHideQualityListCoroutine);
        }
        mHideQualityListCoroutine = HideQualityListCoroutine();
        Logger.Log("<playerpanel>HideQualityListDelayed + mHideQualityListCoroutine:" + mHideQualityListCoroutine);
        StartCoroutine(mHideQualityListCoroutine);

    }

    IEnumerator HideQualityListCoroutine()
    {
        yield return new WaitForSeconds(1);
        HideQualityListNow();
    }

    public void HideQualityListNow()
    {
        Logger.Log("<playerpanel>HideQualityListNow");
        this.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        Logger.Log("<playerpanel>OnDestroy");
        if (mHideQualityListCoroutine != null)
        {
            StopCoroutine(mHideQualityListCoroutine);
        }
    }
}
