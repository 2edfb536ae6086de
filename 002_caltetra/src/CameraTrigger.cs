/*
 * Forwards CameraRay's enter and exit calls to the UnityEvents set in the Inspector, logging each
 * call.
 */
using UnityEngine;
using UnityEngine.Events;

public class CameraTrigger : MonoBehaviour
{
	public UnityEvent cameraEnter;
	public UnityEvent cameraExit;

	public virtual void OnCameraEnter ()
	{
		Logger.Log ("OnCameraEnter !");
		if (cameraEnter != null) {
			cameraEnter.Invoke ();
		}
	}

	public virtual void OnCameraExit ()
	{
		Logger.Log ("OnCameraExit !");
		if (cameraExit != null) {
			cameraExit.Invoke ();
		}
	}
}
