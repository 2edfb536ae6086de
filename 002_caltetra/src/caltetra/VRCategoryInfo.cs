/*
 * Carries an id, a name and a type for JCE at tags 0 to 2, written in that order so the
 * forward-only reader finds each one. Absent tags leave the defaults of 0 and the empty string.
 */
using System.Text;
using Wup.Jce;

namespace caltetra
{
	/// <summary>
	/// Same three fields and tags as CategoryInfo, all optional on read.
	/// </summary>
	public sealed class VRCategoryInfo : JceStruct
	{
		private int _iId = 0;
		private string _sName = string.Empty;
		private int _eType = 0;

		public VRCategoryInfo()
		{
		}

		public int iId
		{
			get { return _iId; }
			set { _iId = value; }
		}
		public string sName
		{
			get { return _sName; }
			set { _sName = value; }
		}
		public int eType
		{
			get { return _eType; }
			set { _eType = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(iId, 0);
			// sName must not be null here, since Write(string) encodes it directly.
			_os.Write(sName, 1);
			_os.Write(eType, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iId = _is.Read(this.iId, 0, false);
			this.sName = _is.Read(this.sName, 1, false);
			this.eType = _is.Read(this.eType, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iId, "iId");
			_ds.Display(sName, "sName");
			_ds.Display(eType, "eType");
		}
	}
}
