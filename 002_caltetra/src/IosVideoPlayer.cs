/*
 * Wraps a native iOS video player for the shared VideoPlayer base: commands go out as named
 * operations through Unity2IOSProxy.Instance, and size and duration are read from a
 * Unity2iOSPlayerProxy. Native code reports state through a static callback that writes a static
 * field, which IsPlaying reads. Frames are shown by pointing a Texture2D at a native texture
 * handle, which Update polls after InitTexture has created that texture.
 */
using System;
using UnityEngine;

/// <summary>
/// Forwards playback commands to the native player through Unity2IOSProxy and Unity2iOSPlayerProxy
/// and mirrors its frames onto a Texture2D; state comes back through static callbacks.
/// </summary>
public class IosVideoPlayer : VideoPlayer
{
    public IosVideoPlayer()
    {
        // The delegates sit in static fields so they stay reachable while native code holds them;
        // each new instance replaces them and registers them again.
        stateChangeDelegate = statedidchange;
        progressUpdateDelagte = progressDidUpdate;
        playerProxy.setUpCallBack(stateChangeDelegate, progressUpdateDelagte, null);
    }

    #region Native mehtods list
    public override void Init()
    {
    }

    public delegate void PlayerStateChangeDelagte(int state,int errCode);

    private enum PrilenorState
    {
        PrilenorVideoPlayerStateUnknown,
        PrilenorVideoPlayerStatePreparing, 
        PrilenorVideoPlayerStatePrepared,  
        PrilenorVideoPlayerStatePlayStarted, 
        PrilenorVideoPlayerStatePlaying,     
        PrilenorVideoPlayerStateCaching,     
        PrilenorVideoPlayerStatePaused,      
        PrilenorVideoPlayerStateSeeking,     
        PrilenorVideoPlayerStateInterrupt,   
        PrilenorVideoPlayerStateEnd,     
        PrilenorVideoPlayerStateFailed,    
        PrilenorVideoPlayerStateClosed ,
    }

    private static Unity2iOSPlayerProxy.PlayerStateChangeDelagte stateChangeDelegate;

    private static Unity2iOSPlayerProxy.PlayerProgressUpdateDelegate progressUpdateDelagte;

    private Unity2iOSPlayerProxy playerProxy = new Unity2iOSPlayerProxy();

    /// <summary>
    /// Native callbacks under AOT must be static and marked with this attribute; state is an
    /// integer that maps by position onto PrilenorState.
    /// </summary>
    [AOT.MonoPInvokeCallback(typeof(PlayerStateChangeDelagte))]
    private static void statedidchange(int state, int errCode)
    {
        Logger.Log("videodev: statedidchange" + state);
        // The cast does no range check: 4 gives PrilenorVideoPlayerStatePlaying, while a value
        // above 11 gives an unnamed value that IsPlaying treats as not playing.
        playerState = (PrilenorState)state;
    }

    public delegate void PlayerProgressUpdateDelegate(double currentTime, double playableDuration, double fullDuration);
    [AOT.MonoPInvokeCallback(typeof(PlayerProgressUpdateDelegate))]
    private static void progressDidUpdate(double currentTime, double playableDuration, double fullDuration)
    {
        // Progress values are only logged; no field is updated here.
        Logger.Log("videodev: progressDidUpdate + cureentTime" + currentTime + playableDuration + fullDuration);
    }

    public void prepareToPlay()
    {
        // The native array must have at least one element, or indexing it throws.
        int[] qualityTypeInfo = Unity2IOSProxy.Instance.getQualityTypes();
        Logger.Log("videodev: qualiy type length " + qualityTypeInfo[0]);

        float[] widthHeight = playerProxy.getVideoWidthAndHeight();
        Logger.Log("videodev: width " + widthHeight[0]);

        string videoTitle = playerProxy.getVideoDetailModel();
        Logger.Log("videodev: title is" + videoTitle);

        double fullDuration = playerProxy.getDuration();
        Logger.Log("videodev: full duation is" + fullDuration);
    }


    #endregion

    private int updateCounter;

    /// <summary>
    /// Static, so every instance shares this one value, and it is written from the native callback.
    /// </summary>
    private static PrilenorState playerState = PrilenorState.PrilenorVideoPlayerStateUnknown;

    public override void InitTexture(Material hostMaterial)
    {
        int width = GetWidth();
        int height = GetHeight();
        // The size is read from the native side at this moment, so it should run once the video
        // dimensions are known; the texture is RGBA32 with no mipmaps.
        unityTexture = new Texture2D(width, height, TextureFormat.RGBA32, false);
        hostMaterial.mainTexture = unityTexture;
    }

    public override void SwitchPlayType(Material hostMaterial, int type)
    {
        // The type argument is ignored; the same texture is simply bound to the material again.
        hostMaterial.mainTexture = unityTexture;
    }

    public override void Update()
    {
        if (unityTexture != null)
        {
            // The work runs on every second call: the counter goes 1 (skip) then 2 (run), and is
            // reset to 0.
            if ((++updateCounter) % 2 == 0)
            {
                updateCounter = 0;
                externalTextureId = Unity2IOSProxy.Instance.generalPlayerOperation("getTextureId", 0);
                // A zero id means there is no native texture yet, so the previous frame stays on
                // screen.
                if (externalTextureId != 0)
                {
                    unityTexture.UpdateExternalTexture((IntPtr)externalTextureId);
                }
                // Resets Unity's cached graphics state, since the native side may have changed it.
                GL.InvalidateState();
            }
        }
    }

    public override bool Play(VideoMediaItem item, string quality, long pos)
    {
        return true;
    }

    public override bool Play(string url, long pos, string referer)
    {
        return true;
    }

    public override void Pause()
    {
        Unity2IOSProxy.Instance.generalPlayerOperation("vrb_pausePlay", 0);
    }

    public override void Resume()
    {
        Unity2IOSProxy.Instance.generalPlayerOperation("vrb_resumePlay", 0);
    }

    public override void Release()
    {
    }

    public override bool SwitchQuality(string quality)
    {
        Unity2IOSProxy.Instance.generalPlayerOperation("vrb_changeVideoQuality", 0);
        return true;
    }

    public override bool IsPlaying()
    {
        if (playerState == PrilenorState.PrilenorVideoPlayerStatePlaying)
        {
            return true;
        }
        return false;
    }

    public override float GetVolume()
    {
        return 0;
    }

    public override void SetVolume(float volume)
    {
    }

    public override int GetWidth()
    {
        float[] widthHeight = playerProxy.getVideoWidthAndHeight();
        // Element 0 is the width and element 1 the height, and the cast truncates, so 1919.6
        // becomes 1919.
        return (int)widthHeight[0];
    }

    public override int GetHeight()
    {
        float[] widthHeight = playerProxy.getVideoWidthAndHeight();
        return (int)widthHeight[1];
    }

    public override int GetDegree()
    {
        return 0;
    }

    public override long GetDuration()
    {
        // The native duration is a double and is truncated toward zero.
        return (long)playerProxy.getDuration();
    }

    public override long GetCurrentPosition()
    {
        return CurrentPosition;
    }

    public override float GetBufferPercentage()
    {
        return 0;
    }

    public override void SeekTo(long pos)
    {
    }
}
