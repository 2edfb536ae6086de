using System;

/// <summary>
/// Serializable record of a video on the device; fields starting with m keep -1 defaults where
/// numeric, meaning not set.
/// </summary>
[Serializable]
public class LocalVideo
{
    /// <summary>
    /// -1 marks a size that has not been filled in.
    /// </summary>
    public long mFileSize = -1;
    public long mLastModifiedTime = -1;
    public string mName;
    public string mPath;
    public bool mIsDirectory;
    public string mThumbPath;
    public int mImageId = -1;
    public int mItemType = -1;
    public bool mHasInitIsDirectory;
    public string mFileSizeInfo;
    public string mConfigerName;
    public int mChannelID;

    public int id;
    //(URI) Path to file
    public string data;
    //(Name) The display name of the media 电影文件名字 
    public string displayName;
    //(Size) The size of the file in bytes 文件大小
    public long size;
    //(Mime Type) The MIME type of the file 文件类型 / 后缀
    public string mimeType;
    //The video file that the thumbnail belongs to 相同的值，对应的源文件Id
    public int videoId;
    /// <summary>
    /// -1 until a value is supplied through the constructor or setVideoType.
    /// </summary>
    public int videoType = -1;
    //(Created) when the audio file was added to the Media Provider 时间：创建日期
    public long dateAdded;
    //when the audio file was last modified 时间：修改日期
    public long dateModified;
    //The title of the content 电影内容的标题
    public string title;
    //(Length) The duration of the media file in miliseconds 时间：电影时长(毫秒)
    public long duration;
    //The artist who created the audio file, if any 作者：电影作者
    public string artist;

    //The album the audio file is from, if any
    public string album;
    //The resolution of the video file, formatted as "XxY";分辨率——XxY
    public string resolution;
    //The description of the video recording;视频录制的描述
    public string description;
    //The miniThumbData of the video recording;最小缩略图数据
    public string miniThumbData;
    //The miniThumbMagic of the video recording;magic
    public int miniThumbMagic;
    //时间：拍摄日期
    public long dateTaken;

    //The width of the video frame;宽度
    public int width;
    //The height of the video frame;高度
    public int height;

    /// <summary>
    /// Leaves every field at its default so the record can be filled field by field or by
    /// deserialization.
    /// </summary>
    public LocalVideo()
    {
    }

    /// <summary>
    /// Sets only the unprefixed fields; the m-prefixed fields such as mThumbPath keep their
    /// defaults.
    /// </summary>
    public LocalVideo(int id, string data, string displayName, long size, string mimeType, int videoId, int videoType,
        long dateAdded, long dateModified, string title, long duration, string artist, string album, string resolution,
        string description, string miniThumbData, int miniThumbMagic, long dateTaken, int width, int height)
    {
        this.id = id;
        this.data = data;
        this.displayName = displayName;
        this.size = size;
        this.mimeType = mimeType;
        this.videoId = videoId;
        this.videoType = videoType;
        this.dateAdded = dateAdded;
        this.dateModified = dateModified;
        this.title = title;
        this.duration = duration;
        this.artist = artist;
        this.album = album;
        this.resolution = resolution;
        this.description = description;
        this.miniThumbData = miniThumbData;
        this.miniThumbMagic = miniThumbMagic;
        this.dateTaken = dateTaken;
        this.width = width;
        this.height = height;
    }

    /// <summary>
    /// The ID for this entry
    /// </summary>
    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    /// <summary>
    /// (URI) Path to file
    /// </summary>
    public string getData()
    {
        return data;
    }

    public void setData(string data) 
    {
        this.data = data;
    }

    /// <summary>
    /// (Name) The display name of the media
    /// </summary>
    public string getDisplayName()
    {
        return displayName;
    }

    public void setDisplayName(string displayName)
    {
        this.displayName = displayName;
    }

    /// <summary>
    /// (Size) The size of the file in bytes
    /// </summary>
    /// <returns>文件大小</returns>
    public long getSize()
    {
        return size;
    }

    public void setSize(long size)
    {
        this.size = size;
    }

    /// <summary>
    /// (Mime Type) The MIME type of the file
    /// </summary>
    public string getMimeType()
    {
        return mimeType;
    }

    public void setMimeType(string mimeType)
    {
        this.mimeType = mimeType;
    }

    /// <summary>
    /// The video file that the thumbnail belongs to
    /// </summary>
    public int getVideoId()
    {
        return videoId;
    }

    public void setVideoId(int videoId) 
    {
        this.videoId = videoId;
    }

    /// <summary>
    /// Indicates whether the video is local or download video
    /// </summary>
    public int getVideoType()
    {
        return videoType;
    }

    public void setVideoType(int videoType) 
    {
        this.videoType = videoType;
    }

    /// <summary>
    /// (Created) when the audio file was added to the Media Provider
    /// </summary>
    public long getDateAdded()
    {
        return dateAdded;
    }

    public void setDateAdded(long dateAdded)
    {
        this.dateAdded = dateAdded;
    }

    /// <summary>
    /// when the audio file was last modified
    /// </summary>
    public long getDateModified()
    {
        return dateModified;
    }

    public void setDateModified(long dateModified) 
    {
        this.dateModified = dateModified;
    }

    /// <summary>
    /// The title of the content
    /// </summary>
    public string getTitle()
    {
        return title;
    }

    public void setTitle(string title) 
    {
        this.title = title;
    }

    /// <summary>
    /// (Length) The duration of the media file in miliseconds 
    /// </summary>
    public long getDuration()
    {
        return duration;
    }

    public void setDuration(long duration)
    {
        this.duration = duration;
    }
   
    public string getArtist()
    {
        return artist;
    }

    public void setArtist(string artist)
    {
        this.artist = artist;
    }

    /// <summary>
    /// 得到缩略图
    /// </summary>
    public string getThumbPath()
    {
        return this.mThumbPath;
    }

    /// <summary>
    /// 设置缩略图
    /// </summary>
    public void setThumbPath(string path)
    {
        this.mThumbPath = path;
    }
   
    /// <summary>
    /// The album the audio file is from, if any
    /// </summary>
    public string getAlbum()
    {
        return album;
    }

    public void setAlbum(string album)
    {
        this.album = album;
    }

    /// <summary>
    /// The resolution of the video file, formatted as "XxY"
    /// </summary>
    /// <returns>分辨率——XxY</returns>
    public string getResolution()
    {
        return resolution;
    }

    public void setResolution(string resolution)
    {
        this.resolution = resolution;
    }

    /// <summary>
    /// The description of the video recording
    /// </summary>
    public string getDescription()
    {
        return description;
    }

    public void setDescription(string description)
    {
        this.description = description;
    }

    /// <summary>
    /// The miniThumbData of the video recording
    /// </summary>
    public string getMiniThumbData()
    {
        return miniThumbData;
    }

    public void setMiniThumbData(string miniThumbData)
    {
        this.miniThumbData = miniThumbData;
    }

    /// <summary>
    /// The miniThumbMagic of the video recording
    /// </summary>
    public int getMiniThumbMagic()
    {
        return miniThumbMagic;
    }

    public void setMiniThumbMagic(int miniThumbMagic)
    {
        this.miniThumbMagic = miniThumbMagic;
    }

    /// <summary>
    /// (Modified) Date taken in seconds since January 1, 1970
    /// </summary>
    public long getDateTaken()
    {
        return dateTaken;
    }

    public void setDateTaken(long dateTaken)
    {
        this.dateTaken = dateTaken;
    }

    /// <summary>
    /// The width of the video frame
    /// </summary>
    public int getWidth()
    {
        return width;
    }

    public void setWidth(int width)
    {
        this.width = width;
    }

    /// <summary>
    /// The height of the video frame
    /// </summary>
    public int getHeight()
    {
        return height;
    }

    public void setHeight(int height)
    {
        this.height = height;
    }

    /// <summary>
    /// Named in lower case, so this does not override object.ToString and string concatenation will
    /// not use it.
    /// </summary>
    public string toString()
    {
        return "LocalVideo{" +
                "mFileSize=" + mFileSize +
                ", mLastModifiedTime=" + mLastModifiedTime +
                ", mName='" + mName + '\'' +
                ", mPath='" + mPath + '\'' +
                ", mIsDirectory=" + mIsDirectory +
                ", mThumbPath='" + mThumbPath + '\'' +
                ", mImageId=" + mImageId +
                ", mItemType=" + mItemType +
                ", mHasInitIsDirectory=" + mHasInitIsDirectory +
                ", mFileSizeInfo='" + mFileSizeInfo + '\'' +
                ", mConfigerName='" + mConfigerName + '\'' +
                ", mChannelID=" + mChannelID +
                ", id=" + id +
                ", data='" + data + '\'' +
                ", displayName='" + displayName + '\'' +
                ", size=" + size +
                ", mimeType='" + mimeType + '\'' +
                ", videoId=" + videoId +
                ", videoType=" + videoType +
                ", dateAdded=" + dateAdded +
                ", dateModified=" + dateModified +
                ", title='" + title + '\'' +
                ", duration=" + duration +
                ", artist='" + artist + '\'' +
                ", album='" + album + '\'' +
                ", resolution='" + resolution + '\'' +
                ", description='" + description + '\'' +
                ", miniThumbData='" + miniThumbData + '\'' +
                ", miniThumbMagic=" + miniThumbMagic +
                ", dateTaken=" + dateTaken +
                ", width=" + width +
                ", height=" + height +
                '}';
    }
}
