// Stand-in of the Android host app's video player com.tencent.qvrplay.component.player.UnityVideoPlayer: plays on the engine's simulated time.
using System;
using System.Linq;
using UnityEngine.StandIn;

namespace Host
{
    /// <summary>
    /// Driven and polled by AndroidVideoPlayer. play: preparing for PrepareSeconds, then playing from the
    /// asked position (a source the content does not hold gives the error state); the position runs
    /// with simulated time while playing and stops on pause; completed at the end of the duration.
    /// </summary>
    public sealed class UnityVideoPlayer
    {
        public const int STATE_ERROR = -1, STATE_IDLE = 0, STATE_PREPARING = 1, STATE_PREPARED = 2, STATE_PLAYING = 3, STATE_PAUSED = 4, STATE_COMPLETED = 5;
        public static float PrepareSeconds = 0.3f;

        /// <summary>The Java class: new AndroidJavaObject(name) calls Create.</summary>
        public sealed class JavaClass
        {
            public UnityVideoPlayer Create() { return HostApp.VideoPlayer = new UnityVideoPlayer(); }
        }

        int state = STATE_IDLE;
        long duration, basePos;
        float since, readyAt;
        bool pauseWhenReady;
        int width = 1920, height = 1080;
        readonly int textureId = HostApp.NewTextureId();

        public string Url { get; private set; }
        public float Volume { get; private set; } = 1f;

        public void play(string url, long pos, string referer)
        {
            Url = url;
            basePos = Math.Max(0, pos);
            pauseWhenReady = false;
            readyAt = Frames.time + PrepareSeconds;
            duration = -1;
            Content.Video v = HostApp.Content.videos.FirstOrDefault(o => o.sources.ContainsValue(url));
            Content.Local l = HostApp.Content.local.FirstOrDefault(o => o.path == url);
            if (v != null) duration = v.dur * 1000L;
            if (l != null) { duration = l.dur; width = l.width; height = l.height; }
            state = STATE_PREPARING;
        }

        public void pause()
        {
            Tick();
            if (state == STATE_PREPARING) pauseWhenReady = true;
            if (state != STATE_PLAYING) return;
            basePos = Position();
            state = STATE_PAUSED;
        }

        public void resume()
        {
            Tick();
            pauseWhenReady = false;
            if (state != STATE_PAUSED && state != STATE_COMPLETED) return;
            if (basePos >= duration) basePos = 0;
            since = Frames.time;
            state = STATE_PLAYING;
        }

        public void seekTo(long pos)
        {
            Tick();
            if (state == STATE_ERROR || state == STATE_IDLE) return;
            basePos = Math.Max(0, Math.Min(pos, duration < 0 ? pos : duration));
            since = Frames.time;
            if (state == STATE_COMPLETED) state = STATE_PAUSED;
        }

        public void release() { state = STATE_IDLE; }

        public void setVolume(float volume) { Volume = volume; }
        public float getVolume() { return Volume; }
        public int getState() { Tick(); return state; }
        public bool isPlaying() { return getState() == STATE_PLAYING; }
        public long getCurrentPosition() { Tick(); return state == STATE_ERROR || state == STATE_IDLE ? 0 : Position(); }
        public long getDuration() { return state == STATE_ERROR || state == STATE_IDLE || state == STATE_PREPARING ? 0 : duration; }
        public int getVideoWidth() { return width; }
        public int getVideoHeight() { return height; }
        public int getVideoRotation() { return 0; }
        public float getBufferPercentage() { return 100f; }
        public int getTextureId() { return textureId; }

        long Position() { return state == STATE_PLAYING ? Math.Min(duration, basePos + (long)((Frames.time - since) * 1000)) : basePos; }

        /// <summary>Moves the state on with the simulated time: preparing to playing (or error), playing to completed.</summary>
        void Tick()
        {
            if (state == STATE_PREPARING && Frames.time >= readyAt - 1e-4f)
            {
                if (duration < 0) { state = STATE_ERROR; return; }
                basePos = Math.Min(basePos, duration);
                since = readyAt;
                state = pauseWhenReady ? STATE_PAUSED : STATE_PLAYING;
            }
            if (state == STATE_PLAYING && Position() >= duration)
            {
                basePos = duration;
                state = STATE_COMPLETED;
            }
        }
    }
}
