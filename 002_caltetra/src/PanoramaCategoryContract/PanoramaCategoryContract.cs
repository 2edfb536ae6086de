/*
 * Pairs the presenter and view interfaces for pages of ScenerySpotInfo items.
 */
using caltetra;

namespace PanoramaCategoryContract
{
    public interface Presenter : IPresenter, IPagePresenter
    {
    }

    public interface View : IView<IPagePresenter>, IPageView<ScenerySpotInfo>
    {
    }
}
