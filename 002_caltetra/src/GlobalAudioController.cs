using UnityEngine;

/// <summary>
/// The app's audio switches, kept in PlayerPrefs.
/// </summary>
public class GlobalAudioController
{
    private const string PANORAMA_MUSIC_SWITCH = "panoramaMusicSwitch";

    private static GlobalAudioController instance;

    public static GlobalAudioController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GlobalAudioController();
            }
            return instance;
        }
    }

    /// <summary>
    /// Whether a scenery spot's music plays in the picture player; on until switched off.
    /// </summary>
    public bool GetPanoramaMusicSwitch()
    {
        return PlayerPrefs.GetInt(PANORAMA_MUSIC_SWITCH, 1) != 0;
    }
}
