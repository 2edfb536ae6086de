using UnityEngine;

/// <summary>
/// Interface for any gazable object. This can be used to receive events
/// when the user's gaze enters the object, stays on it, or exits it.
/// </summary>
public interface IGazePointer
{
    /// <summary>
    /// Called when gaze is enabled.
    /// </summary>
    void OnGazeEnabled();

    /// <summary>
    /// Called when gaze is disabled.
    /// </summary>
    void OnGazeDisabled();

    /// <summary>
    /// Called when the user's gaze enters the collider.
    /// </summary>
    /// <param name="camera">Camera.</param>
    /// <param name="targetObject">Target object.</param>
    /// <param name="intersectionPosition">Intersection position.</param>
    /// <param name="isInteractive">If set to <c>true</c> is interactive.</param>
    void OnGazeEnter(Camera camera, GameObject targetObject, Vector3 intersectionPosition, bool isInteractive);
    /// <summary>
    /// Called when the user's gaze stays on the collider.
    /// </summary>
    /// <param name="camera">Camera.</param>
    /// <param name="targetObject">Target object.</param>
    /// <param name="intersectionPosition">Intersection position.</param>
    /// <param name="isInteractive">If set to <c>true</c> is interactive.</param>
    /// <param name="stayTime">Stay time.</param>
    void OnGazeStay(Camera camera, GameObject targetObject, Vector3 intersectionPosition, bool isInteractive, float stayTime);

    /// <summary>
    /// Called when the user's gaze exits the collider.
    /// </summary>
    /// <param name="camera">Camera.</param>
    /// <param name="targetObject">Target object.</param>
    void OnGazeExit(Camera camera, GameObject targetObject);

    /// <summary>
    /// Called when the user is looking on the GameObject and triggers (click, tap, vr trigger) on input device.
    /// </summary>
    /// <param name="camera">Camera.</param>
    void OnGazePressed(Camera camera);


    /// <summary>
    /// Called when the user is looking on the GameObject and releases the trigger (click, tap, vr trigger).
    /// </summary>
    /// <param name="camera">Camera.</param>
    void OnGazeReleased(Camera camera);

}
