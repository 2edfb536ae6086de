/// <summary>
/// Text formats for durations and counts.
/// </summary>
public static class CommonUtil
{
    /// <summary>
    /// A duration in seconds as mm:ss, or h:mm:ss from one hour on.
    /// </summary>
    public static string FormatDuration(int seconds)
    {
        if (seconds < 0) seconds = 0;
        int hours = seconds / 3600;
        int minutes = seconds / 60 % 60;
        int secs = seconds % 60;
        if (hours > 0)
        {
            return string.Format("{0}:{1:D2}:{2:D2}", hours, minutes, secs);
        }
        return string.Format("{0:D2}:{1:D2}", minutes, secs);
    }

    /// <summary>
    /// A count as it is, or in units of ten thousand (万) with one decimal from 10000 on.
    /// </summary>
    public static string formatLargeNum(int num)
    {
        if (num < 10000)
        {
            return num.ToString();
        }
        return (num / 10000.0).ToString("0.#") + "万";
    }
}
