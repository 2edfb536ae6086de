/*
 * Shows one tab per category with a content area under each, loaded lazily. When the view is
 * enabled with no network it shows an error page. Otherwise it creates the presenter once and asks
 * it to load. The presenter hands the list to OnDataLoaded, which starts building the tab titles
 * asynchronously and allocates one content slot per category. Once the titles exist, this view
 * becomes the tab layout's listener and a default tab is selected. OnTabSelected then hides the
 * old content and shows or loads the new one. Pause and resume go to the selected content's
 * ContextMono.
 */
using System.Collections;
using System.Collections.Generic;
using AssetBundles;
using caltetra;
using UnityEngine;
using UnityEngine.UI;

public class CategoriesView : BaseView<CategoriesContract.Presenter>, CategoriesContract.View, ITabSelectListener
{
    public TabLayout tabLayout;

    private List<VRCategoryInfo> mCategoryInfos;
    private GameObject[] mCateContents;
    private GameObject mErrorPage;

    /// <summary>
    /// Index last passed to OnTabSelected. It is 0 before any selection, and on the first selection
    /// that slot is still empty, so nothing is hidden.
    /// </summary>
    private int mSelectedIndex;
    /// <summary>
    /// Both are 0 unless SetDefaultCategory is called. They only steer the initial tab if they are
    /// set before CreateTab runs its FindIndex.
    /// </summary>
    private int mDefaultCateType;
    private int mDefaultCateId;

    protected override void OnEnable()
    {
        base.OnEnable();
        // With no network no presenter is made and nothing loads, so a later enable with network
        // creates and loads it. Once a presenter exists, later enables reuse it without reloading.
        if (NetWorkState.NetworkState() == NetWorkState.NetworkType.NONE)
        {
            OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.No_Network);
        }
        else
        {
            if (mPresenter == null)
            {
                mPresenter = new CategoriesPresenter(this);
                mPresenter.LoadData();
            }
        }
    }

    public override void OnResume()
    {
        base.OnResume();
        // mCateContents is null until OnDataLoaded has run.
        if (mCateContents != null && mCateContents[mSelectedIndex] != null)
        {
            mCateContents[mSelectedIndex].GetComponent<ContextMono>().OnResume();
        }
    }

    public override void OnPause()
    {
        base.OnPause();
        if (mCateContents != null && mCateContents[mSelectedIndex] != null)
        {
            mCateContents[mSelectedIndex].GetComponent<ContextMono>().OnPause();
        }
    }

    public void SetDefaultCategory(int type, int cateId)
    {
        mDefaultCateType = type;
        mDefaultCateId = cateId;
    }

    public VRCategoryInfo GetSelectedCategory()
    {
        // Reads the index from the tab layout, which can differ from mSelectedIndex while a tab
        // change is in progress. Before any tab is selected (the categories have not loaded) it is
        // the default category the page was opened with.
        if (tabLayout.GetSelected() < 0)
        {
            return new VRCategoryInfo { eType = mDefaultCateType, iId = mDefaultCateId };
        }
        return mCategoryInfos[tabLayout.GetSelected()];
    }

    public void SetSelect(int index)
    {
        tabLayout.SetSelect(index);
    }

    public void OnTabSelected(int index)
    {
        // When index equals mSelectedIndex and its content exists, that content is hidden here and
        // shown again by the else branch.
        if (mCateContents[mSelectedIndex] != null)
        {
            mCateContents[mSelectedIndex].SetActive(false);
        }

        if (mCateContents[index] == null)
        {
            // Content is built asynchronously, so mCateContents[index] stays null until the prefab
            // loads; a second select before then starts another load, which builds nothing when
            // the first has.
            StartCoroutine(CreateCateContent(index));
        }
        else
        {
            mCateContents[index].SetActive(true);
        }

        // This is set after the coroutine starts but before its asset arrives, so the index ==
        // mSelectedIndex check in CreateCateContent sees the latest selection.
        mSelectedIndex = index;

        // The exposure is reported on every selection of a scenery tab, including the default one
        // chosen in CreateTab.
        if (mCategoryInfos[index].eType == (int)CategoryType.CATE_SCENERY_SPOT)
        {
            PlatformInterfaceManager.Instance.Protocol.sceneryCategoryExposure();
        }
    }

    public int GetSelect()
    {
        return mSelectedIndex;
    }

    public void OnDataLoaded(List<VRCategoryInfo> datas)
    {
        mCategoryInfos = datas;
        // StartCoroutine runs CreateTab only up to its first yield, before any tab is selected.
        // This means the array on the next line exists before OnTabSelected can index it.
        StartCoroutine(CreateTab());

        mCateContents = new GameObject[mCategoryInfos.Count];
    }

    IEnumerator CreateTab()
    {
        AssetBundleLoadAssetOperation request =
            AssetBundleManager.LoadAssetAsync("ui_content", "ClassicalTitle", typeof(GameObject));
        if (request == null)
        {
            yield break;
        }

        yield return request;

        GameObject prefab = request.GetAsset<GameObject>();

        Color tabColor = tabLayout.GetComponent<Image>().color;
        // Keeps the tab background's RGB and sets only its alpha to 0.55.
        tabColor.a = 0.55f;
        tabLayout.GetComponent<Image>().color = tabColor;

        for (int i = 0; i < mCategoryInfos.Count; i++)
        {
            GameObject go = tabLayout.gameObject.InstantiateChild(prefab);
            go.GetComponent<TabClassiTitleItem>().SetTitle(mCategoryInfos[i].sName);
        }

        tabLayout.gameObject.SetActive(true);

        tabLayout.SetListener(this);
        tabLayout.Relayout();

        // If the default type is scenery, the first scenery category is chosen whatever its id.
        // Otherwise the id must match. For example, a default id of 7 that no category has falls
        // back to index 0.
        int selectedIndex = mCategoryInfos.FindIndex(cateInfo =>
        {
            if (mDefaultCateType == (int)CategoryType.CATE_SCENERY_SPOT)
            {
                return cateInfo.eType == (int)CategoryType.CATE_SCENERY_SPOT;
            }
            else
            {
                return cateInfo.iId == mDefaultCateId;
            }
        });
        if (selectedIndex < 0)
        {
            selectedIndex = 0;
        }

        tabLayout.SetSelect(selectedIndex);
    }

    IEnumerator CreateCateContent(int index)
    {
        AssetBundleLoadAssetOperation request =
            AssetBundleManager.LoadAssetAsync("ui_content", "CategoryContent", typeof(GameObject));
        if (request == null)
        {
            yield break;
        }

        yield return request;

        // Another load for the same index finished first, so this result is dropped and no
        // duplicate is built.
        if (mCateContents[index] != null)
        {
            yield break;
        }
        GameObject prefab = request.GetAsset<GameObject>();
        mCateContents[index] = gameObject.InstantiateChild(prefab);
        // A tab left while its content loaded keeps it hidden until it is selected again.
        mCateContents[index].SetActive(index == mSelectedIndex);
        // Only scenery and video categories get a view component. Other types keep the bare
        // prefab.
        if (mCategoryInfos[index].eType == (int)CategoryType.CATE_SCENERY_SPOT)
        {
            PanoramaCategoryView panoramaView = mCateContents[index].AddComponent<PanoramaCategoryView>();
        }
        else if (mCategoryInfos[index].eType == (int)CategoryType.CATE_VIDEO)
        {
            VideoCategoryView videoView = mCateContents[index].AddComponent<VideoCategoryView>();
            videoView.SetCateId(mCategoryInfos[index].iId);
        }

        yield return null;
    }

    public override void OnError(int errorCode, string msg)
    {
        // Only ERROR_NO_DATA produces an error page. Other codes are ignored.
        if (errorCode == Constants.ResultCode.ERROR_NO_DATA)
        {
            if (mErrorPage != null)
            {
                // Destroying the previous page keeps at most one error page under this view.
                Destroy(mErrorPage);
            }

            mErrorPage = Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("Empty"));
            mErrorPage.transform.SetParent(transform);
            // SetParent keeps the world transform by default, so the local scale is reset after
            // reparenting.
            mErrorPage.transform.localScale = Vector3.one;
            mErrorPage.GetComponent<Text>().text = msg;
            mErrorPage.GetComponent<UIItem>().Relayout();
        }
    }
}
