/*
 * Panorama detail contract: the view receives the detail and SSPicture pages, and the presenter
 * maps a page position to an item index.
 */
using caltetra;

namespace PanoramaDetailContract
{
    public interface Presenter : IPresenter, IPagePresenter
    {
        int GetItemIndex(int pageNum, int indexInPage);
    }

    public interface View : IView<IPagePresenter>, IPageView<SSPicture>
    {
        //图集数据
        void OnPanoramaDetailLoaded(ScenerySpotDetail detail);
	}
}
