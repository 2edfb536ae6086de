// The Player's example_scene and example_scene_2, as the editor's scene files of the Nortavik audio
// library's example hold them: the AudioManagerBootstrap with its music clips, the
// BackgroundMusicPlayer with its playlist, the Sound and Music toggle buttons, and the example's
// InputField with its two buttons; the VR camera rig and the input (gaze) to use them. Art is blank.
using Nortavik.Audio;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class ExampleScene
    {
        public static void Register()
        {
            UnityEngine.StandIn.Assets.Scene("example_scene", () =>
            {
                GameObject canvas = Canvas("Canvas");
                Ui.InputRig();
                GameObject audio = new GameObject("AudioManager");
                audio.SetActive(false);
                AudioManagerBootstrap bootstrap = audio.AddComponent<AudioManagerBootstrap>();
                bootstrap.musicList = new List<AudioClipSetting> { Music("music_1", 3), Music("music_2", 3) };
                audio.SetActive(true);
                GameObject music = new GameObject("BackgroundMusicPlayer");
                music.SetActive(false);
                music.AddComponent<BackgroundMusicPlayer>().playList = new[] { "music_1", "music_2" };
                music.SetActive(true);

                Toggles(canvas);
                example ex = canvas.AddComponent<example>();
                ex._input = Ui.Go(canvas, "InputField", 800, 80).AddComponent<InputField>();
                ex._input.gameObject.AddComponent<Image>();
                ex._input.placeholder = Ui.Text(ex._input.gameObject, "Placeholder", "Enter a music URL", 760, 60);
                ex._input.textComponent = Ui.Text(ex._input.gameObject, "Text", "", 760, 60);
                Place(Ui.Button(canvas, "PlayURLButton", ex, "loadMusicFromURL", 360, 100).gameObject, "Play URL", -250, -150);
                Place(Ui.Button(canvas, "NextSceneButton", ex, "loadNextScene", 360, 100).gameObject, "Next Scene", 250, -150);
                canvas.SetActive(true);
            });
            UnityEngine.StandIn.Assets.Scene("example_scene_2", () =>
            {
                GameObject canvas = Canvas("Canvas");
                Ui.InputRig();
                Toggles(canvas);
                canvas.SetActive(true);
            });
        }

        /// <summary>A clip of the given seconds, as the editor imports it.</summary>
        static AudioClipSetting Music(string name, float seconds)
        {
            return new AudioClipSetting { name = name, clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false) };
        }

        /// <summary>
        /// A world canvas ahead of the viewer that keeps the gaze input on while it shows (PlayerGazeInputActive),
        /// built inactive before the input rig, so it goes before the rig when the scene ends.
        /// </summary>
        static GameObject Canvas(string name)
        {
            GameObject canvas = Ui.Go((Transform)null, name, 1000, 600);
            canvas.SetActive(false);
            Ui.WorldCanvas(canvas, new Vector3(0, 0, 2));
            canvas.AddComponent<PlayerGazeInputActive>();
            return canvas;
        }

        /// <summary>The Sound and Music toggle buttons (their label says which way they are switched).</summary>
        static void Toggles(GameObject canvas)
        {
            Toggle<SoundToggleButton>(canvas, "SoundToggleButton", -250, "Sound: on", "Sound: off");
            Toggle<MusicToggleButton>(canvas, "MusicToggleButton", 250, "Music: on", "Music: off");
        }

        static void Toggle<T>(GameObject canvas, string name, float x, string enableText, string disableText) where T : Nortavik.UI.ToggleButton
        {
            GameObject go = Ui.Image(canvas, name, 360, 100).gameObject;
            go.AddComponent<Button>();
            Place(go, "", x, 150);
            T toggle = go.AddComponent<T>();
            toggle.enableText = enableText;
            toggle.disableText = disableText;
        }

        /// <summary>Places a button on the canvas, with its label.</summary>
        static void Place(GameObject button, string label, float x, float y)
        {
            button.transform.localPosition = new Vector3(x, y, 0);
            Ui.Text(button, "Text", label, 340, 80);
        }
    }
}
