/*
 * Lists the requests the app issues through a protocol layer: entrance check, navigation,
 * recommendations, topics, categories, video and panorama details, likes, status, event reports
 * and playback.
 */
using caltetra;
using Wup.Jce;


/// <summary>
/// Result callback carrying an error code together with the Jce request and response structures.
/// </summary>
public delegate void ProtocolCallback(int errorCode, JceStruct req, JceStruct rsp);

public interface IProtocolProxy
{
    //检查应用进入方式：正常类型进入、互动游戏进入、其他类型进入(appscheme、分享链接)
    void checkEntrance();

	int onSceneCreate();
    
    void getVRNavigationData();

	void getVRRecommendVideoData();

    void getVRTopicData(int id);

    void getVRTopicInfoData(int topicId);

    /// <summary>
    /// isFirst and pageSize drive paging; getVRClassificationData takes the same two arguments in
    /// the opposite order.
    /// </summary>
    void getVRVideoByTopicData(int topicId, int pageSize, bool isFirst);

    void getVRClassificationData(int categoryId,bool isFirst, int pageSize);

    void getVRVideoDetail(int videoId);

    void sendUnityStatus(BackToAppInfo backToAppInfo);

    void getVideoLike(int videoId, int timestamp);

    void sendVideoLike(int videoId);

    void SetSourceAssetBundleDirectory();

    void reportUserEvent(int eventType, int resId);

    void playOnlineVideo(VRVideo video);

    void getVRPanoramaTypeData(int categoryId, bool isFirst, int pageSize);

    void getVRPanoramaDetailData(int panoramaId);

    void playWebGL(VRVideo video);

    float getWebGLProgress();
}
