/*
 * Static navigation helpers that keep no state. Detail jumps put an id or a data object into
 * JumpArgs under one of the KEY_ strings, instantiate a prefab by name through
 * UIContentAssetLoader, and pass its UIPanel and the args to ContentCanvas.Go2Panel; the opened
 * panel reads its input back by those keys. Playback jumps skip panels: they call the platform
 * protocol or the Android proxy, and most then switch scenes through SceneController.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class JumpUtil
{
    /// <summary>
    /// KEY_VIDOE_ID carries only an int id, while KEY_VIDOE_DETAIL carries a full VRVideo, so the
    /// detail panel gets one or the other depending on the overload used.
    /// </summary>
    public static String KEY_VIDOE_ID = "video_id";
    public static String KEY_VIDOE_DETAIL = "video_detail";
    //  【跳转视频详情页】
    public static void Go2VideoDetail(int videoId, int videoType)
    {
        Logger.Log("Go2VideoDetail " + videoId);
        JumpArgs arg = new JumpArgs();
        arg.Put<int>(KEY_VIDOE_ID, videoId);
        // A videoType of 4 loads the VideoDetailMovie prefab, and any other value loads
        // VideoDetail.
        GameObject go = GameObject.Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>(videoType == 4 ? "VideoDetailMovie" : "VideoDetail"));
        ContentCanvas.Instance.Go2Panel(go.GetComponent<UIPanel>(), arg);
    }

    /// <summary>
    /// Unlike the overload above, this one has no type, so it always opens VideoDetail.
    /// </summary>
    public static void Go2VideoDetail(int videoId)
    {
        Logger.Log("Go2VideoDetail " + videoId);
        JumpArgs arg = new JumpArgs();
        arg.Put<int>(KEY_VIDOE_ID, videoId);
        GameObject go = GameObject.Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("VideoDetail"));
        ContentCanvas.Instance.Go2Panel(go.GetComponent<UIPanel>(), arg);
    }

    public static void Go2VideoDetail(caltetra.VRVideo video, int topicId)
    {
        Logger.Log("Go2VideoDetail " + video.iId);
        JumpArgs arg = new JumpArgs();
        // Sends the whole video object rather than its id, along with the topic id; the prefab is
        // chosen by eVideoType == 4, as in the int overload.
        arg.Put<caltetra.VRVideo>(KEY_VIDOE_DETAIL, video);
        arg.Put<int>(KEY_TOPIC_ID, topicId);
        GameObject go;
        if (video.eVideoType == 4)
        {
            go = GameObject.Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("VideoDetailMovie"));

        }
        else
        {
            go = GameObject.Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("VideoDetail"));
        }
        ContentCanvas.Instance.Go2Panel(go.GetComponent<UIPanel>(), arg);
    }
    public static String KEY_TOPIC_INFO = "topic_info";
    //  ['跳转专题详情子tab页']
    public static void Go2TopicDetail(caltetra.VRVideoTopicInfo topicInfo)
    {
        JumpArgs arg = new JumpArgs();
        arg.Put<caltetra.VRVideoTopicInfo>(KEY_TOPIC_INFO, topicInfo);
        GameObject go = GameObject.Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("TopicDetail"));
        ContentCanvas.Instance.Go2Panel(go.GetComponent<UIPanel>(), arg);
    }

    public static String KEY_TOPIC_ID = "topic_id";
    //  ['跳转专题详情子tab页']
    public static void Go2TopicDetail(int topicId)
    {
        JumpArgs arg = new JumpArgs();
        arg.Put<int>(KEY_TOPIC_ID, topicId);
        GameObject go = GameObject.Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("TopicDetail"));
        ContentCanvas.Instance.Go2Panel(go.GetComponent<UIPanel>(), arg);
    }

    public static void Go2Play(caltetra.VRVideo video)
    {
        // Reports a play event with the video id before starting online playback, then sets up the
        // player scene. SwitchVideoPlay does the same two calls but leaves the current scene as it
        // is.
        PlatformInterfaceManager.Instance.Protocol.reportUserEvent((int)caltetra.UserEventReportType.USR_EVENT_REPORT_TYPE_VIDEO_PLAY, video.iId);
        PlatformInterfaceManager.Instance.Protocol.playOnlineVideo(video);
        SceneController.Instance.InitPlayerScene();
    }

    public static void SwitchVideoPlay(caltetra.VRVideo video)
    {
        PlatformInterfaceManager.Instance.Protocol.reportUserEvent((int)caltetra.UserEventReportType.USR_EVENT_REPORT_TYPE_VIDEO_PLAY, video.iId);
        PlatformInterfaceManager.Instance.Protocol.playOnlineVideo(video);
    }


    public static void Go2LocalPlay(LocalVideo video)
    {
        Logger.Log("before play " + video.getData());
        // Local files go through the Android proxy rather than the platform protocol, and still
        // switch to the player scene afterwards.
        Unity2AndroidProxy.Instance.playLocalVideo(video);
        SceneController.Instance.InitPlayerScene();
    }

    /// <summary>
    /// Unlike the other keys, this one is a const.
    /// </summary>
    public const String KEY_PANORAMA_ID = "panorama_id";
    //  ['VR全景 -> 详情']
    public static void Go2PanoramaDetail(int panoramaId)
    {
        Logger.Log("go to panorama detail " + panoramaId);
        JumpArgs arg = new JumpArgs();
        arg.Put<int>(KEY_PANORAMA_ID, panoramaId);
        GameObject go = GameObject.Instantiate(UIContentAssetLoader.Instance.LoadAsset<GameObject>("PanoramaDetail"));
        ContentCanvas.Instance.Go2Panel(go.GetComponent<UIPanel>(), arg);
    }

    public static void Go2PanoramaPlay(int panoramaId, int panoramaIndex)
    {
        // The picture player scene is set up first with the index, and then the detail is
        // requested by id. The overload below passes an already loaded detail straight to the
        // scene instead.
        SceneController.Instance.InitPicPlayerScene(panoramaIndex);
        PlatformInterfaceManager.Instance.Protocol.getVRPanoramaDetailData(panoramaId);
    }

    public static void Go2PanoramaPlay(caltetra.ScenerySpotDetail panoramaDetail, int panoramaIndex)
    {
        SceneController.Instance.InitPicPlayerScene(panoramaIndex);
        SceneController.Instance.SetPicPlayerSceneData(panoramaDetail);
    }

    public static void Go2WebGL(caltetra.VRVideo video)
    {
        PlatformInterfaceManager.Instance.Protocol.playWebGL(video);
    }

    public const String KEY_MAIN_TYPE = "type";

    public const String KEY_MAIN_CATE_ID = "cate_id";
}
