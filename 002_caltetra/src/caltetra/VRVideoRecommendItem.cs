using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace caltetra
{
	/// <summary>
	/// One recommend entry: the head tells the kind and body holds the serialized struct of
	/// that kind (VRVideo for a video, VRVideoTopicInfo for a topic). Both are null unless read or set.
	/// </summary>
	public sealed class VRVideoRecommendItem : JceStruct
	{
		public VRVideoRecommendItem()
		{
		}

		public VRVideoRecommendItemHead head { get; set; }
		public List<byte> body { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((JceStruct)head, 0);
			_os.Write(body, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.head = (VRVideoRecommendItemHead)_is.Read(this.head, 0, false);
			this.body = (List<byte>)_is.Read(this.body, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(head, "head");
			_ds.Display(body, "body");
		}
	}
}
