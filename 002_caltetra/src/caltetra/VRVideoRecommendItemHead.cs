using System.Text;
using Wup.Jce;

namespace caltetra
{
	/// <summary>
	/// Head of a recommend item; eType is a VRVideoRecommendItemType value and says what the
	/// item's body holds.
	/// </summary>
	public sealed class VRVideoRecommendItemHead : JceStruct
	{
		private int _eType = 0;

		public VRVideoRecommendItemHead()
		{
		}

		public int eType
		{
			get { return _eType; }
			set { _eType = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(eType, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.eType = _is.Read(this.eType, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(eType, "eType");
		}
	}
}
