/*
 * Response struct pairing a result code at tag 0 with a list of VideoPlayRecord entries at tag 1.
 * It is the type createFromRequest builds for CommitPlayRecordReq.
 */
using System.Collections.Generic;
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class CommitPlayRecordRsp : JceStruct
	{
		public CommitPlayRecordRsp()
		{
		}

		public int eRet { get; set; }
		/// <summary>
		/// Starts null, because no initializer is given.
		/// </summary>
		public List<VideoPlayRecord> vVideoPlayRecord { get; set; }

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(eRet, 0);
			_os.Write(vVideoPlayRecord, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.eRet = _is.Read(this.eRet, 0, false);
			this.vVideoPlayRecord = (List<VideoPlayRecord>) _is.Read(this.vVideoPlayRecord, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(vVideoPlayRecord, "vVideoPlayRecord");
		}
	}
}
