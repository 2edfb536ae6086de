/*
 * Defines the messages of a tagged binary protocol. Each class derives from JceStruct and
 * overrides WriteTo, ReadFrom and Display. Those three methods must list the same fields under the
 * same tag numbers, because the tags are the wire contract. Request and Response are envelopes: a
 * header (ReqHead or RspHead) at tag 0 and the body as an uninterpreted byte list at tag 1.
 * ReqHead nests Net, Terminal and Ticket. The other classes are payload shapes; every ...Rsp class
 * here carries only eRet at tag 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Wup;
using Wup.Jce;

namespace caltetra
{
/// <summary>
/// Request with a single optional int at tag 0 and no other content, so an instance serializes as
/// just that one field.
/// </summary>
public sealed class LoginCommentReq : JceStruct
{
    #region Constructor

    public LoginCommentReq()
    {
    }

    #endregion

    #region Functions

    /// <summary>
    /// The tag number written here must match the one ReadFrom uses, or the value is lost on a
    /// round trip.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iPlaceholder, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // The false argument makes tag 0 optional. The current value is passed as the default, so
        // input without tag 0 leaves iPlaceholder unchanged (0 on a new instance). The same
        // pattern applies to every optional Read in this file.
        this.iPlaceholder = _is.Read(this.iPlaceholder, 0, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        // Display appends a readable dump of each field to the caller's StringBuilder at the given
        // level; it plays no part in serialization.
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.iPlaceholder, "iPlaceholder");
    }

    #endregion

    #region Properties

    int _iPlaceholder = default(int);

    public int iPlaceholder
    {
        get { return _iPlaceholder; }
        set { _iPlaceholder = value; }
    }

    #endregion
}

/// <summary>
/// Reply paired with LoginCommentReq. Its only field, eRet, sits at tag 0, the same shape as the
/// other ...Rsp classes.
/// </summary>
public sealed class LoginCommentRsp : JceStruct
{
    #region Constructor

    public LoginCommentRsp()
    {
    }

    #endregion

    #region Functions

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.eRet, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Optional, so a reply lacking tag 0 leaves eRet unchanged (0 on a new instance).
        this.eRet = _is.Read(this.eRet, 0, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.eRet, "eRet");
    }

    #endregion

    #region Properties

    /// <summary>
    /// An auto-property rather than a backing field like the other scalars; it still defaults to 0,
    /// so the wire behaviour is the same.
    /// </summary>
    public int eRet
    {
        get;
        set;
    }

    #endregion
}

/// <summary>
/// Network description nested in ReqHead at tag 5. netType and nacMode must be present when
/// reading; the other six fields are optional.
/// </summary>
public sealed class Net : JceStruct
{
    #region Constructor

    public Net()
    {
    }

    #endregion

    #region Functions

    /// <summary>
    /// All eight fields are written on every call, whatever their values; the required/optional
    /// split matters only in ReadFrom.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.netType, 0);
        _os.Write(this.nacMode, 1);
        _os.Write(this.ipType, 2);
        _os.Write(this.extNetworkOperator, 3);
        _os.Write(this.extNetworkType, 4);
        _os.Write(this.isWap, 5);
        _os.Write(this.wifiSsid, 6);
        _os.Write(this.wifiBssid, 7);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // true marks tags 0 and 1 as required to the input stream, unlike tags 2 to 7 below, which
        // fall back to the current value.
        this.netType = _is.Read(this.netType, 0, true);
        this.nacMode = _is.Read(this.nacMode, 1, true);
        this.ipType = _is.Read(this.ipType, 2, false);
        this.extNetworkOperator = _is.Read(this.extNetworkOperator, 3, false);
        this.extNetworkType = _is.Read(this.extNetworkType, 4, false);
        this.isWap = _is.Read(this.isWap, 5, false);
        this.wifiSsid = _is.Read(this.wifiSsid, 6, false);
        this.wifiBssid = _is.Read(this.wifiBssid, 7, false);
    }

    /// <summary>
    /// Lists the fields in tag order, so the dump lines up with the wire layout.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.netType, "netType");
        _jd.Display(this.nacMode, "nacMode");
        _jd.Display(this.ipType, "ipType");
        _jd.Display(this.extNetworkOperator, "extNetworkOperator");
        _jd.Display(this.extNetworkType, "extNetworkType");
        _jd.Display(this.isWap, "isWap");
        _jd.Display(this.wifiSsid, "wifiSsid");
        _jd.Display(this.wifiBssid, "wifiBssid");
    }

    #endregion

    #region Properties

    byte _netType = default(byte);

    public byte netType
    {
        get { return _netType; }
        set { _netType = value; }
    }
    int _nacMode = default(int);

    public int nacMode
    {
        get { return _nacMode; }
        set { _nacMode = value; }
    }
    /// <summary>
    /// ipType is the only field here that starts non-zero. A new Net writes 2 at tag 2, and reading
    /// input without tag 2 into a new instance also yields 2.
    /// </summary>
    byte _ipType = (byte)2;

    public byte ipType
    {
        get { return _ipType; }
        set { _ipType = value; }
    }
    /// <summary>
    /// The string fields start as String.Empty rather than null, so a new Net carries empty strings
    /// at tags 3, 6 and 7.
    /// </summary>
    string _extNetworkOperator = String.Empty;

    public string extNetworkOperator
    {
        get { return _extNetworkOperator; }
        set { _extNetworkOperator = value; }
    }
    int _extNetworkType = default(int);

    public int extNetworkType
    {
        get { return _extNetworkType; }
        set { _extNetworkType = value; }
    }
    byte _isWap = default(byte);

    public byte isWap
    {
        get { return _isWap; }
        set { _isWap = value; }
    }
    string _wifiSsid = String.Empty;

    public string wifiSsid
    {
        get { return _wifiSsid; }
        set { _wifiSsid = value; }
    }
    string _wifiBssid = String.Empty;

    public string wifiBssid
    {
        get { return _wifiBssid; }
        set { _wifiBssid = value; }
    }

    #endregion
}

/// <summary>
/// Paging window of four optional ints. The class only carries them and computes nothing. For
/// example, iStart 20 with iSize 10 and iTotal 25 is written as-is; no check against iTotal happens
/// here.
/// </summary>
public sealed class PageContext : JceStruct
{
    #region Constructor

    public PageContext()
    {
    }

    #endregion

    #region Functions

    /// <summary>
    /// Tags 0 to 3 follow declaration order, and ReadFrom reads the same numbers.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iStart, 0);
        _os.Write(this.iSize, 1);
        _os.Write(this.iTotal, 2);
        _os.Write(this.iVer, 3);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // All four reads are optional, so a new PageContext read from input without these tags
        // stays all zero.
        this.iStart = _is.Read(this.iStart, 0, false);
        this.iSize = _is.Read(this.iSize, 1, false);
        this.iTotal = _is.Read(this.iTotal, 2, false);
        this.iVer = _is.Read(this.iVer, 3, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.iStart, "iStart");
        _jd.Display(this.iSize, "iSize");
        _jd.Display(this.iTotal, "iTotal");
        _jd.Display(this.iVer, "iVer");
    }

    #endregion

    #region Properties

    int _iStart = default(int);

    public int iStart
    {
        get { return _iStart; }
        set { _iStart = value; }
    }
    int _iSize = default(int);

    public int iSize
    {
        get { return _iSize; }
        set { _iSize = value; }
    }
    int _iTotal = default(int);

    public int iTotal
    {
        get { return _iTotal; }
        set { _iTotal = value; }
    }
    int _iVer = default(int);

    public int iVer
    {
        get { return _iVer; }
        set { _iVer = value; }
    }

    #endregion
}

/// <summary>
/// Play status report whose tags are all optional on read. Tags 0 to 2 (iVideoId, iVideoType,
/// iSniffDomainId) match ReportSniffStatusReq. Tag 3 does not: here it is the string sSrcUrl, there
/// the int iSniffExpend.
/// </summary>
public sealed class ReportPlayStatusReq : JceStruct
{
    #region Constructor

    public ReportPlayStatusReq()
    {
    }

    #endregion

    #region Functions

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iVideoId, 0);
        _os.Write(this.iVideoType, 1);
        _os.Write(this.iSniffDomainId, 2);
        // Tag 3 carries a string in this message. Bytes of ReportSniffStatusReq, which puts an int
        // at tag 3, do not decode as this type.
        _os.Write(this.sSrcUrl, 3);
        _os.Write(this.iPlayerErrorCode, 4);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.iVideoId = _is.Read(this.iVideoId, 0, false);
        this.iVideoType = _is.Read(this.iVideoType, 1, false);
        this.iSniffDomainId = _is.Read(this.iSniffDomainId, 2, false);
        this.sSrcUrl = _is.Read(this.sSrcUrl, 3, false);
        this.iPlayerErrorCode = _is.Read(this.iPlayerErrorCode, 4, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.iVideoId, "iVideoId");
        _jd.Display(this.iVideoType, "iVideoType");
        _jd.Display(this.iSniffDomainId, "iSniffDomainId");
        _jd.Display(this.sSrcUrl, "sSrcUrl");
        _jd.Display(this.iPlayerErrorCode, "iPlayerErrorCode");
    }

    #endregion

    #region Properties

    int _iVideoId = default(int);

    public int iVideoId
    {
        get { return _iVideoId; }
        set { _iVideoId = value; }
    }
    int _iVideoType = default(int);

    public int iVideoType
    {
        get { return _iVideoType; }
        set { _iVideoType = value; }
    }
    int _iSniffDomainId = default(int);

    public int iSniffDomainId
    {
        get { return _iSniffDomainId; }
        set { _iSniffDomainId = value; }
    }
    string _sSrcUrl = String.Empty;

    public string sSrcUrl
    {
        get { return _sSrcUrl; }
        set { _sSrcUrl = value; }
    }
    int _iPlayerErrorCode = default(int);

    public int iPlayerErrorCode
    {
        get { return _iPlayerErrorCode; }
        set { _iPlayerErrorCode = value; }
    }

    #endregion
}

/// <summary>
/// Reply to ReportPlayStatusReq that carries only eRet at tag 0, read as optional.
/// </summary>
public sealed class ReportPlayStatusRsp : JceStruct
{
    #region Constructor

    public ReportPlayStatusRsp()
    {
    }

    #endregion

    #region Functions

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.eRet, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.eRet = _is.Read(this.eRet, 0, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.eRet, "eRet");
    }

    #endregion

    #region Properties

    public int eRet
    {
        get;
        set;
    }

    #endregion
}

/// <summary>
/// Screen metrics report: a model string, three float DPI values and two int pixel sizes, all
/// optional on read.
/// </summary>
public sealed class ReportScreenProfileReq : JceStruct
{
    #region Constructor

    public ReportScreenProfileReq()
    {
    }

    #endregion

    #region Functions

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.sBuildModel, 0);
        // The three DPI fields use the float overload of Write. Changing their C# type to double
        // would change how tags 1 to 3 are encoded.
        _os.Write(this.fXDpi, 1);
        _os.Write(this.fYDpi, 2);
        _os.Write(this.fDensityDpi, 3);
        _os.Write(this.iWidthPixels, 4);
        _os.Write(this.iHeightPixels, 5);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.sBuildModel = _is.Read(this.sBuildModel, 0, false);
        this.fXDpi = _is.Read(this.fXDpi, 1, false);
        this.fYDpi = _is.Read(this.fYDpi, 2, false);
        this.fDensityDpi = _is.Read(this.fDensityDpi, 3, false);
        this.iWidthPixels = _is.Read(this.iWidthPixels, 4, false);
        this.iHeightPixels = _is.Read(this.iHeightPixels, 5, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        // Output follows tag order 0 to 5, with the floats shown as stored.
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.sBuildModel, "sBuildModel");
        _jd.Display(this.fXDpi, "fXDpi");
        _jd.Display(this.fYDpi, "fYDpi");
        _jd.Display(this.fDensityDpi, "fDensityDpi");
        _jd.Display(this.iWidthPixels, "iWidthPixels");
        _jd.Display(this.iHeightPixels, "iHeightPixels");
    }

    #endregion

    #region Properties

    string _sBuildModel = String.Empty;

    public string sBuildModel
    {
        get { return _sBuildModel; }
        set { _sBuildModel = value; }
    }
    float _fXDpi = default(float);

    public float fXDpi
    {
        get { return _fXDpi; }
        set { _fXDpi = value; }
    }
    float _fYDpi = default(float);

    public float fYDpi
    {
        get { return _fYDpi; }
        set { _fYDpi = value; }
    }
    float _fDensityDpi = default(float);

    public float fDensityDpi
    {
        get { return _fDensityDpi; }
        set { _fDensityDpi = value; }
    }
    int _iWidthPixels = default(int);

    public int iWidthPixels
    {
        get { return _iWidthPixels; }
        set { _iWidthPixels = value; }
    }
    int _iHeightPixels = default(int);

    public int iHeightPixels
    {
        get { return _iHeightPixels; }
        set { _iHeightPixels = value; }
    }

    #endregion
}

/// <summary>
/// Reply to ReportScreenProfileReq that carries only eRet at tag 0.
/// </summary>
public sealed class ReportScreenProfileRsp : JceStruct
{
    #region Constructor

    public ReportScreenProfileRsp()
    {
    }

    #endregion

    #region Functions

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.eRet, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.eRet = _is.Read(this.eRet, 0, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.eRet, "eRet");
    }

    #endregion

    #region Properties

    public int eRet
    {
        get;
        set;
    }

    #endregion
}

/// <summary>
/// Sniff result report made of five optional ints. It shares its first three tags with
/// ReportPlayStatusReq.
/// </summary>
public sealed class ReportSniffStatusReq : JceStruct
{
    #region Constructor

    public ReportSniffStatusReq()
    {
    }

    #endregion

    #region Functions

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iVideoId, 0);
        _os.Write(this.iVideoType, 1);
        _os.Write(this.iSniffDomainId, 2);
        // Tag 3 here is the int iSniffExpend, where ReportPlayStatusReq puts its URL string.
        _os.Write(this.iSniffExpend, 3);
        _os.Write(this.iErrorCode, 4);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.iVideoId = _is.Read(this.iVideoId, 0, false);
        this.iVideoType = _is.Read(this.iVideoType, 1, false);
        this.iSniffDomainId = _is.Read(this.iSniffDomainId, 2, false);
        this.iSniffExpend = _is.Read(this.iSniffExpend, 3, false);
        this.iErrorCode = _is.Read(this.iErrorCode, 4, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.iVideoId, "iVideoId");
        _jd.Display(this.iVideoType, "iVideoType");
        _jd.Display(this.iSniffDomainId, "iSniffDomainId");
        _jd.Display(this.iSniffExpend, "iSniffExpend");
        _jd.Display(this.iErrorCode, "iErrorCode");
    }

    #endregion

    #region Properties

    int _iVideoId = default(int);

    public int iVideoId
    {
        get { return _iVideoId; }
        set { _iVideoId = value; }
    }
    int _iVideoType = default(int);

    public int iVideoType
    {
        get { return _iVideoType; }
        set { _iVideoType = value; }
    }
    int _iSniffDomainId = default(int);

    public int iSniffDomainId
    {
        get { return _iSniffDomainId; }
        set { _iSniffDomainId = value; }
    }
    int _iSniffExpend = default(int);

    public int iSniffExpend
    {
        get { return _iSniffExpend; }
        set { _iSniffExpend = value; }
    }
    int _iErrorCode = default(int);

    public int iErrorCode
    {
        get { return _iErrorCode; }
        set { _iErrorCode = value; }
    }

    #endregion
}

/// <summary>
/// Reply to ReportSniffStatusReq that carries only eRet at tag 0.
/// </summary>
public sealed class ReportSniffStatusRsp : JceStruct
{
    #region Constructor

    public ReportSniffStatusRsp()
    {
    }

    #endregion

    #region Functions

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.eRet, 0);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.eRet = _is.Read(this.eRet, 0, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.eRet, "eRet");
    }

    #endregion

    #region Properties

    public int eRet
    {
        get;
        set;
    }

    #endregion
}

/// <summary>
/// Header stored at tag 0 of Request. Five fields are required on read: requestId, cmdId,
/// phoneGuid, qua and the nested Net. Terminal, both timestamps, Ticket and versionType are
/// optional.
/// </summary>
public sealed class ReqHead : JceStruct
{
    #region Constructor

    public ReqHead()
    {
    }

    #endregion

    #region Functions

    /// <summary>
    /// Tags 3 and 6 are not used, so the numbering jumps from 2 to 4 and from 5 to 7. These gaps
    /// must stay as they are, because ReadFrom reads the same numbers.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.requestId, 0);
        _os.Write(this.cmdId, 1);
        _os.Write(this.phoneGuid, 2);
        _os.Write(this.qua, 4);
        // net, terminal and ticket are auto-properties with no initializer, so they stay null
        // until the caller assigns them. The casts select the JceStruct overload of Write.
        _os.Write((JceStruct)this.net, 5);
        _os.Write((JceStruct)this.terminal, 7);
        _os.Write(this.svrTimestamp, 8);
        _os.Write(this.clientTimestamp, 9);
        _os.Write((JceStruct)this.ticket, 10);
        _os.Write(this.versionType, 11);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Tags 0, 1, 2, 4 and 5 are read as required; tags 7 to 11 are optional and keep the
        // current values when absent.
        this.requestId = _is.Read(this.requestId, 0, true);
        this.cmdId = _is.Read(this.cmdId, 1, true);
        this.phoneGuid = _is.Read(this.phoneGuid, 2, true);
        this.qua = _is.Read(this.qua, 4, true);
        // The result of Read is cast back to Net; Terminal and Ticket below are handled the same
        // way.
        this.net = (Net)_is.Read(this.net, 5, true);
        this.terminal = (Terminal)_is.Read(this.terminal, 7, false);
        this.svrTimestamp = _is.Read(this.svrTimestamp, 8, false);
        this.clientTimestamp = _is.Read(this.clientTimestamp, 9, false);
        this.ticket = (Ticket)_is.Read(this.ticket, 10, false);
        this.versionType = _is.Read(this.versionType, 11, false);
    }

    /// <summary>
    /// Nested structs are displayed through the same displayer, so their fields appear under the
    /// header's entries.
    /// </summary>
    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.requestId, "requestId");
        _jd.Display(this.cmdId, "cmdId");
        _jd.Display(this.phoneGuid, "phoneGuid");
        _jd.Display(this.qua, "qua");
        _jd.Display(this.net, "net");
        _jd.Display(this.terminal, "terminal");
        _jd.Display(this.svrTimestamp, "svrTimestamp");
        _jd.Display(this.clientTimestamp, "clientTimestamp");
        _jd.Display(this.ticket, "ticket");
        _jd.Display(this.versionType, "versionType");
    }

    #endregion

    #region Properties

    int _requestId = default(int);

    public int requestId
    {
        get { return _requestId; }
        set { _requestId = value; }
    }
    int _cmdId = default(int);

    public int cmdId
    {
        get { return _cmdId; }
        set { _cmdId = value; }
    }
    string _phoneGuid = String.Empty;

    public string phoneGuid
    {
        get { return _phoneGuid; }
        set { _phoneGuid = value; }
    }
    string _qua = String.Empty;

    public string qua
    {
        get { return _qua; }
        set { _qua = value; }
    }

    public Net net
    {
        get;
        set;
    }

    public Terminal terminal
    {
        get;
        set;
    }
    /// <summary>
    /// Both timestamps are 64-bit and are carried as-is; this class does no unit or clock
    /// conversion.
    /// </summary>
    long _svrTimestamp = default(long);

    public long svrTimestamp
    {
        get { return _svrTimestamp; }
        set { _svrTimestamp = value; }
    }
    long _clientTimestamp = default(long);

    public long clientTimestamp
    {
        get { return _clientTimestamp; }
        set { _clientTimestamp = value; }
    }

    public Ticket ticket
    {
        get;
        set;
    }
    int _versionType = default(int);

    public int versionType
    {
        get { return _versionType; }
        set { _versionType = value; }
    }

    #endregion
}

/// <summary>
/// Outer envelope of an outgoing call: the ReqHead at tag 0 and the body as a raw byte list at tag
/// 1. The class never interprets the body bytes.
/// </summary>
public sealed class Request : JceStruct
{
    #region Constructor

    public Request()
    {
    }

    #endregion

    #region Functions

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((JceStruct)this.head, 0);
        // The object cast sends the byte list through the general Write overload instead of a
        // struct or scalar one.
        _os.Write((object)this.body, 1);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // head is required but body is optional, so a Request without tag 1 still reads. Its body
        // keeps its prior value (null on a new instance).
        this.head = (ReqHead)_is.Read(this.head, 0, true);
        this.body = (List<byte>)_is.Read(this.body, 1, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.head, "head");
        _jd.Display(this.body, "body");
    }

    #endregion

    #region Properties

    public ReqHead head
    {
        get;
        set;
    }

    public List<byte> body
    {
        get;
        set;
    }

    #endregion
}

/// <summary>
/// Inbound counterpart of Request: RspHead at tag 0 and an uninterpreted byte list at tag 1.
/// </summary>
public sealed class Response : JceStruct
{
    #region Constructor

    public Response()
    {
    }

    #endregion

    #region Functions

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write((JceStruct)this.head, 0);
        // Written in the same two-tag layout as Request, so only the header type differs between
        // the two envelopes.
        _os.Write((object)this.body, 1);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.head = (RspHead)_is.Read(this.head, 0, true);
        // Unlike in Request, tag 1 is required here, so a Response must carry a body to read.
        this.body = (List<byte>)_is.Read(this.body, 1, true);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        // The body is displayed as its raw bytes, since nothing here decodes them.
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.head, "head");
        _jd.Display(this.body, "body");
    }

    #endregion

    #region Properties

    public RspHead head
    {
        get;
        set;
    }

    public List<byte> body
    {
        get;
        set;
    }

    #endregion
}

/// <summary>
/// Header stored at tag 0 of Response. Its tags differ from ReqHead: phoneGuid is tag 3 here and
/// tag 2 there, svrTimestamp is 5 against 8, and ticket is 6 against 10. The two headers cannot be
/// decoded as each other.
/// </summary>
public sealed class RspHead : JceStruct
{
    #region Constructor

    public RspHead()
    {
    }

    #endregion

    #region Functions

    /// <summary>
    /// The tags run 0 to 7 with no gaps, unlike ReqHead.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.requestId, 0);
        _os.Write(this.cmdId, 1);
        _os.Write(this.ret, 2);
        _os.Write(this.phoneGuid, 3);
        _os.Write(this.clientIp, 4);
        _os.Write(this.svrTimestamp, 5);
        _os.Write((JceStruct)this.ticket, 6);
        _os.Write(this.ticketTTL, 7);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // requestId, cmdId and ret (tags 0 to 2) are required. Everything after them is optional,
        // including the ticket and its ticketTTL.
        this.requestId = _is.Read(this.requestId, 0, true);
        this.cmdId = _is.Read(this.cmdId, 1, true);
        this.ret = _is.Read(this.ret, 2, true);
        this.phoneGuid = _is.Read(this.phoneGuid, 3, false);
        this.clientIp = _is.Read(this.clientIp, 4, false);
        this.svrTimestamp = _is.Read(this.svrTimestamp, 5, false);
        // Returns the nested Ticket at tag 6. When tag 6 is absent, ticket keeps its current
        // value, which is null on a new instance.
        this.ticket = (Ticket)_is.Read(this.ticket, 6, false);
        this.ticketTTL = _is.Read(this.ticketTTL, 7, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.requestId, "requestId");
        _jd.Display(this.cmdId, "cmdId");
        _jd.Display(this.ret, "ret");
        _jd.Display(this.phoneGuid, "phoneGuid");
        _jd.Display(this.clientIp, "clientIp");
        _jd.Display(this.svrTimestamp, "svrTimestamp");
        _jd.Display(this.ticket, "ticket");
        _jd.Display(this.ticketTTL, "ticketTTL");
    }

    #endregion

    #region Properties

    int _requestId = default(int);

    public int requestId
    {
        get { return _requestId; }
        set { _requestId = value; }
    }
    int _cmdId = default(int);

    public int cmdId
    {
        get { return _cmdId; }
        set { _cmdId = value; }
    }
    int _ret = default(int);

    public int ret
    {
        get { return _ret; }
        set { _ret = value; }
    }
    string _phoneGuid = String.Empty;

    public string phoneGuid
    {
        get { return _phoneGuid; }
        set { _phoneGuid = value; }
    }
    string _clientIp = String.Empty;

    public string clientIp
    {
        get { return _clientIp; }
        set { _clientIp = value; }
    }
    long _svrTimestamp = default(long);

    public long svrTimestamp
    {
        get { return _svrTimestamp; }
        set { _svrTimestamp = value; }
    }

    public Ticket ticket
    {
        get;
        set;
    }
    /// <summary>
    /// A plain int; this class computes no expiry from it.
    /// </summary>
    int _ticketTTL = default(int);

    public int ticketTTL
    {
        get { return _ticketTTL; }
        set { _ticketTTL = value; }
    }

    #endregion
}

/// <summary>
/// One picture entry: an id, a name and three URL strings at tags 0 to 4, all optional.
/// ScenerySpotDetail holds a list of these at tag 10.
/// </summary>
public sealed class SSPicture : JceStruct
{
    #region Constructor

    public SSPicture()
    {
    }

    #endregion

    #region Functions

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iId, 0);
        _os.Write(this.sName, 1);
        _os.Write(this.sPicUrl, 2);
        _os.Write(this.sPreviewPicSmUrl, 3);
        _os.Write(this.sPreviewPicUrl, 4);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.iId = _is.Read(this.iId, 0, false);
        this.sName = _is.Read(this.sName, 1, false);
        this.sPicUrl = _is.Read(this.sPicUrl, 2, false);
        this.sPreviewPicSmUrl = _is.Read(this.sPreviewPicSmUrl, 3, false);
        this.sPreviewPicUrl = _is.Read(this.sPreviewPicUrl, 4, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.iId, "iId");
        _jd.Display(this.sName, "sName");
        _jd.Display(this.sPicUrl, "sPicUrl");
        _jd.Display(this.sPreviewPicSmUrl, "sPreviewPicSmUrl");
        _jd.Display(this.sPreviewPicUrl, "sPreviewPicUrl");
    }

    #endregion

    #region Properties

    int _iId = default(int);

    public int iId
    {
        get { return _iId; }
        set { _iId = value; }
    }

    string _sName = String.Empty;

    public string sName
    {
        get { return _sName; }
        set { _sName = value; }
    }

    string _sPicUrl = String.Empty;

    public string sPicUrl
    {
        get { return _sPicUrl; }
        set { _sPicUrl = value; }
    }

    string _sPreviewPicSmUrl = String.Empty;

    public string sPreviewPicSmUrl
    {
        get { return _sPreviewPicSmUrl; }
        set { _sPreviewPicSmUrl = value; }
    }

    string _sPreviewPicUrl = String.Empty;

    public string sPreviewPicUrl
    {
        get { return _sPreviewPicUrl; }
        set { _sPreviewPicUrl = value; }
    }

    #endregion
}

/// <summary>
/// Full record for one scenery spot, with twelve optional tags. It adds sAudioUrl, sIntroduce,
/// sPostId and vPictures to the fields ScenerySpotInfo carries, and numbers them differently.
/// </summary>
public sealed class ScenerySpotDetail : JceStruct
{
    #region Constructor

    public ScenerySpotDetail()
    {
    }

    #endregion

    #region Functions

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(this.iId, 0);
        _os.Write(this.sName, 1);
        _os.Write(this.sPreviewPicUrl, 2);
        _os.Write(this.sAudioUrl, 3);
        _os.Write(this.sIntroduce, 4);
        _os.Write(this.iLike, 5);
        _os.Write(this.iViewed, 6);
        _os.Write(this.sPostId, 7);
        // iPicNum is written on its own and nothing here keeps it equal to vPictures.Count. A
        // detail with three pictures still sends iPicNum 0 unless it is set.
        _os.Write(this.iPicNum, 8);
        _os.Write(this.sBrief, 9);
        // vPictures has no initializer, so it is null until assigned. The object cast routes the
        // list through the general Write overload.
        _os.Write((object)this.vPictures, 10);
        _os.Write(this.iVer, 11);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        this.iId = _is.Read(this.iId, 0, false);
        this.sName = _is.Read(this.sName, 1, false);
        this.sPreviewPicUrl = _is.Read(this.sPreviewPicUrl, 2, false);
        this.sAudioUrl = _is.Read(this.sAudioUrl, 3, false);
        this.sIntroduce = _is.Read(this.sIntroduce, 4, false);
        this.iLike = _is.Read(this.iLike, 5, false);
        this.iViewed = _is.Read(this.iViewed, 6, false);
        this.sPostId = _is.Read(this.sPostId, 7, false);
        this.iPicNum = _is.Read(this.iPicNum, 8, false);
        this.sBrief = _is.Read(this.sBrief, 9, false);
        // The list comes back from Read as an object and is cast to List<SSPicture>; an absent tag
        // 10 leaves the current list in place.
        this.vPictures = (List<SSPicture>)_is.Read(this.vPictures, 10, false);
        this.iVer = _is.Read(this.iVer, 11, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.iId, "iId");
        _jd.Display(this.sName, "sName");
        _jd.Display(this.sPreviewPicUrl, "sPreviewPicUrl");
        _jd.Display(this.sAudioUrl, "sAudioUrl");
        _jd.Display(this.sIntroduce, "sIntroduce");
        _jd.Display(this.iLike, "iLike");
        _jd.Display(this.iViewed, "iViewed");
        _jd.Display(this.sPostId, "sPostId");
        _jd.Display(this.iPicNum, "iPicNum");
        _jd.Display(this.sBrief, "sBrief");
        _jd.Display(this.vPictures, "vPictures");
        _jd.Display(this.iVer, "iVer");
    }

    #endregion

    #region Properties

    int _iId = default(int);

    public int iId
    {
        get { return _iId; }
        set { _iId = value; }
    }

    string _sName = String.Empty;

    public string sName
    {
        get { return _sName; }
        set { _sName = value; }
    }

    string _sPreviewPicUrl = String.Empty;

    public string sPreviewPicUrl
    {
        get { return _sPreviewPicUrl; }
        set { _sPreviewPicUrl = value; }
    }

    string _sAudioUrl = String.Empty;

    public string sAudioUrl
    {
        get { return _sAudioUrl; }
        set { _sAudioUrl = value; }
    }

    string _sIntroduce = String.Empty;

    public string sIntroduce
    {
        get { return _sIntroduce; }
        set { _sIntroduce = value; }
    }
    int _iLike = default(int);

    public int iLike
    {
        get { return _iLike; }
        set { _iLike = value; }
    }
    int _iViewed = default(int);

    public int iViewed
    {
        get { return _iViewed; }
        set { _iViewed = value; }
    }

    string _sPostId = String.Empty;

    public string sPostId
    {
        get { return _sPostId; }
        set { _sPostId = value; }
    }
    int _iPicNum = default(int);

    public int iPicNum
    {
        get { return _iPicNum; }
        set { _iPicNum = value; }
    }

    string _sBrief = String.Empty;

    public string sBrief
    {
        get { return _sBrief; }
        set { _sBrief = value; }
    }

    public List<SSPicture> vPictures
    {
        get;
        set;
    }
    int _iVer = default(int);

    public int iVer
    {
        get { return _iVer; }
        set { _iVer = value; }
    }

    #endregion
}

/// <summary>
/// Summary form of a scenery spot. It shares field names with ScenerySpotDetail but not tag
/// numbers: iLike is tag 3 here and 5 there, and iVer is 7 here and 11 there. Bytes of one type
/// must not be read as the other.
/// </summary>
public sealed class ScenerySpotInfo : JceStruct
{
    #region Constructor

    public ScenerySpotInfo()
    {
    }

    #endregion

    #region Functions

    public override void WriteTo(JceOutputStream _os)
    {
        // Tags 0 to 7 run without gaps in declaration order, and ReadFrom mirrors them exactly.
        _os.Write(this.iId, 0);
        _os.Write(this.sName, 1);
        _os.Write(this.sPreviewPicUrl, 2);
        _os.Write(this.iLike, 3);
        _os.Write(this.iViewed, 4);
        _os.Write(this.iPicNum, 5);
        _os.Write(this.sBrief, 6);
        _os.Write(this.iVer, 7);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        // Every read is optional, so input with only some tags fills those fields and leaves the
        // rest at their current values.
        this.iId = _is.Read(this.iId, 0, false);
        this.sName = _is.Read(this.sName, 1, false);
        this.sPreviewPicUrl = _is.Read(this.sPreviewPicUrl, 2, false);
        this.iLike = _is.Read(this.iLike, 3, false);
        this.iViewed = _is.Read(this.iViewed, 4, false);
        this.iPicNum = _is.Read(this.iPicNum, 5, false);
        this.sBrief = _is.Read(this.sBrief, 6, false);
        this.iVer = _is.Read(this.iVer, 7, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        JceDisplayer _jd = new JceDisplayer(_os, _level);
        _jd.Display(this.iId, "iId");
        _jd.Display(this.sName, "sName");
        _jd.Display(this.sPreviewPicUrl, "sPreviewPicUrl");
        _jd.Display(this.iLike, "iLike");
        _jd.Display(this.iViewed, "iViewed");
        _jd.Display(this.iPicNum, "iPicNum");
        _jd.Display(this.sBrief, "sBrief");
        _jd.Display(this.iVer, "iVer");
    }

    #endregion

    #region Properties

    int _iId = default(int);

    public int iId
    {
        get { return _iId; }
        set { _iId = value; }
    }

    string _sName = String.Empty;

    public string sName
    {
        get { return _sName; }
        set { _sName = value; }
    }

    string _sPreviewPicUrl = String.Empty;

    public string sPreviewPicUrl
    {
        get { return _sPreviewPicUrl; }
        set { _sPreviewPicUrl = value; }
    }
    int _iLike = default(int);

    public int iLike
    {
        get { return _iLike; }
        set { _iLike = value; }
    }
    int _iViewed = default(int);

    public int iViewed
    {
        get { return _iViewed; }
        set { _iViewed = value; }
    }
    int _iPicNum = default(int);

    public int iPicNum
    {
        get { return _iPicNum; }
        set { _iPicNum = value; }
    }

    string _sBrief = String.Empty;

    public string sBrief
    {
        get { return _sBrief; }
        set { _sBrief = value; }
    }
    int _iVer = default(int);

    public int iVer
    {
        get { return _iVer; }
        set { _iVer = value; }
    }

    #endregion
}
}
