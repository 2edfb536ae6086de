// Stand-in for Unity's AudioSource and AudioClip: playback runs on the frame loop's simulated time.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
        public int frequency { get; internal set; } = 44100;
        public int channels { get; internal set; } = 1;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, channels = channels, frequency = frequency, length = (float)lengthSamples / frequency };
        }

        /// <summary>A clip whose length comes from a WAV header; blank otherwise.</summary>
        internal static AudioClip FromBytes(string name, byte[] data)
        {
            AudioClip clip = new AudioClip { name = name };
            if (data != null && data.Length >= 44 && System.Text.Encoding.ASCII.GetString(data, 0, 4) == "RIFF")
            {
                int byteRate = BitConverter.ToInt32(data, 28);
                int pos = 12;
                while (pos + 8 <= data.Length)
                {
                    string id = System.Text.Encoding.ASCII.GetString(data, pos, 4);
                    int size = BitConverter.ToInt32(data, pos + 4);
                    if (id == "fmt ")
                    {
                        clip.channels = BitConverter.ToInt16(data, pos + 10);
                        clip.frequency = BitConverter.ToInt32(data, pos + 12);
                    }
                    if (id == "data" && byteRate > 0) { clip.length = (float)size / byteRate; break; }
                    pos += 8 + size;
                }
            }
            return clip;
        }
    }

    public class AudioSource : Behaviour
    {
        AudioClip clipValue;
        bool playing, paused;
        float startedAt, offset;

        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;

        public AudioClip clip
        {
            get { return clipValue; }
            set { Stop(); clipValue = value; }
        }

        /// <summary>
        /// Pitch is ignored, so playback always advances one second per second of simulated time;
        /// in Unity a pitch of 2 plays a clip twice as fast.
        /// </summary>
        float Elapsed { get { return offset + (playing && !paused ? StandIn.Frames.time - startedAt : 0f); } }

        /// <summary>Ends a clip that has run out, as the engine does between frames.</summary>
        void Check()
        {
            if (!playing || clipValue == null) return;
            float length = clipValue.length;
            if (length <= 0) return;
            if (!loop && Elapsed >= length) { playing = paused = false; offset = 0; }
        }

        float oneShotEnd;

        public bool isPlaying { get { Check(); return (playing && !paused) || StandIn.Frames.time < oneShotEnd; } }

        public float time
        {
            get
            {
                Check();
                if (!playing || clipValue == null || clipValue.length <= 0) return playing ? Elapsed : 0f;
                return loop ? Elapsed % clipValue.length : Elapsed;
            }
            set { offset = value; startedAt = StandIn.Frames.time; }
        }

        public void Play()
        {
            playing = true;
            paused = false;
            offset = 0;
            startedAt = StandIn.Frames.time;
        }

        public void Pause()
        {
            Check();
            if (!playing || paused) return;
            offset = Elapsed;
            paused = true;
        }

        public void UnPause()
        {
            if (!playing || !paused) return;
            paused = false;
            startedAt = StandIn.Frames.time;
        }

        public void Stop() { playing = paused = false; offset = 0; }

        /// <summary>Clips played as one-shots, newest last, for the Player's log and the tests.</summary>
        public readonly System.Collections.Generic.List<AudioClip> oneShots = new System.Collections.Generic.List<AudioClip>();

        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

        /// <summary>
        /// No sound is mixed: the clip and its volume scale are only recorded, and the clip's
        /// length extends isPlaying.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            oneShots.Add(clip);
            lastOneShotVolume = volumeScale;
            if (clip != null) oneShotEnd = Math.Max(oneShotEnd, StandIn.Frames.time + clip.length);
        }

        public float lastOneShotVolume { get; private set; }
    }
}
