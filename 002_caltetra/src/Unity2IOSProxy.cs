/*
 * Bridges Unity to the native iOS app through P/Invoke into the statically linked binary
 * ("__Internal"). Most requests and statistics reports go through one generic entry point that
 * takes a native function name and an int, so a new call of that shape needs only a new name
 * string. Calls with other parameter shapes use dedicated entry points. The class is a lazily
 * created singleton whose constructor registers eventHandlerDelegate, through which native code
 * pushes events back. Array results are written into buffers owned by the instance.
 */
using UnityEngine;
using System.Runtime.InteropServices; 
using caltetra;



public class Unity2IOSProxy
{
	/// <summary>
	/// Set by the Instance getter on first use and reused for every later call.
	/// </summary>
	private static Unity2IOSProxy instance;

	/// <summary>
	/// Holding the delegate in a field of the singleton keeps it reachable, so the garbage
	/// collector cannot reclaim it while native code still holds the function pointer made from it.
	/// </summary>
	private iOSNativeEventDelegate nativeEventDelegate;

	private Unity2IOSProxy()
	{
		// iOS 的回调，必须设置静态方法
		nativeEventDelegate = new iOSNativeEventDelegate (eventHandlerDelegate);
		// Registration happens in the constructor, so native events reach eventHandlerDelegate
		// only after Instance has been read at least once.
		vrb_setiOSEventDelegate (nativeEventDelegate);
	}
		
		
	public static Unity2IOSProxy Instance
	{
		get
		{
			if (instance == null) {
				instance = new Unity2IOSProxy ();
			}
			return instance;
		}
	}

	private static string TAG = "Unity2IOSProxy";


	/// <summary>
	/// These are the generic bridges: a native function name plus two ints, one int or one string.
	/// Most wrappers below discard the int they return.
	/// </summary>
	[DllImport("__Internal", EntryPoint="vrb_generalFunc2IntParamRetInt")] 
	private static extern int vrb_generalFunc2IntParamRetInt(string funName, int Para1, int Param2);

	[DllImport("__Internal", EntryPoint="vrb_generalFunc1IntParamRetInt")]  
	private static extern int vrb_generalFunc1IntParamRetInt (string funcName, int param);

	[DllImport("__Internal", EntryPoint="vrb_generalFunc1StringParamRetInt")]  
	private static extern int vrb_generalFunc1StringParamRetInt (string funcName, string param);

	[DllImport("__Internal", EntryPoint="vrb_getVRVideoByTopicData")]  
	private static extern void vrb_getVRVideoByTopicData (int topicId, int pageSize, bool isFirst);

	[DllImport("__Internal", EntryPoint="vrb_getVRClassificationData")]  
	private static extern void vrb_getVRClassificationData (int categroyId, bool isFirst, int pageSize);

	[DllImport("__Internal", EntryPoint="vrb_getVRPanoramaTypeData")]  
	private static extern void vrb_getVRPanoramaTypeData (int categroyId, bool isFirst, int pageSize);


	[DllImport("__Internal", EntryPoint="vrb_getQualityTypes")]  
	private static extern void vrb_getQualityTypes (int[] types);

	[DllImport ("__Internal", EntryPoint="vrb_getVideoLike")]  
	private static extern void vrb_getVideoLike (int videoId, int timestamp);

	[DllImport ("__Internal", EntryPoint="vrb_getProfile")]  
	private static extern void vrb_getProfile (float[] profile);


	[DllImport ("__Internal", EntryPoint="vrb_getNetUrlImage")]  
	private static extern void vrb_getNetUrlImage (string url);


	[DllImport ("__Internal", EntryPoint="vrb_getNetUrlImageForPanorama")]  
	private static extern void vrb_getNetUrlImageForPanorama (string path);


	[DllImport ("__Internal", EntryPoint = "vrb_jumpEntranceToIosAppPara")]  
	private static extern void vrb_jumpEntranceToIosAppPara (string data);


	/// <summary>
	/// Registers the managed callback through which native code raises iOSNativeEventCode events.
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "vrb_setiOSEventDelegate")]  
	private static extern void vrb_setiOSEventDelegate (iOSNativeEventDelegate eventDelegate);

	/// <summary>
	/// 视频内容曝光
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "vrb_videoExposure")]
	private static extern void vrb_videoExposure (int videoId, int topicId);
	/// <summary>
	/// 视频详情页播放按钮点击
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "vrb_videoDetailPlayButton")]
	private static extern void vrb_videoDetailPlayButton (int videoId, int topicId);
	/// <summary>
	/// 视频播放按钮点击
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "vrb_videoPlayButton")]
	private static extern void vrb_videoPlayButton (int videoId, int topicId);

	/// <summary>
	/// 视频播放按钮点击，type可以是推荐、详情、列表、反复横跳、原生VR按钮
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "vrb_videoPlayButtonType")]
	private static extern void vrb_videoPlayButtonType (int videoId, string type);

	/// <summary>
	/// 播放时长(视频播放结束时)
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "vrb_videoPlayDuration")]
	private static extern void vrb_videoPlayDuration (int videoId, int duration);

	/// <summary>
	/// 视频切换清晰度
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "vrb_videoQualityPlay")]
	private static extern void vrb_videoQualityPlay (string quality);

	/// <summary>
	/// 视频推荐点击播放
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "vrb_reportVideoCommendPlayClick")]
	private static extern void vrb_reportVideoCommendPlayClick (int videoId, int parentId, string source);

	/// <summary>
	/// 视频推荐占位
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "vrb_reportVideoCommendListShow")]
	private static extern void vrb_reportVideoCommendListShow (int videoId, int parentId, string source);

	/// <summary>
	/// 用户埋点统计
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "vrb_reportUserEvent")]
	private static extern void vrb_reportUserEvent ( int eventType, int resId );


	/// <summary>
	/// Tells the app through the generic bridge that the scene is shown. The native return value is
	/// discarded and 0 is always returned.
	/// </summary>
	public int onSceneCreate ()
	{
		Logger.Log ("Unity2IOSProxy  onSceneCreate");
		vrb_generalFunc1IntParamRetInt ("vrb_notifyAppSceneShown", 0);
		return 0;
	}

	/// <summary>
	/// These buffers are reused across calls. getProfile and getQualityTypes let native code fill
	/// them in place and return the same array each time, so a caller that keeps an earlier result
	/// sees it overwritten by the next call. Their lengths, 13 and 7, are fixed when the instance
	/// is created.
	/// </summary>
	private float[] profile = new float[13];
	private int[] types = new int[7];

	/// <summary>
	/// iOS原生发送事件的code枚举
	/// </summary>
	public enum iOSNativeEventCode
	{
		VRBEventShowToast = 1,
	}
		
	/// <summary>
	/// Native code calls back with exactly this shape: an int code, a string and a float, so the
	/// parameter list has to stay as declared.
	/// </summary>
	private delegate void iOSNativeEventDelegate (int eventCode, string info, float value);

	// iOS原生主动发送事件的类型字段的定义
	[AOT.MonoPInvokeCallback (typeof(iOSNativeEventDelegate))]
	public static void eventHandlerDelegate (int eventCode, string info, float value)
	{
		// The int is cast to the enum without a range check. Codes other than VRBEventShowToast
		// match no case and are ignored.
		switch ((iOSNativeEventCode)eventCode) {
		case iOSNativeEventCode.VRBEventShowToast:
			{
				// The float value is truncated to int for the retain argument, so for example 2.7
				// becomes 2.
				showToast (info, (int) value);
				break;
			}
		}
	}
		
	public static void showToast (string toast, int retain)
	{
		Logger.Log ("Unity2IOSProxy  unity show toast");
		// The callback comes from native code rather than Unity's update loop, and Unity UI may
		// only be touched on the main thread, so the toast is queued through DoOnMainThread.
		// makeToast receives the fixed durations 3f and 3f.
		DoOnMainThread.Enqueue (() => {
			NoticeCanvas.Instance.ToastHolder().makeToast(toast, 3f, 3f);
		});
	}

	//------------------------------------------------公共接口

	public void checkEntrance ()
	{
		// Only asks the native side for the entrance parameters. The bridge's int result is
		// ignored, so any data must come back by another path.
		vrb_generalFunc1IntParamRetInt ("vrb_getEntranceUnityPara", 0);
	}

	/// <summary>
	/// 获取推荐视频列表
	/// </summary>
	public void getVRRecommentVideoData ()
	{
		Logger.Log ("Unity2IOSProxy  getVRRecommentVideoData");
		vrb_generalFunc1IntParamRetInt ("vrb_getVRRecommentVideoData", 0);
	}

	/// <summary>
	/// 获取分类列表
	/// </summary>
	public void getVRNavigationData ()
	{
		Logger.Log ("Unity2IOSProxy  vrb_getVRNavigationData");
		vrb_generalFunc1IntParamRetInt ("vrb_getVRNavigationData", 0);
	}

	public void sendUnityStatus (BackToAppInfo backToAppInfo)
	{
		// BackToAppInfo is serialized to a JSON string with Newtonsoft.Json, which is the form in
		// which this structured status reaches native code.
		string data = Newtonsoft.Json.JsonConvert.SerializeObject (backToAppInfo);
		vrb_jumpEntranceToIosAppPara (data);
	}

	//------------------------------------------------Topic

	/// <summary>
	/// 获取VR专题的brief和teaser
	/// </summary>
	public void getVRTopicData (int topicId)
	{
		Logger.Log ("Unity2IOSProxy  getVRTopicData");
		vrb_generalFunc1IntParamRetInt ("vrb_getVRTopicData", topicId);
	}

	/// <summary>
	/// 获取VR专题详情信息
	/// </summary>
	public void getVRTopicInfoData (int topicId)
	{
		Logger.Log ("Unity2IOSProxy  getVRTopicInfoData");
		vrb_generalFunc1IntParamRetInt ("vrb_getVRTopicInfoData", topicId);
	}

	/// <summary>
	/// 根据专题接收专题视频数据
	/// </summary>
	public  void getVRVideoByTopicData (int topicId, int pageSize, bool isFirst)
	{
		Logger.Log ("Unity2IOSProxy  getVRVideoByTopicData");
		// Uses a dedicated entry point because the call carries a bool along with two ints, which
		// the generic bridge cannot pass.
		vrb_getVRVideoByTopicData (topicId, pageSize, isFirst);
	}

	/// <summary>
	/// 请求Category视频列表
	/// </summary>
	public void getVRClassificationData(int categoryId, bool isFirst, int pageSize)
	{
		Logger.Log ("Unity2IOSProxy  getVRClassificationData");
		// Uses a dedicated entry point for the same reason: a bool and two ints.
		vrb_getVRClassificationData (categoryId, isFirst, pageSize);
	}


	/// <summary>
	/// 获取视频详情页信息
	/// </summary>
	public void getVRVideoDetail (int videoId)
	{
		Logger.Log ("Unity2IOSProxy  getVRVideoDetail");
		vrb_generalFunc1IntParamRetInt ("vrb_getVRVideoDetail", videoId);
	}


	/// <summary>
	/// 通知app将展示某个video来播放
	/// </summary>
	public void playOnlineVideo(VRVideo video)
	{
		Logger.Log ("Unity2IOSProxy  playOnlineVideo");
		// Only the video's iId reaches native code. A null video throws here before anything is
		// sent.
		vrb_generalFunc1IntParamRetInt ("vrb_willPlayVideoWithVideoId", video.iId);
	}

	//------------------------------------------------video

	public int generalPlayerOperation (string operationName, int flag)
	{
		// Exposes the generic bridge directly. operationName must name a native function the app
		// handles, and its int result is returned unchanged.
		return vrb_generalFunc1IntParamRetInt (operationName, flag);
	}

	/// <summary>
	/// 清晰度类型. 在主工程中定义的清晰度枚举的value数组
	/// </summary>
	public int[] getQualityTypes ()
	{
		// Native code fills the shared types buffer. The returned array is that buffer, not a
		// copy.
		vrb_getQualityTypes (types);
		return types;
	}

	//------------------------------------------------image
	/// <summary>
	/// 图片开始下载网络图片  用于显示视频预览图片
	/// </summary>
	public void getNetUrlImage(string url)
	{
		vrb_getNetUrlImage (url);
	}


	/// <summary>
	/// 全景图片开始下载网络图片  用于显示视频预览图片
	/// </summary>
	public void getNetUrlImageForPanorama(string path)
	{
		vrb_getNetUrlImageForPanorama (path);
	}

	//------------------------------------------------user
	public float[] getProfile()
	{
		// Native code fills the shared 13-float profile buffer, and that same array is returned.
		vrb_getProfile (profile);
		return profile;
	}

	public void UnityOnPause()
	{
		Logger.Log ("Unity2IOSProxy  UnityOnPause");
		vrb_generalFunc1IntParamRetInt ("vrb_unityIsReadyToPause", 0);
	}
		
	public void reportUserEvent (int eventType, int resId)
	{
		Logger.Log ("Unity2IOSProxy  reportUserEvent");
		vrb_reportUserEvent (eventType, resId);
	}

	//------------------------------------------------Like
	/// <summary>
	/// 请求视频赞的状态  timestamp为深度链接参数时间戳
	/// </summary>
	/// <param name="videoId">Video identifier.</param>
	/// <param name="timestamp">Timestamp.</param>
	public void getVideoLike (int videoId, int timestamp)
	{
		Logger.Log ("Unity2IOSProxy  getVideoLike");
		vrb_getVideoLike (videoId, timestamp);
	}

	/// <summary>
	/// 告诉iOS层用户喜欢这个视频
	/// </summary>
	public void sendVideoLike (int videoId)
	{
		Logger.Log ("Unity2IOSProxy  sendVideoLike");
		vrb_generalFunc1IntParamRetInt ("vrb_sendVideoLike", videoId);
	}

	/// <summary>
	/// 获取vr全景视频分类数据
	/// </summary>
	public void getVRPanoramaTypeData(int categoryId, bool isFirst, int pageSize)
	{
		Logger.Log ("Unity2IOSProxy  getVRPanoramaTypeData");
		// Dedicated entry point, because the call mixes a bool with two ints.
		vrb_getVRPanoramaTypeData (categoryId, isFirst, pageSize);
	}

	/// <summary>
	/// 获取vr全景视频详情数据
	/// </summary>
	public void getVRPanoramaDetailData( int panoramaId )
	{
		vrb_generalFunc1IntParamRetInt ("vrb_getVRPanoramaDetailData", panoramaId);
	}

	/// <summary>
	/// 视频列表切换后台时告诉ios端释放临时buffer
	/// </summary>
	public void realseEGLTexRendererEnv ()
	{
	}

	/// <summary>
	/// 全景Beacon上报
	/// </summary>
	public void panoramaBeaconUpload (string funName, int arg1, int arg2)
	{
		Logger.Log ("jdoe:beacon uplopd in Unity" + funName);
		// funName is passed straight through as the native function name, and both ints are
		// forwarded unchanged.
		vrb_generalFunc2IntParamRetInt (funName, arg1, arg2);
	}	

	/// <summary >
	/// 精彩主题曝光
	/// </summary >
	public void videoTopicExposure(int videoTopicId){
		Logger.Log("Unity2IOSProxy  videoTopicExposure" + videoTopicId);
		vrb_generalFunc1IntParamRetInt("vrb_videoTopicExposure", videoTopicId);
	}

	/// <summary >
	/// 精彩主题点击
	/// </summary >
	public void videoTopicClick(int videoTopicId){
		Logger.Log("Unity2IOSProxy  videoTopicClick" + videoTopicId);
		vrb_generalFunc1IntParamRetInt("vrb_videoTopicClick", videoTopicId);
	}

	/// <summary >
	/// 主题介绍页曝光
	/// </summary >
	public void videoTopicDetailExposure(int videoTopicId){
		Logger.Log("Unity2IOSProxy  videoTopicDetailExposure" + videoTopicId);
		vrb_generalFunc1IntParamRetInt("vrb_videoTopicDetailExposure", videoTopicId);
	}

	/// <summary >
	/// 视频分类点击
	/// </summary >
	public void videoCategoryClick(int cateId){
		Logger.Log("Unity2IOSProxy  videoCategoryClick" + cateId);
		vrb_generalFunc1IntParamRetInt("vrb_videoCategoryClick", cateId);
	}
	
	/// <summary >
	/// 视频内容曝光
	/// </summary >
	public void videoExposure(int videoId){
		Logger.Log("Unity2IOSProxy  videoExposure" + videoId);
		// The one-argument overloads of videoExposure, videoDetailPlayButton and videoPlayButton
		// go through the generic bridge by name. Their two-argument versions call dedicated entry
		// points that also take the topic id.
		vrb_generalFunc1IntParamRetInt("vrb_videoExposure", videoId);
	}

	public void videoExposure(int videoId, int topicId){
		Logger.Log("Unity2IOSProxy  videoExposure" + videoId+","+topicId);
		vrb_videoExposure(videoId, topicId);
	}

	/// <summary >
	/// 视频点击
	/// </summary >
	public void videoClick(int videoId){
		Logger.Log("Unity2IOSProxy  videoClick" + videoId);
		vrb_generalFunc1IntParamRetInt("vrb_videoClick", videoId);
	}

	/// <summary >
	/// 视频详情页曝光
	/// </summary >
	public void videoDetailExposure(int videoId){
		Logger.Log("Unity2IOSProxy  videoDetailExposure" + videoId);
		vrb_generalFunc1IntParamRetInt("vrb_videoDetailExposure", videoId);
	}

	/// <summary >
	/// 视频详情页播放按钮点击
	/// </summary >
	public void videoDetailPlayButton(int videoId){
		Logger.Log("Unity2IOSProxy  videoDetailPlayButton" + videoId);
		vrb_generalFunc1IntParamRetInt("vrb_videoDetailPlayButton", videoId);
	}

	public void videoDetailPlayButton(int videoId, int topicId){
		Logger.Log("Unity2IOSProxy  videoDetailPlayButton" + videoId+","+topicId);
		vrb_videoDetailPlayButton(videoId, topicId);
	}


	/// <summary >
	/// 视频播放按钮点击
	/// </summary >
	public void videoPlayButton(int videoId){
		Logger.Log("Unity2IOSProxy  videoPlayButton" + videoId);
		vrb_generalFunc1IntParamRetInt("vrb_videoPlayButton", videoId);
	}

	public void videoPlayButton(int videoId, int topicId){
		Logger.Log("Unity2IOSProxy  videoPlayButton" + videoId+","+topicId);
		vrb_videoPlayButton(videoId, topicId);
	}

	/// <summary >
	/// 视频播放按钮点击新增type种类：反复横跳后播放VR
	/// </summary >
	/// <param name="type">Type.</param>
	public void videoPlayButton(int videoId, string type){
		Logger.Log("Unity2IOSProxy  videoPlayButton" + videoId+","+type);
		// The string type needs its own entry point, since the generic bridge takes either ints or
		// a single string, never an int and a string together.
		vrb_videoPlayButtonType (videoId, type);
	}

	/// <summary >
	/// 播放时长
	/// </summary >
	public void videoPlayDuration(int videoId, int duration){
		Logger.Log("Unity2IOSProxy  videoPlayDuration" + videoId+","+duration);
		vrb_videoPlayDuration (videoId, duration);
	}

	/// <summary >
	/// 视频切换清晰度
	/// </summary >
	public void videoQualityPlay( string quality ){
		Logger.Log("Unity2IOSProxy  videoQualityPlay" + quality);
		vrb_videoQualityPlay( quality );
	}

	/// <summary >
	///视频推荐点击播放
	/// </summary >
	public void reportVideoCommendPlayClick(int videoId,int parentId,string source){
		Logger.Log("Unity2IOSProxy  reportVideoCommendPlayClick videoId is "+videoId+",parentId is "+parentId+",source is "+source);
		vrb_reportVideoCommendPlayClick (videoId,parentId,source);
	}

	/// <summary >
	///视频推荐占位
	/// </summary >
	public void reportVideoCommendListShow(int videoId,int parentId,string source){
		Logger.Log("Unity2IOSProxy  reportVideoCommendListShow videoId is "+videoId+",parentId is "+parentId+",source is "+source);
		vrb_reportVideoCommendListShow (videoId,parentId,source);
	}

	/// <summary >
	/// 视频播放
	/// </summary >
	public void videoPlay(int videoId){
		Logger.Log("Unity2IOSProxy  videoPlay" + videoId);
		vrb_generalFunc1IntParamRetInt("vrb_videoPlay", videoId);
	}

	public void goToWebGLPage (int videoId)
	{
		Logger.Log ("Unity2IOSProxy  goToWebGLPage" + videoId);
		// Opens the WebGL VR page for this video through the generic bridge.
		vrb_generalFunc1IntParamRetInt ("vrb_enterWebGLVR", videoId);
	}

	public float getWebGLProgress ()
	{
		int progress = vrb_generalFunc1IntParamRetInt ("vrb_getWebGLProgress", 0);
		// The native int is read as a percentage and scaled to a fraction: for example 45 becomes
		// 0.45 and 100 becomes 1.0.
		return (progress / 100f);
	}
}
