/*
 * Request struct carrying a single optional text field at tag 0. GetCommId maps its name to the
 * Empty command.
 */
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class EmptyReq : JceStruct
	{
		private string _sText = string.Empty;

		public EmptyReq()
		{
		}

		/// <summary>
		/// Defaults to the empty string, which WriteTo sends when nothing has been assigned.
		/// </summary>
		public string sText
		{
			get { return _sText; }
			set { _sText = value; }
		}

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(sText, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sText = _is.Read(this.sText, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sText, "sText");
		}
	}
}
