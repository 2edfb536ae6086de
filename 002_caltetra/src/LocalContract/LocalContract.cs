/*
 * Pairs the presenter and view interfaces for pages of LocalVideo items.
 */
namespace LocalContract
{
    public interface Presenter : IPresenter, IPagePresenter
    {
    }

    public interface View : IView<IPagePresenter>, IPageView<LocalVideo>
    {
    }
}
