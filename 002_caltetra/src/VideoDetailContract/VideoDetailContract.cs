/*
 * The presenter loads one video's detail and hands the resulting VRVideo to its view.
 */
using caltetra;
namespace VideoDetailContract
{

    public interface Presenter : IPresenter
    {
        void LoadVideoDetail();
    }

    public interface View : IView<Presenter>
    {
        void OnVideoDetailLoaded(VRVideo videoInfo);
    }
}
