/*
 * Request struct with an int clear-all value at tag 0 and a list of record ids at tag 1. Its name
 * maps to the DeletePlayRecord command.
 */
using System.Collections.Generic;
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class DeletePlayRecordReq : JceStruct
	{
		private int _iClearAll = 0;

		public DeletePlayRecordReq()
		{
		}

		/// <summary>
		/// An int rather than a bool, defaulting to 0.
		/// </summary>
		public int iClearAll
		{
			get { return _iClearAll; }
			set { _iClearAll = value; }
		}
		/// <summary>
		/// Null until assigned, since it has no initializer.
		/// </summary>
		public List<int> vVideoRecordId { get; set; }

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(iClearAll, 0);
			_os.Write(vVideoRecordId, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.iClearAll = _is.Read(this.iClearAll, 0, false);
			this.vVideoRecordId = (List<int>) _is.Read(this.vVideoRecordId, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(iClearAll, "iClearAll");
			_ds.Display(vVideoRecordId, "vVideoRecordId");
		}
	}
}
