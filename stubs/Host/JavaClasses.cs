// Stand-in of the Android host app's other Java classes: UnityPlayer and its activity, the beacon and media utilities, the third-party controller manager.
using System.Collections.Generic;
using UnityEngine;

namespace Host
{
    /// <summary>com.unity3d.player.UnityPlayer: the static field currentActivity.</summary>
    public sealed class UnityPlayer
    {
        /// <summary>
        /// Each UnityPlayer here has its own field, set to a new Activity. In Unity's UnityPlayer,
        /// currentActivity is a static field that holds the activity already running.
        /// </summary>
        public readonly Activity currentActivity = new Activity();
    }

    /// <summary>The host's activity: glass type, the scene-created call and the input callbacks (HostApp.PressKey).</summary>
    public sealed class Activity
    {
        /// <summary>0: Generic glasses.</summary>
        public int mGlassType = 0;
        internal readonly List<AndroidJavaProxy> inputCallbacks = new List<AndroidJavaProxy>();

        /// <summary>Returns HostApp.Orientation; the first call after an entrance of the video or picture player sends what the host opened.</summary>
        public int onSceneCreate()
        {
            HostApp.Record(HostApp.Requests, nameof(onSceneCreate));
            HostApp.SendOpened();
            return HostApp.Orientation;
        }

        public void setZionInputCallBack(AndroidJavaProxy callback)
        {
            HostApp.Record(HostApp.Requests, nameof(setZionInputCallBack));
            lock (inputCallbacks) inputCallbacks.Add(callback);
        }
    }

    /// <summary>Unity2AndroidConstant.ANDROID_BEACON_UTILS: each call is kept in HostApp.Beacons.</summary>
    public sealed class BeaconActionUtil
    {
        public void videoTopicExposure(int topicId) { R(nameof(videoTopicExposure), topicId); }
        public void videoTopicClick(int topicId) { R(nameof(videoTopicClick), topicId); }
        public void videoTopicDetailExposure(int topicId) { R(nameof(videoTopicDetailExposure), topicId); }
        public void videoCategoryClick(int cateId) { R(nameof(videoCategoryClick), cateId); }
        public void videoExposure(int videoId) { R(nameof(videoExposure), videoId); }
        public void videoExposure(int videoId, int topicId) { R(nameof(videoExposure), videoId, topicId); }
        public void videoClick(int videoId) { R(nameof(videoClick), videoId); }
        public void videoDetailExposure(int videoId) { R(nameof(videoDetailExposure), videoId); }
        public void videoDetailPlayButton(int videoId) { R(nameof(videoDetailPlayButton), videoId); }
        public void videoDetailPlayButton(int videoId, int topicId) { R(nameof(videoDetailPlayButton), videoId, topicId); }
        public void videoPlayButton(int videoId) { R(nameof(videoPlayButton), videoId); }
        public void videoPlayButton(int videoId, int topicId) { R(nameof(videoPlayButton), videoId, topicId); }
        public void videoPlayButton(int videoId, string type) { R(nameof(videoPlayButton), videoId, type); }
        public void videoPlayDuration(int videoId, int platform, int duration) { R(nameof(videoPlayDuration), videoId, platform, duration); }
        public void videoQualityPlay(string quality) { R(nameof(videoQualityPlay), quality); }
        public void videoPlayClick(int videoId, int parentId, string source) { R(nameof(videoPlayClick), videoId, parentId, source); }
        public void videoRecommendClick(int videoId, int parentId, string source) { R(nameof(videoRecommendClick), videoId, parentId, source); }
        public void videoPlay(int videoId) { R(nameof(videoPlay), videoId); }
        public void videoDownloadedPlay(int videoId) { R(nameof(videoDownloadedPlay), videoId); }
        public void sceneryCategoryExposure() { R(nameof(sceneryCategoryExposure)); }
        public void sceneryCategoryClick() { R(nameof(sceneryCategoryClick)); }
        public void sceneryExposure(int sceneryId) { R(nameof(sceneryExposure), sceneryId); }
        public void sceneryClick(int sceneryId) { R(nameof(sceneryClick), sceneryId); }
        public void sceneryDetailExposure(int sceneryId) { R(nameof(sceneryDetailExposure), sceneryId); }
        public void panoramaDirectPlayButton(int sceneryId) { R(nameof(panoramaDirectPlayButton), sceneryId); }
        public void panoramaDetailPlayButton(int sceneryId) { R(nameof(panoramaDetailPlayButton), sceneryId); }
        public void panoramaPlay(int platform) { R(nameof(panoramaPlay), platform); }
        public void panoramaPicturePlay(int pictureId) { R(nameof(panoramaPicturePlay), pictureId); }

        static void R(string name, params object[] args) { HostApp.Record(HostApp.Beacons, name, args); }
    }

    /// <summary>Unity2AndroidConstant.ANDROID_MEDIA_UTILS: the current media item as JSON ("" when none).</summary>
    public sealed class VideoMediaUtil
    {
        public string getVideoMediaItem()
        {
            HostApp.Record(HostApp.Requests, nameof(getVideoMediaItem));
            return HostApp.MediaItem ?? "";
        }
    }

    /// <summary>com.tencent.qbvr.porting.input.ZionThirdPartyControllerManager: one callback per tracked controller, raw data from HostApp.ControllerData.</summary>
    public sealed class ZionThirdPartyControllerManager
    {
        internal readonly List<AndroidJavaProxy> callbacks = new List<AndroidJavaProxy>();

        public void addCallback(AndroidJavaProxy callback) { lock (callbacks) callbacks.Add(callback); }

        public float[] getRawData() { lock (HostApp.ControllerData) return (float[])HostApp.ControllerData.Clone(); }
    }
}
