/*
 * Holds one topic entry of eight values and moves it through the Jce stream format. WriteTo emits
 * each value under a fixed numeric tag from 0 to 7, ReadFrom reads the same tags back into the
 * properties, and Display prints them by name as text. The methods share only the backing fields
 * behind the properties. The tag list in WriteTo and ReadFrom must therefore stay identical for a
 * value to survive a write and a read. No tag is required on read, so a partial stream leaves the
 * remaining fields at their initial values.
 */
using System.Text;
using Wup.Jce;

namespace caltetra
{
    public sealed class VRVideoTopicInfo : JceStruct
    {
        private int _iId = 0;

        private string _sName = string.Empty;

        private string _sPosterUrl = string.Empty;

        private string _sIntroduce = string.Empty;

        private int _iNum = 0;

        private int _iPlayed = 0;

        private string _sPosterSmUrl = string.Empty;

        /// <summary>
        /// Starts true, unlike the other defaults, so a stream without tag 7 leaves the flag set
        /// rather than cleared.
        /// </summary>
        private bool _bTextShow = true;
        public VRVideoTopicInfo() { }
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
        /// Tags are part of the wire contract: renumbering or reusing one makes data written
        /// earlier land in a different property. Here bTextShow sits at tag 7, while the otherwise
        /// similar VideoTopicInfo puts ePosterShow at 7 and bTextShow at 8, so the two layouts
        /// disagree from tag 7 on.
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

            _os.Write(this.bTextShow, 7);
        }

        /// <summary>
        /// Each Read gets the property's current value as its fallback and false as the required
        /// flag, so an absent tag keeps what the object already held; on a fresh instance that is
        /// 0, an empty string or true.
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

            this.bTextShow = _is.Read(this.bTextShow, 7, false);
        }

        /// <summary>
        /// Prints the eight values in tag order, each labelled with its property name, at the
        /// indentation given by _level through JceDisplayer; it does not touch any stream.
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

            _ds.Display(this.bTextShow, "bTextShow");
        }

    }
}
