/*
 * Pairs the presenter and view interfaces for pages of VRVideo items.
 */
using caltetra;

namespace VideoCategoryContract
{
    public interface Presenter : IPresenter, IPagePresenter
    {
    }

    public interface View : IView<IPagePresenter>, IPageView<VRVideo>
    {
    }
}
