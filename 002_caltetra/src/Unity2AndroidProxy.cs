/*
 * Bridges Unity C# code and an Android Java proxy object in both directions. The first access to
 * Instance creates the singleton, which builds a listener, fetches the Java singleton through its
 * static getInstance, and registers the listener with it, so Java can call back only after
 * Instance has been touched once. Outgoing calls forward arguments to Java by method name, sending
 * structured values as hex-encoded Jce bytes or as JSON. Incoming listener callbacks reverse that
 * encoding and broadcast the result through EventManager as a positional object[] payload. The
 * static reporting helpers call the Java class named by Unity2AndroidConstant.ANDROID_BEACON_UTILS
 * directly and never need the singleton.
 */
using System;
using UnityEngine;
using caltetra;
using Newtonsoft.Json;
using System.Collections.Generic;
using Wup.Jce;
using Wup;

public class Unity2AndroidProxy
{
    /// <summary>
    /// Set once in the constructor; every instance request below calls through it by Java method
    /// name and argument list.
    /// </summary>
    private AndroidJavaObject mAndroidProxy = null;
    /// <summary>
    /// Keeps a C# reference to the callback object that the constructor hands to Java.
    /// </summary>
    private Unity2AndroidListener mListener = null;

    private static string TAG = "Unity2AndroidProxy";
    /// <summary>
    /// Filled on the first read of Instance, so that read is also the moment the Java callback is
    /// registered.
    /// </summary>
    private static Unity2AndroidProxy instance = null;
    public static Unity2AndroidProxy Instance
    {
        get
        {
            // The check and the assignment are not locked; creation happens on whichever thread
            // reads Instance first.
            if (instance == null)
                instance = new Unity2AndroidProxy();
            return instance;
        }
    }

    /// <summary>
    /// Order matters: the listener must exist before it is passed to setAndroid2UnityCallbace, and
    /// the Java singleton must be fetched before any Call can be made on it. The Java method name
    /// is spelled as it stands and must match the Java side exactly.
    /// </summary>
    private Unity2AndroidProxy()
    {
        mListener = new Unity2AndroidListener();
        AndroidJavaClass jc = new AndroidJavaClass("com.tencent.qvrplay.unity.Android2UnityProxy");
        mAndroidProxy = jc.CallStatic<AndroidJavaObject>("getInstance");
        mAndroidProxy.Call("setAndroid2UnityCallbace", mListener);
    }

    /// <summary>
    /// Implements the Java interface named in the base call, so Java reaches these methods by name
    /// and argument types rather than through C# callers. Names and parameter lists must keep
    /// matching that interface. Most handlers decode their data and send an EventManager event
    /// straight from the calling thread. Only the two that touch Unity scene objects queue their
    /// work through DoOnMainThread.
    /// </summary>
    public class Unity2AndroidListener : AndroidJavaProxy
    {
        public Unity2AndroidListener() :
            base("com.tencent.qvrplay.presenter.module.callback.Android2UnityDataCallBack")
        {

        }

        private void onVRRecommendDataLoaded(int errorCode, String data)
        {
            // The data arrives as a hex string. It is turned back into bytes and then decoded as a
            // Jce list of recommend items.
            List<VRVideoRecommendItem> datas = JceUtils.Bytes2JceList<caltetra.VRVideoRecommendItem>(HexUtil.hexStr2Bytes(data));
            if (null != datas)
            {
                Logger.Log("Unity2AndroidProxy onVRRecommendDataLoaded errorCode=" + errorCode + " datas.Count=" + datas.Count);
            }
            // The event is sent even when decoding returned null. Subscribers read args[0] as the
            // error code and args[1] as a list that may be null.
            EventManager.Send(EventType.OnVRRecommendDataLoaded, new object[]{errorCode, datas});
        }

        private void onVRTopicDataLoaded(int errorCode, bool hasNext, bool isFirstPage, int totalNum, String data)
        {
            // Uses the same hex-to-Jce-list decoding as the recommend callback, this time
            // producing topic entries.
            List<VRVideoTopicInfo> datas = JceUtils.Bytes2JceList<caltetra.VRVideoTopicInfo>(HexUtil.hexStr2Bytes(data));
            if (null != datas)
            {
                Logger.Log("Unity2AndroidProxy onVRTopicDataLoaded hasNext " + hasNext + " isFirstPage " + isFirstPage + " total num is " + totalNum + " size is " + datas.Count);
            }
            // The payload has five elements in the fixed order errorCode, hasNext, isFirstPage,
            // totalNum, list. The paging flags come from Java unchanged.
            EventManager.Send(EventType.OnVRTopicDataLoaded, new object[]{errorCode, hasNext, isFirstPage, totalNum, datas});
        }

        private void onVRTopicInfoDataLoaded(int errorCode, String data)
        {
            VRVideoTopicInfo videoTopicInfo = new VRVideoTopicInfo();
            // Decodes into the struct allocated just above. The success flag is only logged, so
            // after a failed decode the struct keeps whatever defaults its constructor set.
            bool result = JceUtils.CreateResp2JceStruct(videoTopicInfo, HexUtil.hexStr2Bytes(data));
            if (null != videoTopicInfo)
            {
                Logger.Log("Unity2AndroidProxy onVRTopicInfoDataLoaded info sName = " + videoTopicInfo.sName + "; sIntroduce = " + videoTopicInfo.sIntroduce + "; sPosterUrl = " + videoTopicInfo.sPosterUrl + "; isResult = " + result);
            }
            // The event carries the struct whether or not decoding succeeded.
            EventManager.Send(EventType.OnVRTopicInfoDataLoaded, new object[]{errorCode, videoTopicInfo});
        }

        private void onVRVideoByTopicDataLoaded(int errorCode, bool hasNext, bool isFirstPage, int totalNum, String data)
        {
            // Decodes the videos for one topic with the same hex-to-Jce-list path.
            List<VRVideo> datas = JceUtils.Bytes2JceList<caltetra.VRVideo>(HexUtil.hexStr2Bytes(data));
            if (null != datas)
            {
                Logger.Log("Unity2AndroidProxy onVRVideoByTopicDataLoaded hasNext " + hasNext + " isFirstPage " + isFirstPage + " total num is " + totalNum + " size is " + datas.Count);
            }
            EventManager.Send(EventType.OnVRVideoByTopicDataLoaded, new object[]{errorCode, hasNext, isFirstPage, totalNum, datas});
        }

        private void onVRClassificationDataLoaded(int errorCode, int categoryId, bool hasNext, bool isFirstPage, int totalNum, String data)
        {
            // Unlike the other list callbacks, this one logs the raw hex string before decoding
            // it.
            Logger.Log("Unity2AndroidProxy onVRClassificationDataLoaded errorCode " + errorCode + " categoryId " + categoryId + " hasNext " + hasNext + " isFirstPage " + isFirstPage + " total num is " + totalNum + " string is " + data);
            List<VRVideo> datas = JceUtils.Bytes2JceList<caltetra.VRVideo>(HexUtil.hexStr2Bytes(data));
            // The payload has six elements, with categoryId second. Receivers can therefore tell
            // which requested category this page belongs to.
            EventManager.Send(EventType.OnVRClassificationDataLoaded, new object[]{errorCode, categoryId, hasNext, isFirstPage, totalNum, datas});
        }

        private void onVRNavigationDataLoaded(int errorCode, String data)
        {
            List<VRCategoryInfo> datas = JceUtils.Bytes2JceList<VRCategoryInfo>(HexUtil.hexStr2Bytes(data));
            // The Count check guards the datas[0] reads in the log line, so an empty list still
            // reaches the event without an index error.
            if (null != datas && datas.Count > 0)
            {
                Logger.Log("Unity2AndroidProxy onVRNavigationDataLoaded info sName = " + datas[0].sName + "; id = " + datas[0].iId + "; size = " + datas.Count);
            }
            EventManager.Send(EventType.OnVRNavigationDataLoaded, new object[]{errorCode, datas});
        }

        /// <summary>
        /// Receives two hex strings. The first is a single video detail struct; the second is a Jce
        /// list of related videos.
        /// </summary>
        private void onVRVideoDetailDataLoaded(int errorCode, String data, String data1)
        {
            VRVideo video = new VRVideo();
            bool result = JceUtils.CreateResp2JceStruct(video, HexUtil.hexStr2Bytes(data));
            if (null != video)
            {
                Logger.Log("Unity2AndroidProxy onVRvideoDetailDataLoaded " + video.ToString());
            }
            // The detail event is always sent first, before the related list is decoded.
            EventManager.Send(EventType.OnVRVideoDetailLoaded, new object[]{errorCode, video});
            List<VRVideo> datas1 = JceUtils.Bytes2JceList<caltetra.VRVideo>(HexUtil.hexStr2Bytes(data1));
            // The second event fires only when the related list decodes to at least one item. A
            // null or empty list sends nothing.
            if (null != datas1 && datas1.Count != 0)
            {
                Logger.Log("Unity2AndroidProxy onVRvideoDetailDataLoaded Count = " + datas1.Count + "; name = " + datas1[0].sName);
                // Keyed by the detail's iId so receivers can tie the list to the video just
                // announced. If the detail failed to decode, iId is the struct's default value.
                EventManager.Send(EventType.OnVideoRecommendDataLoaded, new object[]{video.iId, datas1});
            }
        }

        private void onVRTransferLocalVideoDataLoaded(int categoryId, int videoId)
        {

        }

        private void onVRPowerDataLoaded(int data)
        {

        }

        private void onVRNetworkDataLoaded(int data)
        {

        }

        private void onGetEntranceUnityPara(String entranceUnityPara)
        {
            Logger.Log("Unity2AndroidProxy onGetEntranceUnityPara entranceUnityPara = " + entranceUnityPara);
            // A null string still produces an OnGetEntrance event, but its payload is String.Empty
            // rather than an EntranceUnityParaInfo. Subscribers must check the type of args[0].
            if (entranceUnityPara == null)
            {
                EventManager.Send(EventType.OnGetEntrance, new object[]{String.Empty});
                return;
            }

            // The entrance parameters arrive as JSON, not hex Jce, and are parsed with Unity's
            // JsonUtility.
            EntranceUnityParaInfo info = JsonUtility.FromJson<EntranceUnityParaInfo>(entranceUnityPara);
            if (null != info)
            {
                Logger.Log("Unity2AndroidProxy onGetEntranceUnityPara getUnitySceneType = " + info.getUnitySceneType() + "; getUnityPrefabsType = " + info.getUnityPrefabsType() + "; getUnityValueId = " + info.getUnityValueId());
            };
            EventManager.Send(EventType.OnGetEntrance, new object[]{info});

        }

        public void onVRSwitchConditionMatched()
        {
            // Sends the same OnBackToApp event as backToApp, so subscribers cannot tell which Java
            // call caused it.
            Logger.Log("Unity2AndroidProxy onVRSwitchConditionMatched type ");
            EventManager.Send(EventType.OnBackToApp);
        }

        public void onVRLocalVideoData(string data)
        {
            // string.Empty.Equals returns false for null, so only an exact empty string takes this
            // branch. Its payload is String.Empty instead of a list.
            if (string.Empty.Equals(data))
            {
                EventManager.Send(EventType.OnVRLocalDataLoaded, new object[]{string.Empty});
                return;
            }
            Logger.Log("Unity2AndroidProxy onVRLocalVideoData data = " + data);
            // The local video list arrives as a JSON array, parsed by JsonHelper into LocalVideo
            // entries.
            LocalVideo[] jsonArray = JsonHelper.getJsonArray<LocalVideo>(data);
            if (null != jsonArray && jsonArray.Length > 0)
            {
                Logger.Log("Unity2AndroidProxy onVRLocalVideoData lists.Count = " + jsonArray.Length + "; getDisplayName = " + jsonArray[0].displayName + "; getTitle = " + jsonArray[0].getTitle());
            }
            // Copies the parsed array into a List, because subscribers receive a List<LocalVideo>
            // in args[0].
            List<LocalVideo> list = new List<LocalVideo>(jsonArray);
            EventManager.Send(EventType.OnVRLocalDataLoaded, new object[]{list});
        }

        public void adjustViewingAngle()
        {
            // The coroutine is started from the main-thread queue, because Unity scene objects and
            // StartCoroutine must be used on Unity's main thread.
            DoOnMainThread.Enqueue(() =>
            {
                AdjustPanel.Instance.StartCoroutine(AdjustPanel.Instance.AdjustViewingAngleBeforeRender());
            });
        }

        public void showToast(string toast, int retain)
        {
            // Display is queued for the main thread for the same reason: the call comes in from
            // Java.
            DoOnMainThread.Enqueue(() =>
            {
                NoticeCanvas.Instance.ToastHolder().makeToast(toast, 3, 3);
            });
        }

        public void backToApp()
        {
            EventManager.Send(EventType.OnBackToApp);
        }

        public void stopVRMusic()
        {
            EventManager.Send(EventType.StopMusic);
        }

        public void startVRMusic()
        {
            Logger.Log("ZionGenericVRActivity Unity2AndroidProxy startVRMusic! ");
            EventManager.Send(EventType.StartMusic);
        }

        public void onVideoLikeLoaded(int videoId, Boolean like, int unRefreshedCount)
        {
            // Forwards the like state as a three-element payload in the order videoId, like,
            // unRefreshedCount.
            Logger.Log("onVideoLikeLoaded " + videoId + " " + like + " " + unRefreshedCount);
            EventManager.Send(EventType.OnVRThumbsUpLoaded, new object[]{videoId, like, unRefreshedCount});
        }

        public void onVideoLikeCommitted(int errorCode, int videoId)
        {
            Logger.Log("onVideoLikeCommitted " + errorCode + " " + videoId + " ");
            // The payload order is errorCode then videoId, so receivers can match the result to
            // the video they liked.
            EventManager.Send(EventType.OnVRThumbsUpSucessORFail, new object[]{errorCode, videoId});
        }
    
        public void onVRVideoMediaItemData(String data)
        {
            Logger.Log("onVRVideoMediaItemData data = " + data);
            // Only an exact empty string sends the String.Empty payload. Any other input is parsed
            // as JSON.
            if(string.Empty.Equals(data)) {
                EventManager.Send(EventType.OnVRVideoMediaItemData, new object[]{string.Empty});
                return;
            }
            // Parsed with Newtonsoft JsonConvert rather than JsonUtility.
            VideoMediaItem videoMedia = JsonConvert.DeserializeObject<VideoMediaItem>(data);
            if (null != videoMedia)
            {
                // The log reads getSources().Count, so this step needs the item's sources
                // collection to be non-null.
                Logger.Log("Unity2AndroidProxy onVRVideoMediaItemData item ; title = " + videoMedia.getTitle() +
                    "; progress = " + videoMedia.getPlayProgress() + 
                    "; referer = " + videoMedia.getReferer() + 
                    "; getCurPlayUrl = " + videoMedia.getCurPlayUrl() + 
                    "; quality = " + videoMedia.getQuality() + 
                    "; source = " + videoMedia.getSources().Count + 
                    "; getVideoType = " + videoMedia.getVideoType() + 
                    "; getType = " + videoMedia.getType());
            }
            EventManager.Send(EventType.OnVRVideoMediaItemData, new object[]{videoMedia});
        }

        public void onVRPanoramaTypeDataLoaded(int errorCode, bool hasNext, bool isFirstPage, string data)
        {
            Logger.Log("onVRPanoramaTypeDataLoaded data = " + data);
            // Panorama categories arrive as a hex-encoded Jce list of scenery spots.
            List<ScenerySpotInfo> list = JceUtils.Bytes2JceList<caltetra.ScenerySpotInfo>(HexUtil.hexStr2Bytes(data));
            if (null != list && list.Count > 0)
            {
                Logger.Log("onVRPanoramaTypeDataLoaded count = " + list.Count + "; sName = " + list[0].sName + "; sPreviewPicUrl = " + list[0].sPreviewPicUrl);
            }
            // The payload has four elements in the order errorCode, hasNext, isFirstPage, list.
            // Unlike the topic and video list callbacks, it has no totalNum.
            EventManager.Send(EventType.OnPanoramaCategoryLoaded, new object[]{errorCode, hasNext, isFirstPage, list});
        }

        public void onVRPanoramaDetailDataLoaded(string data)
        {
            Logger.Log("onVRPanoramaDetailDataLoaded data = " + data);
            ScenerySpotDetail vrPanorama = new ScenerySpotDetail();
            // There is no error code. The struct is always allocated, so the log and the event
            // below read its fields even after a failed decode.
            bool result = JceUtils.CreateResp2JceStruct(vrPanorama, HexUtil.hexStr2Bytes(data));
            Logger.Log("onVRPanoramaDetailDataLoaded result = " + result + "; sName = " + vrPanorama.sName + "; sPreviewPicUrl = " + vrPanorama.sPreviewPicUrl);
            EventManager.Send(EventType.OnGetVRPanoramaDetailInfo, new object[]{vrPanorama});
        }

        public void onConnected(int apn)
        {
            Debug.Log(this.ToString() + " conneted " + apn);
            // Hands the connection type straight to the NetWorkState singleton, which owns the
            // connection state.
            NetWorkState.Instance.NotifyConnected(apn);
        }

        public void onDisconnected(int apn)
        {
            Debug.Log(this.ToString() + " disconnected " + apn);
            NetWorkState.Instance.NotifyDisconnected(apn);
        }

        public void onConnectivityChanged(int apn1, int apn2)
        {
            Debug.Log(this.ToString() + " connected change " + apn1 + " " + apn2);
            // Passes both apn values in the order Java supplied them.
            NetWorkState.Instance.NotifyConnectChanged(apn1, apn2);

        }

        public void onWebVRLoaded(int errorCode)
        {
            // The single-element payload carries only the Java error code.
            EventManager.Send(EventType.OnWebVRLoaded, new object[]{errorCode});
        }

        public void onWebVRExit()
        {
            EventManager.Send(EventType.OnWebVRExit);
        }
    }

    public void TestAll()
    {
    }
    //=========================以下是调用Android的方法=========================

    //请求导航页数据
    public void getVRNavigationData()
    {
        // Returns no value. The listener's onVRNavigationDataLoaded is the C# entry point that
        // decodes navigation data.
        mAndroidProxy.Call("getVRNavigationData");
    }
    //请求推荐页数据
    public void getVRRecommentVideoData()
    {
        mAndroidProxy.Call("getVRRecommentVideoData");
    }
    //请求专题列表数据
    public void getVRTopicData(int id)
    {
        // Nothing comes back from this call. Topic lists are decoded in onVRTopicDataLoaded.
        mAndroidProxy.Call("getVRTopicData", id);
    }
    //请求专题详情数据
    public void getVRTopicInfoData(int topicId)
    {
        // Topic details are decoded in onVRTopicInfoDataLoaded.
        mAndroidProxy.Call("getVRTopicInfoData", topicId);
    }
    //请求专题的视频列表
    public void getVRVideoByTopicData(int topicId, int pageSize, bool isFirst)
    {
        // Arguments go in the order topicId, pageSize, isFirst, which differs from
        // getVRClassificationData. Java matches by position and type, so do not reorder them.
        mAndroidProxy.Call("getVRVideoByTopicData", topicId, pageSize, isFirst);
    }

    //请求分类页数据 
    public void getVRClassificationData(int categoryId, bool isFirst, int pageSize)
    {
        // Arguments go in the order categoryId, isFirst, pageSize; the category id comes back as
        // args[1] of OnVRClassificationDataLoaded.
        mAndroidProxy.Call("getVRClassificationData", categoryId, isFirst, pageSize);
    }
    //请求视频详情
    public void getVRVideoDetail(int videoId)
    {
        // The reply is handled in onVRVideoDetailDataLoaded, which can raise both a detail event
        // and a related-list event.
        mAndroidProxy.Call("getVRVideoDetail", videoId);
    }
    //请求全景馆分类
    public void getVRPanoramaTypeData(int categoryId, bool isFirst, int pageSize)
    {
        // Uses the same argument order as the classification request. Results are decoded in
        // onVRPanoramaTypeDataLoaded.
        mAndroidProxy.Call("getVRPanoramaTypeData", categoryId, isFirst, pageSize);
    }
    //请求全景馆详情
    public void getVRPanoramaDetailData(int panoramaId)
    {
        // The detail is decoded in onVRPanoramaDetailDataLoaded, which carries no error code.
        mAndroidProxy.Call("getVRPanoramaDetailData", panoramaId);
    }

    public void startVideoPlayerActivity(int videoId, string videoName, string videoUrl, string previewUrl, int videoType)
    {
        // The Java method name is spelled as it stands. Six arguments are sent, with a literal -1
        // inserted before videoType, so Java sees one more argument than this method takes.
        mAndroidProxy.Call("startVedioPlayerActivity", videoId, videoName, videoUrl, previewUrl, -1, videoType);
    }

    public void playPreparing(VRVideo video)
    {
        // Mirrors the callback decoding: the video is serialized to Jce bytes, then hex-encoded
        // into a string Java can accept.
        mAndroidProxy.Call("playPreparing", HexUtil.bytes2HexStr(JceUtils.CreateJceReq2Bytes(video)));
    }

    public void playOnlineVideo(VRVideo video)
    {
        // Uses the same Jce-to-hex encoding as playPreparing, so Java receives the whole video
        // struct as one string.
        mAndroidProxy.Call("playOnlineVideo", HexUtil.bytes2HexStr(JceUtils.CreateJceReq2Bytes(video)));
    }

    public void playOnlineVideo(int videoId, string videoName, string previewUrl, int duration)
    {
        // This overload sends plain fields plus a trailing -1, five arguments in all, to the same
        // Java method name.
        mAndroidProxy.Call("playOnlineVideo", videoId, videoName, previewUrl, duration, -1);
    }

    public void playLocalVideo(LocalVideo video)
    {
        // Local videos travel as JsonUtility JSON, the same text format onVRLocalVideoData parses
        // on the way back.
        mAndroidProxy.Call("playLocalVideo", JsonUtility.ToJson(video));
    }

    public void playSniffVideo(int videoId, string videoName, string sniffUrl, string previewUrl)
    {
        mAndroidProxy.Call("playSniffVideo", videoId, videoName, sniffUrl, previewUrl);
    }
	//click video
    public void playWebGL(VRVideo video)
    {
		// Sends the video with the same Jce-to-hex encoding as playOnlineVideo.
		mAndroidProxy.Call("playWebGL", HexUtil.bytes2HexStr(JceUtils.CreateJceReq2Bytes(video)));
    }

    public void checkEntrance()
    {
        // The Java method name differs from this C# name. onGetEntranceUnityPara is the callback
        // that parses entrance parameters.
        mAndroidProxy.Call("getEntranceUnityPara");
    }

    public void sendThumbsUpCount()
    {

    }

    public void sendUnityStatus(BackToAppInfo backToAppInfo)
    {
        // Serialized with Newtonsoft, then sent as a single JSON string to the Java method
        // jumpEntranceToAndroidPara.
        string info = JsonConvert.SerializeObject(backToAppInfo);
        Logger.Log("sendUnityStatus " + info);
        mAndroidProxy.Call("jumpEntranceToAndroidPara", info);
    }

    public String getImageCachePath(String url)
    {
        // A synchronous call: the Java return value comes straight back as the result.
        return mAndroidProxy.Call<String>("getImageCachePath", url);
    }

    public void getImage(String url, AndroidJavaProxy callback)
    {
        // The caller's own AndroidJavaProxy, not mListener, is handed to Java, so the caller
        // decides how the image result is received.
        mAndroidProxy.Call("getImage", url, callback);
    }

    public void getNativeImage(String url, AndroidJavaProxy callback)
    {
        Debug.Log("lancer get Native Image");
        // Works like getImage but forwards to getNativeImage, again with the caller's callback.
        mAndroidProxy.Call("getNativeImage", url, callback);
    }

    public void realseEGLTexRendererEnv()
    {
        // The Java method name is used exactly as spelled.
        mAndroidProxy.Call("realseEGLTexRendererEnv");
    }

    public void getVRLocalVideoData()
    {
        // Local video data is handled as JSON in onVRLocalVideoData.
        mAndroidProxy.Call("getVRLocalVideoData");
    }

    public int onSceneCreate()
    {
        // Bypasses mAndroidProxy and calls the current Unity activity through
        // UnityPlayer.currentActivity, returning its int result synchronously.
        AndroidJavaClass javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        return activity.Call<int>("onSceneCreate");
    }

    public void reportUserEvent(int eventType, int resId)
    {
        // Forwards both values unchanged to the Java method.
        mAndroidProxy.Call("reportUserEvent", eventType, resId);
    }

    //以下是点赞
    public void getVideoLike(int videoId, int timestamp)
    {
        // The timestamp is sent as an int alongside the video id. Like state is reported back
        // through onVideoLikeLoaded.
        mAndroidProxy.Call("getVideoLike", videoId, timestamp);
    }

    //以下是点赞
    public void sendVideoLike(int videoId)
    {
        // The commit result comes back through onVideoLikeCommitted as errorCode and videoId.
        mAndroidProxy.Call("sendVideoLike", videoId);
    }

    public void onWebVRViewBack(VRVideo video, int cateId)
    {
        Logger.Log("onWebVRViewBack " + cateId);
        // Sends the video as Jce-to-hex along with the category id.
        mAndroidProxy.Call("onWebVRViewBack", HexUtil.bytes2HexStr(JceUtils.CreateJceReq2Bytes(video)), cateId);
    }


    public float getWebVRProgress()
    {
        // A synchronous call that returns the float progress straight from Java.
        return mAndroidProxy.Call<float>("getWebVRProgress");
    }

    //========================================以下打点 
    //专题曝光
    public static void videoTopicExposure(int videoTopicId)
    {
        // Each reporting helper creates a fresh AndroidJavaClass for the beacon class and calls
        // one static method on it. No instance state or singleton is needed. C# overloads map to
        // Java overloads by argument count and types.
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoTopicExposure", videoTopicId);
    }


    //专题点击
    public static void videoTopicClick(int videoTopicId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoTopicClick", videoTopicId);
    }

    //专题详情页面曝光
    public static void videoTopicDetailExposure(int videoTopicId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoTopicDetailExposure", videoTopicId);
    }

    //视频分类点击
    public static void videoCategoryClick(int cateId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoCategoryClick", cateId);
    }

    //视频曝光
    public static void videoExposure(int videoId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoExposure", videoId);
    }

    //视频曝光
    public static void videoExposure(int videoId, int topicId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        // This overload adds topicId, so Java receives two ints instead of one.
        javaAndroidBeanconUtils.CallStatic("videoExposure", videoId, topicId);
    }

    //视频点击
    public static void videoClick(int videoId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoClick", videoId);
    }

    //视频详情曝光
    public static void videoDetailExposure(int videoId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoDetailExposure", videoId);
    }

    //视频详情播放键
    public static void videoDetailPlayButton(int videoId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoDetailPlayButton", videoId);
    }

    //视频详情播放键
    public static void videoDetailPlayButton(int videoId, int topicId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        // Adds the topic id as a second int, selecting the two-argument Java overload.
        javaAndroidBeanconUtils.CallStatic("videoDetailPlayButton", videoId, topicId);
    }

    //播放键
    public static void videoPlayButton(int videoId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoPlayButton", videoId);
    }

    //播放键
    public static void videoPlayButton(int videoId, int topicId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoPlayButton", videoId, topicId);
    }

    //播放键
    public static void videoPlayButton(int videoId, String type)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        // Passing a string as the second argument selects a different Java overload from the int
        // topicId version.
        javaAndroidBeanconUtils.CallStatic("videoPlayButton", videoId, type);
    }

    //播放埋点
    public static void videoPlayDuration(int videoId, int duration)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        // Three arguments are sent: videoId, a literal 1, and duration.
        javaAndroidBeanconUtils.CallStatic("videoPlayDuration", videoId, 1, duration);
    }

    //播放质量
    public static void videoQualityPlay(String quality)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoQualityPlay", quality);
    }

    //点击观看猜你喜欢的视频
    public void reportVideoCommendPlayClick(int videoId, int parentId, String source)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        // An instance method, but it uses no instance state. It forwards to the Java method
        // videoPlayClick, whose name differs from this C# name.
        javaAndroidBeanconUtils.CallStatic("videoPlayClick", videoId, parentId, source);
    }

    public void reportVideoCommendListShow(int videoId, int parentId, String source)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        // Forwards the same three arguments to the Java method videoRecommendClick.
        javaAndroidBeanconUtils.CallStatic("videoRecommendClick", videoId, parentId, source);
    }

    //视频播放打点
    public static void videoPlay(int videoId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoPlay", videoId);
    }

    //视频播放打点
    public static void videoDownloadedPlay(int videoId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("videoDownloadedPlay", videoId);
    }

    //全景馆第一层曝光
    public static void sceneryCategoryExposure()
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        // Takes no arguments, so the zero-argument Java static is called.
        javaAndroidBeanconUtils.CallStatic("sceneryCategoryExposure");
    }

    //全景馆第一层点击
    public static void sceneryCategoryClick()
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("sceneryCategoryClick");
    }

    //全景馆第二层曝光
    public static void sceneryExposure(int sceneryId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("sceneryExposure", sceneryId);
    }

    //全景馆第二层点击
    public static void sceneryClick(int sceneryId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("sceneryClick", sceneryId);
    }

    //全景馆第二层详情曝光
    public static void sceneryDetailExposure(int sceneryId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("sceneryDetailExposure", sceneryId);
    }

    //全景馆第二层播放键
    public static void panoramaDirectPlayButton(int sceneryId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("panoramaDirectPlayButton", sceneryId);
    }

    //全景馆第二层详情播放键
    public static void panoramaDetailPlayButton(int sceneryId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("panoramaDetailPlayButton", sceneryId);
    }

    //全景馆第二层播放
    public static void panoramaPlay(int platform)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        // The platform value is forwarded unchanged.
        javaAndroidBeanconUtils.CallStatic("panoramaPlay", platform);
    }

    //全景馆第三层播放
    public static void panoramaPicturePlay(int pictureId)
    {
        AndroidJavaClass javaAndroidBeanconUtils = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_BEACON_UTILS);
        javaAndroidBeanconUtils.CallStatic("panoramaPicturePlay", pictureId);
    }

    public void getVideoMediaItem()
    {
        AndroidJavaClass javaClass = new AndroidJavaClass(Unity2AndroidConstant.ANDROID_MEDIA_UTILS);
        // Fetches synchronously from the static method on the media utilities class, not through
        // mAndroidProxy.
        string data = javaClass.CallStatic<string>("getVideoMediaItem");
        Logger.Log("Unity2AndroidProxy getVideoMediaItem data =" + data);
        if (string.Empty.Equals(data))
        {
            EventManager.Send(EventType.OnVRLocalDataLoaded, new object[]{string.Empty});
            return;
        }
        // Parsed with JsonUtility here, while onVRVideoMediaItemData parses the same item type
        // with Newtonsoft.
        VideoMediaItem item = JsonUtility.FromJson<VideoMediaItem>(data);
        if (null != item)
        {
            Logger.Log("Unity2AndroidProxy getVideoMediaItem item ; title = " + item.getTitle() + "; progress = " + item.getPlayProgress() + "; referer = " + item.getReferer() + "; getCurPlayUrl = " + item.getCurPlayUrl());
        }

    }

    public int getAPN()
    {
        // Returns Java's int connection type synchronously.
        return mAndroidProxy.Call<int>("getAPN");
    }

    public void setPlayQuality(int quality)
    {
        // Stores the quality on the Java side; getPlayQuality reads it back from there.
        mAndroidProxy.Call("setPlayQuality", quality);
    }

    public int getPlayQuality()
    {
        return mAndroidProxy.Call<int>("getPlayQuality");
    }

    public void setPlayRecord(int playProgress, int playQuality)
    {
        // Progress and quality are forwarded together in this fixed order.
        mAndroidProxy.Call("setPlayRecord", playProgress, playQuality);
    }

    //以下是公共方法
    public static Boolean CreateResp2JceStruct(JceStruct resp, byte[] bytes)
    {
        // Returns false without touching the struct when the struct is null, the byte array is
        // null or the array is empty. A zero-length input therefore never reaches ReadFrom.
        if (null == resp || null == bytes || bytes.Length == 0)
        {
            Logger.Log("CreateResp2JceStruct[] return");
            return false;
        }
        // Any exception thrown while reading is logged and turned into false, so the struct may be
        // left partly filled.
        try
        {
            JceInputStream jceInput = new JceInputStream(bytes);
            resp.ReadFrom(jceInput);
            return true;
        }
        catch (System.Exception e)
        {
            Logger.Log("CreateResp2JceStruct[] e = " + e.ToString());
            return false;
        }
    }
}
