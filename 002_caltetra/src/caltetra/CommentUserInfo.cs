/*
 * Jce struct for the author of a comment: account type, user id, nickname and face icon at tags 0
 * to 3. CommentInfo embeds it at its own tag 1.
 */
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class CommentUserInfo : JceStruct
	{
		/// <summary>
		/// Stored as an int code, starting at 0.
		/// </summary>
		private int _eAccountType = 0;
		private string _sUserId = string.Empty;
		private string _sNickname = string.Empty;
		private string _sFaceIcon = string.Empty;

		public CommentUserInfo()
		{
		}

		public int eAccountType
		{
			get { return _eAccountType; }
			set { _eAccountType = value; }
		}
		public string sUserId
		{
			get { return _sUserId; }
			set { _sUserId = value; }
		}
		public string sNickname
		{
			get { return _sNickname; }
			set { _sNickname = value; }
		}
		public string sFaceIcon
		{
			get { return _sFaceIcon; }
			set { _sFaceIcon = value; }
		}

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(eAccountType, 0);
			_os.Write(sUserId, 1);
			_os.Write(sNickname, 2);
			_os.Write(sFaceIcon, 3);
		}

		/// <summary>
		/// Account type and user id are required. Nickname and icon are optional and keep their
		/// empty-string defaults when missing.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.eAccountType = _is.Read(this.eAccountType, 0, true);
			this.sUserId = _is.Read(this.sUserId, 1, true);
			this.sNickname = _is.Read(this.sNickname, 2, false);
			this.sFaceIcon = _is.Read(this.sFaceIcon, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(eAccountType, "eAccountType");
			_ds.Display(sUserId, "sUserId");
			_ds.Display(sNickname, "sNickname");
			_ds.Display(sFaceIcon, "sFaceIcon");
		}
	}
}
