/*
 * Receives callbacks from native iOS code, decodes their payloads and republishes them as
 * EventManager events for the rest of the Unity app. Start registers static methods as function
 * pointers with the native side through three vrb_setUp imports, one per feature area: data lists,
 * video likes and panorama. Most list and struct payloads arrive as hex strings that HexUtil turns
 * into bytes and JceUtils decodes into Jce structures, while two entries read JSON and one parses
 * an integer. The single-string instance methods forward to the static decoders with error code 0.
 * The pause path sends back-to-app and stop-music events, then stops scenes two frames later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;
using caltetra;
using AOT;
using Wup;
using Wup.Jce;
using Newtonsoft.Json;
using System;

public class IOS2UnityCallBack : MonoBehaviour
{
    /// <summary>
    /// Each signature has to match what the native side calls through the registered function
    /// pointer; the trailing string is the encoded payload the matching handler decodes.
    /// </summary>
    public delegate void onVRTopicDataLoadedDelegate(int errorCode,bool hasNext, bool isFirstPage,int totalNum, string data);
    public delegate void onVRVideoByTopicDataLoadedDelegate(int errorCode, bool hasNext, bool isFirstPage, int totalNum, string data);
    public delegate void onVRClassificationDataLoadedDelegate(int errorCode, int categoryId, bool hasNext, bool isFirstPage, int totalNum, string data);
    public delegate void onVideoLikeLoadedDelegate(int videoId, bool like, int unRefreshedCount);
    public delegate void onVideoLikeCommittedDelegate(int errorCode, int videoId);
    public delegate void onVRPanoramaTypeDataLoadedDelegate(int errorCode, bool hasNext, bool isFirstPage, string data);
    public delegate void onVRFromLocalUrlToTextureIdDelegate(string url, int textureId);

    /// <summary>
    /// Static references keep every registered delegate reachable for the app's lifetime; if the
    /// garbage collector reclaimed one, native code would call through a dangling function pointer.
    /// </summary>
    static onVRTopicDataLoadedDelegate myOnVRTopicDataLoadedDelegate;
    static onVRVideoByTopicDataLoadedDelegate myOnVRVideoByTopicDataLoadedDelegate;
    static onVRClassificationDataLoadedDelegate myOnVRClassificationDataLoadedDelegate;
    static onVideoLikeLoadedDelegate myOnVideoLikeLoadedDelegate;
    static onVideoLikeCommittedDelegate myOnVideoLikeCommittedDelegate;
    static onVRPanoramaTypeDataLoadedDelegate myOnVRPanoramaTypeDataLoadedDelegate;
    static onVRFromLocalUrlToTextureIdDelegate myOnVRFromLocalUrlToTextureIdDelegate;

    /// <summary>
    /// "__Internal" resolves the symbol inside the app binary itself, as iOS links native plugin
    /// code statically; each import takes the callbacks for one feature area.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void vrb_setUpGetDataCallBack(onVRTopicDataLoadedDelegate topicDataLoadedDelegate, onVRVideoByTopicDataLoadedDelegate videoByTopicDataLoadedDelegate, onVRClassificationDataLoadedDelegate classificationDataLoadedDelegate);
    [DllImport("__Internal")]
    private static extern void vrb_setUpVideoLikeCallBack(onVideoLikeLoadedDelegate videoLikeLoadedDelegate, onVideoLikeCommittedDelegate videoLikeCommitDelegate);
    [DllImport("__Internal")]
    private static extern void vrb_setUpPanoramaCallBack(onVRPanoramaTypeDataLoadedDelegate panoramaTypeDataLoadedDelegate, onVRFromLocalUrlToTextureIdDelegate fromLocalUrlToTextureIdDelegate);
    // Use this for initialization
    void Start()
    {
        /**
         * 微视频接口回调函数
         * */
        myOnVRTopicDataLoadedDelegate = onVRTopicDataLoaded;
        myOnVRVideoByTopicDataLoadedDelegate = onVRVideoByTopicDataLoaded;
        myOnVRClassificationDataLoadedDelegate = onVRClassificationDataLoaded;
        // The delegates are stored in the static fields before registration, so the objects handed
        // to native code are the same ones kept alive.
        setUpGetDataCallBack(myOnVRTopicDataLoadedDelegate, myOnVRVideoByTopicDataLoadedDelegate, myOnVRClassificationDataLoadedDelegate);

        myOnVideoLikeLoadedDelegate = onVideoLikeLoaded;
        myOnVideoLikeCommittedDelegate = onVideoLikeCommitted;
        setUpVideoLikeCallBack(myOnVideoLikeLoadedDelegate, myOnVideoLikeCommittedDelegate);

        /**
         * VR播放器接口回调函数
         * */
        myOnVRPanoramaTypeDataLoadedDelegate = onVRPanoramaTypeDataLoaded;
        myOnVRFromLocalUrlToTextureIdDelegate = onVRFromLocalUrlToTextureId;
        setUpPanoramaCallBack(myOnVRPanoramaTypeDataLoadedDelegate, myOnVRFromLocalUrlToTextureIdDelegate);
    }

    /// <summary>
    /// Forwards its arguments unchanged to the native import; the two wrappers below follow the
    /// same pattern.
    /// </summary>
    void setUpGetDataCallBack(onVRTopicDataLoadedDelegate topicDataLoadedDelegate, onVRVideoByTopicDataLoadedDelegate videoByTopicDataLoadedDelegate, onVRClassificationDataLoadedDelegate classificationDataLoadedDelegate)
    {
        vrb_setUpGetDataCallBack(topicDataLoadedDelegate, videoByTopicDataLoadedDelegate, classificationDataLoadedDelegate);
    }

    void setUpVideoLikeCallBack(onVideoLikeLoadedDelegate videoLikeLoadedDelegate, onVideoLikeCommittedDelegate videoLikeCommitDelegate)
    {
        vrb_setUpVideoLikeCallBack(videoLikeLoadedDelegate, videoLikeCommitDelegate);
    }

    void setUpPanoramaCallBack(onVRPanoramaTypeDataLoadedDelegate panoramaTypeDataLoadedDelegate, onVRFromLocalUrlToTextureIdDelegate fromLocalUrlToTextureIdDelegate)
    {
        vrb_setUpPanoramaCallBack(panoramaTypeDataLoadedDelegate, fromLocalUrlToTextureIdDelegate);
    }

    /// <summary>
    /// Test entry point that logs and then requests topic info through the Unity2IOSProxy singleton
    /// with a fixed id.
    /// </summary>
    public void beginToTestInterface()
    {
        Logger.Log("beginToTestInterface ");
        Unity2IOSProxy.Instance.getVRTopicInfoData(1001);
    }

    /**
 * 推荐主页数据回调
 * @param data VRVideoRecommendItem
 */
    public void onVRRecommendDataLoaded(string data)
    {
        Logger.Log("onVRRecommendDataLoaded ");
        // Calls the static overload with error code 0, since this entry carries only the payload;
        // the navigation, topic info, video detail and image url entries below do the same.
        onVRRecommendDataLoaded(0, data);
    }

    /**
     * 分类主页数据回调
     * @param data VRCategoryInfo
     */
    public void onVRNavigationDataLoaded(string data)
    {
        Logger.Log("onVRNavigationDataLoaded ");
        onVRNavigationDataLoaded(0, data);
    }

    /**
     * 微视频专题详情数据回调
     * @param data VRVideoTopicInfo
     */
    public void onVRTopicInfoDataLoaded(string data)
    {
        Logger.Log("onVRTopicInfoDataLoaded ");
        onVRTopicInfoDataLoaded(0, data);
    }

    /**
     * 微视频详情数据回调
     * @param data VRVideo
     */
    public void onVRVideoDetailDataLoaded(string data)
    {
        Logger.Log("onVRVideoDetailDataLoaded ");
        onVRVideoDetailDataLoaded(0, data);
    }

    /**
     * 网络图片url缓存到本地url的数据回调
     * @param data url列表
     */
    public void onFromNetImageToLocalUrl(string data)
    {
        onFromNetImageToLocalUrl(0, data);
    }


    /**
     * 回调本地url加载成功
     * @param url 原始url
     * @param textureId 由原生创建的TextureId
     */
    [MonoPInvokeCallback(typeof(onVRFromLocalUrlToTextureIdDelegate))]
    public static void onVRFromLocalUrlToTextureId(string url, int textureId)
    {
        // Hands the native texture id for a loaded image to ImageWorkerManager, keyed by the
        // original url so the waiting request can be matched.
        ImageWorkerManager.Instance.OnGetNativeTexId(url, textureId);
    }

    /**
 * 原生播放器数据设置回调
 * @param info {@link VideoMediaItem}
 */
    public void onVRVideoMediaItemData(string data)
    {
        Logger.Log("onVRVideoMediaItemData data = " + data);
        // An empty string is sent as string.Empty instead of a VideoMediaItem, so listeners of
        // this event receive either type and must check the payload.
        if(string.Empty.Equals(data))
        {
             EventManager.Send(EventType.OnVRVideoMediaItemData, string.Empty);
             return;
        }

        // JSON payload; if deserialization yields null, the null is still sent to listeners below.
        VideoMediaItem info = JsonConvert.DeserializeObject<VideoMediaItem>(data);
        if (info != null)
        {
            // The log line calls getSources().Count, so a non-null item needs a non-null source
            // list to get past this point.
            Logger.Log("Unity2AndroidProxy onVRVideoMediaItemData item ; title = " + info.getTitle() + "; progress = " + info.getPlayProgress() + "; referer = " + info.getReferer()
                + "; getCurPlayUrl = " + info.getCurPlayUrl() + "; quality = " + info.getQuality() + "; source = " + info.getSources().Count);
        }

        EventManager.Send(EventType.OnVRVideoMediaItemData, info);
    }

    /**
     * 来自web的游戏开始游戏的通知 里面包含参数
     * @param data EntranceUnityParaInfo
     */
    public void onWillShowUnityWithPicker(string data)
    {
        Logger.Log("IOS2UnityCallBack onWillShowUnityWithPicker");
    }

    /**
 * Unity从后台进入前台，恢复渲染
 */
    public void OnUnityResume(string data)
    {
        // Drops Unity's cached render state so rendering resumes from the device's actual graphics
        // state, which native code may have changed while Unity was in the background.
        GL.InvalidateState();
    }

    //OC-answer2-->Unity: 大厅不可见，unity 要停止
    public void OnUnityPause(string data)
    {
        Logger.Log("OnUnityPause");
        // Order seen by listeners: OnBackToApp first, then StopMusic, and StopUnityScenes only
        // after two frames have ended.
        backToApp();
        onWillHideUnity();//oc-answer1-->unity
    }

    public void backToApp()
    {
        Logger.Log("onFromUnityBackToApp");
        //unity-2-->oc back
        EventManager.Send(EventType.OnBackToApp);
    }

    /**
* unity-3-->OC backhome.m
*/
    public void onWillHideUnity()
    {
        EventManager.Send(EventType.StopMusic);

        Logger.Log("IOS2UnityCallBack onWillHideUnity");
        // Scene teardown runs in a coroutine, so this method returns before StopUnityScenes is
        // sent.
        StartCoroutine(StopAll());
    }

    IEnumerator StopAll()
    {
        Logger.Log("StopAll()");
        // Waiting for the end of two frames lets handlers of the events sent just before finish
        // their frame work before the scenes are stopped.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        EventManager.Send(EventType.StopUnityScenes);
    }

    // iOS获取url中Unity的传递参数的方法
    public void onGetEntranceUnityPara(string entranceUnityPara)
    {
        Debug.Log("IOSFuncCallBack onGetEntranceUnityPara entranceUnityPara = " + entranceUnityPara);
        // Only null counts as missing here and is sent as string.Empty; any other string goes on
        // to the JSON parser.
        if (entranceUnityPara == null)
        {
            EventManager.Send(EventType.OnGetEntrance, string.Empty);
            return;
        }
        // Unity's JsonUtility fills only the serializable fields of EntranceUnityParaInfo from the
        // JSON text.
        EntranceUnityParaInfo info = JsonUtility.FromJson<EntranceUnityParaInfo>(entranceUnityPara);
        if (info != null)
        {
            Logger.Log("IOSFuncCallBack onGetEntranceUnityPara getUnitySceneType = " + info.getUnitySceneType()
                        + "; getUnityPrefabsType = " + info.getUnityPrefabsType() + "; getUnityValueId = " + info.getUnityValueId());
        }
        EventManager.Send(EventType.OnGetEntrance, info);
    }

    /**
     * 微视频推荐数据回调
     * @param data VRVideoRecommendInfo
     */
    public static void onVRRecommendDataLoaded(int errorCode, string data)
    {
        // The log reads data.Length, so data must not be null when this is called.
        Logger.Log("IOS2UnityCallBack onVRRecommendDataLoaded errorCode=" + errorCode + " data.Length=" + data.Length);
        List<VRVideoRecommendItem> datas = JceUtils.Bytes2JceList<VRVideoRecommendItem>(HexUtil.hexStr2Bytes(data));
        if(datas != null)
        {
            Logger.Log("IOS2UnityCallBack onVRRecommendDataLoaded errorCode=" + errorCode + " datas.Count=" + datas.Count);
        }
        // The event goes out whatever the errorCode and even with a null list, so listeners decide
        // how to treat failures; the other decoders below behave the same.
        EventManager.Send(EventType.OnVRRecommendDataLoaded, errorCode, datas);
    }

    /**
     * 分类数据回调
     * @param data VRCategoryInfo
     */
    public static void onVRNavigationDataLoaded(int errorCode, string data)
    {
        Logger.Log("IOS2UnityCallBack onVRNavigationDataLoaded info errorCode = " + errorCode + "; data.length = " + data.Length);
        List<VRCategoryInfo> info = JceUtils.Bytes2JceList<VRCategoryInfo>(HexUtil.hexStr2Bytes(data));
        // Only the first entry is logged, and only for a non-empty list, so an empty result never
        // indexes out of range.
        if(info != null && info.Count > 0)
        {
            Logger.Log("IOS2UnityCallBack onVRNavigationDataLoaded info sName = " + info[0].sName + "; id = " + info[0].iId + "; size = " + info.Count);
        }
        EventManager.Send(EventType.OnVRNavigationDataLoaded, errorCode, info);
    }

    /**
	 * 微视频专题数据回调
	 * @param data VRVideoTopicInfo
	 */
    [MonoPInvokeCallback(typeof(onVRTopicDataLoadedDelegate))]
    public static void onVRTopicDataLoaded(int errorCode, bool hasNext, bool isFirstPage, int totalNum, string data)
    {
        Logger.Log("IOS2UnityCallBack onVRTopicDataLoaded hasNext " + hasNext + " isFirstPage " + isFirstPage + " total num is " + totalNum);
        // hasNext, isFirstPage and totalNum pass through untouched next to the decoded list, so
        // listeners get the paging state together with the page.
        List<VRVideoTopicInfo> info = JceUtils.Bytes2JceList<VRVideoTopicInfo>(HexUtil.hexStr2Bytes(data));
        if(info != null)
        {
            Logger.Log("IOS2UnityCallBack onVRTopicDataLoaded  size is " + info.Count);
        }
        EventManager.Send(EventType.OnVRTopicDataLoaded, errorCode, hasNext, isFirstPage, totalNum, info);
    }

    /**
	 * 微视频专题详情数据回调
	 * @param data VRVideoTopicInfo
	 */
    public static void onVRTopicInfoDataLoaded(int errorCode, string data)
    {
        Logger.Log("IOS2UnityCallBack onVRTopicInfoDataLoaded data.length" + data.Length);
        VRVideoTopicInfo info = new VRVideoTopicInfo();
        // Fills the pre-built struct in place from the decoded bytes, and that struct is what
        // listeners receive.
        Boolean result = JceUtils.CreateResp2JceStruct(info, HexUtil.hexStr2Bytes(data));
        if (info != null)
        {
            Logger.Log("IOS2UnityCallBack onVRTopicInfoDataLoaded info sName = " + info.sName + "; sIntroduce = " + info.sIntroduce + "; sPosterUrl = " + info.sPosterUrl);
        }
        EventManager.Send(EventType.OnVRTopicInfoDataLoaded, errorCode, info);
    }

    /**
	 * 微视频数据回调
	 * @param data VRVideo List
	 */
    [MonoPInvokeCallback(typeof(onVRVideoByTopicDataLoadedDelegate))]
    public static void onVRVideoByTopicDataLoaded(int errorCode, bool hasNext, bool isFirstPage, int totalNum, string data)
    {
        Logger.Log("IOS2UnityCallBack onVRVideoByTopicDataLoaded hasNext " + hasNext + " isFirstPage " + isFirstPage + " total num is " + totalNum);
        List<VRVideo> info = JceUtils.Bytes2JceList<VRVideo>(HexUtil.hexStr2Bytes(data));
        if(info != null)
        {
            Logger.Log("IOS2UnityCallBack onVRVideoByTopicDataLoaded size is " + info.Count);

        }
        // Payload and paging arguments follow the same shape as the topic list event, with VRVideo
        // items instead.
        EventManager.Send(EventType.OnVRVideoByTopicDataLoaded, errorCode, hasNext, isFirstPage, totalNum, info);
    }
    /**
	 * 微视频数据回调
	 * @param data VRVideo.List
	 */
    [MonoPInvokeCallback(typeof(onVRClassificationDataLoadedDelegate))]
    public static void onVRClassificationDataLoaded(int errorCode, int categoryId, bool hasNext, bool isFirstPage, int totalNum, string data)
    {
        Logger.Log("IOS2UnityCallBack onVRClassificationDataLoaded errorCode " + errorCode + " categoryId " + categoryId + " hasNext " + hasNext + " isFirstPage " + isFirstPage + " total num is " + totalNum);
        List<VRVideo> datas = JceUtils.Bytes2JceList<VRVideo>(HexUtil.hexStr2Bytes(data));
        if(datas != null)
        {
            Logger.Log("IOS2UnityCallBack onVRClassificationDataLoaded datas.Count is " + datas.Count);

        }
        // categoryId is passed through unchanged, letting listeners tell which category a page
        // belongs to.
        EventManager.Send(EventType.OnVRClassificationDataLoaded, errorCode, categoryId, hasNext, isFirstPage, totalNum, datas);
    }

    /**
	 * 微视频详情数据回调
	 * @param data VRVideo
	 */
    public static void onVRVideoDetailDataLoaded(int errorCode, string data)
    {
        Logger.Log("IOS2UnityCallBack onVRvideoDetailDataLoaded errorCode " + errorCode);
        // Starts from an empty VRVideo, so when the decoded list is null or empty, listeners get
        // this default object and its iId is used below.
        VRVideo info = new VRVideo();
        List<VRVideo> listdata = JceUtils.Bytes2JceList<VRVideo>(HexUtil.hexStr2Bytes(data));
        // The first decoded element is the detail item; for example, a list of 4 videos yields
        // listdata[0] as info and the other 3 as recommendations.
        if (listdata != null && listdata.Count > 0)
        {
            info = listdata[0];
        }
        if (info != null)
        {
            Logger.Log("IOS2UnityCallBack onVRvideoDetailDataLoaded " + info.ToString());
        }
        // Two events go out in this order: the detail first, then the recommendation list keyed by
        // info.iId.
        EventManager.Send(EventType.OnVRVideoDetailLoaded, errorCode, info);
        List<VRVideo> recommendList = new List<VRVideo>();
        // With 0 or 1 decoded elements the recommendation list stays empty but is still sent.
        if (listdata != null && listdata.Count > 1)
        {
            for (int i = 1; i < listdata.Count; i++)
            {
                recommendList.Add(listdata[i]);
            }
            Logger.Log("IOS2UnityCallBack onVRvideoDetailDataLoaded recommendList.Count = " + recommendList.Count);
        }
        EventManager.Send(EventType.OnVideoRecommendDataLoaded, info.iId, recommendList);
    }

    /**
	 * 网络图片url缓存到本地url的数据回调
	 * @param data url缓存到本地的url的列表
	 */
    public static void onFromNetImageToLocalUrl(int errorCode, string data)
    {
        // Expects at least two strings, index 0 being the original network url and index 1 the
        // local cached url; fewer entries throw when indexed.
        List<string> info = JceUtils.Bytes2StringList(HexUtil.hexStr2Bytes(data));
        string originalUrl = info[0];
        string convertUrl = info[1];
        // Argument order is the converted local url first, then the original url.
        ImageWorkerManager.Instance.OnGetFile(convertUrl, originalUrl);
    }

    /**
	 * VR全景列表数据接口回调
	 * @param data ScenerySpotInfo
	 */
    [MonoPInvokeCallback(typeof(onVRPanoramaTypeDataLoadedDelegate))]
    public static void onVRPanoramaTypeDataLoaded(int errorCode, bool hasNext, bool isFirstPage, string data)
    {
        Logger.Log("onVRPanoramaTypeDataLoaded data = " + data);
        List<ScenerySpotInfo> scenerySpotInfo = JceUtils.Bytes2JceList<ScenerySpotInfo>(HexUtil.hexStr2Bytes(data));
        if (scenerySpotInfo != null && scenerySpotInfo.Count > 0)
        {
            Logger.Log("onVRPanoramaTypeDataLoaded count = " + scenerySpotInfo.Count + "; sName = " + scenerySpotInfo[0].sName + "; sPreviewPicUrl = " + scenerySpotInfo[0].sPreviewPicUrl);
        }
        // The panorama list event carries paging flags but no total count.
        EventManager.Send(EventType.OnPanoramaCategoryLoaded, errorCode, hasNext, isFirstPage, scenerySpotInfo);
    }
    /**
	 * VR全景类型详情接口回调
	 * @param data ScenerySpotDetail
	 */
    public void onVRPanoramaDetailDataLoaded(string data)
    {
        ScenerySpotDetail scenerySpotDetail = new ScenerySpotDetail();
        // The decode result is only logged; the struct is sent whether or not decoding succeeded.
        Boolean result = JceUtils.CreateResp2JceStruct(scenerySpotDetail, HexUtil.hexStr2Bytes(data));
        Logger.Log("onVRPanoramaDetailDataLoaded result = " + result + "; sName = " + scenerySpotDetail.sName + "; sPreviewPicUrl = " + scenerySpotDetail.sPreviewPicUrl);
        EventManager.Send(EventType.OnGetVRPanoramaDetailInfo, scenerySpotDetail);
    }
    /**
	 * 电量数据回调
	 * @param data int
	 */
    void onVRPowerDataLoaded(int data)
    {

    }

    /**
     * 网络类型数据回调
     * @param data int
     */
    void onVRNetworkDataLoaded(int data)
    {

    }

    public void onVRSwitchConditionMatched()
    {
        Logger.Log("IOSFuncCallBack onVRSwitchConditionMatched type ");
        // Sends the same OnBackToApp event as backToApp, but without the stop-music and scene-stop
        // steps of the pause path.
        EventManager.Send(EventType.OnBackToApp);
    }

    /**
	 * 微视频点赞数回调
	 * @param like
	 * @param unRefreshedCount
	 */
    [MonoPInvokeCallback(typeof(onVideoLikeLoadedDelegate))]
    public static void onVideoLikeLoaded(int videoId, bool like, int unRefreshedCount)
    {
        Logger.Log("onVideoLikeLoaded " + videoId + " " + like + " " + unRefreshedCount);
        // videoId, like state and unRefreshedCount are passed through unchanged in that order.
        EventManager.Send(EventType.OnVRThumbsUpLoaded, videoId, like, unRefreshedCount);
    }
    /**
	 * 微视频点赞上传
	 * @param errorCode
	 * @param videoId
	 */
    [MonoPInvokeCallback(typeof(onVideoLikeCommittedDelegate))]
    public static void onVideoLikeCommitted(int errorCode, int videoId)
    {
        Logger.Log("onVideoLikeCommitted " + errorCode + " " + videoId + " ");
        // errorCode comes before videoId in the event payload, the reverse of many other events
        // here where the id follows the code.
        EventManager.Send(EventType.OnVRThumbsUpSucessORFail, errorCode, videoId);
    }

    /**
 * 开始微VR游戏的通知
 * @param data 整数参数
 */
    public void onWebVRLoaded(string data)
    {
        // int.Parse turns "42" into 42, but throws FormatException on non-numeric text and
        // OverflowException beyond the Int32 range.
        int key = int.Parse(data);
        EventManager.Send(EventType.OnWebVRLoaded, key);
    }

    /**
 * 退出VR游戏的消息
 * @param data unusable：no use
 */
    public void onWebVRExit(string data)
    {
        // The argument is ignored; only the exit event is sent.
        EventManager.Send(EventType.OnWebVRExit);
    }
}
