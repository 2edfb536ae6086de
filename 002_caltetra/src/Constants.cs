/// <summary>
/// Result codes, notice texts and play type codes shared by the screens.
/// </summary>
public static class Constants
{
    public static class ResultCode
    {
        /// <summary>
        /// The answer held nothing to show; 0 is success.
        /// </summary>
        public const int ERROR_NO_DATA = -1;
    }

    public const string RequestNetworkFail = "加载失败，请稍后重试";
    public const string No_Network = "无法连接网络，请检查网络情况。";
    public const string No_Video = "暂无本地视频";

    /// <summary>
    /// Play type codes, as VideoPlayerUtils.GetVideoTypeByName gives them.
    /// </summary>
    public const int VIDEO_VR_TYPE_360 = 1;
    public const int VIDEO_VR_TYPE_3D_LEFT_RIGHT = 2;
    public const int VIDEO_VR_TYPE_3D_TOP_BOTTOM = 3;
}
