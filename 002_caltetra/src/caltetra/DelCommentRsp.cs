/*
 * Response struct for deleting a comment: a result code at tag 0 and the comment id at tag 1.
 * createFromRequest builds it from a DelCommentReq.
 */
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class DelCommentRsp : JceStruct
	{
		private string _sCommentId = string.Empty;

		public DelCommentRsp()
		{
		}

		/// <summary>
		/// Auto-property with no initializer, so it starts at 0.
		/// </summary>
		public int eRet { get; set; }
		public string sCommentId
		{
			get { return _sCommentId; }
			set { _sCommentId = value; }
		}

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(eRet, 0);
			_os.Write(sCommentId, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.eRet = _is.Read(this.eRet, 0, false);
			this.sCommentId = _is.Read(this.sCommentId, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(sCommentId, "sCommentId");
		}
	}
}
