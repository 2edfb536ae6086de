/*
 * Handles hover and click for one quality option. Black label text marks the current selection, so
 * only unselected options get the 40 percent white hover tint. A click clears that tint before
 * passing the label text to VRVideoPlayerPanel.UpdateQuality.
 */
using UnityEngine;
using UnityEngine.UI;

class QualitySelect : MonoBehaviour
{
    private Color mHoverColor;
    private Color mDefaultColor;
    private Color mTextColor;
    private Image mBackground;

    #region Unity API
    private void Start ()
    {
        mHoverColor = Color.white;
        mHoverColor.a = 0.4f;
        mDefaultColor = new Color (255, 255, 255, 0);
        mBackground = gameObject.GetComponentInChildren<Image> ();
    }
    #endregion

    #region Pointer interface
    public void OnPointerClickForQualityItem (Text qualitySeleted)
    {
        // The text color is read again on each event because the selection can change after Start.
        mTextColor = gameObject.GetComponentInChildren<Text> ().color;
        if (mTextColor != Color.black) {
            mBackground.color = mDefaultColor;
        }

        VRVideoPlayerPanel.Instance.UpdateQuality (qualitySeleted.text);
    }

    public void OnPointerEnterForQualityItem ()
    {
        mTextColor = gameObject.GetComponentInChildren<Text> ().color;
        if (mTextColor != Color.black) {
            mBackground.color = mHoverColor;
        }
    }

    public void OnPointerExitForQualityItem ()
    {
        mTextColor = gameObject.GetComponentInChildren<Text> ().color;
        if (mTextColor != Color.black) {
            mBackground.color = mDefaultColor;
        }
    }
    #endregion
}
