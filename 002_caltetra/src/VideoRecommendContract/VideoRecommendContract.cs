/*
 * Recommendation contract: the presenter loads recommendations and serves pages by number, and the
 * view receives each page's VRVideoRecommendItem list.
 */
using System.Collections.Generic;
using caltetra;

namespace VideoRecommendContract{
    public interface Presenter : IPresenter
    {
        void LoadVideoRecommend();

		void GetPageAt (int pageNum);
		
		int PageCount ();
    }

    public interface View : IView<Presenter>
    {

		void OnGetPage(int pageNum,List<VRVideoRecommendItem> items);
    }
}
