/*
 * Page presenter and view contracts for a page of VRVideo items.
 */
using caltetra;

namespace ClassificContContract
{
    public interface Presenter : IPresenter, IPagePresenter
    {
    }

    public interface View : IView<IPagePresenter>, IPageView<VRVideo>
    {
    }
}
