/**
 * 此类只包含静态变量，用于定义Unity、Android之间传参所需要的类名
 **/
public class Unity2AndroidConstant
{
	/// <summary>
	/// Page-type codes run consecutively from 0 to 9 with no gaps, so each value maps to exactly
	/// one page type in this group.
	/// </summary>
	public const int TYPE_PANEL_MAIN_PAGE = 0;          //首页数据
	public const int TYPE_PANEL_TOPIC_PAGE = 1;         //专题页面数据
	public const int TYPE_PANEL_CATEGORY_PAGE = 2;      //分类页面数据
	public const int TYPE_PANE_LOCAL_PAGE = 3;          //本地页面数据
	public const int TYPE_PANEL_TOPIC_DETAIL = 4;       //专题详情页数据
	public const int TYPE_PANEL_VIDEO_DETAIL = 5;       //视频详情页数据
	public const int TYPE_PANEL_MOVIE_DETAIL = 6;       //电影详情页数据
    public const int TYPE_VR_PANORAMA_DETAIL = 7;       //全景vr的详情页
    public const int TYPE_VR_PANORAMA_CATEGORY = 8;     //全景vr的分类页
    public const int TYPE_VR_PANORAMA_PLAY = 9;         //全景vr的播放页
    //当前播放页面
    public const int TYPE_MAIN_CONTENT_SCENE = 0;//正在播放的独立界面
	/// <summary>
	/// Scene codes start again at 0, like the page codes above, so the same integer means different
	/// things in each group and a reader must already know which group a value belongs to.
	/// </summary>
	public const int TYPE_VIDEO_PLAYER_SCENE = 1; //正在播放视频的Unity场景
	public const int TYPE_PICTURE_PLAYER_SCENE = 2;//正在播放图像的Unity场景
	//上报平台为Android
	public const int BEACON_PLATFORM_ANDROID = 1;
	//上报平台为Unity-Android混合页面
	public const int BEACON_PLATFORM_UNITY_ANDROID = 2;
    //WebVR Error
    public const int WEB_VR_ERROR_NONE = 0;
    /// <summary>
    /// Failures are negative and 0 means no error, so any value below zero signals a failure.
    /// </summary>
    public const int WEB_VR_ERROR_NETWORK = -1;
    public const int WEB_VR_ERROR_INJECT = -2;
    public const int WEB_VR_ERROR_RESOURCE = -3;

	/// <summary>
	/// Unlike the constants above, these are mutable static strings holding fully qualified Java
	/// class names, so other code can reassign them at runtime.
	/// </summary>
	public static string ANDROID_IMAGE_UNITY_CALLBACK = "com.tencent.qvrplay.component.image.ImageUnityCallback";
	public static string ANDROID_BEACON_UTILS = "com.tencent.qvrplay.utils.BeaconActionUtil";
	public static string ANDROID_MEDIA_UTILS = "com.tencent.qvrplay.utils.VideoMediaUtil";
}
