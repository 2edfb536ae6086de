/*
 * Keeps gaze input required on the InputController while this object is enabled, and releases that
 * request when it is disabled.
 */
using UnityEngine;

public class PlayerGazeInputActive : MonoBehaviour
{
    void OnEnable ()
    {
        VRBrowser.InputController.Instance.RequireInputActive (gameObject, true);
    }

    void OnDisable ()
    {
        VRBrowser.InputController.Instance.RequireInputActive (gameObject, false);
    }
}
