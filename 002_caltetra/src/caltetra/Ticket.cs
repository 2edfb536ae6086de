/*
 * Carries an integer type and a string value for JCE at tags 0 and 1. Both are optional on read,
 * so absent tags keep 0 and the empty string. Display prints them through JceDisplayer.
 */
using System.Text;
using Wup.Jce;

namespace caltetra
{
	/// <summary>
	/// Login ticket in ReqHead and RspHead; eType is a TicketType value, sValue its content.
	/// </summary>
	public sealed class Ticket : JceStruct
	{
		private int _eType = 0;
		private string _sValue = string.Empty;

		public Ticket()
		{
		}

		public int eType
		{
			get { return _eType; }
			set { _eType = value; }
		}
		public string sValue
		{
			get { return _sValue; }
			set { _sValue = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// An eType of 0 is written as a bare ZERO_TAG head.
			_os.Write(eType, 0);
			_os.Write(sValue, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.eType = _is.Read(this.eType, 0, false);
			this.sValue = _is.Read(this.sValue, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(eType, "eType");
			_ds.Display(sValue, "sValue");
		}
	}
}
