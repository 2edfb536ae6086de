/*
 * Declares integer-backed codes for login ticket and account kinds, error results, play history
 * ranges, access and recommendation types, layout and alignment, banner and more actions,
 * categories, video types and quality. Every member has an explicit value, so reordering members
 * leaves every value unchanged, while editing a number changes what that code means.
 */
namespace caltetra{
	public enum TicketType
	{
		TICKET_TYPE_NULL = 0,
		TICKET_TYPE_QQ_WTLOGIN = 1,
		TICKET_TYPE_WX_OAUTH2_CODE = 2,
		TICKET_TYPE_WX_OAUTH2 = 3,
	}
	/// <summary>
	/// Starts at 1, so default(LoginType) matches no member; the same holds for CategoryType.
	/// </summary>
	public enum LoginType
	{
		LOGIN_TYPE_WECHART = 1,
		LOGIN_TYPE_QQ = 2,
	}
	public enum AccountType
	{
		ACCOUNT_UNKNOWN = 0,
		ACCOUNT_QQ = 1,
		ACCOUNT_WECHAT = 2,
	}
	/// <summary>
	/// Success is 0 and generic failure is -1. The other codes group by hundreds: -101 to -109 for
	/// ticket, token and session failures, -2xx for resources and versions, -3xx for comments, -901
	/// for the play URL and -9999 for unknown errors.
	/// </summary>
	public enum ErrorCode
	{
		EC_SUCCESS = 0,
		EC_FAILED = -1,
		EC_GET_ACCESS_TOKEN_FAILED = -101,
		EC_TICKET_INVALID = -102,
		EC_SESSION_INVALID = -103,
		EC_GET_USER_PROFILE_FAILED = -104,
		EC_SESSION_EXPIRED = -105,
		EC_WX_AUTH_REQ_FAILED = -106,
		EC_SKEY_INVALID = -107,
		EC_SIG_VALIDATE_REQ_FAILED = -108,
		EC_UPDATE_SESSION_FAILED = -109,
		EC_RES_NOT_EXIST = -201,
		EC_VER_UP_TO_DATE = -202,
		EC_COMMENT_LOGIN_FAILED = -301,
		EC_COMMENT_SESSION_INVALID = -302,
		EC_COMMENT_FILTER = -303,
		EC_COMMENT_OPERATE_OFEN = -304,
		EC_GET_PLAYURL_FAILED = -901,
		EC_ERR_UNKNOWN = -9999,
	}
	public enum PlayRecordHistory
	{
		E_PLAY_HISTORY_TODAY = 0,
		E_PLAY_HISTORY_A_WEEK = 1,
		E_PLAY_HISTORY_A_MONTH = 2,
	}
	public enum ResAccessAuthType
	{
		RES_ACCESS_AUTH_FREE = 0,
		RES_ACCESS_AUTH_PAY = 1,
	}
	public enum VRVideoRecommendItemType
	{
		VR_VIDEO_RECITEM_TYPE_BANNER = 0,
		VR_VIDEO_RECITEM_TYPE_VIDEO = 1,
		VR_VIDEO_RECITEM_TYPE_VIDEO_TOPIC = 2,
	}
	/// <summary>
	/// The values do not match BannerAction: video topic is 1 here but 3 there.
	/// </summary>
	public enum VRBannerAction
	{
		VR_BACT_VIDEO = 0,
		VR_BACT_VIDEO_TOPIC = 1,
	}
	/// <summary>
	/// Shares values 0 to 3 with GameRecommendBlockType and adds VIDEO_SLIDE as 4.
	/// </summary>
	public enum VideoRecommendBlockType
	{
		VIDEO_RECBLK_TYPE_BANNER = 0,
		VIDEO_RECBLK_TYPE_TOPIC = 1,
		VIDEO_RECBLK_TYPE_DAILY = 2,
		VIDEO_RECBLK_TYPE_SECTION = 3,
		VIDEO_RECBLK_TYPE_VIDEO_SLIDE = 4,
	}
	/// <summary>
	/// Signed, so the default 0 is center, with top at -1 and bottom at +1 on either side.
	/// </summary>
	public enum Alignment
	{
		AlignTop = -1,
		AlignCenter = 0,
		AlignBottom = 1,
	}
	public enum Layout
	{
		LAYOUT_HORIZONTAL = 0,
		LAYOUT_VERTICAL = 1,
		LAYOUT_TOP_LEFT = 2,
		LAYOUT_TOP_RIGHT = 3,
		LAYOUT_BOTTOM_LEFT = 4,
		LAYOUT_BOTTOM_RIGHT = 5,
	}
	public enum GameRecommendBlockType
	{
		GAME_RECBLK_TYPE_BANNER = 0,
		GAME_RECBLK_TYPE_TOPIC = 1,
		GAME_RECBLK_TYPE_DAILY = 2,
		GAME_RECBLK_TYPE_SECTION = 3,
	}
	public enum BannerAction
	{
		BACT_WEBVIEW = 0,
		BACT_VIDEO_DETAIL = 1,
		BACT_GAME_DETAIL = 2,
		BACT_VIDEO_TOPIC = 3,
		BACT_GAME_TOPIC = 4,
		BACT_VIDEO_BRAND = 5,
	}
	public enum RecommendBlockMoreAction
	{
		RBMA_NONE = 0,
		RBMA_WEBVIEW = 1,
		RBMA_VIDEO_DETAIL = 2,
		RBMA_GAME_DETAIL = 3,
		RBMA_VIDEO_CATE = 4,
		RBMA_GAME_CATE = 5,
		RBMA_VIDEO_TOPIC = 6,
		RBMA_GAME_TOPIC = 7,
		RBMA_VIDEO_TOPIC_LIST = 8,
		RBMA_GAME_TOPIC_LIST = 9,
	}
	/// <summary>
	/// Large is 0 here, but VideoPreviewPicShow maps 0 to small, so the two enums cannot share raw
	/// values.
	/// </summary>
	public enum TopicPosterShow
	{
		TOPICPOSTER_SHOW_LARGE = 0,
		TOPICPOSTER_SHOW_SMALL = 1,
	}
	public enum VideoPreviewPicShow
	{
		VIDEO_PREVIEWPIC_SHOW_SMALL = 0,
		VIDEO_PREVIEWPIC_SHOW_LARGE = 1,
	}
	public enum VideoBrandType
	{
		VIDEO_BRAND_TYPE_NORMAL = 0,
		VIDEO_BRAND_TYPE_OM = 1,
	}

	public enum CategoryType
	{
		CATE_VIDEO = 1,
		CATE_GAME = 2,
		CATE_VIDEO_REC = 3,
		CATE_GAME_REC = 4,
		CATE_SCENERY_SPOT = 5,
		CATE_VIDEO_TOPIC = 6,
	}
	public enum VideoType
	{
		VIDEO_TYPE_NORMAL = 0,
		VIDEO_TYPE_SNIFF = 1,
		VIDEO_TYPE_EPISODE = 2,
		VIDEO_TYPE_EPISODE_VIDEO = 3,
		VIDEO_TYPE_Q_VIDEO = 4,
		VIDEO_TYPE_OM = 5,
		VIDEO_TYPE_H5 = 6,
	}
	/// <summary>
	/// Values rise in the listed order, from smooth at 0 to 4K at 5.
	/// </summary>
	public enum VideoQuality
	{
		VIDEO_QUA_SMOOTH = 0,
		VIDEO_QUA_STD = 1,
		VIDEO_QUA_HD = 2,
		VIDEO_QUA_FULLHD = 3,
		VIDEO_QUA_BD = 4,
		VIDEO_QUA_4K = 5,
	}
}
