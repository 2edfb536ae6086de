/*
 * Declares the message structs that travel as Wup.Jce.JceStruct data: game records, topic and
 * recommendation blocks, episode entries, and paged request/response pairs for fetching games and
 * comments. Each type works the same way. WriteTo emits every property under a fixed numeric tag
 * in ascending order. ReadFrom pulls the same tags back in that order, passing each property's
 * current value as the fallback. Display prints the properties by name into a StringBuilder at a
 * given indent level. Types nest: GameRecommendBlock holds lists of GameInfo and GameTopicInfo,
 * several types hold LabelInfo lists, and the paged responses return GameInfo or CommentInfo lists
 * with an opaque byte context.
 */
namespace caltetra
{
    /// <summary>
    /// 空包
    /// </summary>
    public sealed class EmptyRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Nothing is set here, so eRet starts at 0 and sText at the empty string. ReadFrom keeps
        /// these starting values for any tag that is missing from the input.
        /// </summary>
        public EmptyRsp()
        {
        }

        /// <summary>
        /// <br>错误码 [0成功]</br>
        /// </summary>
        public int eRet
        {
            get;
            set;
        }

        /// <summary>
        /// The backing field starts empty rather than null, so WriteTo has a string to emit even
        /// when nothing was assigned. The setter stores whatever it is given, including null.
        /// </summary>
        private string _sText = string.Empty;
        /// <summary>
        /// <br>错误信息</br>
        /// </summary>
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

        /// <summary>
        /// Emits eRet under tag 0 and sText under tag 1. ReadFrom and the peer that decodes this
        /// data must use the same numbers, so renumbering breaks compatibility with anything
        /// already encoded.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.eRet, 0);
            _os.Write(this.sText, 1);
        }

        /// <summary>
        /// Reads tags 0 and 1 in ascending order, which is the direction the input stream scans.
        /// With false as the last argument, each tag is optional and a missing one leaves the
        /// property unchanged. Reusing one instance for several reads can therefore carry old
        /// values forward.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.eRet = (int)(_is.Read(this.eRet, 0, false));
            this.sText = _is.Read(this.sText, 1, false);
        }

        /// <summary>
        /// Builds a JceDisplayer over the caller's StringBuilder and level, then appends each field
        /// with its name in the same order WriteTo uses. This produces text only and does not
        /// change the wire data.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.eRet, "eRet");
            _ds.Display(this.sText, "sText");
        }
    }
    /// <summary>
    /// 剧集信息
    /// </summary>
    public sealed class EpisodeInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Ints start at 0 and sBrief starts empty. vLabel starts null because its auto-property
        /// has no initialiser.
        /// </summary>
        public EpisodeInfo()
        {
        }

        private int _iId;
        /// <summary>
        /// <br>剧集id(此id唯一)</br>
        /// </summary>
        public int iId
        {
            get
            {
                return _iId;
            }
            set
            {
                _iId = value;
            }
        }

        private int _iNum;
        /// <summary>
        /// <br>剧集num(外显值)</br>
        /// </summary>
        public int iNum
        {
            get
            {
                return _iNum;
            }
            set
            {
                _iNum = value;
            }
        }

        /// <summary>
        /// Stays null until it is assigned or a read finds its tag. Nothing in this class swaps
        /// null for an empty list, so code that iterates vLabel has to check for null first.
        /// </summary>
        public System.Collections.Generic.List<LabelInfo> vLabel // 5
        {
            get;
            set;
        }

        /// <summary>
        /// Starts empty so that a fresh EpisodeInfo writes an empty string, not null, under tag 6.
        /// </summary>
        private string _sBrief = string.Empty;
        /// <summary>
        /// <br>简介</br>
        /// </summary>
        public string sBrief
        {
            get
            {
                return _sBrief;
            }
            set
            {
                _sBrief = value;
            }
        }

        /// <summary>
        /// Uses tags 0, 1, 5 and 6, and tags 2 to 4 carry nothing in this type. The gap has to
        /// stay: moving vLabel or sBrief down to 2 or 3 would make a peer that expects 5 and 6 miss
        /// them.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iId, 0);
            _os.Write(this.iNum, 1);
            // The cast to object makes the compiler pick the stream's object-typed Write overload
            // for the list.
            _os.Write((object)this.vLabel, 5);
            _os.Write(this.sBrief, 6);
        }

        /// <summary>
        /// Reads in the same 0, 1, 5, 6 order that WriteTo writes. The generic read for vLabel
        /// takes the current list as its fallback and casts the result back to
        /// List&lt;LabelInfo&gt;. On a fresh object with tag 5 absent, vLabel stays null.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iId = (int)(_is.Read(this.iId, 0, false));
            this.iNum = (int)(_is.Read(this.iNum, 1, false));
            this.vLabel = (System.Collections.Generic.List<LabelInfo>)_is.Read<System.Collections.Generic.List<LabelInfo>>(this.vLabel, 5, false);
            this.sBrief = _is.Read(this.sBrief, 6, false);
        }

        /// <summary>
        /// Prints in write order. The generic Display&lt;LabelInfo&gt; overload handles the label
        /// list, including one that is still null.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iId, "iId");
            _ds.Display(this.iNum, "iNum");
            _ds.Display<LabelInfo>(this.vLabel, "vLabel");
            _ds.Display(this.sBrief, "sBrief");
        }
    }
    /// <summary>
    /// 游戏详情
    /// </summary>
    public sealed class GameDetail : Wup.Jce.JceStruct
    {
        /// <summary>
        /// This is the only constructor. Every string starts empty, every int starts at 0, and both
        /// lists (vPreviewPicUrl and vLabel) start null.
        /// </summary>
        public GameDetail()
        {
        }

        private int _iId;
        /// <summary>
        /// <br>游戏ID</br>
        /// </summary>
        public int iId
        {
            get
            {
                return _iId;
            }
            set
            {
                _iId = value;
            }
        }

        private string _sName = string.Empty;
        /// <summary>
        /// <br>游戏名称</br>
        /// </summary>
        public string sName
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }

        private string _sIconUrl = string.Empty;
        /// <summary>
        /// <br>图标URL</br>
        /// </summary>
        public string sIconUrl
        {
            get
            {
                return _sIconUrl;
            }
            set
            {
                _sIconUrl = value;
            }
        }

        /// <summary>
        /// Plain int, written as such. This class attaches no unit to the value and does not check
        /// its range.
        /// </summary>
        private int _iSize;
        /// <summary>
        /// <br>安装包大小</br>
        /// </summary>
        public int iSize
        {
            get
            {
                return _iSize;
            }
            set
            {
                _iSize = value;
            }
        }

        private int _iDownloaded;
        /// <summary>
        /// <br>总下载量</br>
        /// </summary>
        public int iDownloaded
        {
            get
            {
                return _iDownloaded;
            }
            set
            {
                _iDownloaded = value;
            }
        }

        private string _sBrief = string.Empty;
        /// <summary>
        /// <br>列表简介</br>
        /// </summary>
        public string sBrief
        {
            get
            {
                return _sBrief;
            }
            set
            {
                _sBrief = value;
            }
        }

        private string _sIntroduce = string.Empty;
        /// <summary>
        /// <br>详细简介</br>
        /// </summary>
        public string sIntroduce
        {
            get
            {
                return _sIntroduce;
            }
            set
            {
                _sIntroduce = value;
            }
        }

        /// <summary>
        /// Declared without an initialiser, so it is null until assigned or read. It is written
        /// between sIntroduce and iVersionCode.
        /// </summary>
        public System.Collections.Generic.List<string> vPreviewPicUrl // 7
        {
            get;
            set;
        }

        /// <summary>
        /// iVersionCode and sVersionName are separate fields with separate tags. Nothing here keeps
        /// the number and the text consistent with each other.
        /// </summary>
        private int _iVersionCode;
        /// <summary>
        /// <br>版本号</br>
        /// </summary>
        public int iVersionCode
        {
            get
            {
                return _iVersionCode;
            }
            set
            {
                _iVersionCode = value;
            }
        }

        private string _sVersionName = string.Empty;
        /// <summary>
        /// <br>更新</br>
        /// </summary>
        public string sVersionName
        {
            get
            {
                return _sVersionName;
            }
            set
            {
                _sVersionName = value;
            }
        }

        private int _iUpdateTime;
        /// <summary>
        /// <br>最新更新时间</br>
        /// </summary>
        public int iUpdateTime
        {
            get
            {
                return _iUpdateTime;
            }
            set
            {
                _iUpdateTime = value;
            }
        }

        private string _sPublisherName = string.Empty;
        /// <summary>
        /// <br>发行者</br>
        /// </summary>
        public string sPublisherName
        {
            get
            {
                return _sPublisherName;
            }
            set
            {
                _sPublisherName = value;
            }
        }

        private int _iRating;
        /// <summary>
        /// <br>评分</br>
        /// </summary>
        public int iRating
        {
            get
            {
                return _iRating;
            }
            set
            {
                _iRating = value;
            }
        }

        /// <summary>
        /// Same element type as GameInfo.vLabel but under a different tag. Encoded data from one
        /// type therefore cannot be decoded as the other.
        /// </summary>
        public System.Collections.Generic.List<LabelInfo> vLabel // 13
        {
            get;
            set;
        }

        private string _sDownloadUrl = string.Empty;
        /// <summary>
        /// <br>下载地址</br>
        /// </summary>
        public string sDownloadUrl
        {
            get
            {
                return _sDownloadUrl;
            }
            set
            {
                _sDownloadUrl = value;
            }
        }

        private string _sApkMD5 = string.Empty;
        /// <summary>
        /// <br>APK文件MD5</br>
        /// </summary>
        public string sApkMD5
        {
            get
            {
                return _sApkMD5;
            }
            set
            {
                _sApkMD5 = value;
            }
        }

        private string _sSignatureMD5 = string.Empty;
        /// <summary>
        /// <br>签名MD5</br>
        /// </summary>
        public string sSignatureMD5
        {
            get
            {
                return _sSignatureMD5;
            }
            set
            {
                _sSignatureMD5 = value;
            }
        }

        /// <summary>
        /// Despite the leading i, this is a string that starts empty and is written and read with
        /// the string overloads. Changing it to an int would change how the tag is encoded, and
        /// existing peers would no longer decode it.
        /// </summary>
        private string _iMinSdkVersion = string.Empty;
        /// <summary>
        /// <br>支持安卓系统</br>
        /// </summary>
        public string iMinSdkVersion
        {
            get
            {
                return _iMinSdkVersion;
            }
            set
            {
                _iMinSdkVersion = value;
            }
        }

        private string _SPackageName = string.Empty;
        /// <summary>
        /// <br>应用的包名</br>
        /// </summary>
        public string SPackageName
        {
            get
            {
                return _SPackageName;
            }
            set
            {
                _SPackageName = value;
            }
        }

        /// <summary>
        /// Starts empty. It is written after SPackageName and before the access setting.
        /// </summary>
        private string _sPostId = string.Empty;
        /// <summary>
        /// <br>评论回复ID</br>
        /// </summary>
        public string sPostId
        {
            get
            {
                return _sPostId;
            }
            set
            {
                _sPostId = value;
            }
        }

        /// <summary>
        /// Held as a plain int, not an enum type, so any integer is accepted and written unchanged.
        /// Nothing in this class checks it against the enum named in the doc.
        /// </summary>
        private int _eAccessAuthType;
        /// <summary>
        /// <br>请求权限配置</br>
        /// <br>参见enum: EAccessControllType</br>
        /// </summary>
        public int eAccessAuthType
        {
            get
            {
                return _eAccessAuthType;
            }
            set
            {
                _eAccessAuthType = value;
            }
        }

        private int _iVer;
        /// <summary>
        /// <br>游戏内容修改版本号，与客户端相关数据结构同步时，手机端可以依据此字段进行增量更新</br>
        /// </summary>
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

        /// <summary>
        /// Writes 22 fields under tags 0 to 21 with no gaps, in ascending order. Only the first
        /// five tags (iId through iDownloaded) match GameInfo. After that the numbering diverges:
        /// sBrief is 5 here and 6 there, and vLabel is 13 here and 5 there. Copying data between
        /// the two types has to go field by field.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iId, 0);
            _os.Write(this.sName, 1);
            _os.Write(this.sIconUrl, 2);
            _os.Write(this.iSize, 3);
            _os.Write(this.iDownloaded, 4);
            _os.Write(this.sBrief, 5);
            _os.Write(this.sIntroduce, 6);
            // The object cast picks the general Write overload for the string list, just as it
            // does for vLabel below.
            _os.Write((object)this.vPreviewPicUrl, 7);
            _os.Write(this.iVersionCode, 8);
            _os.Write(this.sVersionName, 9);
            _os.Write(this.iUpdateTime, 10);
            _os.Write(this.sPublisherName, 11);
            _os.Write(this.iRating, 12);
            _os.Write((object)this.vLabel, 13);
            _os.Write(this.sDownloadUrl, 14);
            _os.Write(this.sApkMD5, 15);
            _os.Write(this.sSignatureMD5, 16);
            _os.Write(this.iMinSdkVersion, 17);
            _os.Write(this.SPackageName, 18);
            _os.Write(this.sPostId, 19);
            _os.Write(this.eAccessAuthType, 20);
            _os.Write(this.iVer, 21);
        }

        /// <summary>
        /// Mirrors WriteTo tag for tag, and every read is optional. A message holding only tags 0
        /// and 1, for example, fills iId and sName and leaves the other twenty fields at their
        /// current values.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iId = (int)(_is.Read(this.iId, 0, false));
            this.sName = _is.Read(this.sName, 1, false);
            this.sIconUrl = _is.Read(this.sIconUrl, 2, false);
            this.iSize = (int)(_is.Read(this.iSize, 3, false));
            this.iDownloaded = (int)(_is.Read(this.iDownloaded, 4, false));
            this.sBrief = _is.Read(this.sBrief, 5, false);
            this.sIntroduce = _is.Read(this.sIntroduce, 6, false);
            // The current list is passed as the fallback and the result is cast back to
            // List<string>. If tag 7 is absent on a fresh object, the list stays null.
            this.vPreviewPicUrl = (System.Collections.Generic.List<string>)_is.Read<System.Collections.Generic.List<string>>(this.vPreviewPicUrl, 7, false);
            this.iVersionCode = (int)(_is.Read(this.iVersionCode, 8, false));
            this.sVersionName = _is.Read(this.sVersionName, 9, false);
            this.iUpdateTime = (int)(_is.Read(this.iUpdateTime, 10, false));
            this.sPublisherName = _is.Read(this.sPublisherName, 11, false);
            this.iRating = (int)(_is.Read(this.iRating, 12, false));
            this.vLabel = (System.Collections.Generic.List<LabelInfo>)_is.Read<System.Collections.Generic.List<LabelInfo>>(this.vLabel, 13, false);
            this.sDownloadUrl = _is.Read(this.sDownloadUrl, 14, false);
            this.sApkMD5 = _is.Read(this.sApkMD5, 15, false);
            this.sSignatureMD5 = _is.Read(this.sSignatureMD5, 16, false);
            this.iMinSdkVersion = _is.Read(this.iMinSdkVersion, 17, false);
            this.SPackageName = _is.Read(this.SPackageName, 18, false);
            this.sPostId = _is.Read(this.sPostId, 19, false);
            this.eAccessAuthType = (int)(_is.Read(this.eAccessAuthType, 20, false));
            this.iVer = (int)(_is.Read(this.iVer, 21, false));
        }

        /// <summary>
        /// Lists every field by name in tag order. Both lists go through the generic Display
        /// overloads.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iId, "iId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sIconUrl, "sIconUrl");
            _ds.Display(this.iSize, "iSize");
            _ds.Display(this.iDownloaded, "iDownloaded");
            _ds.Display(this.sBrief, "sBrief");
            _ds.Display(this.sIntroduce, "sIntroduce");
            _ds.Display<string>(this.vPreviewPicUrl, "vPreviewPicUrl");
            _ds.Display(this.iVersionCode, "iVersionCode");
            _ds.Display(this.sVersionName, "sVersionName");
            _ds.Display(this.iUpdateTime, "iUpdateTime");
            _ds.Display(this.sPublisherName, "sPublisherName");
            _ds.Display(this.iRating, "iRating");
            _ds.Display<LabelInfo>(this.vLabel, "vLabel");
            _ds.Display(this.sDownloadUrl, "sDownloadUrl");
            _ds.Display(this.sApkMD5, "sApkMD5");
            _ds.Display(this.sSignatureMD5, "sSignatureMD5");
            _ds.Display(this.iMinSdkVersion, "iMinSdkVersion");
            _ds.Display(this.SPackageName, "SPackageName");
            _ds.Display(this.sPostId, "sPostId");
            _ds.Display(this.eAccessAuthType, "eAccessAuthType");
            _ds.Display(this.iVer, "iVer");
        }
    }
    /// <summary>
    /// 游戏信息
    /// </summary>
    public sealed class GameInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Strings start empty, ints start at 0, and vLabel starts null. No field here defaults to
        /// anything else.
        /// </summary>
        public GameInfo()
        {
        }

        private int _iId;
        /// <summary>
        /// <br>游戏ID</br>
        /// </summary>
        public int iId
        {
            get
            {
                return _iId;
            }
            set
            {
                _iId = value;
            }
        }

        private string _sName = string.Empty;
        /// <summary>
        /// <br>游戏名称</br>
        /// </summary>
        public string sName
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }

        private string _sIconUrl = string.Empty;
        /// <summary>
        /// <br>图标URL</br>
        /// </summary>
        public string sIconUrl
        {
            get
            {
                return _sIconUrl;
            }
            set
            {
                _sIconUrl = value;
            }
        }

        private int _iSize;
        /// <summary>
        /// <br>安装包大小</br>
        /// </summary>
        public int iSize
        {
            get
            {
                return _iSize;
            }
            set
            {
                _iSize = value;
            }
        }

        private int _iDownloaded;
        /// <summary>
        /// <br>总下载量</br>
        /// </summary>
        public int iDownloaded
        {
            get
            {
                return _iDownloaded;
            }
            set
            {
                _iDownloaded = value;
            }
        }

        /// <summary>
        /// Written directly after iDownloaded, which puts it ahead of sBrief. GameDetail uses the
        /// opposite order for these two fields.
        /// </summary>
        public System.Collections.Generic.List<LabelInfo> vLabel // 5
        {
            get;
            set;
        }

        private string _sBrief = string.Empty;
        /// <summary>
        /// <br>列表简介</br>
        /// </summary>
        public string sBrief
        {
            get
            {
                return _sBrief;
            }
            set
            {
                _sBrief = value;
            }
        }

        private string _sDownloadUrl = string.Empty;
        /// <summary>
        /// <br>下载地址</br>
        /// </summary>
        public string sDownloadUrl
        {
            get
            {
                return _sDownloadUrl;
            }
            set
            {
                _sDownloadUrl = value;
            }
        }

        private string _sApkMD5 = string.Empty;
        /// <summary>
        /// <br>APK文件MD5</br>
        /// </summary>
        public string sApkMD5
        {
            get
            {
                return _sApkMD5;
            }
            set
            {
                _sApkMD5 = value;
            }
        }

        private string _sSignatureMD5 = string.Empty;
        /// <summary>
        /// <br>签名MD5</br>
        /// </summary>
        public string sSignatureMD5
        {
            get
            {
                return _sSignatureMD5;
            }
            set
            {
                _sSignatureMD5 = value;
            }
        }

        /// <summary>
        /// A string field, as in GameDetail, written with the string overload under tag 10.
        /// </summary>
        private string _iMinSdkVersion = string.Empty;
        /// <summary>
        /// <br>支持安卓系统</br>
        /// </summary>
        public string iMinSdkVersion
        {
            get
            {
                return _iMinSdkVersion;
            }
            set
            {
                _iMinSdkVersion = value;
            }
        }

        private string _SPackageName = string.Empty;
        /// <summary>
        /// <br>应用的包名</br>
        /// </summary>
        public string SPackageName
        {
            get
            {
                return _SPackageName;
            }
            set
            {
                _SPackageName = value;
            }
        }

        private int _iVersionCode;
        /// <summary>
        /// <br>版本号</br>
        /// </summary>
        public int iVersionCode
        {
            get
            {
                return _iVersionCode;
            }
            set
            {
                _iVersionCode = value;
            }
        }

        private string _sVersionName = string.Empty;
        /// <summary>
        /// <br>版本描述</br>
        /// </summary>
        public string sVersionName
        {
            get
            {
                return _sVersionName;
            }
            set
            {
                _sVersionName = value;
            }
        }

        /// <summary>
        /// Any int passes through unchanged. This class does not check it against the enum named in
        /// the doc.
        /// </summary>
        private int _eAccessAuthType;
        /// <summary>
        /// <br>请求权限配置</br>
        /// <br>参见enum: EAccessControllType</br>
        /// </summary>
        public int eAccessAuthType
        {
            get
            {
                return _eAccessAuthType;
            }
            set
            {
                _eAccessAuthType = value;
            }
        }

        private int _iVer;
        /// <summary>
        /// <br>游戏内容修改版本号，与客户端相关数据结构同步时，手机端可以依据此字段进行增量更新</br>
        /// </summary>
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

        /// <summary>
        /// Writes 16 fields under tags 0 to 15 with no gaps. GameInfo has a subset of GameDetail's
        /// fields and lacks sIntroduce, vPreviewPicUrl, iUpdateTime, sPublisherName, iRating and
        /// sPostId. Its numbering matches GameDetail only up to iDownloaded.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iId, 0);
            _os.Write(this.sName, 1);
            _os.Write(this.sIconUrl, 2);
            _os.Write(this.iSize, 3);
            _os.Write(this.iDownloaded, 4);
            _os.Write((object)this.vLabel, 5);
            _os.Write(this.sBrief, 6);
            _os.Write(this.sDownloadUrl, 7);
            _os.Write(this.sApkMD5, 8);
            _os.Write(this.sSignatureMD5, 9);
            _os.Write(this.iMinSdkVersion, 10);
            _os.Write(this.SPackageName, 11);
            _os.Write(this.iVersionCode, 12);
            _os.Write(this.sVersionName, 13);
            _os.Write(this.eAccessAuthType, 14);
            _os.Write(this.iVer, 15);
        }

        /// <summary>
        /// Reads the 16 tags in ascending order, each optional. When GameInfo sits inside a list
        /// such as GameRecommendBlock.vDaily or a response's vGameInfo, each element is decoded
        /// with this method.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iId = (int)(_is.Read(this.iId, 0, false));
            this.sName = _is.Read(this.sName, 1, false);
            this.sIconUrl = _is.Read(this.sIconUrl, 2, false);
            this.iSize = (int)(_is.Read(this.iSize, 3, false));
            this.iDownloaded = (int)(_is.Read(this.iDownloaded, 4, false));
            this.vLabel = (System.Collections.Generic.List<LabelInfo>)_is.Read<System.Collections.Generic.List<LabelInfo>>(this.vLabel, 5, false);
            this.sBrief = _is.Read(this.sBrief, 6, false);
            this.sDownloadUrl = _is.Read(this.sDownloadUrl, 7, false);
            this.sApkMD5 = _is.Read(this.sApkMD5, 8, false);
            this.sSignatureMD5 = _is.Read(this.sSignatureMD5, 9, false);
            this.iMinSdkVersion = _is.Read(this.iMinSdkVersion, 10, false);
            this.SPackageName = _is.Read(this.SPackageName, 11, false);
            this.iVersionCode = (int)(_is.Read(this.iVersionCode, 12, false));
            this.sVersionName = _is.Read(this.sVersionName, 13, false);
            this.eAccessAuthType = (int)(_is.Read(this.eAccessAuthType, 14, false));
            this.iVer = (int)(_is.Read(this.iVer, 15, false));
        }

        /// <summary>
        /// Prints in tag order. vLabel goes through Display&lt;LabelInfo&gt;.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iId, "iId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sIconUrl, "sIconUrl");
            _ds.Display(this.iSize, "iSize");
            _ds.Display(this.iDownloaded, "iDownloaded");
            _ds.Display<LabelInfo>(this.vLabel, "vLabel");
            _ds.Display(this.sBrief, "sBrief");
            _ds.Display(this.sDownloadUrl, "sDownloadUrl");
            _ds.Display(this.sApkMD5, "sApkMD5");
            _ds.Display(this.sSignatureMD5, "sSignatureMD5");
            _ds.Display(this.iMinSdkVersion, "iMinSdkVersion");
            _ds.Display(this.SPackageName, "SPackageName");
            _ds.Display(this.iVersionCode, "iVersionCode");
            _ds.Display(this.sVersionName, "sVersionName");
            _ds.Display(this.eAccessAuthType, "eAccessAuthType");
            _ds.Display(this.iVer, "iVer");
        }
    }
    /// <summary>
    /// 游戏推荐页块信息
    /// </summary>
    public sealed class GameRecommendBlock : Wup.Jce.JceStruct
    {
        /// <summary>
        /// eType, eAction and iTargetId start at 0 and both strings start empty. bHeadShow starts
        /// true, and the four lists start null.
        /// </summary>
        public GameRecommendBlock()
        {
        }

        /// <summary>
        /// <br>Block类型</br>
        /// <br>参见enum: EGameBlockType</br>
        /// </summary>
        public int eType
        {
            // eType is a plain int and is written under tag 0. Nothing here restricts it to the
            // enum named in its doc.
            get;
            set;
        }

        private string _sHeadTitle = string.Empty;
        /// <summary>
        /// <br>Block标题</br>
        /// </summary>
        public string sHeadTitle
        {
            get
            {
                return _sHeadTitle;
            }
            set
            {
                _sHeadTitle = value;
            }
        }

        private string _sHeadMore = string.Empty;
        /// <summary>
        /// <br>Block更多时显示的文本</br>
        /// </summary>
        public string sHeadMore
        {
            get
            {
                return _sHeadMore;
            }
            set
            {
                _sHeadMore = value;
            }
        }

        /// <summary>
        /// <br>点击行为</br>
        /// <br>参见enum: EGameBlockAction</br>
        /// </summary>
        public int eAction
        {
            get;
            set;
        }

        /// <summary>
        /// Which of iTargetId and sTargetUrl matters depends on eAction, but WriteTo sends both
        /// every time. The unused one travels with whatever it holds, which is 0 or empty by
        /// default.
        /// </summary>
        private int _iTargetId;
        /// <summary>
        /// <br>若eAction=EGameBlockActionDetail,此字段为游戏ID; 若eAction=EGameBlockActionTopic,此字段为话题ID</br>
        /// </summary>
        public int iTargetId
        {
            get
            {
                return _iTargetId;
            }
            set
            {
                _iTargetId = value;
            }
        }

        private string _sTargetUrl = string.Empty;
        /// <summary>
        /// <br>若eAction=EGameBlockActionUrl,此字段为URL</br>
        /// </summary>
        public string sTargetUrl
        {
            get
            {
                return _sTargetUrl;
            }
            set
            {
                _sTargetUrl = value;
            }
        }

        /// <summary>
        /// This is the one field in this type that starts true. Because ReadFrom passes the current
        /// value as its fallback, a fresh block decoded from a message without tag 6 keeps its
        /// header shown.
        /// </summary>
        private bool _bHeadShow = true;
        /// <summary>
        /// <br>Block头部标题/更多入口是否显示</br>
        /// </summary>
        public bool bHeadShow
        {
            get
            {
                return _bHeadShow;
            }
            set
            {
                _bHeadShow = value;
            }
        }

        /// <summary>
        /// Element type BannerInfo. The list is null until assigned or read.
        /// </summary>
        public System.Collections.Generic.List<BannerInfo> vBanners // 7
        {
            get;
            set;
        }

        /// <summary>
        /// Each GameTopicInfo element is encoded through that type's own WriteTo and read back
        /// through its ReadFrom.
        /// </summary>
        public System.Collections.Generic.List<GameTopicInfo> vTopic // 8
        {
            get;
            set;
        }

        /// <summary>
        /// vDaily and vSection share the GameInfo element type but have separate tags, so each list
        /// keeps its own contents.
        /// </summary>
        public System.Collections.Generic.List<GameInfo> vDaily // 9
        {
            get;
            set;
        }

        public System.Collections.Generic.List<GameInfo> vSection // 10
        {
            get;
            set;
        }

        /// <summary>
        /// Writes all eleven fields under tags 0 to 10 whatever the values of eType and eAction. A
        /// block of one kind still carries the other lists, which are null if they were never set.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.eType, 0);
            _os.Write(this.sHeadTitle, 1);
            _os.Write(this.sHeadMore, 2);
            _os.Write(this.eAction, 3);
            _os.Write(this.iTargetId, 4);
            _os.Write(this.sTargetUrl, 5);
            _os.Write(this.bHeadShow, 6);
            _os.Write((object)this.vBanners, 7);
            _os.Write((object)this.vTopic, 8);
            _os.Write((object)this.vDaily, 9);
            _os.Write((object)this.vSection, 10);
        }

        /// <summary>
        /// Mirrors WriteTo in ascending tag order. Each of the four list reads casts the generic
        /// result back to its concrete list type. All tags are optional, so missing lists keep
        /// their current value.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.eType = (int)(_is.Read(this.eType, 0, false));
            this.sHeadTitle = _is.Read(this.sHeadTitle, 1, false);
            this.sHeadMore = _is.Read(this.sHeadMore, 2, false);
            this.eAction = (int)(_is.Read(this.eAction, 3, false));
            this.iTargetId = (int)(_is.Read(this.iTargetId, 4, false));
            this.sTargetUrl = _is.Read(this.sTargetUrl, 5, false);
            this.bHeadShow = _is.Read(this.bHeadShow, 6, false);
            this.vBanners = (System.Collections.Generic.List<BannerInfo>)_is.Read<System.Collections.Generic.List<BannerInfo>>(this.vBanners, 7, false);
            this.vTopic = (System.Collections.Generic.List<GameTopicInfo>)_is.Read<System.Collections.Generic.List<GameTopicInfo>>(this.vTopic, 8, false);
            this.vDaily = (System.Collections.Generic.List<GameInfo>)_is.Read<System.Collections.Generic.List<GameInfo>>(this.vDaily, 9, false);
            this.vSection = (System.Collections.Generic.List<GameInfo>)_is.Read<System.Collections.Generic.List<GameInfo>>(this.vSection, 10, false);
        }

        /// <summary>
        /// Prints scalars first and then the four lists through the generic Display overloads, in
        /// tag order.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.eType, "eType");
            _ds.Display(this.sHeadTitle, "sHeadTitle");
            _ds.Display(this.sHeadMore, "sHeadMore");
            _ds.Display(this.eAction, "eAction");
            _ds.Display(this.iTargetId, "iTargetId");
            _ds.Display(this.sTargetUrl, "sTargetUrl");
            _ds.Display(this.bHeadShow, "bHeadShow");
            _ds.Display<BannerInfo>(this.vBanners, "vBanners");
            _ds.Display<GameTopicInfo>(this.vTopic, "vTopic");
            _ds.Display<GameInfo>(this.vDaily, "vDaily");
            _ds.Display<GameInfo>(this.vSection, "vSection");
        }
    }
    /// <summary>
    /// 游戏话题信息
    /// </summary>
    public sealed class GameTopicInfo : Wup.Jce.JceStruct
    {
        /// <summary>
        /// ePosterShow, iId, iNum and iDownloaded start at 0 and all strings start empty. bTextShow
        /// starts true.
        /// </summary>
        public GameTopicInfo()
        {
        }

        private int _iId;
        /// <summary>
        /// <br>ID</br>
        /// </summary>
        public int iId
        {
            get
            {
                return _iId;
            }
            set
            {
                _iId = value;
            }
        }

        private string _sName = string.Empty;
        /// <summary>
        /// <br>名称</br>
        /// </summary>
        public string sName
        {
            get
            {
                return _sName;
            }
            set
            {
                _sName = value;
            }
        }

        private string _sPosterUrl = string.Empty;
        /// <summary>
        /// <br>海报图</br>
        /// </summary>
        public string sPosterUrl
        {
            get
            {
                return _sPosterUrl;
            }
            set
            {
                _sPosterUrl = value;
            }
        }

        private string _sIntroduce = string.Empty;
        /// <summary>
        /// <br>简介描述</br>
        /// </summary>
        public string sIntroduce
        {
            get
            {
                return _sIntroduce;
            }
            set
            {
                _sIntroduce = value;
            }
        }

        /// <summary>
        /// Since 0 is also the starting value, a message that omits tag 4 reads the same as one
        /// that reports the count as unknown.
        /// </summary>
        private int _iNum;
        /// <summary>
        /// <br>包含游戏数量，若为0则表示话题下游戏数量不明确</br>
        /// </summary>
        public int iNum
        {
            get
            {
                return _iNum;
            }
            set
            {
                _iNum = value;
            }
        }

        /// <summary>
        /// Also starts at 0, so when the sender leaves it out, the reader cannot tell an absent
        /// count from a real zero.
        /// </summary>
        private int _iDownloaded;
        /// <summary>
        /// <br>总下载数(可选)</br>
        /// </summary>
        public int iDownloaded
        {
            get
            {
                return _iDownloaded;
            }
            set
            {
                _iDownloaded = value;
            }
        }

        /// <summary>
        /// Starts empty and is written under tag 6 even when no smaller poster exists.
        /// </summary>
        private string _sPosterSmUrl = string.Empty;
        /// <summary>
        /// <br>缩小的海报图(可选)</br>
        /// </summary>
        public string sPosterSmUrl
        {
            get
            {
                return _sPosterSmUrl;
            }
            set
            {
                _sPosterSmUrl = value;
            }
        }

        /// <summary>
        /// <br>海报图是否显示</br>
        /// <br>参见enum: EGameShowType</br>
        /// </summary>
        public int ePosterShow
        {
            // ePosterShow is an int and is written under tag 7 after sPosterSmUrl. This class does
            // not check its value.
            get;
            set;
        }

        /// <summary>
        /// Starts true. A fresh object decoded from a message without tag 8 therefore keeps its
        /// text shown.
        /// </summary>
        private bool _bTextShow = true;
        /// <summary>
        /// <br>文字内容是否显示</br>
        /// </summary>
        public bool bTextShow
        {
            get
            {
                return _bTextShow;
            }
            set
            {
                _bTextShow = value;
            }
        }

        /// <summary>
        /// Writes nine fields under tags 0 to 8 in ascending order, with no gaps.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iId, 0);
            _os.Write(this.sName, 1);
            _os.Write(this.sPosterUrl, 2);
            _os.Write(this.sIntroduce, 3);
            _os.Write(this.iNum, 4);
            _os.Write(this.iDownloaded, 5);
            _os.Write(this.sPosterSmUrl, 6);
            _os.Write(this.ePosterShow, 7);
            _os.Write(this.bTextShow, 8);
        }

        /// <summary>
        /// Reads the nine tags in order, all optional. A missing bTextShow keeps its current value,
        /// which is true on a fresh object.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iId = (int)(_is.Read(this.iId, 0, false));
            this.sName = _is.Read(this.sName, 1, false);
            this.sPosterUrl = _is.Read(this.sPosterUrl, 2, false);
            this.sIntroduce = _is.Read(this.sIntroduce, 3, false);
            this.iNum = (int)(_is.Read(this.iNum, 4, false));
            this.iDownloaded = (int)(_is.Read(this.iDownloaded, 5, false));
            this.sPosterSmUrl = _is.Read(this.sPosterSmUrl, 6, false);
            this.ePosterShow = (int)(_is.Read(this.ePosterShow, 7, false));
            this.bTextShow = _is.Read(this.bTextShow, 8, false);
        }

        /// <summary>
        /// Prints each of the nine fields by name, in tag order.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iId, "iId");
            _ds.Display(this.sName, "sName");
            _ds.Display(this.sPosterUrl, "sPosterUrl");
            _ds.Display(this.sIntroduce, "sIntroduce");
            _ds.Display(this.iNum, "iNum");
            _ds.Display(this.iDownloaded, "iDownloaded");
            _ds.Display(this.sPosterSmUrl, "sPosterSmUrl");
            _ds.Display(this.ePosterShow, "ePosterShow");
            _ds.Display(this.bTextShow, "bTextShow");
        }
    }
    /// <summary>
    /// 拉取评论列表请求包
    /// </summary>
    public sealed class GetCommentListReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// iPageSize starts at 0, sPostId starts empty, and vContextData starts null.
        /// </summary>
        public GetCommentListReq()
        {
        }

        /// <summary>
        /// Declared as short, so the page size can go no higher than 32,767. The other two
        /// page-size requests in this file use short as well.
        /// </summary>
        private short _iPageSize;
        /// <summary>
        /// <br>分页大小</br>
        /// </summary>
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

        /// <summary>
        /// Opaque bytes. This class neither builds nor inspects them. It only carries them and
        /// prints them element by element.
        /// </summary>
        public System.Collections.Generic.List<byte> vContextData // 1
        {
            get;
            set;
        }

        private string _sPostId = string.Empty;
        /// <summary>
        /// <br>评论帖子的ID</br>
        /// </summary>
        public string sPostId
        {
            get
            {
                return _sPostId;
            }
            set
            {
                _sPostId = value;
            }
        }

        /// <summary>
        /// Writes three tags in the same order the requests below use: page size 0, context 1,
        /// target identifier 2.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iPageSize, 0);
            _os.Write((object)this.vContextData, 1);
            _os.Write(this.sPostId, 2);
        }

        /// <summary>
        /// Unlike GetGameByCateReq and GetGameByTopicReq, this reads iPageSize with false. A
        /// message without tag 0 still decodes, and the page size keeps its prior value, which is 0
        /// on a fresh object.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iPageSize = (short)(_is.Read(this.iPageSize, 0, false));
            this.vContextData = (System.Collections.Generic.List<byte>)_is.Read<System.Collections.Generic.List<byte>>(this.vContextData, 1, false);
            this.sPostId = _is.Read(this.sPostId, 2, false);
        }

        /// <summary>
        /// Prints the page size, the raw context bytes and the post id.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iPageSize, "iPageSize");
            _ds.Display<byte>(this.vContextData, "vContextData");
            _ds.Display(this.sPostId, "sPostId");
        }
    }
    /// <summary>
    /// 拉取评论列表回包
    /// </summary>
    public sealed class GetCommentListRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Every field starts at its language default: 0 for ints and null for both lists.
        /// </summary>
        public GetCommentListRsp()
        {
        }

        /// <summary>
        /// <br>错误码</br>
        /// </summary>
        public int eRet
        {
            get;
            set;
        }

        /// <summary>
        /// Element type CommentInfo. The list is null until assigned or read, and each element is
        /// decoded by that type's ReadFrom.
        /// </summary>
        public System.Collections.Generic.List<CommentInfo> vComment
        {
            get;
            set;
        }

        /// <summary>
        /// In this response the context sits at tag 2, after the result list, while the requests
        /// keep it at tag 1. Each tag number belongs to its type, not to the field name.
        /// </summary>
        public System.Collections.Generic.List<byte> vContextData // 2
        {
            get;
            set;
        }

        /// <summary>
        /// Shares the name iVer with the game types, but its doc here gives it a different meaning.
        /// The name alone does not tell what the value holds.
        /// </summary>
        private int _iVer;
        /// <summary>
        /// <br>评论总数</br>
        /// </summary>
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

        /// <summary>
        /// An int, not a bool, so values other than 0 and 1 pass through unchecked in both
        /// directions.
        /// </summary>
        private int _iHasNext;
        /// <summary>
        /// <br>是否还有下一页,0-没有下一页 1-有下一页</br>
        /// </summary>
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
        /// Writes five tags: result code 0, list 1, context 2, count 3, next-page flag 4. The two
        /// game responses below use the same layout.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.eRet, 0);
            _os.Write((object)this.vComment, 1);
            _os.Write((object)this.vContextData, 2);
            _os.Write(this.iVer, 3);
            _os.Write(this.iHasNext, 4);
        }

        /// <summary>
        /// Every field is optional. A response missing tag 0 leaves eRet at 0 on a fresh object,
        /// which is the value EmptyRsp documents as success.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.eRet = (int)(_is.Read(this.eRet, 0, false));
            this.vComment = (System.Collections.Generic.List<CommentInfo>)_is.Read<System.Collections.Generic.List<CommentInfo>>(this.vComment, 1, false);
            this.vContextData = (System.Collections.Generic.List<byte>)_is.Read<System.Collections.Generic.List<byte>>(this.vContextData, 2, false);
            this.iVer = (int)(_is.Read(this.iVer, 3, false));
            this.iHasNext = (int)(_is.Read(this.iHasNext, 4, false));
        }

        /// <summary>
        /// Prints eRet, the comment list, the context bytes, iVer and iHasNext, in that order.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.eRet, "eRet");
            _ds.Display<CommentInfo>(this.vComment, "vComment");
            _ds.Display<byte>(this.vContextData, "vContextData");
            _ds.Display(this.iVer, "iVer");
            _ds.Display(this.iHasNext, "iHasNext");
        }
    }
    /// <summary>
    /// 按分类拉取游戏请求
    /// </summary>
    public sealed class GetGameByCateReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// iPageSize and iCateId start at 0 and vContextData starts null.
        /// </summary>
        public GetGameByCateReq()
        {
        }

        /// <summary>
        /// A short, like the other page sizes. A page size of 0 is written unchanged.
        /// </summary>
        private short _iPageSize;
        /// <summary>
        /// <br>分页大小</br>
        /// </summary>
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

        public System.Collections.Generic.List<byte> vContextData // 1
        {
            get;
            set;
        }

        /// <summary>
        /// 0 is both the starting value and the documented value for all categories. Leaving
        /// iCateId unset therefore asks for every category.
        /// </summary>
        private int _iCateId;
        /// <summary>
        /// <br>分类id, 0:全部</br>
        /// </summary>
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

        /// <summary>
        /// Uses the same three-tag layout as GetGameByTopicReq. Only the meaning of tag 2 differs
        /// between them.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iPageSize, 0);
            _os.Write((object)this.vContextData, 1);
            _os.Write(this.iCateId, 2);
        }

        /// <summary>
        /// iPageSize is read with true, so the stream treats tag 0 as required and a message
        /// without it fails to decode instead of falling back. The context and category id stay
        /// optional.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iPageSize = (short)(_is.Read(this.iPageSize, 0, true));
            this.vContextData = (System.Collections.Generic.List<byte>)_is.Read<System.Collections.Generic.List<byte>>(this.vContextData, 1, false);
            this.iCateId = (int)(_is.Read(this.iCateId, 2, false));
        }

        /// <summary>
        /// Prints the page size, the context bytes and the category id.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iPageSize, "iPageSize");
            _ds.Display<byte>(this.vContextData, "vContextData");
            _ds.Display(this.iCateId, "iCateId");
        }
    }
    /// <summary>
    /// 按分类拉取游戏回复
    /// </summary>
    public sealed class GetGameByCateRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// eRet, iVer and iHasNext start at 0, and both lists start null.
        /// </summary>
        public GetGameByCateRsp()
        {
        }

        /// <summary>
        /// <br>错误码</br>
        /// </summary>
        public int eRet
        {
            get;
            set;
        }

        /// <summary>
        /// Element type GameInfo, with each element decoded by GameInfo.ReadFrom. The list is null
        /// until assigned or read.
        /// </summary>
        public System.Collections.Generic.List<GameInfo> vGameInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Carried as raw bytes under tag 2. This class never looks inside them.
        /// </summary>
        public System.Collections.Generic.List<byte> vContextData // 2
        {
            get;
            set;
        }

        /// <summary>
        /// Set and read on its own. Nothing here relates it to how many entries vGameInfo holds.
        /// </summary>
        private int _iVer;
        /// <summary>
        /// <br>分类下的游戏总数</br>
        /// </summary>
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

        /// <summary>
        /// Nothing in this class ties iHasNext to the size of vGameInfo or to iVer. Each value is
        /// set and read independently.
        /// </summary>
        private int _iHasNext;
        /// <summary>
        /// <br>是否还有下一页,比如还有50个游戏没下完，下一页仍然返回20个供客户端继续轮询，但iHasNext会为1</br>
        /// </summary>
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
        /// Same five-tag layout as GetCommentListRsp. The only difference is the element type at
        /// tag 1.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.eRet, 0);
            _os.Write((object)this.vGameInfo, 1);
            _os.Write((object)this.vContextData, 2);
            _os.Write(this.iVer, 3);
            _os.Write(this.iHasNext, 4);
        }

        /// <summary>
        /// Reads the five tags in ascending order, each optional, and casts the two lists back to
        /// their concrete types.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.eRet = (int)(_is.Read(this.eRet, 0, false));
            this.vGameInfo = (System.Collections.Generic.List<GameInfo>)_is.Read<System.Collections.Generic.List<GameInfo>>(this.vGameInfo, 1, false);
            this.vContextData = (System.Collections.Generic.List<byte>)_is.Read<System.Collections.Generic.List<byte>>(this.vContextData, 2, false);
            this.iVer = (int)(_is.Read(this.iVer, 3, false));
            this.iHasNext = (int)(_is.Read(this.iHasNext, 4, false));
        }

        /// <summary>
        /// Prints in the same order as WriteTo.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.eRet, "eRet");
            _ds.Display<GameInfo>(this.vGameInfo, "vGameInfo");
            _ds.Display<byte>(this.vContextData, "vContextData");
            _ds.Display(this.iVer, "iVer");
            _ds.Display(this.iHasNext, "iHasNext");
        }
    }
    /// <summary>
    /// 按话题拉取游戏请求
    /// </summary>
    public sealed class GetGameByTopicReq : Wup.Jce.JceStruct
    {
        /// <summary>
        /// iPageSize and iTopicId start at 0 and vContextData starts null.
        /// </summary>
        public GetGameByTopicReq()
        {
        }

        /// <summary>
        /// A short. Values above 32,767 cannot be represented.
        /// </summary>
        private short _iPageSize;
        /// <summary>
        /// <br>分页大小</br>
        /// </summary>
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

        /// <summary>
        /// Opaque bytes, carried and printed but never interpreted here.
        /// </summary>
        public System.Collections.Generic.List<byte> vContextData // 1
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike iCateId, no special meaning is documented for 0. An unset iTopicId is simply sent
        /// as 0.
        /// </summary>
        private int _iTopicId;
        /// <summary>
        /// <br>话题id</br>
        /// </summary>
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

        /// <summary>
        /// Same tag numbers as GetGameByCateReq. A peer tells the two apart by the message type,
        /// not by these tags.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iPageSize, 0);
            _os.Write((object)this.vContextData, 1);
            _os.Write(this.iTopicId, 2);
        }

        /// <summary>
        /// As in GetGameByCateReq, iPageSize is read with true, so a message without tag 0 fails to
        /// decode. The context and topic id stay optional and keep their current values when
        /// absent.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iPageSize = (short)(_is.Read(this.iPageSize, 0, true));
            this.vContextData = (System.Collections.Generic.List<byte>)_is.Read<System.Collections.Generic.List<byte>>(this.vContextData, 1, false);
            this.iTopicId = (int)(_is.Read(this.iTopicId, 2, false));
        }

        /// <summary>
        /// Prints the page size, the context bytes and the topic id.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iPageSize, "iPageSize");
            _ds.Display<byte>(this.vContextData, "vContextData");
            _ds.Display(this.iTopicId, "iTopicId");
        }
    }
    /// <summary>
    /// 按话题拉取游戏回复
    /// </summary>
    public sealed class GetGameByTopicRsp : Wup.Jce.JceStruct
    {
        /// <summary>
        /// Every field starts at its language default: 0 for ints and null for both lists.
        /// </summary>
        public GetGameByTopicRsp()
        {
        }

        /// <summary>
        /// <br>错误码</br>
        /// </summary>
        public int eRet
        {
            get;
            set;
        }

        /// <summary>
        /// Holds GameInfo entries, each decoded by GameInfo.ReadFrom. The list is null until
        /// assigned or read.
        /// </summary>
        public System.Collections.Generic.List<GameInfo> vGameInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Raw bytes under tag 2. This class leaves their contents alone.
        /// </summary>
        public System.Collections.Generic.List<byte> vContextData // 2
        {
            get;
            set;
        }

        /// <summary>
        /// Stored and transmitted as given. This class does not compare it with the length of
        /// vGameInfo.
        /// </summary>
        private int _iVer;
        /// <summary>
        /// <br>话题下的游戏总数</br>
        /// </summary>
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

        /// <summary>
        /// Like the other next-page flags, this is an int that is written and read with no check on
        /// its value.
        /// </summary>
        private int _iHasNext;
        /// <summary>
        /// <br>是否还有下一页,比如还有50个游戏没下完，下一页仍然返回20个供客户端继续轮询，但iHasNext会为1</br>
        /// </summary>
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
        /// Writes the same five tags as GetGameByCateRsp, so the two responses share one layout.
        /// </summary>
        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.eRet, 0);
            _os.Write((object)this.vGameInfo, 1);
            _os.Write((object)this.vContextData, 2);
            _os.Write(this.iVer, 3);
            _os.Write(this.iHasNext, 4);
        }

        /// <summary>
        /// Reads tags 0 to 4 in order, all optional. On a fresh object, missing lists stay null and
        /// missing ints stay 0.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.eRet = (int)(_is.Read(this.eRet, 0, false));
            this.vGameInfo = (System.Collections.Generic.List<GameInfo>)_is.Read<System.Collections.Generic.List<GameInfo>>(this.vGameInfo, 1, false);
            this.vContextData = (System.Collections.Generic.List<byte>)_is.Read<System.Collections.Generic.List<byte>>(this.vContextData, 2, false);
            this.iVer = (int)(_is.Read(this.iVer, 3, false));
            this.iHasNext = (int)(_is.Read(this.iHasNext, 4, false));
        }

        /// <summary>
        /// Prints all five fields by name in tag order, with the lists going through the generic
        /// Display overloads.
        /// </summary>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.eRet, "eRet");
            _ds.Display<GameInfo>(this.vGameInfo, "vGameInfo");
            _ds.Display<byte>(this.vContextData, "vContextData");
            _ds.Display(this.iVer, "iVer");
            _ds.Display(this.iHasNext, "iHasNext");
        }
    }
}
