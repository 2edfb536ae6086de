/*
 * Declares a flat enum of named event identifiers: page kinds first, then a VR region of
 * data-loaded, navigation, audio, scene and view notices.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine.EventSystems;

/// <summary>
/// Members take implicit values counting up from 0 (Show is 0, HomePage is 1), so inserting or
/// reordering a member renumbers every later one wherever the numeric value is stored or compared.
/// </summary>
public enum EventType
{
    Show,
    HomePage, //首页
    Animate, //动画页，
    Quanjing,
    Moive,
    TvSeries,

    #region VR
    OnVRRecommendDataLoaded,//VR首页 
    OnVRTopicDataLoaded,
    OnVRTopicInfoDataLoaded,
    OnVRVideoByTopicDataLoaded,
    OnVRClassificationDataLoaded,//视频分类
    OnVRLocalDataLoaded,
    OnVRNavigationDataLoaded,
    OnVRVideoDetailLoaded,//vr视频详情
    OnVRThumbsUpLoaded,
    OnVRThumbsUpJumpLoaded,
    OnVRThumbsUpSucessORFail,
    OnGetEntrance,
    OnBackToApp,
    NextPage,
    PrePage,
    OnVRClassificationTitleCreate,
    NextPageDetails,
    AdjustController,
    OnVRVideoMediaItemData,//长VR视频列表数据加载
    FirstAudio,//全景默认音频处理
    OnGetVRPanoramaDetailInfo,//全景视频详情
    OnPanoramaCategoryLoaded,//创建左右滑动悬浮视频分类条目
    MainContentSceneRun,
    MainContentSceneClose,
    onFromNetImageToLocalUrl,
    StopMusic,
    StartMusic,
    AdjustViewAngle,
    StopUnityScenes,
    InputPointerAccel,
    OnVideoRecommendDataLoaded,
    OnWebVRLoaded,
    OnWebVRExit,
    #endregion
}
