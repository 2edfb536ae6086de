/*
 * Describes one recommendation block: seven header and action values followed by four lists, one
 * of BannerInfo, one of VideoTopicInfo and two of VideoInfo, all moved through the Jce stream
 * under tags 0 to 10. Which lists are filled is not decided here. WriteTo hands each list to the
 * stream as it is, and ReadFrom reads each one optionally, so an absent list stays at its current
 * value, null on a fresh instance. Display prints the same eleven values.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace caltetra
{
    public sealed class VideoRecommendBlock : JceStruct
    {
        private string _sHeadTitle = string.Empty;

        private string _sHeadMore = string.Empty;

        private int _iTargetId = 0;

        private string _sTargetUrl = string.Empty;

        /// <summary>
        /// _bHeadShow starts true, so a stream without tag 6 leaves the header flag on.
        /// </summary>
        private bool _bHeadShow = true;

        public VideoRecommendBlock() { }
        /// <summary>
        /// eType and eAction are auto-properties starting at 0; nothing in this type interprets
        /// them.
        /// </summary>
        public int eType
        {
            get;
            set;
        }

        public string sHeadTitle
        {
            get
            {
                return this._sHeadTitle;
            }
            set
            {
                this._sHeadTitle = value;
            }
        }

        public string sHeadMore
        {
            get
            {
                return this._sHeadMore;
            }
            set
            {
                this._sHeadMore = value;
            }
        }

        public int eAction
        {
            get;
            set;
        }

        public int iTargetId
        {
            get
            {
                return this._iTargetId;
            }
            set
            {
                this._iTargetId = value;
            }
        }

        public string sTargetUrl
        {
            get
            {
                return this._sTargetUrl;
            }
            set
            {
                this._sTargetUrl = value;
            }
        }

        public bool bHeadShow
        {
            get
            {
                return this._bHeadShow;
            }
            set
            {
                this._bHeadShow = value;
            }
        }

        public List<BannerInfo> vBanners
        {
            get;
            set;
        }

        /// <summary>
        /// The topic list uses VideoTopicInfo, whose layout puts bTextShow at tag 8, not
        /// VRVideoTopicInfo.
        /// </summary>
        public List<VideoTopicInfo> vTopic
        {
            get;
            set;
        }

        /// <summary>
        /// vDaily and vSection share the element type VideoInfo but use separate tags, 9 and 10, so
        /// their order in WriteTo and ReadFrom must not be swapped.
        /// </summary>
        public List<VideoInfo> vDaily
        {
            get;
            set;
        }

        public List<VideoInfo> vSection
        {
            get;
            set;
        }

        /// <summary>
        /// Tags run 0 to 10 in declaration order with no gaps, with the lists last at 7 to 10.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.eType, 0);

            _os.Write(this.sHeadTitle, 1);

            _os.Write(this.sHeadMore, 2);

            _os.Write(this.eAction, 3);

            _os.Write(this.iTargetId, 4);

            _os.Write(this.sTargetUrl, 5);

            _os.Write(this.bHeadShow, 6);

            _os.Write(this.vBanners, 7);

            _os.Write(this.vTopic, 8);

            _os.Write(this.vDaily, 9);

            _os.Write(this.vSection, 10);
        }

        /// <summary>
        /// All reads are optional, with the current value as fallback; the four list reads use the
        /// generic call and cast the result back to the list type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.eType = _is.Read(this.eType, 0, false);

            this.sHeadTitle = _is.Read(this.sHeadTitle, 1, false);

            this.sHeadMore = _is.Read(this.sHeadMore, 2, false);

            this.eAction = _is.Read(this.eAction, 3, false);

            this.iTargetId = _is.Read(this.iTargetId, 4, false);

            this.sTargetUrl = _is.Read(this.sTargetUrl, 5, false);

            this.bHeadShow = _is.Read(this.bHeadShow, 6, false);

            this.vBanners = (List<caltetra.BannerInfo>)_is.Read<List<caltetra.BannerInfo>>(this.vBanners, 7, false);

            this.vTopic = (List<caltetra.VideoTopicInfo>)_is.Read<List<caltetra.VideoTopicInfo>>(this.vTopic, 8, false);

            this.vDaily = (List<caltetra.VideoInfo>)_is.Read<List<caltetra.VideoInfo>>(this.vDaily, 9, false);

            this.vSection = (List<caltetra.VideoInfo>)_is.Read<List<caltetra.VideoInfo>>(this.vSection, 10, false);
        }

        /// <summary>
        /// Prints the eleven values in tag order under their names, passing the lists to
        /// JceDisplayer whole.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.eType, "eType");

            _ds.Display(this.sHeadTitle, "sHeadTitle");

            _ds.Display(this.sHeadMore, "sHeadMore");

            _ds.Display(this.eAction, "eAction");

            _ds.Display(this.iTargetId, "iTargetId");

            _ds.Display(this.sTargetUrl, "sTargetUrl");

            _ds.Display(this.bHeadShow, "bHeadShow");

            _ds.Display(this.vBanners, "vBanners");

            _ds.Display(this.vTopic, "vTopic");

            _ds.Display(this.vDaily, "vDaily");

            _ds.Display(this.vSection, "vSection");
        }

    }
}
