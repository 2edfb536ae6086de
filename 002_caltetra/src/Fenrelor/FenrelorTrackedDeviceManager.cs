/*
 * Assigns device indices to the head and controller GameObjects by broadcasting SetDeviceIndex.
 * The broadcast reaches FenrelorTrackedController, FenrelorTrackedObject and FenrelorRenderModel
 * components on those objects and their children. OnEnable sends the initial indices and
 * subscribes to the ZionEvent connection and role-change events, and OnDisable unsubscribes. A
 * disconnect sends uint.MaxValue, which those components treat as unassigned.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Fenrelor
{
public class FenrelorTrackedDeviceManager : MonoBehaviour
{
	public GameObject head;
	public GameObject left;
	public GameObject right;

	void OnEnable()
	{	
		// Without VR, no index is sent and no event is subscribed.
		if (FenrelorVR.instance.vrType == EVRType.None) {
			enabled = false;
			return;
		}

		if (head != null) {
			// The index must be a uint: the receivers take uint, and an int argument would not
			// match.
			head.BroadcastMessage("SetDeviceIndex", Constants.indexHmd, SendMessageOptions.DontRequireReceiver);
		} else {
			Debug.LogError("you must specify head object for FenrelorTrackedDeviceManager");
		}

		if (FenrelorVR.instance.supportTrackedController) {
			if (left != null) {
				left.BroadcastMessage("SetDeviceIndex", Constants.indexLeft, SendMessageOptions.DontRequireReceiver);
			} else {
				Debug.LogError("you must specify left controller for FenrelorTrackedDeviceManager");
			}

			if (right != null) {
				right.BroadcastMessage("SetDeviceIndex", Constants.indexRight, SendMessageOptions.DontRequireReceiver);
			} else {
				Debug.LogError("you must specify right controller for FenrelorTrackedDeviceManager");
			}
		}

		ZionEvent.Listen("device_connected", OnDeviceConnected);
		ZionEvent.Listen("device_role_changed", OnDeviceRoleChanged);
	}

	void OnDisable()
	{
		ZionEvent.Remove("device_connected", OnDeviceConnected);
		ZionEvent.Remove("device_role_changed", OnDeviceRoleChanged);
	}

	void OnDeviceConnected(params object[] args)
	{
		// args[0] must be a boxed uint and args[1] a bool, or the unboxing casts throw.
		uint index = (uint)args[0];
		bool connected = (bool)args[1];
		GameObject gb = null;

		uint deviceIndex = connected ? index : uint.MaxValue;

		// In these cases gb stays null and nothing is sent: an index that is neither the HMD nor a
		// hand, or a hand index when controllers are unsupported.
		switch (index) {
		case Constants.indexHmd:
			gb = head;
			break;
		case Constants.indexLeft:
			if (FenrelorVR.instance.supportTrackedController) {
				gb = left;
			}
			break;
		case Constants.indexRight:
			if (FenrelorVR.instance.supportTrackedController) {
				gb = right;
			}
			break;
		}

		if (gb != null) {
			gb.BroadcastMessage("SetDeviceIndex", deviceIndex, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnDeviceRoleChanged(params object[] args)
	{
		// Re-sends the fixed hand indices without checking supportTrackedController, unlike
		// OnEnable.
		if (left != null) {
			left.BroadcastMessage("SetDeviceIndex", Constants.indexLeft, SendMessageOptions.DontRequireReceiver);
		}

		if (right != null) {
			right.BroadcastMessage("SetDeviceIndex", Constants.indexRight, SendMessageOptions.DontRequireReceiver);
		}
	}
}
} // namespace Fenrelor
