/*
 * Wraps the native iOS video player behind P/Invoke calls into the app binary. Start, pause,
 * resume, release, volume, state and quality changes go through the generic name-plus-int bridge.
 * Duration, position, seek, video size, the detail model and callback registration use dedicated
 * entry points. After setUpCallBack hands three delegates to native code, state changes, progress
 * and player events arrive through those delegates.
 */
using UnityEngine;
using System.Runtime.InteropServices; 
using caltetra;


/// <summary>
/// ios播放器因为优化性能的原因，需要和java中的播放器一一对应。播放器相关的接口尽量封装到一个类中。
/// </summary>
public class Unity2iOSPlayerProxy {

	[DllImport("__Internal", EntryPoint="vrb_getVideoDetail")] 
	private static extern string vrb_getVideoDetail();

	[DllImport("__Internal", EntryPoint="vrb_generalFunc1IntParamRetInt")]  
	private static extern int vrb_generalFunc1IntParamRetInt (string funcName, int param);

	[DllImport ("__Internal", EntryPoint="vrb_getVideoWidthHeight")]  
	private static extern void vrb_getVideoWidthHeight (float[] floatPtr);

	[DllImport ("__Internal", EntryPoint="vrb_getVideoFullDuration")]  
	private static extern double vrb_getVideoFullDuration ();

	[DllImport ("__Internal", EntryPoint="vrb_getCurrentPlaybackTime")]  
	private static extern double vrb_getCurrentPlaybackTime ();

	[DllImport ("__Internal", EntryPoint="vrb_seekToTime")]  
	private static extern void vrb_seekToTime (double time);

	[DllImport ("__Internal", EntryPoint = "vrb_setUpiOSPlayerCallBack")]  
	private static extern void vrb_setUpiOSPlayerCallBack (PlayerStateChangeDelagte stateDelagte, PlayerProgressUpdateDelegate progressDelagte, PlayerEventDelagte uiEventDelegate);



	public enum PlayerState
	{
		/// <summary>
		/// Values are implicit from 0 in declaration order: for example Playing is 4 and Closed is
		/// 11. getCurrentState and the state callback deliver these as ints, so the order must
		/// match the native player's numbering.
		/// </summary>
		PrilenorVideoPlayerStateUnknown = 0,
		PrilenorVideoPlayerStatePreparing,
		PrilenorVideoPlayerStatePrepared,
		PrilenorVideoPlayerStatePlayStarted,//播放开始, 针对视频缓冲超时的情况，如果播放器的缓冲管理检测到30s没有接收到数据，
		//就给播放器一个缓冲超时的事件。
		PrilenorVideoPlayerStatePlaying,// 视频开始播放，这个时候，外面要监听onSeekComlete回调，在这个消息回来之前，要显示loading
		PrilenorVideoPlayerStateCaching,//等同于播放中
		PrilenorVideoPlayerStatePaused,
		PrilenorVideoPlayerStateSeeking,
		PrilenorVideoPlayerStateInterrupt,
		PrilenorVideoPlayerStateEnd,
		PrilenorVideoPlayerStateFailed,
		PrilenorVideoPlayerStateClosed
	}

	public enum PlayerEvent
	{
		VRBplayerEventSniffSuceess = 1,
		VRBplayerEventSniffFailed = 2,
		/// <summary>
		/// Numbering continues from the explicit 2, so Prepared is 3 and ShowToast is 12. The event
		/// callback delivers these as plain ints.
		/// </summary>
		VRBPlayerEventPrepared,// 视频准备阶段完成
		VRBPlayerEventUpdatePosition,// 播放中的进度更新时间
		VRBPlayerEventChangePlayStatus,
		VRBPlayerEventSeekDone,// 完成seek操作
		VRBPlayerEventCompleted,//播放结束，播放完毕
		VRBPlayerEventShowLoading,//需要上层界面实现loading UI
		VRBPlayerEventHideLoading,//需要上层界面实现隐藏UI。
		VRBPlayerEventShowDialog,//需要上层界面实现弹窗UI
		VRBPlayerEventHideDialog,//需要上层界面实现隐藏弹窗UI
		VRBPlayerEventShowToast,//弹出Toast
	};


	/// <summary>
	/// Native code invokes these delegate shapes, so their parameter types and order have to stay
	/// as declared.
	/// </summary>
	public delegate void PlayerStateChangeDelagte (int state, int errCode);

	public delegate void PlayerProgressUpdateDelegate (double currentTime, double playableDuration, double fullDuration);

	public delegate void PlayerEventDelagte (int playEvent, string extraStr, double extraValue);

	/// <summary>
	/// getVideoWidthAndHeight refills this two-element array in place on every call and returns it.
	/// </summary>
	private float[] widthAndHeight = new float[2];

	public Unity2iOSPlayerProxy ()
	{
		
	}

	public void init ()
	{
	}

	public void setUpCallBack (PlayerStateChangeDelagte stateChangeDelegate, PlayerProgressUpdateDelegate progressUpdate, PlayerEventDelagte eventDelegate)
	{
		// No reference to the delegates is kept here. The caller must keep them alive as long as
		// native code may invoke them, or the garbage collector can reclaim them.
		vrb_setUpiOSPlayerCallBack (stateChangeDelegate, progressUpdate, eventDelegate);
	}

	public string getVideoDetailModel ()
	{
		return vrb_getVideoDetail ();
	}

	public void startPlayInUnity()
	{
		// Starts playback through the generic bridge, and the returned int is ignored.
		vrb_generalFunc1IntParamRetInt ("vrb_startPlayInUnity", 0);
	}
		
	public int getTextureId ()
	{
		return vrb_generalFunc1IntParamRetInt ("vrb_getTextureId", 0);
	}

	public void pausePlay()
	{
		vrb_generalFunc1IntParamRetInt ("vrb_pausePlay", 0);
	}

	public void resumePlay()
	{
		vrb_generalFunc1IntParamRetInt ("vrb_resumePlay", 0);
	}

	public void release()
	{
		// Exits the native player through vrb_exitPlayerInUnity.
		vrb_generalFunc1IntParamRetInt ("vrb_exitPlayerInUnity", 0);
	}

	public int getPlayerVolume ()
	{
		return vrb_generalFunc1IntParamRetInt ("vrb_getCurrentVolume", 0);
	}

	public void setPlayerVolume (int volumeLevel)
	{
		vrb_generalFunc1IntParamRetInt ("vrb_setVolumeWithIntValue", volumeLevel);
	}
		
	public float[] getVideoWidthAndHeight ()
	{
		// Native code writes the width and height into the buffer. A caller that keeps the array
		// sees later calls overwrite it.
		vrb_getVideoWidthHeight (widthAndHeight);
		return widthAndHeight;
	}

	/// <summary>
	/// 获取视频的总长度,单位是秒
	/// </summary>
	public double getDuration ()
	{
		return vrb_getVideoFullDuration ();
	}

	public double getCurrentPosition()
	{
		return vrb_getCurrentPlaybackTime ();
	}

	public int getCurrentState ()
	{
		// Returns the raw int, which maps onto a PlayerState value.
		return vrb_generalFunc1IntParamRetInt ("vrb_getCurrentPlayerState", 0);
	}


	/// <summary>
	/// 设置播放进度, 会有异步返回结果。监听EventCallId.VRBPlayerEventSeekDone和VRBPlayerEventCompleted获取异步调用的结果
	/// </summary>
	public void seekToTime (double time)
	{
		vrb_seekToTime (time);
	}
		

	/// <summary>
	/// 切换清晰度levle, 会有异步返回结果。监听EventCallId.VRBPlayerEventPrepared获取异步调用的结果
	/// </summary>
	public void changeVideoQuality (int level)
	{
		// The level is passed unchanged to native code.
		vrb_generalFunc1IntParamRetInt ("vrb_changeVideoQuality", level);
	}

}
