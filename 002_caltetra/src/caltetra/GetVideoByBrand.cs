/*
 * Defines request and response message types for video listings, video detail, play URLs, topics,
 * labels, config and recommendations, each a Wup.Jce.JceStruct that moves itself into and out of a
 * Jce tagged stream. For every type, WriteTo emits each field under a fixed integer tag, ReadFrom
 * pulls the same tags back in the same order, and Display prints the fields by name through a
 * JceDisplayer. The tag numbers are the wire contract: WriteTo and ReadFrom of one type must
 * agree, and any peer decoding these bytes must use the same numbers. Every type whose name ends
 * in Rsp puts an int eRet at tag 0. The types share no state with one another.
 */
namespace caltetra
{
	using System.Collections.Generic;
	using System.Text;

	/// <summary>
	/// Response for a paged video listing: a result code, the page of VideoInfo items, an opaque
	/// byte context, a version and a has-next flag, under tags 0 to 4.
	/// </summary>
	public sealed class GetVideoByBrandRsp : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Explicit backing fields start at 0, so an instance made by the parameterless constructor
		/// writes 0 for iVer and iHasNext until they are set or read.
		/// </summary>
		private int _iVer = 0;
		private int _iHasNext = 0;

		public GetVideoByBrandRsp()
		{
		}

		/// <summary>
		/// An auto-property with no initializer, so eRet is 0 until it is assigned or read from a
		/// stream.
		/// </summary>
		public int eRet
		{
			get;
			set;
		}

		/// <summary>
		/// Reference-typed auto-properties such as this list start null; WriteTo hands them to the
		/// stream as they stand.
		/// </summary>
		public List<VideoInfo> vVideoInfo
		{
			get;
			set;
		}

		/// <summary>
		/// Same List&lt;byte&gt; type as the vContextData of the request classes below, so a value
		/// read here can be assigned straight to a request.
		/// </summary>
		public List<byte> vContextData
		{
			get;
			set;
		}

		public int iVer
		{
			get
			{
				return _iVer;
			}
			set
			{
				_iVer = value;
			}
		}

		public int iHasNext
		{
			get
			{
				return _iHasNext;
			}
			set
			{
				_iHasNext = value;
			}
		}

		/// <summary>
		/// Tags must stay in step with ReadFrom; the (object) casts send the lists to the stream's
		/// general object overload of Write.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			_os.Write((object)vVideoInfo, 1);
			_os.Write((object)vContextData, 2);
			_os.Write(iVer, 3);
			_os.Write(iHasNext, 4);
		}

		/// <summary>
		/// Each Read receives the property's current value with the tag and returns the value to
		/// store; every flag here is false, so none of these tags is read as required.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			vVideoInfo = (List<VideoInfo>)_is.Read(vVideoInfo, 1, false);
			vContextData = (List<byte>)_is.Read(vContextData, 2, false);
			iVer = _is.Read(iVer, 3, false);
			iHasNext = _is.Read(iHasNext, 4, false);
		}

		/// <summary>
		/// Fields are displayed in tag order; the label strings are only printed names and take no
		/// part in the wire format.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(vVideoInfo, "vVideoInfo");
			_ds.Display(vContextData, "vContextData");
			_ds.Display(iVer, "iVer");
			_ds.Display(iHasNext, "iHasNext");
		}

	}

	/// <summary>
	/// Request for a page of videos in one category: a short page size at tag 0, the byte context
	/// at 1, the category id at 2 and bProtoVer at 3.
	/// </summary>
	public sealed class GetVideoByCateReq : Wup.Jce.JceStruct
	{
		private short _iPageSize = default(short);
		private int _iCateId = 0;
		/// <summary>
		/// Despite its b prefix this is an int and goes through the int overload of Write.
		/// </summary>
		private int _bProtoVer = 0;

		public GetVideoByCateReq()
		{
		}

		public short iPageSize
		{
			get
			{
				return _iPageSize;
			}
			set
			{
				_iPageSize = value;
			}
		}

		public List<byte> vContextData
		{
			get;
			set;
		}

		public int iCateId
		{
			get
			{
				return _iCateId;
			}
			set
			{
				_iCateId = value;
			}
		}

		public int bProtoVer
		{
			get
			{
				return _bProtoVer;
			}
			set
			{
				_bProtoVer = value;
			}
		}

		/// <summary>
		/// iPageSize is a short, so the short overload of Write is chosen; changing the property's
		/// type changes the overload used on the wire.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iPageSize, 0);
			_os.Write((object)vContextData, 1);
			_os.Write(iCateId, 2);
			_os.Write(bProtoVer, 3);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// Tag 0 is read with the flag true, unlike the other three tags, so the page size is
			// the one required field of this request.
			iPageSize = _is.Read(iPageSize, 0, true);
			vContextData = (List<byte>)_is.Read(vContextData, 1, false);
			iCateId = _is.Read(iCateId, 2, false);
			bProtoVer = _is.Read(bProtoVer, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iPageSize, "iPageSize");
			_ds.Display(vContextData, "vContextData");
			_ds.Display(iCateId, "iCateId");
			_ds.Display(bProtoVer, "bProtoVer");
		}

	}

	/// <summary>
	/// Same tags 0 to 4 with the same types as GetVideoByBrandRsp, plus a list of
	/// VideoRecommendBlock at tag 5.
	/// </summary>
	public sealed class GetVideoByCateRsp : Wup.Jce.JceStruct
	{
		private int _iVer = 0;
		private int _iHasNext = 0;

		public GetVideoByCateRsp()
		{
		}

		public int eRet
		{
			get;
			set;
		}

		public List<VideoInfo> vVideoInfo
		{
			get;
			set;
		}

		public List<byte> vContextData
		{
			get;
			set;
		}

		public int iVer
		{
			get
			{
				return _iVer;
			}
			set
			{
				_iVer = value;
			}
		}

		public int iHasNext
		{
			get
			{
				return _iHasNext;
			}
			set
			{
				_iHasNext = value;
			}
		}

		public List<VideoRecommendBlock> vBlock
		{
			get;
			set;
		}

		/// <summary>
		/// vBlock goes last at tag 5 in both WriteTo and ReadFrom; a new field needs a tag number
		/// not already used here.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			_os.Write((object)vVideoInfo, 1);
			_os.Write((object)vContextData, 2);
			_os.Write(iVer, 3);
			_os.Write(iHasNext, 4);
			_os.Write((object)vBlock, 5);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			vVideoInfo = (List<VideoInfo>)_is.Read(vVideoInfo, 1, false);
			vContextData = (List<byte>)_is.Read(vContextData, 2, false);
			iVer = _is.Read(iVer, 3, false);
			iHasNext = _is.Read(iHasNext, 4, false);
			vBlock = (List<VideoRecommendBlock>)_is.Read(vBlock, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(vVideoInfo, "vVideoInfo");
			_ds.Display(vContextData, "vContextData");
			_ds.Display(iVer, "iVer");
			_ds.Display(iHasNext, "iHasNext");
			_ds.Display(vBlock, "vBlock");
		}

	}

	/// <summary>
	/// Request for a page of videos under one topic, laid out like GetVideoByCateReq for tags 0 to
	/// 2 but without bProtoVer.
	/// </summary>
	public sealed class GetVideoByTopicReq : Wup.Jce.JceStruct
	{
		private short _iPageSize = default(short);
		private int _iTopicId = 0;

		public GetVideoByTopicReq()
		{
		}

		public short iPageSize
		{
			get
			{
				return _iPageSize;
			}
			set
			{
				_iPageSize = value;
			}
		}

		public List<byte> vContextData
		{
			get;
			set;
		}

		public int iTopicId
		{
			get
			{
				return _iTopicId;
			}
			set
			{
				_iTopicId = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iPageSize, 0);
			_os.Write((object)vContextData, 1);
			_os.Write(iTopicId, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			// As in the category request, only the page size at tag 0 is read as required.
			iPageSize = _is.Read(iPageSize, 0, true);
			vContextData = (List<byte>)_is.Read(vContextData, 1, false);
			iTopicId = _is.Read(iTopicId, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iPageSize, "iPageSize");
			_ds.Display(vContextData, "vContextData");
			_ds.Display(iTopicId, "iTopicId");
		}

	}

	/// <summary>
	/// Reads and writes the same five tags with the same types as GetVideoByBrandRsp, so the two
	/// types share one wire layout.
	/// </summary>
	public sealed class GetVideoByTopicRsp : Wup.Jce.JceStruct
	{
		private int _iVer = 0;
		private int _iHasNext = 0;

		public GetVideoByTopicRsp()
		{
		}

		public int eRet
		{
			get;
			set;
		}

		public List<VideoInfo> vVideoInfo
		{
			get;
			set;
		}

		public List<byte> vContextData
		{
			get;
			set;
		}

		public int iVer
		{
			get
			{
				return _iVer;
			}
			set
			{
				_iVer = value;
			}
		}

		public int iHasNext
		{
			get
			{
				return _iHasNext;
			}
			set
			{
				_iHasNext = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			_os.Write((object)vVideoInfo, 1);
			_os.Write((object)vContextData, 2);
			_os.Write(iVer, 3);
			_os.Write(iHasNext, 4);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			vVideoInfo = (List<VideoInfo>)_is.Read(vVideoInfo, 1, false);
			vContextData = (List<byte>)_is.Read(vContextData, 2, false);
			iVer = _is.Read(iVer, 3, false);
			iHasNext = _is.Read(iHasNext, 4, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(vVideoInfo, "vVideoInfo");
			_ds.Display(vContextData, "vContextData");
			_ds.Display(iVer, "iVer");
			_ds.Display(iHasNext, "iHasNext");
		}

	}

	/// <summary>
	/// Request whose only payload is the int video id at tag 0.
	/// </summary>
	public sealed class GetVideoDetailReq : Wup.Jce.JceStruct
	{
		private int _iVideoId = 0;

		public GetVideoDetailReq()
		{
		}

		public int iVideoId
		{
			get
			{
				return _iVideoId;
			}
			set
			{
				_iVideoId = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iVideoId, 0);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iVideoId = _is.Read(iVideoId, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iVideoId, "iVideoId");
		}

	}

	/// <summary>
	/// Detail response: a result code, one nested VideoDetail struct at tag 1 and a list of
	/// recommended VideoInfo at tag 2.
	/// </summary>
	public sealed class GetVideoDetailRsp : Wup.Jce.JceStruct
	{
		public GetVideoDetailRsp()
		{
		}

		public int eRet
		{
			get;
			set;
		}

		public VideoDetail stVideoDetail
		{
			get;
			set;
		}

		public List<VideoInfo> vVideoRecommend
		{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			// The cast to Wup.Jce.JceStruct selects the struct overload of Write for the nested
			// VideoDetail.
			_os.Write((Wup.Jce.JceStruct)stVideoDetail, 1);
			_os.Write((object)vVideoRecommend, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			// The result of Read is cast back to VideoDetail; if the returned object is of another
			// type the cast throws InvalidCastException.
			stVideoDetail = (VideoDetail)_is.Read(stVideoDetail, 1, false);
			vVideoRecommend = (List<VideoInfo>)_is.Read(vVideoRecommend, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(stVideoDetail, "stVideoDetail");
			_ds.Display(vVideoRecommend, "vVideoRecommend");
		}

	}

	/// <summary>
	/// Request with a single int named placeholder at tag 0 and no other field.
	/// </summary>
	public sealed class GetVideoLikeReq : Wup.Jce.JceStruct
	{
		private int _placeholder = 0;

		public GetVideoLikeReq()
		{
		}

		public int placeholder
		{
			get
			{
				return _placeholder;
			}
			set
			{
				_placeholder = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(placeholder, 0);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			placeholder = _is.Read(placeholder, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(placeholder, "placeholder");
		}

	}

	/// <summary>
	/// Response carrying a result code and a list of int video ids at tag 1.
	/// </summary>
	public sealed class GetVideoLikeRsp : Wup.Jce.JceStruct
	{
		public GetVideoLikeRsp()
		{
		}

		public int eRet
		{
			get;
			set;
		}

		public List<int> vVideoId
		{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			_os.Write((object)vVideoId, 1);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			vVideoId = (List<int>)_is.Read(vVideoId, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(vVideoId, "vVideoId");
		}

	}

	/// <summary>
	/// Same shape as GetVideoLikeReq, LoadBasicDataReq, LoadConfigReq, LoadGameRecommendReq and
	/// LoadVideoRecommendReq: one int at tag 0 and nothing else.
	/// </summary>
	public sealed class GetVideoNavigationReq : Wup.Jce.JceStruct
	{
		private int _iPlaceholder = 0;

		public GetVideoNavigationReq()
		{
		}

		public int iPlaceholder
		{
			get
			{
				return _iPlaceholder;
			}
			set
			{
				_iPlaceholder = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iPlaceholder, 0);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iPlaceholder = _is.Read(iPlaceholder, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iPlaceholder, "iPlaceholder");
		}

	}

	/// <summary>
	/// Navigation response: a result code plus a list of CategoryInfo.
	/// </summary>
	public sealed class GetVideoNavigationRsp : Wup.Jce.JceStruct
	{
		public GetVideoNavigationRsp()
		{
		}

		public int eRet
		{
			get;
			set;
		}

		public List<CategoryInfo> vVideoCate
		{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			// vVideoCate travels under tag 2 and no field is written at tag 1; ReadFrom also uses
			// 2, and a peer must use the same number.
			_os.Write((object)vVideoCate, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			vVideoCate = (List<CategoryInfo>)_is.Read(vVideoCate, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(vVideoCate, "vVideoCate");
		}

	}

	/// <summary>
	/// Play-URL request: the video id, a list of int clarity values and the bReqAll flag, at tags 0
	/// to 2.
	/// </summary>
	public sealed class GetVideoPlayUrlReq : Wup.Jce.JceStruct
	{
		private int _iVideoId = 0;
		/// <summary>
		/// Defaults to true, unlike the bool in LoadConfigRsp, so a freshly built request writes
		/// true at tag 2 unless the caller clears it.
		/// </summary>
		private bool _bReqAll = true;

		public GetVideoPlayUrlReq()
		{
		}

		public int iVideoId
		{
			get
			{
				return _iVideoId;
			}
			set
			{
				_iVideoId = value;
			}
		}

		public List<int> vReqClarity
		{
			get;
			set;
		}

		public bool bReqAll
		{
			get
			{
				return _bReqAll;
			}
			set
			{
				_bReqAll = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iVideoId, 0);
			_os.Write((object)vReqClarity, 1);
			_os.Write(bReqAll, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iVideoId = _is.Read(iVideoId, 0, false);
			vReqClarity = (List<int>)_is.Read(vReqClarity, 1, false);
			bReqAll = _is.Read(bReqAll, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iVideoId, "iVideoId");
			_ds.Display(vReqClarity, "vReqClarity");
			_ds.Display(bReqAll, "bReqAll");
		}

	}

	/// <summary>
	/// Play-URL response: a result code, the video id at tag 1, a single URL string at tag 2 and a
	/// map from int to string at tag 3.
	/// </summary>
	public sealed class GetVideoPlayUrlRsp : Wup.Jce.JceStruct
	{
		private int _iVideoId = 0;
		/// <summary>
		/// Starts as an empty string rather than null, so Write gets a string even when nothing was
		/// assigned.
		/// </summary>
		private string _sPlayUrl = string.Empty;

		public GetVideoPlayUrlRsp()
		{
		}

		public int eRet
		{
			get;
			set;
		}

		public int iVideoId
		{
			get
			{
				return _iVideoId;
			}
			set
			{
				_iVideoId = value;
			}
		}

		public string sPlayUrl
		{
			get
			{
				return _sPlayUrl;
			}
			set
			{
				_sPlayUrl = value;
			}
		}

		public Dictionary<int, string> mPlayUrl
		{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			_os.Write(iVideoId, 1);
			_os.Write(sPlayUrl, 2);
			// The IDictionary cast selects the map overload of Write for mPlayUrl.
			_os.Write((System.Collections.IDictionary)mPlayUrl, 3);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			iVideoId = _is.Read(iVideoId, 1, false);
			sPlayUrl = _is.Read(sPlayUrl, 2, false);
			// The cast throws InvalidCastException if Read returns anything other than a
			// Dictionary<int, string>.
			mPlayUrl = (Dictionary<int, string>)_is.Read(mPlayUrl, 3, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(iVideoId, "iVideoId");
			_ds.Display(sPlayUrl, "sPlayUrl");
			_ds.Display(mPlayUrl, "mPlayUrl");
		}

	}

	/// <summary>
	/// Request for one topic's information, keyed by the topic id at tag 0.
	/// </summary>
	public sealed class GetVideoTopicInfoReq : Wup.Jce.JceStruct
	{
		private int _iTopicId = 0;

		public GetVideoTopicInfoReq()
		{
		}

		public int iTopicId
		{
			get
			{
				return _iTopicId;
			}
			set
			{
				_iTopicId = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iTopicId, 0);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iTopicId = _is.Read(iTopicId, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iTopicId, "iTopicId");
		}

	}

	/// <summary>
	/// Response with a result code and one nested VideoTopicInfo at tag 1, written through the
	/// struct overload.
	/// </summary>
	public sealed class GetVideoTopicInfoRsp : Wup.Jce.JceStruct
	{
		public GetVideoTopicInfoRsp()
		{
		}

		public int eRet
		{
			get;
			set;
		}

		public VideoTopicInfo stTopicInfo
		{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			_os.Write((Wup.Jce.JceStruct)stTopicInfo, 1);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			stTopicInfo = (VideoTopicInfo)_is.Read(stTopicInfo, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(stTopicInfo, "stTopicInfo");
		}

	}

	/// <summary>
	/// Paged topic-list request; the placeholder takes tag 0, so the page size moves to tag 1 and
	/// the context to tag 2, unlike the video requests where the page size sits at tag 0.
	/// </summary>
	public sealed class GetVideoTopicListReq : Wup.Jce.JceStruct
	{
		private int _iPlaceholder = 0;
		/// <summary>
		/// Defaults to -1, while the page sizes of GetVideoByCateReq and GetVideoByTopicReq default
		/// to 0; a request sent without setting it writes -1.
		/// </summary>
		private short _iPageSize = (short)-1;

		public GetVideoTopicListReq()
		{
		}

		public int iPlaceholder
		{
			get
			{
				return _iPlaceholder;
			}
			set
			{
				_iPlaceholder = value;
			}
		}

		public short iPageSize
		{
			get
			{
				return _iPageSize;
			}
			set
			{
				_iPageSize = value;
			}
		}

		public List<byte> vContextData
		{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iPlaceholder, 0);
			_os.Write(iPageSize, 1);
			_os.Write((object)vContextData, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iPlaceholder = _is.Read(iPlaceholder, 0, false);
			// The page size is read with the flag false here, unlike in the video requests, so no
			// tag of this request is required.
			iPageSize = _is.Read(iPageSize, 1, false);
			vContextData = (List<byte>)_is.Read(vContextData, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iPlaceholder, "iPlaceholder");
			_ds.Display(iPageSize, "iPageSize");
			_ds.Display(vContextData, "vContextData");
		}

	}

	/// <summary>
	/// Topic-list response: the paging fields of the video listings at tags 0 to 4, holding
	/// VideoTopicInfo items instead of VideoInfo, plus iTotalNum at tag 5.
	/// </summary>
	public sealed class GetVideoTopicListRsp : Wup.Jce.JceStruct
	{
		private int _iVer = 0;
		private int _iHasNext = 0;
		private int _iTotalNum = 0;

		public GetVideoTopicListRsp()
		{
		}

		public int eRet
		{
			get;
			set;
		}

		/// <summary>
		/// Holds the same VideoTopicInfo type that GetVideoTopicInfoRsp returns singly at its tag
		/// 1.
		/// </summary>
		public List<VideoTopicInfo> vTopicInfo
		{
			get;
			set;
		}

		public List<byte> vContextData
		{
			get;
			set;
		}

		public int iVer
		{
			get
			{
				return _iVer;
			}
			set
			{
				_iVer = value;
			}
		}

		public int iHasNext
		{
			get
			{
				return _iHasNext;
			}
			set
			{
				_iHasNext = value;
			}
		}

		public int iTotalNum
		{
			get
			{
				return _iTotalNum;
			}
			set
			{
				_iTotalNum = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			_os.Write((object)vTopicInfo, 1);
			_os.Write((object)vContextData, 2);
			_os.Write(iVer, 3);
			_os.Write(iHasNext, 4);
			_os.Write(iTotalNum, 5);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			vTopicInfo = (List<VideoTopicInfo>)_is.Read(vTopicInfo, 1, false);
			vContextData = (List<byte>)_is.Read(vContextData, 2, false);
			iVer = _is.Read(iVer, 3, false);
			iHasNext = _is.Read(iHasNext, 4, false);
			iTotalNum = _is.Read(iTotalNum, 5, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(vTopicInfo, "vTopicInfo");
			_ds.Display(vContextData, "vContextData");
			_ds.Display(iVer, "iVer");
			_ds.Display(iHasNext, "iHasNext");
			_ds.Display(iTotalNum, "iTotalNum");
		}

	}

	/// <summary>
	/// Label made of a text string, a color string and an int layout value at tags 0 to 2.
	/// </summary>
	public sealed class LabelInfo : Wup.Jce.JceStruct
	{
		/// <summary>
		/// Both strings start empty rather than null, so a new label writes two empty strings.
		/// </summary>
		private string _sText = string.Empty;
		private string _sColor = string.Empty;

		public LabelInfo()
		{
		}

		public string sText
		{
			get
			{
				return _sText;
			}
			set
			{
				_sText = value;
			}
		}

		public string sColor
		{
			get
			{
				return _sColor;
			}
			set
			{
				_sColor = value;
			}
		}

		/// <summary>
		/// Auto-property with no initializer, so it stays 0 until set or read.
		/// </summary>
		public int eLayout
		{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(sText, 0);
			_os.Write(sColor, 1);
			_os.Write(eLayout, 2);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			sText = _is.Read(sText, 0, false);
			sColor = _is.Read(sColor, 1, false);
			eLayout = _is.Read(eLayout, 2, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(sText, "sText");
			_ds.Display(sColor, "sColor");
			_ds.Display(eLayout, "eLayout");
		}

	}

	public sealed class LoadBasicDataReq : Wup.Jce.JceStruct
	{
		private int _iPlaceholder = 0;

		public LoadBasicDataReq()
		{
		}

		public int iPlaceholder
		{
			get
			{
				return _iPlaceholder;
			}
			set
			{
				_iPlaceholder = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iPlaceholder, 0);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iPlaceholder = _is.Read(iPlaceholder, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iPlaceholder, "iPlaceholder");
		}

	}

	/// <summary>
	/// Response with a result code and a list of strings at tag 1.
	/// </summary>
	public sealed class LoadBasicDataRsp : Wup.Jce.JceStruct
	{
		public LoadBasicDataRsp()
		{
		}

		public int eRet
		{
			get;
			set;
		}

		public List<string> vHotword
		{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			_os.Write((object)vHotword, 1);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			vHotword = (List<string>)_is.Read(vHotword, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(vHotword, "vHotword");
		}

	}

	public sealed class LoadConfigReq : Wup.Jce.JceStruct
	{
		private int _iPlaceholder = 0;

		public LoadConfigReq()
		{
		}

		public int iPlaceholder
		{
			get
			{
				return _iPlaceholder;
			}
			set
			{
				_iPlaceholder = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iPlaceholder, 0);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iPlaceholder = _is.Read(iPlaceholder, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iPlaceholder, "iPlaceholder");
		}

	}

	/// <summary>
	/// Config response: a result code and one bool at tag 1 that defaults to false.
	/// </summary>
	public sealed class LoadConfigRsp : Wup.Jce.JceStruct
	{
		private bool _bEnableShare = false;

		public LoadConfigRsp()
		{
		}

		public int eRet
		{
			get;
			set;
		}

		public bool bEnableShare
		{
			get
			{
				return _bEnableShare;
			}
			set
			{
				_bEnableShare = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			_os.Write(bEnableShare, 1);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			bEnableShare = _is.Read(bEnableShare, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(bEnableShare, "bEnableShare");
		}

	}

	public sealed class LoadGameRecommendReq : Wup.Jce.JceStruct
	{
		private int _iPlaceholder = 0;

		public LoadGameRecommendReq()
		{
		}

		public int iPlaceholder
		{
			get
			{
				return _iPlaceholder;
			}
			set
			{
				_iPlaceholder = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iPlaceholder, 0);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iPlaceholder = _is.Read(iPlaceholder, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iPlaceholder, "iPlaceholder");
		}

	}

	/// <summary>
	/// Response with a result code and a list of GameRecommendBlock at tag 1.
	/// </summary>
	public sealed class LoadGameRecommendRsp : Wup.Jce.JceStruct
	{
		public LoadGameRecommendRsp()
		{
		}

		public int eRet
		{
			get;
			set;
		}

		public List<GameRecommendBlock> vBlock
		{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			_os.Write((object)vBlock, 1);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			vBlock = (List<GameRecommendBlock>)_is.Read(vBlock, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(vBlock, "vBlock");
		}

	}

	public sealed class LoadVideoRecommendReq : Wup.Jce.JceStruct
	{
		private int _iPlaceholder = 0;

		public LoadVideoRecommendReq()
		{
		}

		public int iPlaceholder
		{
			get
			{
				return _iPlaceholder;
			}
			set
			{
				_iPlaceholder = value;
			}
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(iPlaceholder, 0);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			iPlaceholder = _is.Read(iPlaceholder, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(iPlaceholder, "iPlaceholder");
		}

	}

	/// <summary>
	/// Same two-tag shape as LoadGameRecommendRsp, but the list at tag 1 holds VideoRecommendBlock,
	/// the element type GetVideoByCateRsp carries at tag 5.
	/// </summary>
	public sealed class LoadVideoRecommendRsp : Wup.Jce.JceStruct
	{
		public LoadVideoRecommendRsp()
		{
		}

		public int eRet
		{
			get;
			set;
		}

		public List<VideoRecommendBlock> vBlock
		{
			get;
			set;
		}

		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{
			_os.Write(eRet, 0);
			_os.Write((object)vBlock, 1);
		}

		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{
			eRet = _is.Read(eRet, 0, false);
			vBlock = (List<VideoRecommendBlock>)_is.Read(vBlock, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(eRet, "eRet");
			_ds.Display(vBlock, "vBlock");
		}

	}

}
