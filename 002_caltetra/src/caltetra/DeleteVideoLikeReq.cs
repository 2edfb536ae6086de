/*
 * Request struct holding a list of integer video ids at tag 0. Its name maps to the
 * DeleteVideoLike command.
 */
using System.Collections.Generic;
using System.Text;
using Wup .Jce;

namespace caltetra
{
	public sealed class DeleteVideoLikeReq : JceStruct
	{
		public DeleteVideoLikeReq()
		{
		}

		/// <summary>
		/// Null until assigned, since it has no initializer.
		/// </summary>
		public List<int> vVideoId { get; set; }

		public override void WriteTo(JceOutputStream _os) 
		{
			_os.Write(vVideoId, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.vVideoId = (List<int>) _is.Read(this.vVideoId, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(vVideoId, "vVideoId");
		}
	}
}
