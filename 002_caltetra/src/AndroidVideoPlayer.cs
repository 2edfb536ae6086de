using System;
using UnityEngine;

/// <summary>
/// The host's video player, driven through the Java object made from JAVA_PLAYER_CLASS
/// ("com.tencent.qvrplay.component.player.UnityVideoPlayer", created without arguments in Init).
/// Calls made on it: play(String url, long posMs, String referer), pause(), resume(), seekTo(long
/// posMs), release(), setVolume(float 0..1), and the queries getState() (int, the STATE_ codes
/// below), isPlaying(), getCurrentPosition() and getDuration() (long ms), getVolume() (float
/// 0..1), getVideoWidth(), getVideoHeight(), getVideoRotation() (degrees), getBufferPercentage()
/// (float) and getTextureId() (int, the native texture the video is drawn into).
/// Nothing calls back: Update polls the Java object each frame and raises the listener's callbacks
/// from the state and position it reads: OnSwitchMedia (at Play of an item), OnSwitchQuality (at
/// SwitchQuality), OnPrepared (once per play, when the state first reaches prepared or later),
/// OnMediaPlaying / OnMediaPaused / OnCompletion (on a change to playing / paused / completed),
/// OnError (on a change to error), OnSeekComplete (the frame after SeekTo), OnPositionUpdate
/// (when the position changes while playing, and the last one at completion).
/// </summary>
public class AndroidVideoPlayer : VideoPlayer
{
    public const string JAVA_PLAYER_CLASS = "com.tencent.qvrplay.component.player.UnityVideoPlayer";

    public const int STATE_ERROR = -1;
    public const int STATE_IDLE = 0;
    public const int STATE_PREPARING = 1;
    public const int STATE_PREPARED = 2;
    public const int STATE_PLAYING = 3;
    public const int STATE_PAUSED = 4;
    public const int STATE_COMPLETED = 5;

    private AndroidJavaObject mJavaPlayer;
    private int mLastState = STATE_IDLE;
    private bool mPrepared;
    private bool mSeeking;

    public override void Init()
    {
        mJavaPlayer = new AndroidJavaObject(JAVA_PLAYER_CLASS);
    }

    public override void InitTexture(Material hostMaterial)
    {
        externalTextureId = Ask<int>("getTextureId");
        unityTexture = Texture2D.CreateExternalTexture(GetWidth(), GetHeight(), TextureFormat.RGBA32, false, false, (IntPtr)externalTextureId);
        hostMaterial.mainTexture = unityTexture;
    }

    /// <summary>
    /// The video texture moves to the material of the view chosen for the new type.
    /// </summary>
    public override void SwitchPlayType(Material hostMaterial, int type)
    {
        if (unityTexture != null)
        {
            hostMaterial.mainTexture = unityTexture;
        }
    }

    /// <summary>
    /// Raises, in this order: OnSeekComplete, the state change (OnError, OnPrepared,
    /// OnMediaPlaying, OnMediaPaused), OnPositionUpdate, then OnCompletion.
    /// </summary>
    public override void Update()
    {
        if (mJavaPlayer == null || listener == null)
        {
            return;
        }
        int state = mJavaPlayer.Call<int>("getState");
        bool changed = state != mLastState;
        mLastState = state;
        if (mSeeking)
        {
            mSeeking = false;
            curPos = GetCurrentPosition();
            listener.OnSeekComplete(this);
        }
        if (changed && state == STATE_ERROR)
        {
            listener.OnError(this, STATE_ERROR, 0);
            return;
        }
        if (changed && !mPrepared && state >= STATE_PREPARED)
        {
            mPrepared = true;
            listener.OnPrepared(this);
        }
        if (changed && state == STATE_PLAYING)
        {
            listener.OnMediaPlaying(this);
        }
        else if (changed && state == STATE_PAUSED)
        {
            listener.OnMediaPaused(this);
        }
        if (state == STATE_PLAYING || (changed && state == STATE_COMPLETED))
        {
            long pos = GetCurrentPosition();
            if (pos != curPos)
            {
                curPos = pos;
                listener.OnPositionUpdate(this, pos);
            }
        }
        if (changed && state == STATE_COMPLETED)
        {
            listener.OnCompletion(this);
        }
    }

    /// <summary>
    /// Plays the item's source of that quality, or its current address when it has none.
    /// </summary>
    public override bool Play(VideoMediaItem item, string quality, long pos)
    {
        playItem = item;
        curQuality = quality;
        string url = quality != null && item.getSources().ContainsKey(quality) ? item.getSources()[quality] : item.getCurPlayUrl();
        if (listener != null)
        {
            listener.OnSwitchMedia(this, item, quality, pos);
        }
        return Play(url, pos, item.getReferer());
    }

    public override bool Play(string url, long pos, string referer)
    {
        if (mJavaPlayer == null)
        {
            return false;
        }
        curUrl = url;
        curPos = pos;
        this.referer = referer;
        mLastState = STATE_IDLE;
        mPrepared = false;
        mJavaPlayer.Call("play", url, pos, referer);
        return true;
    }

    public override void Pause()
    {
        if (mJavaPlayer != null) mJavaPlayer.Call("pause");
    }

    public override void Resume()
    {
        if (mJavaPlayer != null) mJavaPlayer.Call("resume");
    }

    public override void Release()
    {
        if (mJavaPlayer != null)
        {
            mJavaPlayer.Call("release");
            mJavaPlayer = null;
        }
        unityTexture = null;
    }

    /// <summary>
    /// Plays the item's source of the new quality from the current position; false when the item
    /// has no such source or already plays it.
    /// </summary>
    public override bool SwitchQuality(string quality)
    {
        if (playItem == null || quality == null || quality == curQuality || !playItem.getSources().ContainsKey(quality))
        {
            return false;
        }
        string lastQuality = curQuality;
        long lastPos = GetCurrentPosition();
        curQuality = quality;
        if (listener != null)
        {
            listener.OnSwitchQuality(this, lastQuality, lastPos, quality);
        }
        return Play(playItem.getSources()[quality], lastPos, referer);
    }

    public override bool IsPlaying()
    {
        return Ask<bool>("isPlaying");
    }

    /// <summary>
    /// Volume from 0 to 1.
    /// </summary>
    public override float GetVolume()
    {
        return Ask<float>("getVolume");
    }

    public override void SetVolume(float volume)
    {
        if (mJavaPlayer != null) mJavaPlayer.Call("setVolume", Mathf.Clamp01(volume));
    }

    public override int GetWidth()
    {
        return Ask<int>("getVideoWidth");
    }

    public override int GetHeight()
    {
        return Ask<int>("getVideoHeight");
    }

    public override int GetDegree()
    {
        return Ask<int>("getVideoRotation");
    }

    public override long GetDuration()
    {
        return Ask<long>("getDuration");
    }

    public override long GetCurrentPosition()
    {
        return Ask<long>("getCurrentPosition");
    }

    public override float GetBufferPercentage()
    {
        return Ask<float>("getBufferPercentage");
    }

    public override void SeekTo(long pos)
    {
        if (mJavaPlayer == null)
        {
            return;
        }
        mJavaPlayer.Call("seekTo", pos);
        mSeeking = true;
    }

    /// <summary>
    /// A query of the Java player; the type's default once released.
    /// </summary>
    private T Ask<T>(string method)
    {
        return mJavaPlayer == null ? default(T) : mJavaPlayer.Call<T>(method);
    }
}
