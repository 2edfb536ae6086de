/*
 * Carries a brand record of eight values and converts it to and from the Jce stream. WriteTo puts
 * each property under tags 0 to 7 in declaration order, ReadFrom pulls the same tags back into the
 * properties, and Display renders them as labelled text. Seven values live in initialized backing
 * fields, while eBrandType is an auto-property that starts at 0. Nothing is required on read, so
 * missing tags leave the current values in place.
 */
using System.Text;
using Wup.Jce;

namespace caltetra
{
    public sealed class VideoBrandInfo : JceStruct
    {
        private int _iId = 0;

        private string _sName = string.Empty;

        private string _sLogoUrl = string.Empty;

        private string _sPosterUrl = string.Empty;

        private string _sIntroduce = string.Empty;

        private int _iTotal = 0;

        private int _iPlayedTotal = 0;
        public VideoBrandInfo() { }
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
        /// 封面图URL
        /// </summary>
        public string sLogoUrl
        {
            get
            {
                return this._sLogoUrl;
            }
            set
            {
                this._sLogoUrl = value;
            }
        }

        /// <summary>
        /// 竖版海报图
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

        /// <summary>
        /// 总集数
        /// </summary>
        public int iTotal
        {
            get
            {
                return this._iTotal;
            }
            set
            {
                this._iTotal = value;
            }
        }

        /// <summary>
        /// 播放量
        /// </summary>
        public int iPlayedTotal
        {
            get
            {
                return this._iPlayedTotal;
            }
            set
            {
                this._iPlayedTotal = value;
            }
        }

        /// <summary>
        /// 2D 3D 1:2d 2:3d 3:半3d
        /// </summary>
        public int eBrandType
        {
            get;
            set;
        }

        /// <summary>
        /// Tag numbers here must match ReadFrom and any other reader of this struct. VideoDetail
        /// nests this type under its own tag 9, so a change here also changes what VideoDetail
        /// carries at that tag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iId, 0);

            _os.Write(this.sName, 1);

            _os.Write(this.sLogoUrl, 2);

            _os.Write(this.sPosterUrl, 3);

            _os.Write(this.sIntroduce, 4);

            _os.Write(this.iTotal, 5);

            _os.Write(this.iPlayedTotal, 6);

            // eBrandType has no backing field or initializer, so an instance never given a value
            // writes 0 here.
            _os.Write(this.eBrandType, 7);
        }

        /// <summary>
        /// Each call passes the current value as the fallback, with required set to false. For a
        /// fresh instance, a stream holding only tags 0 and 1 sets iId and sName from the stream
        /// and leaves empty strings or 0 for the rest.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iId = _is.Read(this.iId, 0, false);

            this.sName = _is.Read(this.sName, 1, false);

            this.sLogoUrl = _is.Read(this.sLogoUrl, 2, false);

            this.sPosterUrl = _is.Read(this.sPosterUrl, 3, false);

            this.sIntroduce = _is.Read(this.sIntroduce, 4, false);

            this.iTotal = _is.Read(this.iTotal, 5, false);

            this.iPlayedTotal = _is.Read(this.iPlayedTotal, 6, false);

            this.eBrandType = _is.Read(this.eBrandType, 7, false);
        }

        /// <summary>
        /// Lists the eight values in tag order under their property names via JceDisplayer at depth
        /// _level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.iId, "iId");

            _ds.Display(this.sName, "sName");

            _ds.Display(this.sLogoUrl, "sLogoUrl");

            _ds.Display(this.sPosterUrl, "sPosterUrl");

            _ds.Display(this.sIntroduce, "sIntroduce");

            _ds.Display(this.iTotal, "iTotal");

            _ds.Display(this.iPlayedTotal, "iPlayedTotal");

            _ds.Display(this.eBrandType, "eBrandType");
        }

    }
}
