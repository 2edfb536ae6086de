using System.Collections.Generic;
using System.IO;
using Nortavik.Audio;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Caltetra.Tests
{
    public class AudioTests
    {
        /// <summary>
        /// The clip is mono at 44100 samples per second, so its length in seconds is the sample
        /// count over the rate. For example, 0.5 s gives 22050 samples.
        /// </summary>
        static AudioClip Clip(string name, float seconds)
        {
            return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
        }

        /// <summary>A behaviour whose fields are set before its Awake, as the editor would.</summary>
        static T Make<T>(System.Action<T> setup) where T : Component
        {
            // The object is inactive while the component is added, so Awake is held back until
            // SetActive(true) and sees the fields that setup filled in.
            GameObject go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            T c = go.AddComponent<T>();
            setup(c);
            go.SetActive(true);
            return c;
        }

        /// <summary>
        /// xUnit builds a new instance for each fact, so this runs before every test. The
        /// AudioManager's static state survives between tests, and without this reset a muted flag
        /// or a 0.5 volume from an earlier test would carry over.
        /// </summary>
        public AudioTests()
        {
            Frames.ClearScene();
            AudioManager.Create();
            AudioManager.StopMusic();
            AudioManager.isMusicEnabled = true;
            AudioManager.isSoundEnabled = true;
            AudioManager.globalMusicVolume = 1f;
            AudioManager.globalSoundVolume = 1f;
        }

        [Fact]
        public void BootstrapLoadsFoldersAndListsAndUnloadsThemOnDestroy()
        {
            // The clips are registered under folder paths, so the bootstrap's soundFolder and
            // musicFolder loads find them by their names, "beep" and "theme".
            Assets.Add("BootSounds/beep", Clip("beep", 0.5f));
            Assets.Add("BootMusic/theme", Clip("theme", 3f));
            AudioManagerBootstrap boot = Make<AudioManagerBootstrap>(b =>
            {
                b.soundFolder = "BootSounds";
                b.musicFolder = "BootMusic";
                b.soundAutoUnload = true;
                b.globalMusicVolume = 0.5f;
                b.globalSoundVolume = 0.8f;
                b.soundList = new List<AudioClipSetting> { new AudioClipSetting { name = "listed", clip = Clip("listed", 1f) } };
            });

            Assert.Equal(0.5f, AudioManager.globalMusicVolume);
            Assert.Equal(0.8f, AudioManager.globalSoundVolume);
            Assert.True(AudioManager.PlayMusic("theme", true, 1f));
            // The asked volume is scaled by the global music volume: 1 × 0.5 = 0.5.
            Assert.Equal(0.5f, AudioManager.GetMusicAudioSource().volume);
            AudioSource sound = AudioManager.GetSoundAudioSource();
            AudioManager.PlaySound("listed");
            Assert.Equal("listed", sound.oneShots[sound.oneShots.Count - 1].name);

            // Destroy only takes effect at the end of a frame, so one frame is run before
            // checking. With soundAutoUnload set, both the folder sound and the listed sound are
            // gone, and no new one-shots appear.
            Object.Destroy(boot.gameObject);
            Frames.Run(1);
            int before = sound.oneShots.Count;
            AudioManager.PlaySound("beep");
            AudioManager.PlaySound("listed");
            Assert.Equal(before, sound.oneShots.Count);
        }

        [Fact]
        public void PlaysSoundAndMusicByNameAtTheAskedVolume()
        {
            AudioManager.AddAudioList(new List<AudioClipSetting> { new AudioClipSetting { name = "pop", clip = Clip("pop", 0.2f) } }, Nortavik.Audio.AudioType.SOUND);
            AudioManager.AddAudioList(new List<AudioClipSetting> { new AudioClipSetting { name = "song", clip = Clip("song", 5f) } }, Nortavik.Audio.AudioType.MUSIC);
            AudioManager.globalSoundVolume = 0.5f;
            Frames.RunSeconds(2);

            AudioManager.PlaySound("pop", 0.6f);
            AudioSource sound = AudioManager.GetSoundAudioSource();
            Assert.Equal("pop", sound.oneShots[sound.oneShots.Count - 1].name);
            // The asked 0.6 times the global 0.5 gives 0.3, compared to three decimal places.
            Assert.Equal(0.3f, sound.lastOneShotVolume, 3);

            Assert.True(AudioManager.PlayMusic("song", false, 0.4f));
            Assert.True(AudioManager.GetMusicAudioSource().isPlaying);
            Assert.Equal(0.4f, AudioManager.GetMusicAudioSource().volume, 3);

            // Unknown names play nothing: no one-shot is added, PlayMusic returns false, and the
            // current music clip is left as it was.
            int count = sound.oneShots.Count;
            AudioManager.PlaySound("nothing");
            Assert.Equal(count, sound.oneShots.Count);
            Assert.False(AudioManager.PlayMusic("nothing"));
            Assert.Equal("song", AudioManager.GetMusicAudioSource().clip.name);
        }

        [Fact]
        public void ASecondBootstrapWithTheSameListStillLoadsItsOtherClips()
        {
            // Both bootstraps are given the same list instance. The second one's music list must
            // still load even though its sound list was already added.
            List<AudioClipSetting> sounds = new List<AudioClipSetting> { new AudioClipSetting { name = "tick", clip = Clip("tick", 0.2f) } };
            Make<AudioManagerBootstrap>(b => b.soundList = sounds);
            Make<AudioManagerBootstrap>(b =>
            {
                b.soundList = sounds;
                b.musicList = new List<AudioClipSetting> { new AudioClipSetting { name = "tune", clip = Clip("tune", 2f) } };
            });

            Assert.True(AudioManager.PlayMusic("tune"));
        }

        [Fact]
        public void RepeatedSoundKeepsTheAskedVolume()
        {
            AudioManager.AddAudioList(new List<AudioClipSetting> { new AudioClipSetting { name = "ding", clip = Clip("ding", 0.5f) } }, Nortavik.Audio.AudioType.SOUND);
            AudioManager.globalSoundVolume = 0.5f;
            Frames.RunSeconds(2);
            AudioSource sound = AudioManager.GetSoundAudioSource();
            int count = sound.oneShots.Count;

            // The third argument, 2, repeats the sound. After 0.6 s, exactly two more one-shots
            // are expected, and the last one is still at 0.6 × 0.5 = 0.3.
            AudioManager.PlaySound("ding", 0.6f, 2);
            Frames.RunSeconds(0.6f);
            Assert.Equal(count + 2, sound.oneShots.Count);
            Assert.Equal(0.3f, sound.lastOneShotVolume, 3);
        }

        [Fact]
        public void CrossFadeRunsOverItsDuration()
        {
            GameObject go = new GameObject("Fade");
            AudioSource a1 = go.AddComponent<AudioSource>(), a2 = go.AddComponent<AudioSource>();
            a1.volume = 0.8f;
            // A bare AudioManager instance supplies the CrossFade coroutine. It runs on a helper
            // component, because StartCoroutine needs a behaviour.
            go.AddComponent<AudioManagerHelper>().StartCoroutine(new AudioManager().CrossFade(a1, a2, 1f));

            Frames.RunSeconds(0.5f);
            Assert.True(a2.isPlaying);
            // Halfway through the 1 s fade, a1 falls from 0.8 and a2 rises towards 0.8, so both
            // sit near 0.4. The 0.3 to 0.5 range allows for frame steps.
            Assert.InRange(a1.volume, 0.3f, 0.5f);
            Assert.InRange(a2.volume, 0.3f, 0.5f);
            Frames.RunSeconds(0.6f);
            // After 1.1 s the fade is over: a1 is exactly 0 and a2 has taken a1's starting volume
            // of 0.8.
            Assert.Equal(0f, a1.volume);
            Assert.Equal(0.8f, a2.volume, 3);
        }

        [Fact]
        public void ToggleButtonsFlipTheSwitchesKeepThemInStepAndPersist()
        {
            Sprite on = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
            Sprite off = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
            // Two music toggles are built, so clicking one can be checked against the other's
            // sprite and label.
            MusicToggleButton[] music = new MusicToggleButton[2];
            for (int i = 0; i < 2; i++)
            {
                music[i] = Make<MusicToggleButton>(b =>
                {
                    // The Image, the Button and the child Text are added inside setup, so they
                    // exist when the toggle's Awake runs.
                    b.gameObject.AddComponent<Image>();
                    b.gameObject.AddComponent<Button>();
                    new GameObject("Label").transform.SetParent(b.transform);
                    b.transform.GetChild(0).gameObject.AddComponent<Text>();
                    b.enableImage = on; b.disableImage = off; b.enableText = "Music on"; b.disableText = "Music off";
                });
            }
            SoundToggleButton sound = Make<SoundToggleButton>(b => b.gameObject.AddComponent<Button>());
            Frames.Run(1);

            // Invoking onClick directly skips the pointer events. The change must reach the static
            // flag, PlayerPrefs (as 0) and the second toggle.
            music[0].GetComponent<Button>().onClick.Invoke();
            Assert.False(AudioManager.isMusicEnabled);
            Assert.Equal(0, PlayerPrefs.GetInt("isMusicEnabled"));
            Assert.Same(off, music[1].GetComponent<Image>().sprite);
            Assert.Equal("Music off", music[1].GetComponentInChildren<Text>().text);

            sound.GetComponent<Button>().onClick.Invoke();
            Assert.False(AudioManager.isSoundEnabled);
            Assert.Equal(0, PlayerPrefs.GetInt("isSoundEnabled"));
            // Switching sound leaves the music state alone, and the second music toggle still
            // agrees with it.
            Assert.True(AudioManager.isMusicEnabled == music[1].isEnabled);
        }

        [Fact]
        public void BackgroundMusicPlayerPlaysItsPlaylistInTurn()
        {
            AudioManager.AddAudioList(new List<AudioClipSetting>
            {
                new AudioClipSetting { name = "first", clip = Clip("first", 1f) },
                new AudioClipSetting { name = "second", clip = Clip("second", 1f) },
            }, Nortavik.Audio.AudioType.MUSIC);
            // With loop off, playback stops after the second one-second clip instead of starting
            // the list again.
            Make<BackgroundMusicPlayer>(p => { p.playList = new[] { "first", "second" }; p.loop = false; p.keepOnAllScene = false; });

            Frames.Run(2);
            Assert.Equal("first", AudioManager.GetMusicAudioSource().clip.name);
            Frames.RunSeconds(1.2f);
            Assert.Equal("second", AudioManager.GetMusicAudioSource().clip.name);
            Assert.True(AudioManager.GetMusicAudioSource().isPlaying);
            Frames.RunSeconds(1.2f);
            Assert.False(AudioManager.GetMusicAudioSource().isPlaying);
        }

        // The Player's example_scene, by gaze: its playlist plays, the toggles switch music and sound, a typed file
        // address plays through loadMusicFromURL and the next-scene button loads example_scene_2.
        [Fact]
        public void ExampleSceneByGazePlaysItsPlaylistSwitchesMusicAndSoundPlaysTheTypedFileAndLoadsTheNextScene()
        {
            string path = Path.Combine(Path.GetTempPath(), "caltetra-test-tone.wav");
            File.WriteAllBytes(path, Wav(2f));
            Player.Player.Start("example_scene");
            AudioSource music = AudioManager.GetMusicAudioSource();
            try
            {
                Assert.True(App.RunUntil(() => music.isPlaying && music.clip.name == "music_1"));
                App.Run(190);
                Assert.True(music.isPlaying && music.clip.name == "music_2");

                // App.Click clicks by gaze and returns false when the gaze ray hits another
                // object, so each click is asserted.
                Assert.True(App.Click(App.FindText("Music: on")));
                Assert.False(AudioManager.isMusicEnabled);
                Assert.False(music.isPlaying);
                Assert.True(App.Click(App.FindText("Sound: on")));
                Assert.False(AudioManager.isSoundEnabled);
                Assert.True(App.Shows("Music: off") && App.Shows("Sound: off"));

                Player.Steps.Run("type Enter a music URL = " + new System.Uri(path).AbsoluteUri, System.Console.Out);
                Assert.True(App.Click(App.FindText("Play URL")));
                Assert.True(AudioManager.GetURLAudioSource().isPlaying);
                // The file holds 16000 one-byte samples at 8000 per second, so the decoded clip
                // lasts 2 s.
                Assert.Equal(2f, AudioManager.GetURLAudioSource().clip.length, 2);

                Assert.True(App.Click(App.FindText("Next Scene")));
                Assert.Equal("example_scene_2", SceneManager.GetActiveScene().name);
                // The muted state carries over into the loaded scene.
                Assert.True(App.Shows("Music: off"));
            }
            finally
            {
                // App.Boot notes that Frames.ClearScene keeps objects that survive scene loads, so
                // without this the playlist would play on into later tests.
                Object.DestroyImmediate(Object.FindObjectOfType<BackgroundMusicPlayer>().gameObject);   // it stays through scene loads
            }
        }

        [Fact]
        public void StopURLMusicWhileTheDownloadRunsKeepsItSilent()
        {
            string path = Path.Combine(Path.GetTempPath(), "caltetra-test-stop.wav");
            File.WriteAllBytes(path, Wav(2f));
            bool? played = null;

            // The stop comes in the same frame as the start, before any frame has run. The
            // callback must still fire, with false, and nothing may play.
            Assert.True(AudioManager.PlayURLMusic(new System.Uri(path).AbsoluteUri, false, 1f, ok => played = ok));
            AudioManager.StopURLMusic();
            Assert.True(App.RunUntil(() => played != null));
            Assert.False(played.Value);
            Assert.False(AudioManager.GetURLAudioSource().isPlaying);
        }

        /// <summary>
        /// Writes a 44-byte header, then size sample bytes, all zero. Example: 2 s gives size
        /// 16000, a RIFF size of 16036 and a file of 16044 bytes.
        /// </summary>
        static byte[] Wav(float seconds)
        {
            int rate = 8000, size = (int)(rate * seconds);
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            // Char arrays are written as raw one-byte characters. Write(string) would add a length
            // prefix and break the chunk tags.
            w.Write("RIFF".ToCharArray()); w.Write(36 + size); w.Write("WAVE".ToCharArray());
            // fmt chunk: 16 bytes long, PCM format 1, one channel, rate 8000, byte rate 8000 (1
            // channel × 1 byte), block align 1, 8 bits per sample.
            w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate); w.Write((short)1); w.Write((short)8);
            w.Write("data".ToCharArray()); w.Write(size); w.Write(new byte[size]);
            return ms.ToArray();
        }
    }
}
