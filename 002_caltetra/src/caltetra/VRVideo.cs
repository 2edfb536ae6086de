/*
 * Moves thirteen video fields, six strings and seven integers, to and from JCE at tags 0 to 12,
 * and dumps them as text through JceDisplayer. WriteTo and ReadFrom keep the same ascending tag
 * order, which the forward-only JceInputStream needs. A field missing from the bytes keeps its
 * default of 0 or the empty string, so bytes that stop before tag 12 still decode.
 */
using System.Text;
using Wup.Jce;

namespace caltetra
{
	/// <summary>
	/// One video as the host sends it in lists and detail callbacks; tags 0 to 12, all
	/// optional on read. Field meanings follow VideoDetail.
	/// </summary>
	public sealed class VRVideo : JceStruct
	{
		/// <summary>
		/// Every string field starts as an empty string rather than null, which WriteTo needs
		/// because Write(string) encodes the value directly.
		/// </summary>
		private int _iId = 0;
		private string _sName = string.Empty;
		private string _sPreviewPicUrl = string.Empty;
		private string _sPreviewPicSmUrl = string.Empty;
		private int _iDuration = 0;
		private int _eVideoType = 0;
		private int _iRating = 0;
		private string _sActors = string.Empty;
		private string _sDirector = string.Empty;
		private string _sIntroduce = string.Empty;
		private int _iLike = 0;
		private int _iVer = 0;
		private int _iPlayed = 0;

		public VRVideo()
		{
		}

		public int iId
		{
			get { return _iId; }
			set { _iId = value; }
		}
		public string sName
		{
			get { return _sName; }
			set { _sName = value; }
		}
		public string sPreviewPicUrl
		{
			get { return _sPreviewPicUrl; }
			set { _sPreviewPicUrl = value; }
		}
		public string sPreviewPicSmUrl
		{
			get { return _sPreviewPicSmUrl; }
			set { _sPreviewPicSmUrl = value; }
		}
		public int iDuration
		{
			get { return _iDuration; }
			set { _iDuration = value; }
		}
		public int eVideoType
		{
			get { return _eVideoType; }
			set { _eVideoType = value; }
		}
		public int iRating
		{
			get { return _iRating; }
			set { _iRating = value; }
		}
		public string sActors
		{
			get { return _sActors; }
			set { _sActors = value; }
		}
		public string sDirector
		{
			get { return _sDirector; }
			set { _sDirector = value; }
		}
		public string sIntroduce
		{
			get { return _sIntroduce; }
			set { _sIntroduce = value; }
		}
		public int iLike
		{
			get { return _iLike; }
			set { _iLike = value; }
		}
		public int iVer
		{
			get { return _iVer; }
			set { _iVer = value; }
		}
		public int iPlayed
		{
			get { return _iPlayed; }
			set { _iPlayed = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			// Integers go out in the smallest width that fits. An iId of 300 takes a SHORT head
			// and two bytes, and an iId of 0 takes only the ZERO_TAG head.
			_os.Write(iId, 0);
			_os.Write(sName, 1);
			_os.Write(sPreviewPicUrl, 2);
			_os.Write(sPreviewPicSmUrl, 3);
			_os.Write(iDuration, 4);
			_os.Write(eVideoType, 5);
			_os.Write(iRating, 6);
			_os.Write(sActors, 7);
			_os.Write(sDirector, 8);
			_os.Write(sIntroduce, 9);
			_os.Write(iLike, 10);
			_os.Write(iVer, 11);
			_os.Write(iPlayed, 12);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each Read passes the current value as the fallback. On a reused object, an absent
			// tag therefore keeps whatever the field held before rather than resetting it.
			this.iId = _is.Read(this.iId, 0, false);
			this.sName = _is.Read(this.sName, 1, false);
			this.sPreviewPicUrl = _is.Read(this.sPreviewPicUrl, 2, false);
			this.sPreviewPicSmUrl = _is.Read(this.sPreviewPicSmUrl, 3, false);
			this.iDuration = _is.Read(this.iDuration, 4, false);
			this.eVideoType = _is.Read(this.eVideoType, 5, false);
			this.iRating = _is.Read(this.iRating, 6, false);
			this.sActors = _is.Read(this.sActors, 7, false);
			this.sDirector = _is.Read(this.sDirector, 8, false);
			this.sIntroduce = _is.Read(this.sIntroduce, 9, false);
			this.iLike = _is.Read(this.iLike, 10, false);
			this.iVer = _is.Read(this.iVer, 11, false);
			this.iPlayed = _is.Read(this.iPlayed, 12, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			// Integers go through Display(object), which prints their ToString.
			_ds.Display(iId, "iId");
			_ds.Display(sName, "sName");
			_ds.Display(sPreviewPicUrl, "sPreviewPicUrl");
			_ds.Display(sPreviewPicSmUrl, "sPreviewPicSmUrl");
			_ds.Display(iDuration, "iDuration");
			_ds.Display(eVideoType, "eVideoType");
			_ds.Display(iRating, "iRating");
			_ds.Display(sActors, "sActors");
			_ds.Display(sDirector, "sDirector");
			_ds.Display(sIntroduce, "sIntroduce");
			_ds.Display(iLike, "iLike");
			_ds.Display(iVer, "iVer");
			_ds.Display(iPlayed, "iPlayed");
		}
	}
}
