/*
 * The presenter queries or sends a video like; the view gets the like state with an unrefreshed
 * count, or the commit's error code.
 */
using UnityEngine;

namespace VideoLikeContract
{
    public interface Presenter : IPresenter
    {
        void getVideoLike(int videoId, int timestamp);

        void sendVideoLike(int videoId);
    }

    public interface View : IView<Presenter>
    {

        //获取视频点赞信息
        void onVideoLikeLoaded(int videoId, bool like, int unRefreshedCount);


        //发送视频点赞信息
        void onVideoLikeCommitted(int errorCode, int videoId);
    }
}
