/*
 * Request struct naming the comment to delete by post id and comment id, at tags 0 and 1.
 * PackageRequest derives the DelComment command from its type name.
 */
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class DelCommentReq : JceStruct
	{
		private string _sPostId = string.Empty;
		private string _sCommentId = string.Empty;

		public DelCommentReq()
		{
		}

		public string sPostId
		{
			get { return _sPostId; }
			set { _sPostId = value; }
		}
		public string sCommentId
		{
			get { return _sCommentId; }
			set { _sCommentId = value; }
		}

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(sPostId, 0);
			_os.Write(sCommentId, 1);
		}

		/// <summary>
		/// Both fields are optional on read and fall back to the empty string.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.sPostId = _is.Read(this.sPostId, 0, false);
			this.sCommentId = _is.Read(this.sCommentId, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sPostId, "sPostId");
			_ds.Display(sCommentId, "sCommentId");
		}
	}
}
