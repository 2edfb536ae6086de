/*
 * Exposes inspector-set gaze settings through IGazeResponder: whether pressing is enabled, whether
 * release is immediate, and the dwell time in seconds that GazeInputPointer reads on pointer enter
 * as its click delay.
 */
using UnityEngine;

public class GazeResponder : MonoBehaviour, IGazeResponder {

    public bool pressedEnable = true;
    public bool releaseImmediately = true;
    public float hoverClickTime = 1.3f;

    #region IGazeResponder

    public GameObject GetGameObject() {
        return gameObject;
    }

    public bool PresseEnable() {
        return pressedEnable;
    }

    public bool ReleaseImmediately() {
        return releaseImmediately;
    }

    public void SetPressEnable(bool press) {
        pressedEnable = press;
    }

    public float HoverClickTime() {
        return hoverClickTime;
    }

    #endregion

}
