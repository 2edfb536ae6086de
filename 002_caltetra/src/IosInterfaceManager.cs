/*
 * Implements the same three contracts as the Android manager on top of Unity2IOSProxy, reaching
 * the proxy through its Instance in every method that forwards. Data requests, likes, user events
 * and video beacons pass their arguments straight through. The panorama and scenery beacons are
 * folded into one panoramaBeaconUpload call that takes an event name string, an id and a zero.
 * playWebGL sends only the video id. SetSourceAssetBundleDirectory does not touch the proxy: it
 * logs and points asset bundle loading at the iOS folder. No state is kept, so calls can come in
 * any order.
 */
using caltetra;

public class IosInterfaceManager  : IBeaconProxy, IInterfaceManager, IProtocolProxy
{
    public IosInterfaceManager()
    {
    }

    public void checkEntrance()
    {
        Unity2IOSProxy.Instance.checkEntrance();
    }

    /// <summary>
    /// The int from the iOS proxy is returned unchanged.
    /// </summary>
    public int onSceneCreate()
    {
        return Unity2IOSProxy.Instance.onSceneCreate();
    }

    public void getVRClassificationData(int categoryId, bool isFirst, int pageSize)
    {
        Unity2IOSProxy.Instance.getVRClassificationData(categoryId, isFirst, pageSize);
    }

    public void getVRNavigationData()
    {
        Unity2IOSProxy.Instance.getVRNavigationData();
    }

    public void getVRRecommendVideoData()
    {
        // As on Android, the interface method name and the proxy member name differ in spelling.
        Unity2IOSProxy.Instance.getVRRecommentVideoData();
    }

    public void getVRTopicData(int id)
    {
        Unity2IOSProxy.Instance.getVRTopicData(id);
    }

    public void getVRTopicInfoData(int topicId)
    {
        Unity2IOSProxy.Instance.getVRTopicInfoData(topicId);
    }

    /// <summary>
    /// pageSize precedes isFirst here, unlike getVRClassificationData and getVRPanoramaTypeData.
    /// </summary>
    public void getVRVideoByTopicData(int topicId, int pageSize, bool isFirst)
    {
        Unity2IOSProxy.Instance.getVRVideoByTopicData(topicId, pageSize, isFirst);
    }

    public void getVRVideoDetail(int videoId)
    {
        Unity2IOSProxy.Instance.getVRVideoDetail(videoId);
    }

    public void sendUnityStatus(BackToAppInfo backToAppInfo)
    {
        Unity2IOSProxy.Instance.sendUnityStatus(backToAppInfo);
    }

    public void getVideoLike(int videoId, int timestamp)
    {
        Unity2IOSProxy.Instance.getVideoLike(videoId, timestamp);
    }

    public void sendVideoLike(int videoId)
    {
        Unity2IOSProxy.Instance.sendVideoLike(videoId);
    }

    public void SetSourceAssetBundleDirectory()
    {
        // A fixed marker is logged before the folder is set, so the log shows that the iOS path
        // was chosen.
        Logger.Log("UnityIphone");
        AssetBundles.AssetBundleManager.SetSourceAssetBundleDirectory("/iOS/");
    }

    public void reportUserEvent(int eventType, int resId)
    {
        Unity2IOSProxy.Instance.reportUserEvent(eventType, resId);
    }

    public void playOnlineVideo(VRVideo video)
    {
        Unity2IOSProxy.Instance.playOnlineVideo(video);
    }

    public void getVRPanoramaTypeData(int categoryId, bool isFirst, int pageSize)
    {
        Unity2IOSProxy.Instance.getVRPanoramaTypeData(categoryId, isFirst, pageSize);
    }

    public void getVRPanoramaDetailData(int panoramaId)
    {
        Unity2IOSProxy.Instance.getVRPanoramaDetailData(panoramaId);
    }

    public void playWebGL(VRVideo video)
    {
        // Only iId crosses to the iOS side, through goToWebGLPage; no other VRVideo field is sent,
        // unlike the Android manager, which passes the whole object.
        Unity2IOSProxy.Instance.goToWebGLPage(video.iId);
    }

    public float getWebGLProgress()
    {
        // The iOS proxy's progress value is returned as is.
        return Unity2IOSProxy.Instance.getWebGLProgress();
    }

    public void panoramaDetailPlayButton(int sceneryId)
    {
        // Panorama and scenery beacons share panoramaBeaconUpload. The first argument names the
        // event with a "vrb_" prefix, the second carries the scenery or picture id, and the third
        // is 0 in every call in this file. For example, sceneryClick(42) sends
        // ("vrb_sceneryClick", 42, 0).
        Unity2IOSProxy.Instance.panoramaBeaconUpload("vrb_panoramaDetailPlayButton", sceneryId, 0);
    }

    public void panoramaDirectPlayButton(int sceneryId)
    {
        Unity2IOSProxy.Instance.panoramaBeaconUpload("vrb_panoramaDirectPlayButton", sceneryId, 0);
    }

    public void panoramaPicturePlay(int pictureId)
    {
        Unity2IOSProxy.Instance.panoramaBeaconUpload("vrb_panoramaPicturePlay", pictureId, 0);
    }

    public void panoramaPlay(int platform)
    {
        Unity2IOSProxy.Instance.panoramaBeaconUpload("vrb_panoramaPlay", 0, 0);
    }

    public void sceneryCategoryClick()
    {
        // Category-level events have no id, so both numeric arguments are 0.
        Unity2IOSProxy.Instance.panoramaBeaconUpload("vrb_sceneryCategoryClick", 0, 0);
    }

    public void sceneryCategoryExposure()
    {
        Unity2IOSProxy.Instance.panoramaBeaconUpload("vrb_sceneryCategoryExposure", 0, 0);
    }

    public void sceneryClick(int sceneryId)
    {
        Unity2IOSProxy.Instance.panoramaBeaconUpload("vrb_sceneryClick", sceneryId, 0);
    }

    public void sceneryDetailExposure(int sceneryId)
    {
        Unity2IOSProxy.Instance.panoramaBeaconUpload("vrb_sceneryDetailExposure", sceneryId, 0);
    }

    public void sceneryExposure(int sceneryId)
    {
        Unity2IOSProxy.Instance.panoramaBeaconUpload("vrb_sceneryExposure", sceneryId, 0);
    }

    public void videoCategoryClick(int cateId)
    {
        // From here on, video beacons use separate Instance members that take their ids directly,
        // unlike the panorama group above.
        Unity2IOSProxy.Instance.videoCategoryClick(cateId);
    }

    public void videoClick(int videoId)
    {
        Unity2IOSProxy.Instance.videoClick(videoId);
    }

    public void videoDetailExposure(int videoId)
    {
        Unity2IOSProxy.Instance.videoDetailExposure(videoId);
    }

    public void videoDetailPlayButton(int videoId)
    {
        Unity2IOSProxy.Instance.videoDetailPlayButton(videoId);
    }

    public void videoDetailPlayButton(int videoId, int topicId)
    {
        Unity2IOSProxy.Instance.videoDetailPlayButton(videoId, topicId);
    }

    public void videoDownloadedPlay(int videoId)
    {
    }

    public void videoExposure(int videoId)
    {
        Unity2IOSProxy.Instance.videoExposure(videoId);
    }

    public void videoExposure(int videoId, int topicId)
    {
        Unity2IOSProxy.Instance.videoExposure(videoId, topicId);
    }

    public void videoPlay(int videoId)
    {
        Unity2IOSProxy.Instance.videoPlay(videoId);
    }

    public void videoQualityPlay(string quality)
    {
    }

    public void videoPlayButton(int videoId)
    {
        Unity2IOSProxy.Instance.videoPlayButton(videoId);
    }

    public void reportVideoCommendPlayClick(int videoId, int parentId, string source)
    {
        // The recommendation reports pass videoId, parentId and source through unchanged.
        Unity2IOSProxy.Instance.reportVideoCommendPlayClick(videoId, parentId, source);
    }

    public void reportVideoCommendListShow(int videoId, int parentId, string source)
    {
        Unity2IOSProxy.Instance.reportVideoCommendListShow(videoId, parentId, source);
    }

    public void videoPlayButton(int videoId, string type)
    {
        // Which videoPlayButton overload runs is chosen by the second argument's compile-time
        // type: none, a string type or an int topicId.
        Unity2IOSProxy.Instance.videoPlayButton(videoId, type);
    }

    public void videoPlayButton(int videoId, int topicId)
    {
        Unity2IOSProxy.Instance.videoPlayButton(videoId, topicId);
    }

    public void videoPlayDuration(int videoId, int duration)
    {
        Unity2IOSProxy.Instance.videoPlayDuration(videoId, duration);
    }

    public void videoTopicClick(int videoTopicId)
    {
        Unity2IOSProxy.Instance.videoTopicClick(videoTopicId);
    }

    public void videoTopicDetailExposure(int videoTopicId)
    {
        Unity2IOSProxy.Instance.videoTopicDetailExposure(videoTopicId);
    }

    public void videoTopicExposure(int videoTopicId)
    {
        Unity2IOSProxy.Instance.videoTopicExposure(videoTopicId);
    }
}
