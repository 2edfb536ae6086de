/*
 * Pairs the presenter and view interfaces for pages of VRVideoRecommendItem items.
 */
using caltetra;

namespace RecommendContract
{
    public interface Presenter : IPresenter, IPagePresenter
    {
    }

    public interface View : IView<IPagePresenter>, IPageView<VRVideoRecommendItem>
    {
    }
}
