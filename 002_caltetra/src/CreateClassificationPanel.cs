/*
 * Hosts a tab bar of categories with one child page per title, and the pages are built when the
 * title-create event arrives. OnEnable runs OnResume, which shows the no-network error and stops
 * when offline. Otherwise OnResume clears any error page, reattaches the tab listener and resumes
 * the selected page once pages exist. On the title event it instantiates the pages, relays the tab
 * bar and selects the tab whose category matches the default category id, falling back to the
 * first tab. Selecting a tab hides the previous page, shows the new one and hands it its category
 * id.
 */
using caltetra;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CreateClassificationPanel : ContextMono, ITabSelectListener
{
    /// <summary>
    /// Fixed room for 20 tabs; this array and pages are both indexed by tab position.
    /// </summary>
    private int[] mtitleCateId = new int[20];
    private GameObject[] pages = new GameObject[20];
    /// <summary>
    /// Category ids in tab order, taken from the title event; titleIndex[i] belongs to pages[i].
    /// </summary>
    private List<int> titleIndex;
    private Dictionary<string, int> title;
    public TabLayout tabLayout;
    private int mSelectedIndex;
    private int mSelectedCateId;
    private int mDefaultCateId;
    private int mDefaultSelect = -1;
    private GameObject mErrorPage;
    /// <summary>
    /// Set once InstantiatePanel has filled pages; OnResume and OnPause touch the selected page
    /// only after that.
    /// </summary>
    private bool spawnClassiChild = false;

    protected void OnEnable()
    {
        Logger.Log(this.ToString() + " enable");
        this.OnResume();
    }

    void Start()
    {
        Logger.Log("CreateClassificationPanel start()");
    }

    public override void OnResume()
    {
        base.OnResume();
        if (NetWorkState.NetworkState() == NetWorkState.NO_NETWORK) {
            ActivePreCurrentNextPanel.SetDisablePreCurNext(this.transform);
            this.OnError(Constants.ResultCode.ERROR_NO_DATA, Constants.No_Network);
            return;
        }
        if(spawnClassiChild) {
            pages[mSelectedIndex].SetActive(true);
            Logger.Log(" pages[mSelectedIndex]=" + pages[mSelectedIndex].name);
        }
        this.OnDestroyEmptyPage();
        tabLayout.SetListener(this);
        // Registered once however often the panel resumes.
        EventManager.Remove(EventType.OnVRClassificationTitleCreate, OnClassificationTitleCreate);
        EventManager.Listen(EventType.OnVRClassificationTitleCreate, OnClassificationTitleCreate);
        if (mSelectedIndex >= 0 && spawnClassiChild) pages[mSelectedIndex].GetComponent<ContextMono>().OnResume();
    }

    public override void OnPause()
    {
        base.OnPause();
        if (mSelectedIndex >= 0 && spawnClassiChild) pages[mSelectedIndex].GetComponent<ContextMono>().OnPause();
    }

    private void OnClassificationTitleCreate(params object[] args)
    {
        this.titleIndex = (List<int>)args[0];
        this.title = TitleClassificationView.titleTable;
        Logger.Log("OnClassificationTitleCreate TitleClassificationView.titleTable");
        // StartCoroutine runs InstantiatePanel up to its first yield at once, and its whole loop
        // comes before that yield, so the pages exist before the tab is selected below.
        StartCoroutine(InstantiatePanel());
        tabLayout.Relayout();
        // Example: titleIndex [7, 12, 30] with mDefaultCateId 12 gives index 1, and a default id
        // not in the list gives -1, which falls back to the first tab.
        mDefaultSelect = titleIndex.FindIndex((int cateId)=>{return cateId == mDefaultCateId;});
        if(mDefaultSelect < 0)
            mDefaultSelect = 0;
        tabLayout.SetSelect(mDefaultSelect);
    }

    public void OnTabSelected(int index)
    {
        Logger.Log("CreateClassificationPanel OnTabSelected mSelectedIndex = " + mSelectedIndex
            + " index=" + index + " pages.Count()=" + pages.Count() + " pages[mSelectedIndex]= ");
        if (mSelectedIndex >= 0 && mSelectedIndex < pages.Count())
        {
                pages[mSelectedIndex].SetActive(false);
        }
        mSelectedIndex = index;
        if(mSelectedIndex < pages.Count())
        {
            pages[mSelectedIndex].SetActive(true);
            // SetActive does not run the page's Start right away, so the category id set here is
            // in place before that Start uses it to create its presenter.
            pages[mSelectedIndex].GetComponent<ClassificationView>().SetcatID(titleIndex[mSelectedIndex]);
            mSelectedCateId = titleIndex[mSelectedIndex];
        }
    }

    IEnumerator InstantiatePanel()
    {
        for (int i = 0; i < title.Count; i++)
        {
            GameObject objectInstance = GameObject.Instantiate(UIAssetLoader.Instance.LoadAsset<GameObject>("ClassificationchildPanel"));
            // Parented to this panel, then reset to zero local position and unit scale so each
            // page sits at the panel's origin.
            objectInstance.transform.parent = transform;
            objectInstance.transform.localPosition = Vector3.zero;
            objectInstance.transform.localScale = Vector3.one;
            // Titles that arrive again replace the pages built for the earlier ones.
            if (this.pages[i] != null)
            {
                GameObject.Destroy(this.pages[i]);
            }
            this.pages[i] = objectInstance;
            Logger.Log("pages " + i + " "+pages[i].name);
         }
        // Set only after the loop finishes, so OnResume and OnPause never see a half-filled pages
        // array as ready.
        spawnClassiChild = true;
        yield return null;
    }

    public void OnDestroyEmptyPage()
    {
        if (mErrorPage != null)
        {
            GameObject.Destroy(mErrorPage);
        }
    }

    /*
    * 数据为空
    */
    public void OnError(int errorCode, string msg)
    {
        if (errorCode == Constants.ResultCode.ERROR_NO_DATA)
        {
            if (mErrorPage != null)
            {
                GameObject.Destroy(mErrorPage);
            }
            // The previous error page is destroyed first so only one exists; codes other than
            // ERROR_NO_DATA leave the panel unchanged.
            mErrorPage = GameObject.Instantiate(UIAssetLoader.Instance.LoadAsset<GameObject>("Empty"));
            mErrorPage.transform.SetParent(this.transform);
            mErrorPage.transform.localScale = Vector3.one;
            mErrorPage.GetComponent<Text>().text = msg;
            mErrorPage.GetComponent<UIItem>().Relayout();
        }
    }

    public void SetSelect(int index) {
        if (tabLayout != null) {
            tabLayout.SetSelect(index);
        }
    }

    /// <summary>
    /// Tab position of the shown page, not its category id; GetSelectCateId returns the id.
    /// </summary>
    public int GetSelect()
    {
        return mSelectedIndex;
    }

    public void SetDefaultSelect(int index) {
        mDefaultSelect = index;
    }

    /// <summary>
    /// Read when the next title event picks the starting tab.
    /// </summary>
    public void SetDefaultCateId(int cateId) {
        mDefaultCateId = cateId;
    }

    public int GetSelectCateId() {
        return mSelectedCateId;
    }
}
