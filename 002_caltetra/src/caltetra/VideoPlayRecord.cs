/*
 * Represents one playback record of eleven values, including a LabelInfo list and a nested
 * EpisodeInfo, and moves it through the Jce stream by tags 0 to 10 with no gaps. Unlike most types
 * here, ReadFrom marks tags 0 and 1 as required, so sAccount and iId must be present for a read to
 * succeed. The remaining nine tags are optional. Display prints the values in the same order.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace caltetra
{
    public sealed class VideoPlayRecord : JceStruct
    {
        private string _sAccount = string.Empty;

        private int _iId = 0;

        private string _sName = string.Empty;

        private string _sPreviewPicUrl = string.Empty;

        private int _iDuration = 0;

        private int _iPlayProgress = 0;

        private int _iQquality = 0;

        /// <summary>
        /// _lPlayTime is the only 64-bit value in this type; it is written and read through the
        /// long overloads of the stream calls, chosen by its type.
        /// </summary>
        private long _lPlayTime = 0;

        public VideoPlayRecord() { }
        public string sAccount
        {
            get
            {
                return this._sAccount;
            }
            set
            {
                this._sAccount = value;
            }
        }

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

        public List<LabelInfo> vLabel
        {
            get;
            set;
        }

        public int iPlayProgress
        {
            get
            {
                return this._iPlayProgress;
            }
            set
            {
                this._iPlayProgress = value;
            }
        }

        public int iQquality
        {
            get
            {
                return this._iQquality;
            }
            set
            {
                this._iQquality = value;
            }
        }

        public long lPlayTime
        {
            get
            {
                return this._lPlayTime;
            }
            set
            {
                this._lPlayTime = value;
            }
        }

        /// <summary>
        /// ePlayHistory and stEpisodeInfo are auto-properties: the first starts at 0, and the
        /// second is null until assigned or read from tag 10.
        /// </summary>
        public int ePlayHistory
        {
            get;
            set;
        }

        public EpisodeInfo stEpisodeInfo
        {
            get;
            set;
        }

        /// <summary>
        /// sAccount and iId go out at tags 0 and 1, which ReadFrom requires. Both have defaults, an
        /// empty string and 0, so the Write calls for them run even on a fresh instance.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sAccount, 0);

            _os.Write(this.iId, 1);

            _os.Write(this.sName, 2);

            _os.Write(this.sPreviewPicUrl, 3);

            _os.Write(this.iDuration, 4);

            _os.Write(this.vLabel, 5);

            _os.Write(this.iPlayProgress, 6);

            _os.Write(this.iQquality, 7);

            _os.Write(this.lPlayTime, 8);

            _os.Write(this.ePlayHistory, 9);

            _os.Write(this.stEpisodeInfo, 10);
        }

        /// <summary>
        /// The true flag on the first two reads makes the stream treat a missing tag 0 or 1 as an
        /// error instead of falling back to the current value; the other reads fall back as usual.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sAccount = _is.Read(this.sAccount, 0, true);

            this.iId = _is.Read(this.iId, 1, true);

            this.sName = _is.Read(this.sName, 2, false);

            this.sPreviewPicUrl = _is.Read(this.sPreviewPicUrl, 3, false);

            this.iDuration = _is.Read(this.iDuration, 4, false);

            this.vLabel = (List<caltetra.LabelInfo>)_is.Read<List<caltetra.LabelInfo>>(this.vLabel, 5, false);

            this.iPlayProgress = _is.Read(this.iPlayProgress, 6, false);

            this.iQquality = _is.Read(this.iQquality, 7, false);

            this.lPlayTime = _is.Read(this.lPlayTime, 8, false);

            this.ePlayHistory = _is.Read(this.ePlayHistory, 9, false);

            // The result is cast back to EpisodeInfo; the current stEpisodeInfo, possibly null, is
            // passed in the fallback slot.
            this.stEpisodeInfo = (caltetra.EpisodeInfo)_is.Read<caltetra.EpisodeInfo>(this.stEpisodeInfo, 10, false);
        }

        /// <summary>
        /// Labels each of the eleven values with its property name, in tag order, via JceDisplayer
        /// at level _level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.sAccount, "sAccount");

            _ds.Display(this.iId, "iId");

            _ds.Display(this.sName, "sName");

            _ds.Display(this.sPreviewPicUrl, "sPreviewPicUrl");

            _ds.Display(this.iDuration, "iDuration");

            _ds.Display(this.vLabel, "vLabel");

            _ds.Display(this.iPlayProgress, "iPlayProgress");

            _ds.Display(this.iQquality, "iQquality");

            _ds.Display(this.lPlayTime, "lPlayTime");

            _ds.Display(this.ePlayHistory, "ePlayHistory");

            _ds.Display(this.stEpisodeInfo, "stEpisodeInfo");
        }

    }
}
