/*
 * Carries two strings, sPostId at tag 0 and sText at tag 1, through the Jce stream, with Display
 * printing both by name.
 */
using System.Text;
using Wup.Jce;

namespace caltetra
{
    public sealed class WriteCommentReq : JceStruct
    {
        private string _sPostId = string.Empty;

        private string _sText = string.Empty;

        public WriteCommentReq() { }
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

        public string sText
        {
            get
            {
                return this._sText;
            }
            set
            {
                this._sText = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sPostId, 0);

            _os.Write(this.sText, 1);
        }

        /// <summary>
        /// sPostId is read with the required flag, so a stream without tag 0 is an error rather
        /// than a fallback. A missing sText keeps its current value, an empty string on a fresh
        /// instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sPostId = _is.Read(this.sPostId, 0, true);

            this.sText = _is.Read(this.sText, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);

            _ds.Display(this.sPostId, "sPostId");

            _ds.Display(this.sText, "sText");
        }

    }
}
