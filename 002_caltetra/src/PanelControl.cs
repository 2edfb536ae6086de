using System.Collections;
using UnityEngine;
using Fenrelor;

/// <summary>
/// Keeps the menu panel on a sphere around the viewer that follows head yaw, and shows the
/// re-centre trigger while the viewer looks up.
/// </summary>
public class PanelControl : MonoBehaviour
{
	public const float MENU_BUTTON_TRIGGER_TIME = 2f;
	
	public Transform cameraHead;

	public GameObject adjustTrigger;
	
	public float pitch;

	public Transform cameraRig;
	
	public Transform environment;
	
	private float distance;
	
	private IEnumerator delayInActive;
	
	private bool delayInProcess;

	private float menuBtnDownTime;

	private bool controllerConnected;

	private void OnEnable()
	{
		Fenrelor.ZionEvent.Listen("new_poses", OnNewPoses);
	}

	private void Start()
	{
		// The starting z is taken as the radius of that sphere.
		distance = transform.position.z;
		delayInActive = DelayInActive();
	}

	private void Update()
	{
		// Euler x lies in 0..360, so looking up reads above 270. With pitch 30 the trigger shows
		// for x between 270 and 330.
		if (cameraHead.eulerAngles.x<360f-pitch && cameraHead.eulerAngles.x > 270f)
		{
			adjustTrigger.SetActive(true);
			StopCoroutine(delayInActive);
			delayInProcess = false;
		}
		else
		{
			if (!delayInProcess)
			{
				// The flag stops a new hide timer from starting on every frame while the head
				// stays outside the range.
				delayInProcess = true;
				delayInActive = DelayInActive();
				StartCoroutine(delayInActive);
			}
		}
	}

	private void OnDisable()
	{
		Fenrelor.ZionEvent.Remove("new_poses", OnNewPoses);
	}

	private void OnNewPoses(params object[] args)
	{
		if (args.Length <= 0)
			return;

		var pose = (FenrelorTransform)args[0];
		float yaw = pose.rotation.eulerAngles.y + cameraRig.eulerAngles.y;
		// Spherical to Cartesian: with pitch 0 and yaw 90, the panel sits at (distance, 0, 0).
		transform.position = new Vector3(distance*Mathf.Cos(pitch*Mathf.Deg2Rad)*Mathf.Sin(yaw*Mathf.Deg2Rad), distance*Mathf.Sin(pitch*Mathf.Deg2Rad), distance*Mathf.Cos(pitch*Mathf.Deg2Rad)*Mathf.Cos(yaw*Mathf.Deg2Rad));
		transform.forward = transform.position.normalized;
	}

	public void AdjustViewingAngle()
	{
		// Subtracting the head yaw turns the rig so the current gaze becomes forward; the
		// environment copies the rig so they stay aligned.
		cameraRig.eulerAngles = new Vector3(cameraRig.eulerAngles.x, cameraRig.eulerAngles.y - cameraHead.eulerAngles.y, cameraRig.eulerAngles.z);
		environment.eulerAngles = cameraRig.eulerAngles;
	}

	public IEnumerator AdjustViewingAngleBeforeRender()
	{
		// Waiting for the end of the frame applies the turn after this frame's head pose has been
		// used.
		yield return new WaitForEndOfFrame();
		AdjustViewingAngle();
		EventManager.Send(EventType.AdjustController,true);
	}

	private IEnumerator DelayInActive()
	{
		yield return new WaitForSeconds(3f);
		// The angle is checked again so the trigger stays visible if the viewer looked up again
		// during the three seconds.
		if (cameraHead.eulerAngles.x>360f-pitch || cameraHead.eulerAngles.x<270f)
		{
			adjustTrigger.SetActive(false);
		}
	}
}
