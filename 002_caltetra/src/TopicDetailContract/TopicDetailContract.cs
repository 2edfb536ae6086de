/*
 * Topic detail contract: the presenter loads topic info and pages of VRVideo items for the view.
 */
using caltetra;

namespace TopicDetailContract{

    public interface Presenter : IPresenter, IPagePresenter
    {
        void LoadTopicInfo();
    }

    public interface View : IView<IPagePresenter>, IPageView<VRVideo>
    {
        //专题数据
        void OnVRTopicInfoLoaded(VRVideoTopicInfo topicInfo);
    }
}
