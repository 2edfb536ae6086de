/*
 * Jce struct for one comment: an id, the posting user as a nested CommentUserInfo, a time value
 * and the text. Tags 0 to 2 are required on read; only the text at tag 3 is optional.
 */
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class CommentInfo : JceStruct
	{
		private string _sCommentId = string.Empty;
		private int _iTime = 0;
		private string _sText = string.Empty;

		public CommentInfo()
		{
		}

		public string sCommentId
		{
			get { return _sCommentId; }
			set { _sCommentId = value; }
		}
		/// <summary>
		/// Auto-property with no initializer, so it is null until set or read.
		/// </summary>
		public CommentUserInfo stPostUser { get; set; }
		public int iTime
		{
			get { return _iTime; }
			set { _iTime = value; }
		}
		public string sText
		{
			get { return _sText; }
			set { _sText = value; }
		}

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(sCommentId, 0);
			_os.Write(stPostUser, 1);
			_os.Write(iTime, 2);
			_os.Write(sText, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sCommentId = _is.Read(this.sCommentId, 0, true);
			// Required, so a comment encoded without a posting user fails to read. The result is
			// cast back to CommentUserInfo.
			this.stPostUser = (CommentUserInfo) _is.Read(this.stPostUser, 1, true);
			this.iTime = _is.Read(this.iTime, 2, true);
			this.sText = _is.Read(this.sText, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sCommentId, "sCommentId");
			_ds.Display(stPostUser, "stPostUser");
			_ds.Display(iTime, "iTime");
			_ds.Display(sText, "sText");
		}
	}
}
