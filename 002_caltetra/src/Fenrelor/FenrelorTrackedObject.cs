/*
 * Moves this GameObject to the pose published for its device index on the new_poses ZionEvent. The
 * index arrives through SetDeviceIndex. When origin is set, the pose is applied in world space
 * relative to origin; otherwise it is applied as a local pose.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Fenrelor
{
public class FenrelorTrackedObject : MonoBehaviour
{
	public Transform origin;

	[HideInInspector]
	public uint index = uint.MaxValue;

	void OnEnable()
	{
		if (FenrelorVR.instance.vrType == EVRType.None) {
			enabled = false;
			return;
		}

		var render = ZionRender.instance;
		if (render == null) {
			enabled = false;
			return;
		}

		ZionEvent.Listen("new_poses", OnNewPoses);
	}

	void OnDisable()
	{
		ZionEvent.Remove("new_poses", OnNewPoses);
	}

	public void SetDeviceIndex(uint index)
	{
		this.index = index;

		//HMD has pointer which is not displayed.
		if (!FenrelorVR.instance.supportTrackedController) {
			if (index == Constants.indexLeft ||
				index == Constants.indexRight) {
				// Disabling runs OnDisable, which unsubscribes from new_poses.
				enabled = false;
			}
		}
	}

	void OnNewPoses(params object[] args)
	{
		if (index == uint.MaxValue) {
			return;
		}

		int i = (int)index;
		// args holds one pose per device index, so index 2 needs at least three entries.
		if (args.Length <= i) {
			return;
		}

		FenrelorTransform pose = (FenrelorTransform)args[i];

		if (origin != null) {
			pose = (new FenrelorTransform(origin)) * pose;
			// The composed position is then scaled per axis by origin.localScale. Example: with an
			// unrotated origin at the world zero, a scale of 2 and a device pose at (0,1,0), the
			// result is (0,2,0).
			pose.position.x *= origin.localScale.x;
			pose.position.y *= origin.localScale.y;
			pose.position.z *= origin.localScale.z;
			transform.position = pose.position;
			transform.rotation = pose.rotation;
		} else {
			transform.localPosition = pose.position;
			transform.localRotation = pose.rotation;
		}
	}
} // class FenrelorTrackedObject
} // namespace Fenrelor
