/*
 * Routes each call of the IBeaconProxy, IInterfaceManager and IProtocolProxy contracts to
 * Unity2AndroidProxy, passing arguments unchanged, so callers can request data and report events
 * without knowing they run on Android. SetSourceAssetBundleDirectory is the exception: it does not
 * touch the proxy and instead sets the asset bundle folder. Data requests, likes, user events,
 * playback and the recommendation reports go through the proxy's Instance. The exposure, click and
 * play beacons call static members of Unity2AndroidProxy directly. No state is kept, so the
 * methods can be called in any order, and only onSceneCreate and getWebGLProgress return a value.
 */
using caltetra;

public class AndroidInterfaceManager : IBeaconProxy, IInterfaceManager, IProtocolProxy
{
    public AndroidInterfaceManager()
    {
    }

    public void checkEntrance()
    {
        Unity2AndroidProxy.Instance.checkEntrance();
    }

    /// <summary>
    /// Returns the proxy's integer as is; no check or default is added here.
    /// </summary>
    public int onSceneCreate()
    {
        return Unity2AndroidProxy.Instance.onSceneCreate();
    }

    /// <summary>
    /// Argument order here is categoryId, isFirst, pageSize, matching the proxy, while
    /// getVRVideoByTopicData puts pageSize before isFirst, so keep each order when changing a
    /// caller.
    /// </summary>
    public void getVRClassificationData(int categoryId, bool isFirst, int pageSize)
    {
        Unity2AndroidProxy.Instance.getVRClassificationData(categoryId, isFirst, pageSize);
    }

    public void getVRNavigationData()
    {
        Unity2AndroidProxy.Instance.getVRNavigationData();
    }

    /// <summary>
    /// The interface method and the proxy member it calls are spelled differently, so both names
    /// have to keep resolving for this to compile.
    /// </summary>
    public void getVRRecommendVideoData()
    {
        Unity2AndroidProxy.Instance.getVRRecommentVideoData();
    }

    public void getVRTopicData(int id)
    {
        Unity2AndroidProxy.Instance.getVRTopicData(id);
    }

    public void getVRTopicInfoData(int topicId)
    {
        Unity2AndroidProxy.Instance.getVRTopicInfoData(topicId);
    }

    /// <summary>
    /// pageSize comes before isFirst here, the reverse of getVRClassificationData and
    /// getVRPanoramaTypeData.
    /// </summary>
    public void getVRVideoByTopicData(int topicId, int pageSize, bool isFirst)
    {
        Unity2AndroidProxy.Instance.getVRVideoByTopicData(topicId, pageSize, isFirst);
    }

    public void getVRVideoDetail(int videoId)
    {
        Unity2AndroidProxy.Instance.getVRVideoDetail(videoId);
    }

    public void sendUnityStatus(BackToAppInfo backToAppInfo)
    {
        Unity2AndroidProxy.Instance.sendUnityStatus(backToAppInfo);
    }
     
    public void getVideoLike(int videoId, int timestamp)
    {
        Unity2AndroidProxy.Instance.getVideoLike(videoId, timestamp);
    }

    public void sendVideoLike(int videoId)
    {
        Unity2AndroidProxy.Instance.sendVideoLike(videoId);
    }

    /// <summary>
    /// Points the asset bundle loader at the "/Android/" source folder, while the iOS manager
    /// passes "/iOS/", so bundle paths resolve under the platform's folder once this has run.
    /// </summary>
    public void SetSourceAssetBundleDirectory()
    {
        AssetBundles.AssetBundleManager.SetSourceAssetBundleDirectory("/Android/");
    }

    public void reportUserEvent(int eventType, int resId)
    {
        Unity2AndroidProxy.Instance.reportUserEvent(eventType, resId);
    }

    public void playOnlineVideo(VRVideo video)
    {
        Unity2AndroidProxy.Instance.playOnlineVideo(video);
    }

    public void getVRPanoramaTypeData(int categoryId, bool isFirst, int pageSize)
    {
        Unity2AndroidProxy.Instance.getVRPanoramaTypeData(categoryId, isFirst, pageSize);
    }

    public void getVRPanoramaDetailData(int panoramaId)
    {
        Unity2AndroidProxy.Instance.getVRPanoramaDetailData(panoramaId);
    }

    /// <summary>
    /// The whole VRVideo is handed to the proxy, whereas the iOS manager sends only the video's
    /// iId.
    /// </summary>
    public void playWebGL(VRVideo video)
    {
        Unity2AndroidProxy.Instance.playWebGL(video);
    }

    public float getWebGLProgress()
    {
        // It calls the proxy's getWebVRProgress.
        return Unity2AndroidProxy.Instance.getWebVRProgress();
    }

    /// <summary>
    /// From here the beacons call static members of Unity2AndroidProxy rather than Instance, each
    /// passing its ids straight through.
    /// </summary>
    public void panoramaDetailPlayButton(int sceneryId)
    {
        Unity2AndroidProxy.panoramaDetailPlayButton(sceneryId);
    }

    public void panoramaDirectPlayButton(int sceneryId)
    {
        Unity2AndroidProxy.panoramaDirectPlayButton(sceneryId);
    }

    public void panoramaPicturePlay(int pictureId)
    {
        Unity2AndroidProxy.panoramaPicturePlay(pictureId);
    }

    public void panoramaPlay(int platform)
    {
        Unity2AndroidProxy.panoramaPlay(platform);
    }

    public void sceneryCategoryClick()
    {
        Unity2AndroidProxy.sceneryCategoryClick();
    }

    public void sceneryCategoryExposure()
    {
        Unity2AndroidProxy.sceneryCategoryExposure();
    }

    public void sceneryClick(int sceneryId)
    {
        Unity2AndroidProxy.sceneryClick(sceneryId);
    }

    public void sceneryDetailExposure(int sceneryId)
    {
        Unity2AndroidProxy.sceneryDetailExposure(sceneryId);
    }

    public void sceneryExposure(int sceneryId)
    {
        Unity2AndroidProxy.sceneryExposure(sceneryId);
    }

    public void videoCategoryClick(int cateId)
    {
        Unity2AndroidProxy.videoCategoryClick(cateId);
    }

    public void videoClick(int videoId)
    {
        Unity2AndroidProxy.videoClick(videoId);
    }

    public void videoDetailExposure(int videoId)
    {
        Unity2AndroidProxy.videoDetailExposure(videoId);
    }

    public void videoDetailPlayButton(int videoId)
    {
        Unity2AndroidProxy.videoDetailPlayButton(videoId);
    }

    /// <summary>
    /// The one- and two-argument overloads map to matching proxy overloads, so callers that pass a
    /// topicId, such as TopicDetailPresenter, reach the topic-aware version.
    /// </summary>
    public void videoDetailPlayButton(int videoId, int topicId)
    {
        Unity2AndroidProxy.videoDetailPlayButton(videoId, topicId);
    }

    public void videoDownloadedPlay(int videoId)
    {
        Unity2AndroidProxy.videoDownloadedPlay(videoId);
    }

    public void videoExposure(int videoId)
    {
        Unity2AndroidProxy.videoExposure(videoId);
    }

    public void videoExposure(int videoId, int topicId)
    {
        Unity2AndroidProxy.videoExposure(videoId, topicId);
    }

    public void videoPlay(int videoId)
    {
        Unity2AndroidProxy.videoPlay(videoId);
    }

    public void videoQualityPlay(string quality)
    {
        Unity2AndroidProxy.videoQualityPlay(quality);
    }

    /// <summary>
    /// The recommendation reports go back to Instance members, unlike the static beacon calls
    /// around them.
    /// </summary>
    public void reportVideoCommendPlayClick(int videoId, int parentId, string source)
    {
        Unity2AndroidProxy.Instance.reportVideoCommendPlayClick(videoId, parentId, source);
    }

    public void reportVideoCommendListShow(int videoId, int parentId, string source)
    {
        Unity2AndroidProxy.Instance.reportVideoCommendListShow(videoId, parentId, source);
    }

    public void videoPlayButton(int videoId)
    {
        Unity2AndroidProxy.videoPlayButton(videoId);
    }

    /// <summary>
    /// The three videoPlayButton overloads differ by their second argument: none, a string type or
    /// an int topicId. C# picks among them by compile-time type, so an int and a string reach
    /// different proxy members.
    /// </summary>
    public void videoPlayButton(int videoId, string type)
    {
        Unity2AndroidProxy.videoPlayButton(videoId, type);
    }

    public void videoPlayButton(int videoId, int topicId)
    {
        Unity2AndroidProxy.videoPlayButton(videoId, topicId);
    }

    public void videoPlayDuration(int videoId, int duration)
    {
        Unity2AndroidProxy.videoPlayDuration(videoId, duration);
    }

    public void videoTopicClick(int videoTopicId)
    {
        Unity2AndroidProxy.videoTopicClick(videoTopicId);
    }

    public void videoTopicDetailExposure(int videoTopicId)
    {
        Unity2AndroidProxy.videoTopicDetailExposure(videoTopicId);
    }

    public void videoTopicExposure(int videoTopicId)
    {
        Unity2AndroidProxy.videoTopicExposure(videoTopicId);
    }
}
