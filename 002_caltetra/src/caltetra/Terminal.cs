/*
 * Holds three identity strings and moves them to and from JCE at tags 0, 1 and 2, with
 * JceDisplayer giving a text dump. Each starts as an empty string, which a read keeps when its tag
 * is absent.
 */
using System.Text;
using Wup.Jce;

namespace caltetra
{
	/// <summary>
	/// Client identity sent in ReqHead.terminal; all fields optional on read.
	/// </summary>
	public sealed class Terminal : JceStruct
	{
		private string _imei = string.Empty;
		private string _mac = string.Empty;
		private string _androidId = string.Empty;

		public Terminal()
		{
		}

		public string imei
		{
			get { return _imei; }
			set { _imei = value; }
		}
		public string mac
		{
			get { return _mac; }
			set { _mac = value; }
		}
		public string androidId
		{
			get { return _androidId; }
			set { _androidId = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// A null value in any of these makes Write(string) throw, since it encodes the string
			// directly.
			_os.Write(imei, 0);
			_os.Write(mac, 1);
			_os.Write(androidId, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.imei = _is.Read(this.imei, 0, false);
			this.mac = _is.Read(this.mac, 1, false);
			this.androidId = _is.Read(this.androidId, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(imei, "imei");
			_ds.Display(mac, "mac");
			_ds.Display(androidId, "androidId");
		}
	}
}
