/*
 * Request struct that sends a list of VideoPlayRecord entries; ProtocolPackage maps its name to
 * the CommitPlayRecord command.
 */
using System.Collections.Generic;
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class CommitPlayRecordReq : JceStruct
	{
		public CommitPlayRecordReq()
		{
		}

		/// <summary>
		/// No initializer, so it is null until assigned.
		/// </summary>
		public List<VideoPlayRecord> vVideoPlayRecord { get; set; }

		public override void WriteTo(JceOutputStream _os) 
		{
			// The list goes to tag 1; this struct never uses tag 0.
			_os.Write(vVideoPlayRecord, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.vVideoPlayRecord = (List<VideoPlayRecord>) _is.Read(this.vVideoPlayRecord, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(vVideoPlayRecord, "vVideoPlayRecord");
		}
	}
}
