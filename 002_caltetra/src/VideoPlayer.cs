using UnityEngine;

/// <summary>
/// 视频播放基类
/// </summary>
public abstract class VideoPlayer
{
    /// <summary>
    /// 事件监听对象
    /// </summary>
    public interface IEventListener
    {
        /// <summary>
        /// Raised once the player is ready, so state that depends on duration or size should wait
        /// for it.
        /// </summary>
        void OnPrepared(VideoPlayer player);
        void OnMediaPlaying(VideoPlayer player);
        void OnMediaPaused(VideoPlayer player);
        void OnPositionUpdate(VideoPlayer player, long pos);
        void OnSeekComplete(VideoPlayer player);
        void OnSubtitleData(VideoPlayer player, string subtitle);
        void OnBufferingUpdate(VideoPlayer player, float percent);
        void OnCompletion(VideoPlayer player);
        /// <summary>
        /// Carries the quality and position for the new item so the listener can resume it at that
        /// point.
        /// </summary>
        void OnSwitchMedia(VideoPlayer player, VideoMediaItem media, string quality, long pos);
        /// <summary>
        /// Gives both the old quality and position and the new quality, so a listener can resume at
        /// the old position or roll back.
        /// </summary>
        void OnSwitchQuality(VideoPlayer player, string lastQuality, long lastPos, string currentQuality);
        /// <summary>
        /// The type is one of the MEDIA_EXTRA_ codes below; the value is a Java object whose shape
        /// depends on that type.
        /// </summary>
        void OnMediaExtra(VideoPlayer player, int type, AndroidJavaObject value);
        /// <summary>
        /// The info argument is one of the MEDIA_INFO_ codes below.
        /// </summary>
        void OnPlayerInfo(VideoPlayer player, int info, int extra);
        /// <summary>
        /// The uievent argument is one of the MEDIA_UIEVENT_ codes below.
        /// </summary>
        void OnUIEvent(VideoPlayer player, int uievent, int extra);
        /// <summary>
        /// The return value reports whether the listener handled the error.
        /// </summary>
        bool OnError(VideoPlayer player, int what, int extra);
    }

    /// <summary>
    /// Extra codes are kept at 101 and up, apart from the info and UI event ranges.
    /// </summary>
    public const int MEDIA_EXTRA_SUBTITLE_COUNT = 101;
    public const int MEDIA_EXTRA_SUBTITLE_INDEX = 102;
    public const int MEDIA_EXTRA_AUDIOTRACK_TITLES = 103;
    public const int MEDIA_EXTRA_AUDIOTRACK_INDEX = 104;

    ///////////////////////////////
    // Constants for player_info //
    ///////////////////////////////
    /** 丢帧 */
    public const int MEDIA_INFO_VIDEO_TRACK_LAGGING = 700;
    /// <summary>
    /// Buffering start and end come in pairs; a loading indicator shown on start should be hidden
    /// on end.
    /// </summary>
    public const int MEDIA_INFO_BUFFERING_START = 701;
    public const int MEDIA_INFO_BUFFERING_END = 702;
    /** 网络速率 */
    public const int MEDIA_INFO_NETWORK_BANDWIDTH = 703;
    public const int MEDIA_INFO_NO_VIDEO_DATA = 751;
    public const int MEDIA_INFO_HAVE_VIDEO_DATA = 752;
    /** 缓冲进度 */
    public const int MEDIA_INFO_BUFFERING_PERCENTAGE = 790;
    /// <summary>
    /// Codes 800 to 803 describe the stream container and metadata rather than playback progress.
    /// </summary>
    public const int MEDIA_INFO_BAD_INTERLEAVING = 800;
    public const int MEDIA_INFO_NOT_SEEKABLE = 801;
    public const int MEDIA_INFO_METADATA_UPDATE = 802;
    public const int MEDIA_INFO_EXTERNAL_METADATA_UPDATE = 803;

    /** 字幕出错 */
    public const int MEDIA_INFO_TIMED_TEXT_ERROR = 900;
    public const int MEDIA_INFO_UNSUPPORTED_SUBTITLE = 901;
    public const int MEDIA_INFO_SUBTITLE_TIMED_OUT = 902;

    /** 界面事件 */
    public const int MEDIA_UIEVENT_SHOW_LOADING = 10001;
    public const int MEDIA_UIEVENT_HIDE_LOADING = 10002;
    public const int MEDIA_UIEVENT_SHOW_MOBILE_DIALOG = 10003;
    public const int MEDIA_UIEVENT_HIDE_MOBILE_DIALOG = 10004;
    public const int MEDIA_UIEVENT_SHOW_NONETWORK_TOAST = 10005;

    /// <summary>
    /// 纹理
    /// </summary>
    protected Texture2D unityTexture;

    /// <summary>
    /// 外部纹理ID
    /// </summary>
    protected int externalTextureId;

    /// <summary>
    /// 播放监听
    /// </summary>
    protected IEventListener listener;

    /// <summary>
    /// 正在播放的视频
    /// </summary>
    protected VideoMediaItem playItem;

    /// <summary>
    /// 播放地址
    /// </summary>
    protected string curUrl;

    /// <summary>
    /// 视频清晰度
    /// </summary>
    protected string curQuality;

    /// <summary>
    /// 播放位置
    /// </summary>
    protected long curPos;

    /// <summary>
    /// 播放视频的源地址
    /// </summary>
    protected string referer;

    /// <summary>
    /// Plain stored state; setting it does not change what the player is playing.
    /// </summary>
    public string CurrentUrl
    {
        get { return curUrl; }
        set { curUrl = value; }
    }

    public string CurrentQuality
    {
        get { return curQuality; }
        set { curQuality = value; }
    }

    /// <summary>
    /// Stored position in milliseconds; GetCurrentPosition asks the player for the live value
    /// instead.
    /// </summary>
    public long CurrentPosition
    {
        get { return curPos; }
        set { curPos = value; }
    }

    public virtual void SetEventListener(IEventListener listener)
    {
        this.listener = listener;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public abstract void Init();

    /// <summary>
    /// 初始化纹理
    /// </summary>
    /// <param name="hostMaterial">主材质</param>
    public abstract void InitTexture(Material hostMaterial);

    /// <summary>
    /// 切换播放类型
    /// </summary>
    /// <param name="hostMaterial"></param>
    /// <param name="type"></param>
    public abstract void SwitchPlayType(Material hostMaterial, int type);

    /// <summary>
    /// 帧更新
    /// </summary>
    public abstract void Update();

    /// <summary>
    /// 根据播放对象及清晰度播放
    /// </summary>
    /// <param name="item"></param>
    /// <param name="quality"></param>
    /// <param name="pos"></param>
    public abstract bool Play(VideoMediaItem item, string quality, long pos);

    /// <summary>
    /// 根据播放地址进行播放
    /// </summary>
    /// <param name="url"></param>
    /// <param name="pos"></param>
    /// <param name="referer"></param>
    public abstract bool Play(string url, long pos, string referer);

    /// <summary>
    /// 暂停
    /// </summary>
    public abstract void Pause();

    /// <summary>
    /// 恢复播放
    /// </summary>
    public abstract void Resume();

    /// <summary>
    /// 释放播放器资源
    /// </summary>
    public abstract void Release();

    /// <summary>
    /// 切换清晰度
    /// </summary>
    /// <param name="quality"></param>
    public abstract bool SwitchQuality(string quality);

    /// <summary>
    /// 是否正在播放视频状况
    /// </summary>
    public abstract bool IsPlaying();

    /// <summary>
    /// 获取音量 0~100
    /// </summary>
    public abstract float GetVolume();

    /// <summary>
    /// 设置音量 0~100
    /// </summary>
    /// <param name="volume"></param>
    public abstract void SetVolume(float volume);

    /// <summary>
    /// 获取视频宽度
    /// </summary>
    public abstract int GetWidth();

    /// <summary>
    /// 获取视频高度
    /// </summary>
    public abstract int GetHeight();

    /// <summary>
    /// 获取视频旋转方向
    /// </summary>
    /// <returns></returns>
    public abstract int GetDegree();

    /// <summary>
    /// 获取播放时长(毫秒)
    /// </summary>
    public abstract long GetDuration();

    /// <summary>
    /// 获取当前播放时间(毫秒)
    /// </summary>
    public abstract long GetCurrentPosition();

    /// <summary>
    /// 获取当前媒体文件缓冲的进度
    /// </summary>
    public abstract float GetBufferPercentage();

    /// <summary>
    /// 设置播放进度
    /// </summary>
    /// <param name="pos"></param>
    public abstract void SeekTo(long pos);
}
