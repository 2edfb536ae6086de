/*
 * Request struct carrying the app's package name, version name, version code, channel, release
 * type and an identifier string at tags 0 to 5. Its type name ends in Req, so ProtocolPackage uses
 * CheckSelfAppUpdate as the JceCmd name. When decoding, ProtocolPackage looks up
 * CheckSelfAppUpdateRsp.
 */
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class CheckSelfAppUpdateReq : JceStruct
	{
		private string _sPackageName = string.Empty;
		private string _sVersionName = string.Empty;
		/// <summary>
		/// The version code is carried as a string, not a number.
		/// </summary>
		private string _sVersionCode = string.Empty;
		private int _iChannel = 0;
		private string _sReleaseType = string.Empty;
		private string _sBeaconUUId = string.Empty;

		public CheckSelfAppUpdateReq()
		{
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
		public string sReleaseType
		{
			get { return _sReleaseType; }
			set { _sReleaseType = value; }
		}
		public string sBeaconUUId
		{
			get { return _sBeaconUUId; }
			set { _sBeaconUUId = value; }
		}

		/// <summary>
		/// Tags are written in ascending order from 0 to 5, the same tags ReadFrom reads; keep the
		/// two methods in step when adding a field.
		/// </summary>
		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(sPackageName, 0);
			_os.Write(sVersionName, 1);
			_os.Write(sVersionCode, 2);
			_os.Write(iChannel, 3);
			_os.Write(sReleaseType, 4);
			_os.Write(sBeaconUUId, 5);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sPackageName = _is.Read(this.sPackageName, 0, false);
			this.sVersionName = _is.Read(this.sVersionName, 1, false);
			this.sVersionCode = _is.Read(this.sVersionCode, 2, false);
			this.iChannel = _is.Read(this.iChannel, 3, false);
			this.sReleaseType = _is.Read(this.sReleaseType, 4, false);
			this.sBeaconUUId = _is.Read(this.sBeaconUUId, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sPackageName, "sPackageName");
			_ds.Display(sVersionName, "sVersionName");
			_ds.Display(sVersionCode, "sVersionCode");
			_ds.Display(iChannel, "iChannel");
			_ds.Display(sReleaseType, "sReleaseType");
			_ds.Display(sBeaconUUId, "sBeaconUUId");
		}
	}
}
