/*
 * Response struct for the update check. It holds a result code at tag 0, an update flag at tag 1,
 * then details of the offered package through tag 11. ProtocolPackage.createFromRequest builds an
 * instance from a CheckSelfAppUpdateReq by swapping the name suffix, and ReadFrom fills it from
 * the received bytes. All twelve fields are optional on read, so an absent tag leaves that field
 * at its initializer default.
 */
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class CheckSelfAppUpdateRsp : JceStruct
	{
		/// <summary>
		/// A plain int result code; this class defines no meanings for its values.
		/// </summary>
		private int _eRet = 0;
		/// <summary>
		/// Defaults to false, so a reply without tag 1 reads as no update.
		/// </summary>
		private bool _bUpdate = false;
		private string _sPackageName = string.Empty;
		private string _sVersionName = string.Empty;
		private string _sVersionCode = string.Empty;
		private int _iChannel = 0;
		private string _sDescriptionUrl = string.Empty;
		private string _sDownloadUrl = string.Empty;
		/// <summary>
		/// Held as a string; nothing in this class compares it against downloaded data.
		/// </summary>
		private string _sMD5 = string.Empty;
		/// <summary>
		/// A 32-bit int, so the largest size it can hold is int.MaxValue.
		/// </summary>
		private int _iSize = 0;
		private string _sUpdateTime = string.Empty;
		private int _iNotifyInterval = 0;

		public CheckSelfAppUpdateRsp()
		{
		}

		public int eRet
		{
			get { return _eRet; }
			set { _eRet = value; }
		}
		public bool bUpdate
		{
			get { return _bUpdate; }
			set { _bUpdate = value; }
		}
		public string sPackageName
		{
			get { return _sPackageName; }
			set { _sPackageName = value; }
		}
		public string sVersionName
		{
			get { return _sVersionName; }
			set { _sVersionName = value; }
		}
		public string sVersionCode
		{
			get { return _sVersionCode; }
			set { _sVersionCode = value; }
		}
		public int iChannel
		{
			get { return _iChannel; }
			set { _iChannel = value; }
		}
		public string sDescriptionUrl
		{
			get { return _sDescriptionUrl; }
			set { _sDescriptionUrl = value; }
		}
		public string sDownloadUrl
		{
			get { return _sDownloadUrl; }
			set { _sDownloadUrl = value; }
		}
		public string sMD5
		{
			get { return _sMD5; }
			set { _sMD5 = value; }
		}
		public int iSize
		{
			get { return _iSize; }
			set { _iSize = value; }
		}
		public string sUpdateTime
		{
			get { return _sUpdateTime; }
			set { _sUpdateTime = value; }
		}
		public int iNotifyInterval
		{
			get { return _iNotifyInterval; }
			set { _iNotifyInterval = value; }
		}

		/// <summary>
		/// Tag numbers 0 to 11 follow the field order, and ReadFrom reads the same tags.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(eRet, 0);
			_os.Write(bUpdate, 1);
			_os.Write(sPackageName, 2);
			_os.Write(sVersionName, 3);
			_os.Write(sVersionCode, 4);
			_os.Write(iChannel, 5);
			_os.Write(sDescriptionUrl, 6);
			_os.Write(sDownloadUrl, 7);
			_os.Write(sMD5, 8);
			_os.Write(iSize, 9);
			_os.Write(sUpdateTime, 10);
			_os.Write(iNotifyInterval, 11);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.eRet = _is.Read(this.eRet, 0, false);
			this.bUpdate = _is.Read(this.bUpdate, 1, false);
			this.sPackageName = _is.Read(this.sPackageName, 2, false);
			this.sVersionName = _is.Read(this.sVersionName, 3, false);
			this.sVersionCode = _is.Read(this.sVersionCode, 4, false);
			this.iChannel = _is.Read(this.iChannel, 5, false);
			this.sDescriptionUrl = _is.Read(this.sDescriptionUrl, 6, false);
			this.sDownloadUrl = _is.Read(this.sDownloadUrl, 7, false);
			this.sMD5 = _is.Read(this.sMD5, 8, false);
			this.iSize = _is.Read(this.iSize, 9, false);
			this.sUpdateTime = _is.Read(this.sUpdateTime, 10, false);
			this.iNotifyInterval = _is.Read(this.iNotifyInterval, 11, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(bUpdate, "bUpdate");
			_ds.Display(sPackageName, "sPackageName");
			_ds.Display(sVersionName, "sVersionName");
			_ds.Display(sVersionCode, "sVersionCode");
			_ds.Display(iChannel, "iChannel");
			_ds.Display(sDescriptionUrl, "sDescriptionUrl");
			_ds.Display(sDownloadUrl, "sDownloadUrl");
			_ds.Display(sMD5, "sMD5");
			_ds.Display(iSize, "iSize");
			_ds.Display(sUpdateTime, "sUpdateTime");
			_ds.Display(iNotifyInterval, "iNotifyInterval");
		}
	}
}
