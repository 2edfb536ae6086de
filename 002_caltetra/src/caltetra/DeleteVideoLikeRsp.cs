/*
 * Response to DeleteVideoLikeReq: a result code at tag 0 and a list of video ids at tag 1.
 */
using System.Collections.Generic;
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class DeleteVideoLikeRsp : JceStruct
	{
		public DeleteVideoLikeRsp()
		{
		}

		public int eRet { get; set; }
		public List<int> vVideoId { get; set; }

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(eRet, 0);
			// The ids go to tag 1 here, one tag later than in DeleteVideoLikeReq.
			_os.Write(vVideoId, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.eRet = _is.Read(this.eRet, 0, false);
			this.vVideoId = (List<int>) _is.Read(this.vVideoId, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(vVideoId, "vVideoId");
		}
	}
}
