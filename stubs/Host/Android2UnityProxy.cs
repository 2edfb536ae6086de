// Stand-in of the Android host app's request singleton com.tencent.qvrplay.unity.Android2UnityProxy: answers Unity2AndroidProxy's requests from the content.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using caltetra;
using Newtonsoft.Json;
using UnityEngine;
using Wup;

namespace Host
{
    /// <summary>
    /// Registered as the Java class; getInstance gives this same object. Each request is recorded in
    /// HostApp.Requests; replies go to the registered listener on the host's thread (HostApp.Reply).
    /// </summary>
    public sealed class Android2UnityProxy
    {
        const int OK = 0, NO_DATA = -1;
        readonly Dictionary<string, int> cursors = new Dictionary<string, int>();

        static Content C { get { return HostApp.Content; } }

        internal void Reset() { lock (cursors) cursors.Clear(); }

        public Android2UnityProxy getInstance() { return this; }

        public void setAndroid2UnityCallbace(AndroidJavaProxy listener) { Rec(nameof(setAndroid2UnityCallbace)); HostApp.Listener = listener; }

        public void getEntranceUnityPara()
        {
            Rec(nameof(getEntranceUnityPara));
            HostApp.Reply("onGetEntranceUnityPara", HostApp.SceneType < 0 ? null
                : JsonConvert.SerializeObject(new EntranceUnityParaInfo(HostApp.SceneType, HostApp.PrefabsType, HostApp.ValueId)));
            HostApp.OpenPending = HostApp.SceneType == 1 || HostApp.SceneType == 2;
        }

        public void getVRNavigationData()
        {
            Rec(nameof(getVRNavigationData));
            HostApp.Reply("onVRNavigationDataLoaded", C.categories.Count > 0 ? OK : NO_DATA, Content.Hex(C.categories.Select(Content.ToJce).ToList()));
        }

        public void getVRRecommentVideoData()
        {
            Rec(nameof(getVRRecommentVideoData));
            List<VRVideoRecommendItem> items = new List<VRVideoRecommendItem>();
            foreach (Content.Recommend r in C.recommend)
            {
                Content.Video v = C.FindVideo(r.video);
                Content.Topic t = C.FindTopic(r.topic);
                if (v != null) items.Add(Content.Item((int)VRVideoRecommendItemType.VR_VIDEO_RECITEM_TYPE_VIDEO, Content.ToJce(v)));
                else if (t != null) items.Add(Content.Item((int)VRVideoRecommendItemType.VR_VIDEO_RECITEM_TYPE_VIDEO_TOPIC, Content.ToJce(t)));
            }
            HostApp.Reply("onVRRecommendDataLoaded", items.Count > 0 ? OK : NO_DATA, Content.Hex(items));
        }

        /// <summary>All topics in one answer (the request has no page size).</summary>
        public void getVRTopicData(int id)
        {
            Rec(nameof(getVRTopicData), id);
            List<VRVideoTopicInfo> topics = C.topics.Select(Content.ToJce).ToList();
            HostApp.Reply("onVRTopicDataLoaded", topics.Count > 0 ? OK : NO_DATA, false, true, topics.Count, Content.Hex(topics));
        }

        public void getVRTopicInfoData(int topicId)
        {
            Rec(nameof(getVRTopicInfoData), topicId);
            Content.Topic t = C.FindTopic(topicId);
            HostApp.Reply("onVRTopicInfoDataLoaded", t != null ? OK : NO_DATA, t != null ? Content.Hex(Content.ToJce(t)) : "");
        }

        public void getVRVideoByTopicData(int topicId, int pageSize, bool isFirst)
        {
            Rec(nameof(getVRVideoByTopicData), topicId, pageSize, isFirst);
            Content.Topic t = C.FindTopic(topicId);
            List<VRVideo> all = t == null ? new List<VRVideo>() : t.videos.Select(C.FindVideo).Where(v => v != null).Select(Content.ToJce).ToList();
            List<VRVideo> page = Page("topic" + topicId, all, isFirst, pageSize, out bool first, out bool hasNext);
            HostApp.Reply("onVRVideoByTopicDataLoaded", t != null ? OK : NO_DATA, hasNext, first, all.Count, Content.Hex(page));
        }

        public void getVRClassificationData(int categoryId, bool isFirst, int pageSize)
        {
            Rec(nameof(getVRClassificationData), categoryId, isFirst, pageSize);
            List<VRVideo> all = C.videos.Where(v => v.cat == categoryId).Select(Content.ToJce).ToList();
            List<VRVideo> page = Page("cat" + categoryId, all, isFirst, pageSize, out bool first, out bool hasNext);
            HostApp.Reply("onVRClassificationDataLoaded", all.Count > 0 ? OK : NO_DATA, categoryId, hasNext, first, all.Count, Content.Hex(page));
        }

        /// <summary>The video and its related videos: the others of its category, at most the 4 the player's row lays out.</summary>
        public void getVRVideoDetail(int videoId)
        {
            Rec(nameof(getVRVideoDetail), videoId);
            Content.Video v = C.FindVideo(videoId);
            List<VRVideo> related = v == null ? new List<VRVideo>() : C.videos.Where(o => o.cat == v.cat && o.id != v.id).Take(4).Select(Content.ToJce).ToList();
            HostApp.Reply("onVRVideoDetailDataLoaded", v != null ? OK : NO_DATA, v != null ? Content.Hex(Content.ToJce(v)) : "", Content.Hex(related));
        }

        /// <summary>The scenery spots: category -1 (all) or a scenery category's id.</summary>
        public void getVRPanoramaTypeData(int categoryId, bool isFirst, int pageSize)
        {
            Rec(nameof(getVRPanoramaTypeData), categoryId, isFirst, pageSize);
            bool known = categoryId == -1 || C.categories.Any(c => c.id == categoryId && c.type == 5);
            List<ScenerySpotInfo> all = known ? C.spots.Select(Content.ToInfo).ToList() : new List<ScenerySpotInfo>();
            List<ScenerySpotInfo> page = Page("spots" + categoryId, all, isFirst, pageSize, out bool first, out bool hasNext);
            HostApp.Reply("onVRPanoramaTypeDataLoaded", all.Count > 0 ? OK : NO_DATA, hasNext, first, Content.Hex(page));
        }

        public void getVRPanoramaDetailData(int panoramaId)
        {
            Rec(nameof(getVRPanoramaDetailData), panoramaId);
            HostApp.SendPanoramaDetail(panoramaId);
        }

        public void getVRLocalVideoData()
        {
            Rec(nameof(getVRLocalVideoData));
            HostApp.Reply("onVRLocalVideoData", C.local.Count == 0 ? "" : JsonConvert.SerializeObject(C.local.Select(Content.ToLocalVideo).ToArray()));
        }

        public void startVedioPlayerActivity(int videoId, string videoName, string videoUrl, string previewUrl, int unused, int videoType)
        {
            Rec(nameof(startVedioPlayerActivity), videoId, videoName, videoUrl, previewUrl, unused, videoType);
        }

        public void playPreparing(string videoHex) { Rec(nameof(playPreparing), videoHex); }

        public void playOnlineVideo(string videoHex)
        {
            Rec(nameof(playOnlineVideo), videoHex);
            VRVideo video = new VRVideo();
            JceUtils.CreateResp2JceStruct(video, HexUtil.hexStr2Bytes(videoHex));
            HostApp.SendMediaItem(video.iId);
        }

        public void playOnlineVideo(int videoId, string videoName, string previewUrl, int duration, int unused)
        {
            Rec(nameof(playOnlineVideo), videoId, videoName, previewUrl, duration, unused);
            HostApp.SendMediaItem(videoId);
        }

        public void playLocalVideo(string localVideoJson)
        {
            Rec(nameof(playLocalVideo), localVideoJson);
            LocalVideo video = string.IsNullOrEmpty(localVideoJson) ? null : JsonConvert.DeserializeObject<LocalVideo>(localVideoJson);
            Content.Local known = video == null ? null : C.local.FirstOrDefault(l => l.path == video.data);
            HostApp.SendMedia(known == null ? null : Content.Media(video, known.type));
        }

        public void playSniffVideo(int videoId, string videoName, string sniffUrl, string previewUrl) { Rec(nameof(playSniffVideo), videoId, videoName, sniffUrl, previewUrl); }

        public void playWebGL(string videoHex)
        {
            Rec(nameof(playWebGL), videoHex);
            HostApp.Reply("onWebVRLoaded", OK);
        }

        public float getWebVRProgress() { Rec(nameof(getWebVRProgress)); return 1f; }

        public void onWebVRViewBack(string videoHex, int cateId) { Rec(nameof(onWebVRViewBack), videoHex, cateId); }

        /// <summary>Back-to-app status (BackToAppInfo as JSON): kept in HostApp.UnityStatus.</summary>
        public void jumpEntranceToAndroidPara(string json)
        {
            Rec(nameof(jumpEntranceToAndroidPara), json);
            lock (HostApp.Gate) HostApp.UnityStatus.Add(json);
        }

        public string getImageCachePath(string url) { Rec(nameof(getImageCachePath), url); return HostApp.WriteImage(url); }

        /// <summary>Writes a blank PNG for the url, then calls OnFileFound(path) ("" when HostApp.FailImages).</summary>
        public void getImage(string url, AndroidJavaProxy callback)
        {
            Rec(nameof(getImage), url);
            string path = HostApp.FailImages || string.IsNullOrEmpty(url) ? "" : HostApp.WriteImage(url);
            HostApp.Post(() => callback.Invoke("OnFileFound", new object[] { path }));
        }

        /// <summary>Makes a native texture for the url and calls OnGetNativeTexId(id) (-1 when HostApp.FailImages).</summary>
        public void getNativeImage(string url, AndroidJavaProxy callback)
        {
            Rec(nameof(getNativeImage), url);
            int id = HostApp.FailImages || string.IsNullOrEmpty(url) ? -1 : HostApp.NewTextureId();
            HostApp.Post(() => callback.Invoke("OnGetNativeTexId", new object[] { id }));
        }

        public void realseEGLTexRendererEnv() { Rec(nameof(realseEGLTexRendererEnv)); }

        public void reportUserEvent(int eventType, int resId)
        {
            Rec(nameof(reportUserEvent), eventType, resId);
            lock (HostApp.Gate) HostApp.UserEvents.Add(new[] { eventType, resId });
        }

        /// <summary>Answers (id, liked, likes given since the content's count).</summary>
        public void getVideoLike(int videoId, int timestamp)
        {
            Rec(nameof(getVideoLike), videoId, timestamp);
            int likes = HostApp.LikesOf(videoId);
            HostApp.Reply("onVideoLikeLoaded", videoId, likes > 0, likes);
        }

        public void sendVideoLike(int videoId)
        {
            Rec(nameof(sendVideoLike), videoId);
            bool known = C.FindVideo(videoId) != null || C.FindSpot(videoId) != null;
            if (known) lock (HostApp.Gate) HostApp.Likes[videoId] = HostApp.LikesOf(videoId) + 1;
            HostApp.Reply("onVideoLikeCommitted", known ? OK : NO_DATA, videoId);
        }

        public int getAPN() { Rec(nameof(getAPN)); return HostApp.Apn; }

        public void setPlayQuality(int quality) { Rec(nameof(setPlayQuality), quality); HostApp.PlayQuality = quality; }

        public int getPlayQuality() { Rec(nameof(getPlayQuality)); return HostApp.PlayQuality; }

        /// <summary>Kept in HostApp.PlayRecords as {video id of the current media item, progress, quality}.</summary>
        public void setPlayRecord(int playProgress, int playQuality)
        {
            Rec(nameof(setPlayRecord), playProgress, playQuality);
            lock (HostApp.Gate) HostApp.PlayRecords.Add(new[] { HostApp.CurrentVideoId, playProgress, playQuality });
        }

        /// <summary>The next page of a list, as a paging server keeps a cursor per list (isFirst restarts it).</summary>
        List<T> Page<T>(string key, List<T> all, bool isFirst, int pageSize, out bool first, out bool hasNext)
        {
            lock (cursors)
            {
                int start;
                if (isFirst || !cursors.TryGetValue(key, out start)) start = 0;
                start = Math.Min(start, all.Count);
                int count = pageSize > 0 ? Math.Min(pageSize, all.Count - start) : all.Count - start;
                cursors[key] = start + count;
                first = start == 0;
                hasNext = start + count < all.Count;
                return all.GetRange(start, count);
            }
        }

        static void Rec(string name, params object[] args) { HostApp.Record(HostApp.Requests, name, args); }
    }
}
