/*
 * Button handlers: one loads the next scene by name, the other plays music from the input field's
 * text when it begins with an http, https or file scheme, passing the text unchanged.
 */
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
        if (uri != null && (uri.StartsWith("http://") || uri.StartsWith("https://") ||
            uri.StartsWith("file://")))
        {
            // play music
            AudioManager.PlayURLMusic(uri, false, 1, null);
        }
    }
}
