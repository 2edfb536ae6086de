/*
 * Pairs the presenter and view interfaces for pages of VRVideoTopicInfo items.
 */
using caltetra;

namespace TopicCollectionContract
{
    public interface Presenter : IPresenter, IPagePresenter
    {
    }

    public interface View : IView<IPagePresenter>, IPageView<VRVideoTopicInfo>
    {
    }
}
