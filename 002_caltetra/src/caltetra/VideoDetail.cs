/*
 * Models the full detail record of one video: twenty-five values, including a nested VideoSource,
 * a nested VideoBrandInfo and lists of LabelInfo, EpisodeInfo and int, all moved through the Jce
 * stream by tag. WriteTo and ReadFrom walk the same tag sequence, 0 to 7 and then 9 to 25. No
 * property uses tag 8, so the numbers are not positions and must not be renumbered to close the
 * gap. Nested structs and lists are handed to the stream as whole values, and Display mirrors the
 * same order as labelled text.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace caltetra
{
    public sealed class VideoDetail : JceStruct
    {
        private int _iId = 0;

        private string _sName = string.Empty;

        private string _sPreviewPicUrl = string.Empty;

        private int _iPlayed = 0;

        private int _iDuration = 0;

        private string _sBrief = string.Empty;

        private string _sIntroduce = string.Empty;

        private int _iLike = 0;

        private string _sPostId = string.Empty;

        /// <summary>
        /// _bBrandNone starts true, so a stream that omits tag 13 leaves it true rather than false.
        /// </summary>
        private bool _bBrandNone = true;

        private int _eVideoType = 0;

        private string _sEpisodes = string.Empty;

        private int _eAccessAuthType = 0;

        private int _iVer = 0;

        /// <summary>
        /// _iVideoVRType starts at 1, the only numeric field here with a non-zero default; a stream
        /// missing tag 20 keeps 1.
        /// </summary>
        private int _iVideoVRType = 1;

        private int _iRating = 0;

        private string _sActors = string.Empty;

        private string _sDirector = string.Empty;

        private string _sVID = string.Empty;

        private int _iShared = 0;

        /// <summary>
        /// Leaves the object at its field defaults: empty strings, zeros, true for bBrandNone, 1
        /// for iVideoVRType and null for the auto-properties.
        /// </summary>
        public VideoDetail() { }
        public int iId
        {
            get
            {
                return this._iId;
            }
            set
            {
                this._iId = value;
            }
        }

        public string sName
        {
            get
            {
                return this._sName;
            }
            set
            {
                this._sName = value;
            }
        }

        /// <summary>
        /// Auto-property with no initializer, so it is null until assigned or read from tag 2; the
        /// same holds for stBrandInfo and the three list properties.
        /// </summary>
        public VideoSource stVideoSource
        {
            get;
            set;
        }

        /// <summary>
        /// 竖版海报图URL
        /// </summary>
        public string sPreviewPicUrl
        {
            get
            {
                return this._sPreviewPicUrl;
            }
            set
            {
                this._sPreviewPicUrl = value;
            }
        }

        /// <summary>
        /// 总播放次数
        /// </summary>
        public int iPlayed
        {
            get
            {
                return this._iPlayed;
            }
            set
            {
                this._iPlayed = value;
            }
        }

        /// <summary>
        /// 整部视频时长
        /// </summary>
        public int iDuration
        {
            get
            {
                return this._iDuration;
            }
            set
            {
                this._iDuration = value;
            }
        }

        /// <summary>
        /// 副标题
        /// </summary>
        public string sBrief
        {
            get
            {
                return this._sBrief;
            }
            set
            {
                this._sBrief = value;
            }
        }

        /// <summary>
        /// 简介
        /// </summary>
        public string sIntroduce
        {
            get
            {
                return this._sIntroduce;
            }
            set
            {
                this._sIntroduce = value;
            }
        }

        public VideoBrandInfo stBrandInfo
        {
            get;
            set;
        }

        public int iLike
        {
            get
            {
                return this._iLike;
            }
            set
            {
                this._iLike = value;
            }
        }

        /// <summary>
        /// 上面展示的Tag, 下面选集之前的tag
        /// </summary>
        public List<LabelInfo> vLabel
        {
            get;
            set;
        }

        /// <summary>
        /// 点赞和评论时上报的id
        /// </summary>
        public string sPostId
        {
            get
            {
                return this._sPostId;
            }
            set
            {
                this._sPostId = value;
            }
        }

        /// <summary>
        /// 是否没有系列
        /// </summary>
        public bool bBrandNone
        {
            get
            {
                return this._bBrandNone;
            }
            set
            {
                this._bBrandNone = value;
            }
        }

        /// <summary>
        /// 是否是系列的类型，单集还是多集
        /// </summary>
        public int eVideoType
        {
            get
            {
                return this._eVideoType;
            }
            set
            {
                this._eVideoType = value;
            }
        }

        /// <summary>
        /// Travels at tag 15, next to sEpisodes at tag 16. The two are stored independently, and
        /// nothing here keeps the string in step with the list's count.
        /// </summary>
        public List<EpisodeInfo> vEpisodes
        {
            get;
            set;
        }

        /// <summary>
        /// DisplayInfo下展示的选集集数
        /// </summary>
        public string sEpisodes
        {
            get
            {
                return this._sEpisodes;
            }
            set
            {
                this._sEpisodes = value;
            }
        }

        /// <summary>
        /// 是否是VIP or 试看
        /// </summary>
        public int eAccessAuthType
        {
            get
            {
                return this._eAccessAuthType;
            }
            set
            {
                this._eAccessAuthType = value;
            }
        }

        /// <summary>
        /// 可播放的视频质量类型
        /// </summary>
        public List<int> vVideoQuality
        {
            get;
            set;
        }

        public int iVer
        {
            get
            {
                return this._iVer;
            }
            set
            {
                this._iVer = value;
            }
        }

        /// <summary>
        /// 1:360度视频 0：非VR视频
        /// </summary>
        public int iVideoVRType
        {
            get
            {
                return this._iVideoVRType;
            }
            set
            {
                this._iVideoVRType = value;
            }
        }

        public int iRating
        {
            get
            {
                return this._iRating;
            }
            set
            {
                this._iRating = value;
            }
        }

        /// <summary>
        /// 演员
        /// </summary>
        public string sActors
        {
            get
            {
                return this._sActors;
            }
            set
            {
                this._sActors = value;
            }
        }

        /// <summary>
        /// 导演
        /// </summary>
        public string sDirector
        {
            get
            {
                return this._sDirector;
            }
            set
            {
                this._sDirector = value;
            }
        }

        /// <summary>
        /// 标记单个视频唯一ID
        /// </summary>
        public string sVID
        {
            get
            {
                return this._sVID;
            }
            set
            {
                this._sVID = value;
            }
        }

        /// <summary>
        /// 分享次数
        /// </summary>
        public int iShared
        {
            get
            {
                return this._iShared;
            }
            set
            {
                this._iShared = value;
            }
        }

        /// <summary>
        /// Writes in ascending tag order and skips 8. New properties belong on fresh tag numbers
        /// above 25, so that readers built from the current tag list still find every existing
        /// value where they expect it.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iId, 0);

            _os.Write(this.sName, 1);

            _os.Write(this.stVideoSource, 2);

            _os.Write(this.sPreviewPicUrl, 3);

            _os.Write(this.iPlayed, 4);

            _os.Write(this.iDuration, 5);

            _os.Write(this.sBrief, 6);

            _os.Write(this.sIntroduce, 7);

            // Tag 9 follows tag 7 directly; stBrandInfo is a VideoBrandInfo, so its eight inner
            // values travel nested inside this one tag.
            _os.Write(this.stBrandInfo, 9);

            _os.Write(this.iLike, 10);

            _os.Write(this.vLabel, 11);

            // sPostId is initialized to an empty string, so an empty string goes out at tag 12
            // when it was never set.
            _os.Write(this.sPostId, 12);

            _os.Write(this.bBrandNone, 13);

            _os.Write(this.eVideoType, 14);

            _os.Write(this.vEpisodes, 15);

            _os.Write(this.sEpisodes, 16);

            _os.Write(this.eAccessAuthType, 17);

            _os.Write(this.vVideoQuality, 18);

            _os.Write(this.iVer, 19);

            _os.Write(this.iVideoVRType, 20);

            _os.Write(this.iRating, 21);

            _os.Write(this.sActors, 22);

            _os.Write(this.sDirector, 23);

            _os.Write(this.sVID, 24);

            _os.Write(this.iShared, 25);
        }

        /// <summary>
        /// Every read is optional and receives the current property value as its fallback. Reading
        /// into a reused instance therefore keeps old values for any tag the new stream lacks; use
        /// a fresh instance when stale data matters.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iId = _is.Read(this.iId, 0, false);

            this.sName = _is.Read(this.sName, 1, false);

            // The generic Read for a nested struct takes the existing object in the same fallback
            // slot, and the returned object is cast to VideoSource. stBrandInfo at tag 9 and the
            // lists at 11, 15 and 18 follow the same pattern.
            this.stVideoSource = (caltetra.VideoSource)_is.Read<caltetra.VideoSource>(this.stVideoSource, 2, false);

            this.sPreviewPicUrl = _is.Read(this.sPreviewPicUrl, 3, false);

            this.iPlayed = _is.Read(this.iPlayed, 4, false);

            this.iDuration = _is.Read(this.iDuration, 5, false);

            this.sBrief = _is.Read(this.sBrief, 6, false);

            this.sIntroduce = _is.Read(this.sIntroduce, 7, false);

            this.stBrandInfo = (caltetra.VideoBrandInfo)_is.Read<caltetra.VideoBrandInfo>(this.stBrandInfo, 9, false);

            this.iLike = _is.Read(this.iLike, 10, false);

            this.vLabel = (List<caltetra.LabelInfo>)_is.Read<List<caltetra.LabelInfo>>(this.vLabel, 11, false);

            this.sPostId = _is.Read(this.sPostId, 12, false);

            this.bBrandNone = _is.Read(this.bBrandNone, 13, false);

            this.eVideoType = _is.Read(this.eVideoType, 14, false);

            this.vEpisodes = (List<caltetra.EpisodeInfo>)_is.Read<List<caltetra.EpisodeInfo>>(this.vEpisodes, 15, false);

            this.sEpisodes = _is.Read(this.sEpisodes, 16, false);

            this.eAccessAuthType = _is.Read(this.eAccessAuthType, 17, false);

            // vVideoQuality is a list of plain ints, read with the same generic call and cast as
            // the struct lists.
            this.vVideoQuality = (List<int>)_is.Read<List<int>>(this.vVideoQuality, 18, false);

            this.iVer = _is.Read(this.iVer, 19, false);

            // If tag 20 is absent the property keeps its current value, which is 1 on a fresh
            // instance.
            this.iVideoVRType = _is.Read(this.iVideoVRType, 20, false);

            this.iRating = _is.Read(this.iRating, 21, false);

            this.sActors = _is.Read(this.sActors, 22, false);

            this.sDirector = _is.Read(this.sDirector, 23, false);

            this.sVID = _is.Read(this.sVID, 24, false);

            this.iShared = _is.Read(this.iShared, 25, false);
        }

        /// <summary>
        /// Writes all twenty-five values in the same tag order under their property names, passing
        /// nested structs and lists to JceDisplayer whole; it reads nothing back.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.iId, "iId");

            _ds.Display(this.sName, "sName");

            _ds.Display(this.stVideoSource, "stVideoSource");

            _ds.Display(this.sPreviewPicUrl, "sPreviewPicUrl");

            _ds.Display(this.iPlayed, "iPlayed");

            _ds.Display(this.iDuration, "iDuration");

            _ds.Display(this.sBrief, "sBrief");

            _ds.Display(this.sIntroduce, "sIntroduce");

            _ds.Display(this.stBrandInfo, "stBrandInfo");

            _ds.Display(this.iLike, "iLike");

            _ds.Display(this.vLabel, "vLabel");

            _ds.Display(this.sPostId, "sPostId");

            _ds.Display(this.bBrandNone, "bBrandNone");

            _ds.Display(this.eVideoType, "eVideoType");

            _ds.Display(this.vEpisodes, "vEpisodes");

            _ds.Display(this.sEpisodes, "sEpisodes");

            _ds.Display(this.eAccessAuthType, "eAccessAuthType");

            _ds.Display(this.vVideoQuality, "vVideoQuality");

            _ds.Display(this.iVer, "iVer");

            _ds.Display(this.iVideoVRType, "iVideoVRType");

            _ds.Display(this.iRating, "iRating");

            _ds.Display(this.sActors, "sActors");

            _ds.Display(this.sDirector, "sDirector");

            _ds.Display(this.sVID, "sVID");

            _ds.Display(this.iShared, "iShared");
        }

    }
}
