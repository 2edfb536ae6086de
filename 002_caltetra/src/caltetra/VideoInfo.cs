/*
 * Holds a compact video entry of sixteen values, with a LabelInfo list as the only nested data,
 * and moves it through the Jce stream by tag. WriteTo and ReadFrom share the tag sequence 0, 1 and
 * then 3 to 16; tag 2 is not used here. Properties that share a name with VideoDetail use
 * different tags here: vLabel is tag 5 here but 11 there, and iPlayed is 7 here but 4 there. The
 * two types are therefore not interchangeable on the wire. Display prints the same values in the
 * same order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace caltetra
{
    public sealed class VideoInfo : JceStruct
    {
        private int _iId = 0;

        private string _sName = string.Empty;

        private string _sPreviewPicUrl = string.Empty;

        private int _iDuration = 0;

        private string _sBrief = string.Empty;

        private int _iPlayed = 0;

        private int _eVideoType = 0;

        private string _sEpisodes = string.Empty;

        private int _eAccessAuthType = 0;

        private int _iVer = 0;

        private int _iRating = 0;

        /// <summary>
        /// _ePreviewPicShow has no initializer, but as an int field it still starts at 0, the same
        /// as the explicitly zeroed fields.
        /// </summary>
        private int _ePreviewPicShow;

        private string _sPreviewPicLargeUrl = string.Empty;

        private string _sH5Url = string.Empty;

        private int _iLike = 0;

        public VideoInfo() { }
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
        /// vLabel is an auto-property and stays null until assigned or read from tag 5.
        /// </summary>
        public List<LabelInfo> vLabel
        {
            get;
            set;
        }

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
        /// 视频类型, 多集 还是单集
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
        /// 已更新集数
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
        /// 是否是VIP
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
        /// 更新时间 10分钟前 9分钟前。。。1小时前 2小时前。。 1天前
        /// </summary>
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
        /// 评分 8.0 9.5
        /// </summary>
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
        /// 海报位图片文字控制信号0:show 1:hide
        /// </summary>
        public int ePreviewPicShow
        {
            get
            {
                return this._ePreviewPicShow;
            }
            set
            {
                this._ePreviewPicShow = value;
            }
        }

        public string sPreviewPicLargeUrl
        {
            get
            {
                return this._sPreviewPicLargeUrl;
            }
            set
            {
                this._sPreviewPicLargeUrl = value;
            }
        }

        public string sH5Url
        {
            get
            {
                return this._sH5Url;
            }
            set
            {
                this._sH5Url = value;
            }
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
        /// Tag numbers are fixed per property and skip 2, with sPreviewPicUrl going straight to tag
        /// 3. Adding a property at tag 2 would shift no existing value, but renumbering one would
        /// break compatibility with data already encoded.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iId, 0);

            _os.Write(this.sName, 1);

            _os.Write(this.sPreviewPicUrl, 3);

            _os.Write(this.iDuration, 4);

            // The list is handed to the stream as a whole under one tag, with its LabelInfo
            // entries encoded inside that tag.
            _os.Write(this.vLabel, 5);

            _os.Write(this.sBrief, 6);

            _os.Write(this.iPlayed, 7);

            _os.Write(this.eVideoType, 8);

            _os.Write(this.sEpisodes, 9);

            _os.Write(this.eAccessAuthType, 10);

            _os.Write(this.iVer, 11);

            _os.Write(this.iRating, 12);

            _os.Write(this.ePreviewPicShow, 13);

            _os.Write(this.sPreviewPicLargeUrl, 14);

            _os.Write(this.sH5Url, 15);

            // iLike holds the last tag, 16, so a new property would take 17 or above to keep
            // existing tags intact.
            _os.Write(this.iLike, 16);
        }

        /// <summary>
        /// All sixteen reads are optional and fall back to the current property value. A stream
        /// with none of these tags leaves the object unchanged: a fresh instance keeps zeros, empty
        /// strings and a null vLabel.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iId = _is.Read(this.iId, 0, false);

            this.sName = _is.Read(this.sName, 1, false);

            this.sPreviewPicUrl = _is.Read(this.sPreviewPicUrl, 3, false);

            this.iDuration = _is.Read(this.iDuration, 4, false);

            // Generic read with a cast back to List<LabelInfo>; the current list is passed in the
            // fallback slot, so it stays when tag 5 is absent.
            this.vLabel = (List<caltetra.LabelInfo>)_is.Read<List<caltetra.LabelInfo>>(this.vLabel, 5, false);

            this.sBrief = _is.Read(this.sBrief, 6, false);

            this.iPlayed = _is.Read(this.iPlayed, 7, false);

            this.eVideoType = _is.Read(this.eVideoType, 8, false);

            this.sEpisodes = _is.Read(this.sEpisodes, 9, false);

            this.eAccessAuthType = _is.Read(this.eAccessAuthType, 10, false);

            this.iVer = _is.Read(this.iVer, 11, false);

            // iRating is stored and read as a plain int; this type applies no scaling to it.
            this.iRating = _is.Read(this.iRating, 12, false);

            // ePreviewPicShow is read as a plain int, and nothing here limits it to the values
            // named in its summary, so any integer from the stream is kept.
            this.ePreviewPicShow = _is.Read(this.ePreviewPicShow, 13, false);

            this.sPreviewPicLargeUrl = _is.Read(this.sPreviewPicLargeUrl, 14, false);

            this.sH5Url = _is.Read(this.sH5Url, 15, false);

            this.iLike = _is.Read(this.iLike, 16, false);
        }

        /// <summary>
        /// Prints the sixteen values in tag order under their property names through JceDisplayer,
        /// indenting by _level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.iId, "iId");

            _ds.Display(this.sName, "sName");

            _ds.Display(this.sPreviewPicUrl, "sPreviewPicUrl");

            _ds.Display(this.iDuration, "iDuration");

            _ds.Display(this.vLabel, "vLabel");

            _ds.Display(this.sBrief, "sBrief");

            _ds.Display(this.iPlayed, "iPlayed");

            _ds.Display(this.eVideoType, "eVideoType");

            _ds.Display(this.sEpisodes, "sEpisodes");

            _ds.Display(this.eAccessAuthType, "eAccessAuthType");

            _ds.Display(this.iVer, "iVer");

            _ds.Display(this.iRating, "iRating");

            _ds.Display(this.ePreviewPicShow, "ePreviewPicShow");

            _ds.Display(this.sPreviewPicLargeUrl, "sPreviewPicLargeUrl");

            _ds.Display(this.sH5Url, "sH5Url");

            _ds.Display(this.iLike, "iLike");
        }

    }
}
