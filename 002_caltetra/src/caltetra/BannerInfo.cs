/*
 * Jce struct for a banner with seven fields at tags 0 through 6: an id, a title, a subtitle, a
 * picture URL, an action code, a target id and a target URL. WriteTo and ReadFrom use the same tag
 * for each field. Reordering lines within either method is harmless, but changing a tag number
 * makes the field unreadable by code that still uses the old tag.
 */
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class BannerInfo : JceStruct
	{
		private int _iId = 0;
		private string _sTitle = string.Empty;
		private string _sSubtitle = string.Empty;
		private string _sPicUrl = string.Empty;
		/// <summary>
		/// Kept as a plain int code; this class applies no enum to it.
		/// </summary>
		private int _eAction = 0;
		private int _iTargetId = 0;
		private string _sTargetUrl = string.Empty;

		public BannerInfo()
		{
		}

		public int iId
		{
			get { return _iId; }
			set { _iId = value; }
		}
		public string sTitle
		{
			get { return _sTitle; }
			set { _sTitle = value; }
		}
		public string sSubtitle
		{
			get { return _sSubtitle; }
			set { _sSubtitle = value; }
		}
		public string sPicUrl
		{
			get { return _sPicUrl; }
			set { _sPicUrl = value; }
		}
		public int eAction
		{
			get { return _eAction; }
			set { _eAction = value; }
		}
		public int iTargetId
		{
			get { return _iTargetId; }
			set { _iTargetId = value; }
		}
		public string sTargetUrl
		{
			get { return _sTargetUrl; }
			set { _sTargetUrl = value; }
		}

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(iId, 0);
			_os.Write(sTitle, 1);
			_os.Write(sSubtitle, 2);
			_os.Write(sPicUrl, 3);
			_os.Write(eAction, 4);
			_os.Write(iTargetId, 5);
			_os.Write(sTargetUrl, 6);
		}

		/// <summary>
		/// Every field is optional, so a missing tag keeps the current value, which defaults to 0
		/// or the empty string from the initializers.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.iId = _is.Read(this.iId, 0, false);
			this.sTitle = _is.Read(this.sTitle, 1, false);
			this.sSubtitle = _is.Read(this.sSubtitle, 2, false);
			this.sPicUrl = _is.Read(this.sPicUrl, 3, false);
			this.eAction = _is.Read(this.eAction, 4, false);
			this.iTargetId = _is.Read(this.iTargetId, 5, false);
			this.sTargetUrl = _is.Read(this.sTargetUrl, 6, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iId, "iId");
			_ds.Display(sTitle, "sTitle");
			_ds.Display(sSubtitle, "sSubtitle");
			_ds.Display(sPicUrl, "sPicUrl");
			_ds.Display(eAction, "eAction");
			_ds.Display(iTargetId, "iTargetId");
			_ds.Display(sTargetUrl, "sTargetUrl");
		}
	}
}
