// Stand-in of the content server behind the Android host app: content.json and the JCE / JSON payloads built from it.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using caltetra;
using Newtonsoft.Json;
using Wup;
using Wup.Jce;

namespace Host
{
    /// <summary>The content the host serves (stubs/Host/content.json). Tests may edit it; Reset reloads it.</summary>
    public sealed class Content
    {
        public sealed class Category { public int id, type; public string name; }

        /// <summary>type: play type (0 2D, 1 360, 2 3D left-right, 3 3D top-bottom); kind: eVideoType (4 movie); dur in seconds.</summary>
        public sealed class Video
        {
            public int id, cat, type, kind, dur, rating, like, played;
            public string name, intro, director, actors;
            public Dictionary<string, string> sources = new Dictionary<string, string>();
        }

        public sealed class Recommend { public int video, topic; }
        public sealed class Topic { public int id, played; public string name, intro; public List<int> videos = new List<int>(); }
        public sealed class Spot { public int id, like, viewed; public string name, brief, intro, audio; public List<string> pictures = new List<string>(); }
        /// <summary>dur in milliseconds.</summary>
        public sealed class Local { public int id, type, width, height; public long dur, size, modified; public string title, path; }

        public List<Category> categories = new List<Category>();
        public List<Video> videos = new List<Video>();
        public List<Recommend> recommend = new List<Recommend>();
        public List<Topic> topics = new List<Topic>();
        public List<Spot> spots = new List<Spot>();
        public List<Local> local = new List<Local>();

        public static Content Load()
        {
            string[] places = { System.AppContext.BaseDirectory, Path.GetDirectoryName(typeof(Content).Assembly.Location) ?? "" };
            string file = places.Select(p => Path.Combine(p, "content.json")).FirstOrDefault(File.Exists);
            if (file == null) throw new FileNotFoundException("stubs/Host/content.json is not next to the program");
            return JsonConvert.DeserializeObject<Content>(File.ReadAllText(file));
        }

        public Video FindVideo(int id) { return videos.FirstOrDefault(v => v.id == id); }
        public Topic FindTopic(int id) { return topics.FirstOrDefault(t => t.id == id); }
        public Spot FindSpot(int id) { return spots.FirstOrDefault(s => s.id == id); }

        public static VRVideo ToJce(Video v)
        {
            return new VRVideo
            {
                iId = v.id, sName = v.name, sPreviewPicUrl = "video_" + v.id + ".jpg", sPreviewPicSmUrl = "video_" + v.id + "_small.jpg",
                iDuration = v.dur, eVideoType = v.kind, iRating = v.rating, sActors = v.actors ?? "", sDirector = v.director ?? "",
                sIntroduce = v.intro ?? "", iLike = v.like, iVer = 1, iPlayed = v.played
            };
        }

        public static VRVideoTopicInfo ToJce(Topic t)
        {
            return new VRVideoTopicInfo
            {
                iId = t.id, sName = t.name, sPosterUrl = "topic_" + t.id + ".jpg", sPosterSmUrl = "topic_" + t.id + "_small.jpg",
                sIntroduce = t.intro ?? "", iNum = t.videos.Count, iPlayed = t.played, bTextShow = true
            };
        }

        public static VRCategoryInfo ToJce(Category c) { return new VRCategoryInfo { iId = c.id, sName = c.name, eType = c.type }; }

        public static ScenerySpotInfo ToInfo(Spot s)
        {
            return new ScenerySpotInfo { iId = s.id, sName = s.name, sPreviewPicUrl = "spot_" + s.id + ".jpg", iLike = s.like, iViewed = s.viewed, iPicNum = s.pictures.Count, sBrief = s.brief ?? "", iVer = 1 };
        }

        public static ScenerySpotDetail ToDetail(Spot s, string audioFolder)
        {
            return new ScenerySpotDetail
            {
                iId = s.id, sName = s.name, sPreviewPicUrl = "spot_" + s.id + ".jpg", sIntroduce = s.intro ?? "", iLike = s.like, iViewed = s.viewed,
                sAudioUrl = s.audio == null ? "" : "file://" + Path.Combine(audioFolder, s.audio), sPostId = "", iPicNum = s.pictures.Count, sBrief = s.brief ?? "", iVer = 1,
                vPictures = s.pictures.Select((name, i) => new SSPicture
                {
                    iId = s.id * 100 + i + 1, sName = name, sPicUrl = "spot_" + s.id + "_" + (i + 1) + ".jpg",
                    sPreviewPicSmUrl = "spot_" + s.id + "_" + (i + 1) + "_small.jpg", sPreviewPicUrl = "spot_" + s.id + "_" + (i + 1) + "_preview.jpg"
                }).ToList()
            };
        }

        public static VRVideoRecommendItem Item(int type, JceStruct body)
        {
            return new VRVideoRecommendItem { head = new VRVideoRecommendItemHead { eType = type }, body = JceUtils.CreateJceReq2Bytes(body).ToList() };
        }

        /// <summary>The media item of an online video, at the host's saved quality level when the video has it, else its first source.</summary>
        public static VideoMediaItem Media(Video v, int qualityLevel)
        {
            VideoMediaItem item = new VideoMediaItem { mVideoId = v.id, mTitle = v.name, mReferer = "https://videos.host/", mVideoType = 0, mType = v.type, mIsLikeAndFavoriteSupported = true };
            foreach (KeyValuePair<string, string> s in v.sources) item.mSources[s.Key] = s.Value;
            string quality = v.sources.Keys.FirstOrDefault(q => item.getLevelByQuality(q) == qualityLevel) ?? v.sources.Keys.FirstOrDefault() ?? "";
            item.mQuality = quality;
            item.mCurPlayUrl = quality == "" ? "" : v.sources[quality];
            return item;
        }

        /// <summary>The media item of a local video: its path, no quality sources.</summary>
        public static VideoMediaItem Media(LocalVideo v, int playType)
        {
            return new VideoMediaItem { mVideoId = 0, mTitle = v.title, mReferer = "", mCurPlayUrl = v.data, mQuality = "", mVideoType = 1, mType = playType };
        }

        public static LocalVideo ToLocalVideo(Local l)
        {
            return new LocalVideo(l.id, l.path, Path.GetFileName(l.path), l.size, "video/mp4", l.id, 0, l.modified, l.modified, l.title, l.dur,
                "", "", l.width + "x" + l.height, "", "", 0, l.modified, l.width, l.height) { mName = l.title, mPath = l.path };
        }

        /// <summary>A struct as the host sends it: hex of its JCE bytes.</summary>
        public static string Hex(JceStruct s) { return HexUtil.bytes2HexStr(JceUtils.CreateJceReq2Bytes(s)); }

        /// <summary>A list as JceUtils.Bytes2JceList reads it: the list at tag 0 (an empty list for no data).</summary>
        public static string Hex(IList list)
        {
            JceOutputStream os = new JceOutputStream();
            os.Write(list, 0);
            return HexUtil.bytes2HexStr(os.toByteArray());
        }
    }
}
