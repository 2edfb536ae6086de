/*
 * Shared helpers for the video player. They create the player, forward play settings and reports
 * to the Android proxy and platform protocol, test for local files, find the scene camera, format
 * play times, and map VR play-type names to numbers. Every method is static and no state is kept.
 */
using System;
using UnityEngine;

/// <summary>
/// 一些播放工具，如创建播放器
/// </summary>
class VideoPlayerUtils
{
    public enum PendingEvent
    {
        PLAY,
        RESUME,
        SEEK,
        SWITCH_QUALITY,
        SWITCH_VIDEO,
    }

    /// <summary>
    /// These four names are the only strings GetVideoTypeByName and GetVideoTypeNameByType
    /// translate, to 0 through 3 in this order.
    /// </summary>
    public const string VIDEO_VR_TYPE_NORMAL_NAME = "普通播放";
    public const string VIDEO_VR_TYPE_360_NAME = "360°播放";
    public const string VIDEO_VR_TYPE_3D_LEFT_RIGHT_NAME = "360°左右";
    public const string VIDEO_VR_TYPE_3D_TOP_BOTTOM_NAME = "360°上下";
    public const string DOWN_QUALITY_PLAY_NOTICE = "当前播放卡顿，试试降低清晰度播放";
    public const string VIDEO_BEACON_COMMEND_PAGE = "vr_player";

    public const string CINEMA_ENVIROMENT_PREFAB = "movie_env";
    public const float NOTICE_DISTANCE = 1.8f;
    /// <summary>
    /// 创建播放器
    /// </summary>
    /// <returns></returns>
    public static VideoPlayer CreatePlayer()
    {
        // Always an AndroidVideoPlayer, whatever platform the app runs on.
        return new AndroidVideoPlayer();
    }

    /// <summary>
    /// 保存默认播放清晰度
    /// </summary>
    /// <param name="playQuality"></param>
    public static void SaveDefaultQuality(int playQuality)
    {
        // The numeric quality code is passed to the Android proxy unchanged.
        Unity2AndroidProxy.Instance.setPlayQuality(playQuality);
    }

    /// <summary>
    /// 记录播放进度
    /// </summary>
    /// <param name="playProgress"></param>
    /// <param name="playQuality"></param>
    public static void SavePlayRecord(int playProgress, int playQuality)
    {
        Unity2AndroidProxy.Instance.setPlayRecord(playProgress, playQuality);
    }

    public static void ReportTotalPlayTime(int videoId, int playTotalTime)
    {
        PlatformInterfaceManager.Instance.Protocol.videoPlayDuration(videoId, playTotalTime);
    }
    public static void ReportVideoQualityPlay(string quality)
    {
        // Only these three quality names are reported; any other quality is ignored.
        if (quality == "超清" || quality == "蓝光" || quality == "4K")
        {
            PlatformInterfaceManager.Instance.Protocol.videoQualityPlay(quality);
        }
    }
    public static void ReportVideoCommendPlayClick(int videoId, int parentId, string source)
    {
        PlatformInterfaceManager.Instance.Protocol.reportVideoCommendPlayClick(videoId, parentId, source);
    }
    public static void ReportVideoCommendListShow(int videoId, int parentId, string source)
    {
        PlatformInterfaceManager.Instance.Protocol.reportVideoCommendListShow(videoId, parentId, source);
    }
    public static void ReportVideoPlay(int videoId)
    {
        PlatformInterfaceManager.Instance.Protocol.videoPlay(videoId);
    }
    /// <summary>
    /// 判断是否为本地视频地址
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public static bool IsLocalVideo(string url)
    {
        if(url == null)
        {
            return false;
        }

        if(url.StartsWith("file:") || url.StartsWith("/"))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获取场景相机
    /// </summary>
    /// <returns></returns>
    public static Camera GetMainCamera()
    {
        // Needs an active object tagged MainCamera with a Camera component; if there is none, the
        // lookup yields null and GetComponent throws.
        return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
    }

    /// <summary>
    /// 格式化显示时间
    /// </summary>
    /// <param name="progress"></param>
    /// <param name="duration"></param>
    /// <returns></returns>
    public static string FormatMediaTime(long progress, long duration)
    {
        long progress_minute = 0;
        long progress_second = 0;
        long duration_minute = 0;
        long duration_second = 0;

        // Within the last second, or past the end, progress snaps to the duration: 125400 of
        // 126000 ms shows "02:06 / 02:06" instead of "02:05 / 02:06".
        if(duration - progress < 1000)
        {
            progress = duration;
        }

        // Minutes are not wrapped into hours: 3725000 ms is 62 minutes 5 seconds and shows
        // "62:05".
        long totalSeconds = progress / 1000;
        progress_second = totalSeconds % 60;
        progress_minute = totalSeconds / 60;

        totalSeconds = duration / 1000;
        duration_second = totalSeconds % 60;
        duration_minute = totalSeconds / 60;

        return string.Format("{0:D2}:{1:D2} / {2:D2}:{3:D2}", progress_minute, progress_second, duration_minute, duration_second);
    }

    /// <summary>
    /// Same formatting, without the near-end snap.
    /// </summary>
    public static string FormatMediaTime(long progress)
    {
        long progress_minute = 0;
        long progress_second = 0;

        long totalSeconds = progress / 1000;
        progress_second = totalSeconds % 60;
        progress_minute = totalSeconds / 60;

        return string.Format("{0:D2}:{1:D2}", progress_minute, progress_second);
    }

    public static int GetVideoTypeByName(string typeName)
    {
        
        // Any name other than the four constants, including null, gives -1.
        int videoType = -1;
        if (typeName == VIDEO_VR_TYPE_NORMAL_NAME)
        {
            videoType = 0;
        }
        else if (typeName == VIDEO_VR_TYPE_360_NAME)
        {
            videoType = 1;
        }
        else if (typeName == VIDEO_VR_TYPE_3D_LEFT_RIGHT_NAME)
        {
            videoType = 2;
        }
        else if (typeName == VIDEO_VR_TYPE_3D_TOP_BOTTOM_NAME)
        {
            videoType = 3;
        }
        return videoType;
    }

    public static string GetVideoTypeNameByType(int typeNum)
    {
        // Numbers outside 0 to 3 give an empty string.
        string typeName = string.Empty;
        if (typeNum == 0)
        {
            typeName = VIDEO_VR_TYPE_NORMAL_NAME;
        }
        else if (typeNum == 1)
        {
            typeName = VIDEO_VR_TYPE_360_NAME;
        }
        else if (typeNum == 2)
        {
            typeName = VIDEO_VR_TYPE_3D_LEFT_RIGHT_NAME;
        }
        else if (typeNum == 3)
        {
            typeName = VIDEO_VR_TYPE_3D_TOP_BOTTOM_NAME;
        }
        return typeName;
    }
}
