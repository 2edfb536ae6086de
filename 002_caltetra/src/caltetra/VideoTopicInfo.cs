/*
 * Holds a topic entry of nine values and moves it through the Jce stream by tags 0 to 8, with
 * Display printing the same values by name. It matches VRVideoTopicInfo for tags 0 to 6, but adds
 * ePosterShow at tag 7 and moves bTextShow to tag 8, so the two layouts disagree from tag 7 on.
 * VideoRecommendBlock carries lists of this type under its tag 8. No read here is required.
 */
using System.Text;
using Wup.Jce;

namespace caltetra
{
    public sealed class VideoTopicInfo : JceStruct
    {
        private int _iId = 0;

        private string _sName = string.Empty;

        private string _sPosterUrl = string.Empty;

        private string _sIntroduce = string.Empty;

        private int _iNum = 0;

        private int _iPlayed = 0;

        private string _sPosterSmUrl = string.Empty;

        /// <summary>
        /// _bTextShow starts true, so a stream without tag 8 keeps it true.
        /// </summary>
        private bool _bTextShow = true;

        public VideoTopicInfo() { }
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
        /// Topic封面图
        /// </summary>
        public string sPosterUrl
        {
            get
            {
                return this._sPosterUrl;
            }
            set
            {
                this._sPosterUrl = value;
            }
        }

        /// <summary>
        /// topic 简介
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

        /// <summary>
        /// 包含的视频数
        /// </summary>
        public int iNum
        {
            get
            {
                return this._iNum;
            }
            set
            {
                this._iNum = value;
            }
        }

        /// <summary>
        /// 总播放数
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
        /// 图片小图Url
        /// </summary>
        public string sPosterSmUrl
        {
            get
            {
                return this._sPosterSmUrl;
            }
            set
            {
                this._sPosterSmUrl = value;
            }
        }

        /// <summary>
        /// 海报位图片文字控制信号
        /// </summary>
        public int ePosterShow
        {
            get;
            set;
        }

        /// <summary>
        /// topic 需要屏蔽标题文字
        /// </summary>
        public bool bTextShow
        {
            get
            {
                return this._bTextShow;
            }
            set
            {
                this._bTextShow = value;
            }
        }

        /// <summary>
        /// Tags here are part of the wire contract with whatever reads this type. Moving bTextShow
        /// back to 7 or dropping ePosterShow would change which stored value each property receives
        /// from data already encoded.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iId, 0);

            _os.Write(this.sName, 1);

            _os.Write(this.sPosterUrl, 2);

            _os.Write(this.sIntroduce, 3);

            _os.Write(this.iNum, 4);

            _os.Write(this.iPlayed, 5);

            _os.Write(this.sPosterSmUrl, 6);

            // ePosterShow is an auto-property with no initializer, so an unset instance writes 0
            // at tag 7.
            _os.Write(this.ePosterShow, 7);

            _os.Write(this.bTextShow, 8);
        }

        /// <summary>
        /// Each read is optional and falls back to the current value. With a fresh instance and a
        /// stream holding only tags 0 to 6, ePosterShow stays 0 and bTextShow stays true.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iId = _is.Read(this.iId, 0, false);

            this.sName = _is.Read(this.sName, 1, false);

            this.sPosterUrl = _is.Read(this.sPosterUrl, 2, false);

            this.sIntroduce = _is.Read(this.sIntroduce, 3, false);

            this.iNum = _is.Read(this.iNum, 4, false);

            this.iPlayed = _is.Read(this.iPlayed, 5, false);

            this.sPosterSmUrl = _is.Read(this.sPosterSmUrl, 6, false);

            this.ePosterShow = _is.Read(this.ePosterShow, 7, false);

            this.bTextShow = _is.Read(this.bTextShow, 8, false);
        }

        /// <summary>
        /// Prints the nine values in tag order by property name through JceDisplayer at depth
        /// _level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.iId, "iId");

            _ds.Display(this.sName, "sName");

            _ds.Display(this.sPosterUrl, "sPosterUrl");

            _ds.Display(this.sIntroduce, "sIntroduce");

            _ds.Display(this.iNum, "iNum");

            _ds.Display(this.iPlayed, "iPlayed");

            _ds.Display(this.sPosterSmUrl, "sPosterSmUrl");

            _ds.Display(this.ePosterShow, "ePosterShow");

            _ds.Display(this.bTextShow, "bTextShow");
        }

    }
}
