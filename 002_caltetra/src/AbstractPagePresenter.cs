/*
 * Splits items that arrive in batches into pages, sized by the subclass through PageItemCount, and
 * hands pages to the view on request. SchedulePage buffers each batch and cuts as many full pages
 * from it as it can. GetPageAt serves a cached page at once, or records the page number and calls
 * LoadData. DispatchData later sends recorded pages that now exist, on the main thread. mHasNext
 * decides whether leftover items and unmet requests wait for more data or are closed off.
 */
using System;
using System.Collections.Generic;

public abstract class AbstractPagePresenter<I> : BasePresenter, IPresenter, IPagePresenter
{
	protected IPageView<I> mView;
	
	/// <summary>
	/// Loaded items that are not yet enough to fill the next page.
	/// </summary>
	protected List<I> mUnScheduleItems;

	protected List<List<I>> mPageList;

	/// <summary>
	/// Page numbers asked for through GetPageAt that were not built yet.
	/// </summary>
	protected List<int> mPagesToGet;
	
	protected bool mHasNext;

	protected int mTotalNum;

	protected int mPageCount;
	
	public AbstractPagePresenter() {
		mUnScheduleItems = new List<I> ();
		mPageList = new List<List<I>>();
		mPagesToGet = new List<int>();
		mHasNext = true;
		// Stays -1 until SchedulePage runs for the first page, so PageCount reports -1 before any
		// data has arrived.
		mPageCount = -1;
	}

	public abstract void LoadData();

	/// <summary>
	/// isFirstPage resets the buffer and the cut pages, and recounts mPageCount from mTotalNum,
	/// which must already hold the new total.
	/// </summary>
	protected void SchedulePage(bool isFirstPage,List<I> datas) {
		if (isFirstPage) {
			mUnScheduleItems.Clear ();
			mPageList.Clear();

			// With a constant page size of 6 and mTotalNum 14, the loop counts 3 pages (6, 12,
			// 18); with mTotalNum 0 the count stays 0.
			int itemsInPages = 0;
			mPageCount = 0;
			while (itemsInPages < mTotalNum) {
				mPageCount++;
				itemsInPages += PageItemCount (mPageCount - 1);
			}
		}

		mUnScheduleItems.AddRange (datas);
		Logger.Log(ToString() + " OnDataLoaded " + datas.Count + " unschedule " + mUnScheduleItems.Count
			           + " page " + mPageList.Count);

		int count = PageItemCount (mPageList.Count);
		int pageItemCount;
		int index = 0;
		// Each page's size comes from its own index. With size 6 and 14 items buffered, two pages
		// are cut and 2 items stay for the next batch.
		while (index + count <= mUnScheduleItems.Count) {
			mPageList.Add (mUnScheduleItems.GetRange (index, count));
			pageItemCount = count;
			count = PageItemCount (mPageList.Count);
			index += pageItemCount;
		}
		mUnScheduleItems.RemoveRange (0, index);
		if (!mHasNext && mUnScheduleItems.Count > 0) {//没有下一页了，那么剩余的item都作为一页
			mPageList.Add (mUnScheduleItems.GetRange (0, mUnScheduleItems.Count));
			mUnScheduleItems.Clear ();
		}
	}

	protected void DispatchData() {
		// i advances only when nothing was removed, because RemoveAt moves the next request into
		// slot i.
		for (int i = 0;i < mPagesToGet.Count;) {
			var pageNum = mPagesToGet [i];
			if (pageNum < mPageList.Count) {
				DoOnMainThread.Enqueue (() => {
					// The view may detach before the queued action runs.
					if (mView != null) mView.OnGetPage(pageNum,mPageList[pageNum]);
				});
				mPagesToGet.RemoveAt(i);
			} else {
				i++;
			}
		}
		// Requests still unmet trigger another load while more data exists; otherwise they are
		// dropped.
		if (mPagesToGet.Count > 0) {
			if (mHasNext) {
				DoOnMainThread.Enqueue (() => {
					this.LoadData ();
				});
			} else {
				mPagesToGet.Clear();
			}
		}
	}

	public abstract int PageItemCount (int pageNum);
    
    public int PageCount() {
	    return mPageCount;
    }

	public void GetPageAt(int pageNum) {
		// Once no more data is expected, page numbers at or past mPageCount are ignored.
		if (pageNum < 0 || (!mHasNext && pageNum >= mPageCount)) {
			return;
		}
		
		if (pageNum < mPageList.Count) {
			mView.OnGetPage(pageNum,mPageList[pageNum]);
			mPagesToGet.Remove(pageNum);
		} else {
			mPagesToGet.Add(pageNum);
			LoadData();
		}
	}

	public virtual void OnPageExposure(int pageNum) {
	}

    /// <summary>
    /// Queued deliveries check mView for null, so they do nothing after this point.
    /// </summary>
    public override void OnDettachToUI()
    {
        mView = null;
    }
}
