/*
 * A paged view that reuses three child layout panels as a ring holding the previous, current and
 * next page. Start collects the children that carry a UILayout, makes the middle one current and
 * hands all three to the shared slide animation. SetPageContent places the items the presenter
 * delivers for a page into the panel whose offset from the current one matches the page
 * difference. SwitchToNext and SwitchToPrev start a slide; its completion callback rotates the
 * ring, updates the page number and flags, and requests the next neighbouring page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class AbstractPageView<P, I> : BaseView<P>, IView<IPagePresenter>, IPageView<I>, IPageSwitch where P : IPagePresenter {
    protected List<GameObject> mChildrenPage;
    /// <summary>
    /// Index into mChildrenPage of the panel showing the current page, kept in 0..2 by the modulo-3
    /// arithmetic.
    /// </summary>
    protected int mCurrChildIndex;
    protected int mCurrPageNum;
    /// <summary>
    /// Set when content for the page after the current one arrives and cleared after each switch,
    /// so a page cannot be entered before its content exists.
    /// </summary>
    protected bool mHasMoreNext;
    protected bool mHasMorePrev;
    /// <summary>
    /// True from the start of a slide until its completion callback, and read through SwitchEnable.
    /// </summary>
    protected bool mIsAnimation;
    private PagesMoveAnim pagesMoveAnim;
    protected GameObject mErrorPage;

    public abstract void OnGetPage(int pageNum, List<I> items);

    protected AbstractPageView() {}

    protected override void OnEnable() {
        base.OnEnable();
        OnResume();
    }
    public override void OnResume() {
        ClickPanel.Instance.SetCurrPageSwither(this);
    }
    public override void OnPause() {
        if(ClickPanel.Instance != null) ClickPanel.Instance.SetCurrPageSwither(null);
    }
    /// <summary>
    /// Empties every panel, detaches the presenter and resets the page state, so the next enable
    /// starts again from page 0.
    /// </summary>
    protected virtual void OnDisable() {
        Logger.Log("AbstractPageView AbstractPageView.OnDisable()");
        OnPause();
        for (int i = 0; i < mChildrenPage.Count; i++) {
            mChildrenPage[i].GetComponent<UILayout>().DestroyChildren();
        }
        if(mPresenter != null) mPresenter.OnDettachToUI();
        mPresenter = default(P);
        mCurrPageNum = 0;
        mHasMorePrev = false;
        mHasMoreNext = false;
        Logger.Log("AbstractPageView AbstractPageView.OnDisable() after");
    }

    protected virtual void Start() {
        pagesMoveAnim = PagesMoveAnim.Instance;
        mChildrenPage = new List<GameObject>();
        foreach (Transform child in transform) {
            UILayout uiLayout = child.GetComponent<UILayout>();
            if (uiLayout != null) {
                mChildrenPage.Add(child.gameObject);
            }
        }

        mCurrPageNum = 0;
        // With three panels Count / 2 is 1, so index 0 is the previous slot, 1 the current and 2
        // the next.
        mCurrChildIndex = mChildrenPage.Count / 2;
        // Moving the current panel to the last sibling draws it above the other two.
        mChildrenPage[mCurrChildIndex].GetComponent<RectTransform>().SetAsLastSibling();
        pagesMoveAnim.InitPages(mChildrenPage[0].transform, mChildrenPage[1].transform, mChildrenPage[2].transform);
    }

    protected virtual void SetPageContent(int pageNum, List<GameObject> content) {
        // The first page never goes through a switch callback, so its exposure is reported here
        // instead.
        if (pageNum == 0 && mCurrPageNum == 0) {
            mPresenter.OnPageExposure(mCurrPageNum);
        }

        int pageDif = pageNum - mCurrPageNum;
        if (pageDif == -1) {
            mHasMorePrev = true;
        } else if (pageDif == 1) {
            mHasMoreNext = true;
        }

        // Adding 3 before the modulo keeps the index non-negative: with mCurrChildIndex 0 and
        // pageDif -1, (0 - 1 + 3) % 3 = 2.
        GameObject go = mChildrenPage[(mCurrChildIndex + pageDif + 3) % 3];
        UILayout uiLayout = go.GetComponent<UILayout>();
        foreach (GameObject item in content) {
            item.transform.SetParent(uiLayout.transform);
            // Resetting the local transform places each reparented item at the panel origin before
            // Relayout arranges it.
            item.transform.localPosition = Vector3.zero;
            item.transform.localEulerAngles = Vector3.zero;
            item.transform.localScale = Vector3.one;
        }
        uiLayout.Relayout();

        // Only the current page's items get OnShow, so neighbour pages stay hidden until they are
        // switched to.
        if (pageNum == mCurrPageNum) {
            CurrentPanelShow();
        }
    }
    
    public void SwitchToNext() {
        Debug.Log("SwitchToNext");
        pagesMoveAnim = PagesMoveAnim.Instance;
        pagesMoveAnim.SetFollowersForMoveToNext(mChildrenPage[((mCurrChildIndex + 2) % 3)].transform
                                             ,mChildrenPage[mCurrChildIndex % 3].transform
                                             ,mChildrenPage[((mCurrChildIndex + 1) % 3)].transform);

        pagesMoveAnim.SetListenerForMoveToNext(() => {
            OnNextPagesDetails();
            mPresenter.OnPageExposure(mCurrPageNum);
            mIsAnimation = false;
		});

        pagesMoveAnim.PanelToNext();
        CurrentPanelHide();
        mIsAnimation = true;
        // After a forward move the old previous panel becomes the new next slot, so it is cleared
        // for the page that OnNextPagesDetails requests.
        mChildrenPage[(mCurrChildIndex + 2) % 3].GetComponent<UILayout>().DestroyChildren();
    }

    public void OnNextPagesDetails() {
        
        // For example index 1 becomes 2, making panel 1 the previous slot and panel 0 the next.
        mCurrChildIndex = (mCurrChildIndex + 1) % 3;
        mCurrPageNum++;
        mChildrenPage[mCurrChildIndex].GetComponent<RectTransform>().SetAsLastSibling();
        CurrentPanelShow();
        mHasMorePrev = true;
        mHasMoreNext = false;	
        // With PageCount 5, page 3 requests page 4, while page 4 requests nothing, so HasMoreNext
        // stays false on the last page.
        if (mPresenter.PageCount() >= 0 && mCurrPageNum + 1 < mPresenter.PageCount()) {
            mPresenter.GetPageAt(mCurrPageNum + 1);
        }

    }

    public void SwitchToPrev() {
        Debug.Log("SwitchToPrev");
        pagesMoveAnim = PagesMoveAnim.Instance;
        pagesMoveAnim.SetFollowersForMoveToPrev(mChildrenPage[((mCurrChildIndex + 2) % 3)].transform
                                             ,mChildrenPage[mCurrChildIndex % 3].transform
                                             ,mChildrenPage[((mCurrChildIndex + 1) % 3)].transform);
        pagesMoveAnim.SetListenerForMoveToPrev(() => {
            OnPrevPagesDetails();
            mPresenter.OnPageExposure(mCurrPageNum);
            mIsAnimation = false;
        });
        
        pagesMoveAnim.PanelToPrev();
        CurrentPanelHide();
        mIsAnimation = true;
        
        // After a backward move the old next panel becomes the new previous slot and is cleared.
        mChildrenPage[(mCurrChildIndex + 1) % 3].GetComponent<UILayout>().DestroyChildren();
    }

    public void OnPrevPagesDetails() {
        // Adding 2 modulo 3 steps back one slot without going negative, so 0 becomes 2.
        mCurrChildIndex = (mCurrChildIndex + 2) % 3;
        mCurrPageNum--;
        mChildrenPage[mCurrChildIndex].GetComponent<RectTransform>().SetAsLastSibling();
        CurrentPanelShow();
        mHasMoreNext = true;
        mHasMorePrev = false;
        // Page 0 has no earlier page, so nothing is requested and HasMorePrev stays false.
        if (mCurrPageNum > 0) {
            mPresenter.GetPageAt(mCurrPageNum - 1);
        }
    }

    public void CurrentPanelShow() {
        PageItem[] items = mChildrenPage[mCurrChildIndex].GetComponentsInChildren<PageItem>();
        for (int i = 0; i < items.Length; i++) {
            items[i].OnShow();
        }
    }

    public void CurrentPanelHide() {
        PageItem[] items = mChildrenPage[mCurrChildIndex].GetComponentsInChildren<PageItem>();
        for (int i = 0; i < items.Length; i++) {
            items[i].OnHide();
        }
    }
    public bool HasMoreNext() {
        return mHasMoreNext;
    }

    public bool HasMorePrev() {
        return mHasMorePrev;
    }
	
	public bool SwitchEnable(){
		return !mIsAnimation;
	}
    
    /// <summary>
    /// Only ERROR_NO_DATA is handled: any existing placeholder is replaced by the "Empty" asset
    /// showing msg, and other codes are ignored.
    /// </summary>
    public override void OnError(int errorCode, string msg) {
        if (errorCode == Constants.ResultCode.ERROR_NO_DATA) {
            GameObject.Destroy(mErrorPage);
            mErrorPage = GameObject.Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("Empty"));
            mErrorPage.transform.SetParent(transform);
            mErrorPage.transform.localScale = Vector3.one;
            mErrorPage.GetComponent<Text>().text = msg;
            mErrorPage.GetComponent<UIItem>().Relayout();
        }
    }

    public void DestroyEmptyPage() {
        if (mErrorPage != null) {
            GameObject.Destroy(mErrorPage);
        }
    }

    public override void ShowLoading() {
        base.ShowLoading();
        GameObject.Destroy(mErrorPage);
        // Loading reuses the "Empty" asset as a placeholder without setting its text, replacing
        // any earlier one.
        mErrorPage = GameObject.Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("Empty"));
        mErrorPage.transform.SetParent(transform);
        mErrorPage.transform.localScale = Vector3.one;
        mErrorPage.GetComponent<UIItem>().Relayout();
    }

    public override void HideLoading() {
        base.HideLoading();
    }

}
