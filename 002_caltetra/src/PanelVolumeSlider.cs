/*
 * Shows a volume slider on pointer enter and hides it one second after pointer exit; a new enter
 * cancels the pending hide through the stored coroutine reference. The value is sent to
 * VRVideoPlayerPanel only on pointer up, so dragging does not change the volume until release.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PanelVolumeSlider : MonoBehaviour
{

    private IEnumerator mHideVolumeSliderCoroutine = null;

    public void OnPointerEnterForVolumeSlider ()
    {
        ShowVolumeSlider ();
    }

    public void OnPointerExitForVolumeSlider ()
    {
        HideVolumeSliderDelayed ();
    }

    public void OnPointerUpForVolumeSlider ()
    {
        // Reads the Slider on this same object, so the value lies in whatever range that Slider is
        // configured with.
        VRVideoPlayerPanel.Instance.UpdateVolumeValue (this.gameObject.GetComponent<Slider> ().value);
    }

    public void ShowVolumeSlider ()
    {
        Logger.Log ("<playerpanel>ShowVolumeSlider");   
        if (mHideVolumeSliderCoroutine != null) {
            StopCoroutine (mHideVolumeSliderCoroutine);
        }
        this.gameObject.SetActive (true);
    }

    public void HideVolumeSliderDelayed ()
    {
        Logger.Log ("<playerpanel>HideVolumeSliderDelayed");  
        // Stopping the previous coroutine first keeps at most one hide pending, so repeated exits
        // restart the one-second delay instead of stacking.
        if (mHideVolumeSliderCoroutine != null) {
            StopCoroutine (mHideVolumeSliderCoroutine);
        }
        mHideVolumeSliderCoroutine = HideVolumeSliderCoroutine ();
        StartCoroutine (mHideVolumeSliderCoroutine);
    }

    IEnumerator HideVolumeSliderCoroutine ()
    {
        yield return new WaitForSeconds (1f);
        HideVolumeSliderNow ();
    }

    void HideVolumeSliderNow ()
    {
        Logger.Log ("<playerpanel>HideVolumeSliderNow");
        this.gameObject.SetActive (false);
    }

    void OnDestroy ()
    {
        Logger.Log ("<playerpanel>OnDestroy");
        if (mHideVolumeSliderCoroutine != null) {
            StopCoroutine (mHideVolumeSliderCoroutine);
        }
    }
}
