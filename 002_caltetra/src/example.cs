using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using Nortavik.Audio;


public class example : MonoBehaviour
{
    public InputField _input;

    public void loadNextScene()
    {
        //load first level scene
        SceneManager.LoadScene("example_scene_2");
    }

    public void loadMusicFromURL()
    {
        string uri = _input.text;
        // Contains matches anywhere in the text, not only at the start.
        if (uri != null && (uri.Contains("http://") || uri.Contains("https://") ||
            uri.Contains("file://")))
        {
            // play music
            AudioManager.PlayURLMusic(uri, false, 1, null);
        }
    }
}
