/*
 * Holds a string and an integer, sUrl at tag 0 and iUpdateTime at tag 1, and moves them through
 * the Jce stream; VideoDetail nests this type under its tag 2.
 */
using System.Text;
using Wup.Jce;

namespace caltetra
{
    public sealed class VideoSource : JceStruct
    {
        private string _sUrl = string.Empty;

        private int _iUpdateTime = 0;

        public VideoSource() { }
        public string sUrl
        {
            get
            {
                return this._sUrl;
            }
            set
            {
                this._sUrl = value;
            }
        }

        public int iUpdateTime
        {
            get
            {
                return this._iUpdateTime;
            }
            set
            {
                this._iUpdateTime = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sUrl, 0);

            _os.Write(this.iUpdateTime, 1);
        }

        /// <summary>
        /// Both reads are optional, so a missing tag keeps the current value, an empty string or 0
        /// on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sUrl = _is.Read(this.sUrl, 0, false);

            this.iUpdateTime = _is.Read(this.iUpdateTime, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.sUrl, "sUrl");

            _ds.Display(this.iUpdateTime, "iUpdateTime");
        }

    }
}
