using System;
using System.Collections.Generic;

/// <summary>
/// The media item the host hands the player as JSON: the video, its current address and its
/// quality sources (quality label to address).
/// </summary>
[Serializable]
public class VideoMediaItem
{
    /// <summary>
    /// The quality labels from lowest to highest; a label's index is its level at the host.
    /// </summary>
    private static readonly string[] sQualityLevels = { "流畅", "标清", "高清", "超清", "蓝光", "4K" };

    public int mVideoId;
    public string mTitle;
    public string mReferer;
    public string mCurPlayUrl;
    public string mQuality;
    /// <summary>
    /// Where to start playing, in milliseconds.
    /// </summary>
    public long mPlayProgress;
    public Dictionary<string, string> mSources = new Dictionary<string, string>();
    /// <summary>
    /// The host's kind of video; 0 is an online video with qualities.
    /// </summary>
    public int mVideoType;
    /// <summary>
    /// Play type: 0 flat, 1 360, 2 3D left-right, 3 3D top-bottom.
    /// </summary>
    public int mType;
    public bool mIsLikeAndFavoriteSupported;

    public int getVideoId()
    {
        return mVideoId;
    }

    public string getTitle()
    {
        return mTitle;
    }

    public string getReferer()
    {
        return mReferer;
    }

    public string getCurPlayUrl()
    {
        return mCurPlayUrl;
    }

    public string getQuality()
    {
        return mQuality;
    }

    public long getPlayProgress()
    {
        return mPlayProgress;
    }

    public Dictionary<string, string> getSources()
    {
        if (mSources == null)
        {
            mSources = new Dictionary<string, string>();
        }
        return mSources;
    }

    /// <summary>
    /// The quality label whose source is url, or an empty string when none is.
    /// </summary>
    public string getQualityByUrl(string url)
    {
        foreach (var source in getSources())
        {
            if (source.Value == url)
            {
                return source.Key;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// The level of a quality label, or -1 for a label outside the known levels.
    /// </summary>
    public int getLevelByQuality(string quality)
    {
        return Array.IndexOf(sQualityLevels, quality);
    }

    public int getVideoType()
    {
        return mVideoType;
    }

    public int getType()
    {
        return mType;
    }

    public bool isIsLikeAndFavoriteSupported()
    {
        return mIsLikeAndFavoriteSupported;
    }
}
