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

    public const string RequestNetworkFail = "Loading failed. Please try again later.";
    public const string No_Network = "No network connection.";
    public const string No_Video = "No local videos.";

    /// <summary>
    /// Play type codes, as VideoPlayerUtils.GetVideoTypeByName gives them.
    /// </summary>
    public const int VIDEO_VR_TYPE_360 = 1;
    public const int VIDEO_VR_TYPE_3D_LEFT_RIGHT = 2;
    public const int VIDEO_VR_TYPE_3D_TOP_BOTTOM = 3;
}
