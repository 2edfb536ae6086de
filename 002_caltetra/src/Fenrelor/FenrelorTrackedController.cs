/*
 * Provides a per-hand controller component and a static query and event API keyed by
 * ZionController.Index. SetDeviceIndex records the instance in the static left or right slot. It
 * then passes the index to a backend that FenrelorVR.CreateTrackedController creates lazily. Each
 * frame, Update polls that backend; when the backend reports a change, it notifies this hand's
 * handlers and then the shared handlers. The static getters resolve an Index to a registered
 * instance and read from its backend. Handlers live in static delegate fields, so every instance
 * shares them.
 */
using System;
using UnityEngine;

namespace Fenrelor
{
public class FenrelorTrackedController : MonoBehaviour
{
	/// <summary>
	/// These slots hold the instances that currently own the left and right device indices. A slot
	/// is null when no instance owns that hand.
	/// </summary>
	[HideInInspector]
	public static FenrelorTrackedController left = null;
	[HideInInspector]
	public static FenrelorTrackedController right = null;

	/// <summary>
	/// uint.MaxValue means unassigned; Update does nothing until SetDeviceIndex stores a real
	/// index.
	/// </summary>
	[HideInInspector]
	public ulong index = uint.MaxValue;

	private FenrelorTrackedControllerBase _controller = null;
	/// <summary>
	/// The l handlers fire for left-hand events, the r handlers for right-hand events, and the s
	/// handlers for events from either hand.
	/// </summary>
	static TrackedButtonDownHandler lButtonDownHandler = null;
	static TrackedButtonUpHandler   lButtonUpHandler = null;
	static TrackedTouchDownHandler  lTouchDownHandler = null;
	static TrackedTouchUpHandler    lTouchUpHandler = null;
	static TrackedAxisDataHandler   lAxisDataHandler = null;
	static TrackedButtonDownHandler rButtonDownHandler = null;
	static TrackedButtonUpHandler   rButtonUpHandler = null;
	static TrackedTouchDownHandler  rTouchDownHandler = null;
	static TrackedTouchUpHandler    rTouchUpHandler = null;
	static TrackedAxisDataHandler   rAxisDataHandler = null;
	static TrackedButtonDownHandler sButtonDownHandler = null;
	static TrackedButtonUpHandler   sButtonUpHandler = null;
	static TrackedTouchDownHandler  sTouchDownHandler = null;
	static TrackedTouchUpHandler    sTouchUpHandler = null;
	static TrackedAxisDataHandler   sAxisDataHandler = null;

	/// <summary>
	/// The backend is created on first access, including the first SetDeviceIndex call.
	/// </summary>
	FenrelorTrackedControllerBase controller {
		get {
			if (_controller == null) {
				_controller = FenrelorVR.CreateTrackedController();
			}

			return _controller;
		}
	}

	void OnEnable( )
	{
		// do not support controller
		if (!FenrelorVR.instance.supportTrackedController) {
			// Staying disabled means Update never polls the backend when controllers are
			// unsupported.
			enabled = false;
			return;
		}
	}

	public void SetDeviceIndex(uint index)
	{
		this.index = index;

		// Example: an instance moved from indexLeft to indexRight takes the right slot and vacates
		// left, so one instance never holds both slots. Any other index, including uint.MaxValue
		// on disconnect, only clears the slot this instance held. A second instance that claims
		// the same hand replaces the first one in the slot.
		if (index == Constants.indexLeft) {
			left = this;
			if (right == this) right = null;
		} else if (index == Constants.indexRight) {
			right = this;
			if (left == this) left = null;
		} else if (left == this) {
			left = null;
		} else if (right == this) {
			right = null;
		}

		// The index is forwarded even when it is uint.MaxValue.
		controller.SetIndex(index);
	}

	public void Update()
	{
		if (index == uint.MaxValue) {
			return;
		}

		// Handlers fire only on frames where the backend's Update returns true.
		if (controller.Update()) {
			TrackedButtonDownHandler buttonDownHandler = null;
			TrackedButtonUpHandler   buttonUpHandler = null;
			TrackedTouchDownHandler  touchDownHandler = null;
			TrackedTouchUpHandler    touchUpHandler = null;
			TrackedAxisDataHandler   axisDataHandler = null;

			// An index that matches neither hand leaves the per-hand handlers null, so only the
			// shared handlers are passed.
			if (index == Constants.indexLeft) {
				buttonDownHandler = lButtonDownHandler;
				buttonUpHandler = lButtonUpHandler;
				touchDownHandler = lTouchDownHandler;
				touchUpHandler = lTouchUpHandler;
				axisDataHandler = lAxisDataHandler;
			} else if (index == Constants.indexRight) {
				buttonDownHandler = rButtonDownHandler;
				buttonUpHandler = rButtonUpHandler;
				touchDownHandler = rTouchDownHandler;
				touchUpHandler = rTouchUpHandler;
				axisDataHandler = rAxisDataHandler;
			}

			// Only indexLeft maps to Left; every other index is reported as Right.
			ZionController.Index controllerType = index == Constants.indexLeft ? ZionController.Index.Left : ZionController.Index.Right;

			controller.Notify(
				controllerType,
				buttonDownHandler,
				buttonUpHandler,
				touchDownHandler,
				touchUpHandler,
				axisDataHandler);

			// The shared handlers run after the per-hand ones, for events from either hand.
			controller.Notify(
				controllerType,
				sButtonDownHandler,
				sButtonUpHandler,
				sTouchDownHandler,
				sTouchUpHandler,
				sAxisDataHandler);
		}
	}

	/// <summary>
	/// All the static queries below use this resolution. Left and Right pick that slot, and any
	/// other Index prefers right and falls back to left. The query returns false when the chosen
	/// slot is empty.
	/// </summary>
	public static bool GetButton(ZionController.Index index, ZionController.Button id)
	{
		FenrelorTrackedController controller;

		if (index == ZionController.Index.Left) {
			controller = left;
		} else if (index == ZionController.Index.Right) {
			controller = right;
		} else {
			controller = right;
			if (controller == null) {
				controller = left;
			}
		}

		if (controller == null) {
			return false;
		}

		if (controller.controller.GetButton(id)) {
			return true;
		}

		// to support Touchpad button on both hands
		if (index == ZionController.Index.None &&
			controller == right &&
			left != null) {
			// Example: with Index.None and both hands registered, a button held only on the left
			// still returns true after the right hand reports false.
			return left.controller.GetButton(id);
		}

		return false;
	}

	/// <summary>
	/// Uses the same hand resolution and left fallback as GetButton, with the backend's
	/// GetButtonDown.
	/// </summary>
	public static bool GetButtonDown(ZionController.Index index, ZionController.Button id)
	{
		FenrelorTrackedController controller;

		if (index == ZionController.Index.Left) {
			controller = left;
		} else if (index == ZionController.Index.Right) {
			controller = right;
		} else {
			controller = right;
			if (controller == null) {
				controller = left;
			}
		}

		if (controller == null) {
			return false;
		}

		if (controller.controller.GetButtonDown(id)) {
			return true;
		}

		// to support Touchpad button on both hands
		if (index == ZionController.Index.None &&
			controller == right &&
			left != null) {
			return left.controller.GetButtonDown(id);
		}

		return false;
	}

	/// <summary>
	/// Uses the same pattern as GetButton, with the backend's GetButtonUp.
	/// </summary>
	public static bool GetButtonUp(ZionController.Index index, ZionController.Button id)
	{
		FenrelorTrackedController controller;

		if (index == ZionController.Index.Left) {
			controller = left;
		} else if (index == ZionController.Index.Right) {
			controller = right;
		} else {
			controller = right;
			if (controller == null) {
				controller = left;
			}
		}

		if (controller == null) {
			return false;
		}

		if (controller.controller.GetButtonUp(id)) {
			return true;
		}

		// to support Touchpad button on both hands
		if (index == ZionController.Index.None &&
			controller == right &&
			left != null) {
			return left.controller.GetButtonUp(id);
		}

		return false;
	}

	/// <summary>
	/// Uses the same pattern as GetButton, with the backend's GetTouch.
	/// </summary>
	public static bool GetTouch(ZionController.Index index, ZionController.Button id)
	{
		FenrelorTrackedController controller;

		if (index == ZionController.Index.Left) {
			controller = left;
		} else if (index == ZionController.Index.Right) {
			controller = right;
		} else {
			controller = right;
			if (controller == null) {
				controller = left;
			}
		}

		if (controller == null) {
			return false;
		}

		if (controller.controller.GetTouch(id)) {
			return true;
		}

		// to support Touchpad button on both hands
		if (index == ZionController.Index.None &&
			controller == right &&
			left != null) {
			return left.controller.GetTouch(id);
		}

		return false;
	}

	/// <summary>
	/// Uses the same pattern as GetButton, with the backend's GetTouchDown.
	/// </summary>
	public static bool GetTouchDown(ZionController.Index index, ZionController.Button id)
	{
		FenrelorTrackedController controller;

		if (index == ZionController.Index.Left) {
			controller = left;
		} else if (index == ZionController.Index.Right) {
			controller = right;
		} else {
			controller = right;
			if (controller == null) {
				controller = left;
			}
		}

		if (controller == null) {
			return false;
		}

		if (controller.controller.GetTouchDown(id)) {
			return true;
		}

		// to support Touchpad button on both hands
		if (index == ZionController.Index.None &&
			controller == right &&
			left != null) {
			return left.controller.GetTouchDown(id);
		}

		return false;
	}

	/// <summary>
	/// Uses the same pattern as GetButton, with the backend's GetTouchUp.
	/// </summary>
	public static bool GetTouchUp(ZionController.Index index, ZionController.Button id)
	{
		FenrelorTrackedController controller;

		if (index == ZionController.Index.Left) {
			controller = left;
		} else if (index == ZionController.Index.Right) {
			controller = right;
		} else {
			controller = right;
			if (controller == null) {
				controller = left;
			}
		}

		if (controller == null) {
			return false;
		}

		if (controller.controller.GetTouchUp(id)) {
			return true;
		}

		// to support Touchpad button on both hands
		if (index == ZionController.Index.None &&
			controller == right &&
			left != null) {
			return left.controller.GetTouchUp(id);
		}

		return false;
	}

	/// <summary>
	/// The backend receives axis by ref. With Index.None, the left backend gets the same ref after
	/// the right one returns false.
	/// </summary>
	public static bool GetAxis(ZionController.Index index, ZionController.Button id, ref Vector2 axis)
	{
		FenrelorTrackedController controller;

		if (index == ZionController.Index.Left) {
			controller = left;
		} else if (index == ZionController.Index.Right) {
			controller = right;
		} else {
			controller = right;
			if (controller == null) {
				controller = left;
			}
		}

		if (controller == null) {
			return false;
		}

		if (controller.controller.GetAxis(id, ref axis)) {
			return true;
		}

		// to support Touchpad button on both hands
		if (index == ZionController.Index.None &&
			controller == right &&
			left != null) {
			return left.controller.GetAxis(id, ref axis);
		}

		return false;
	}

	public static Vector3 GetVelocity(ZionController.Index index)
	{
		FenrelorTrackedController controller;

		if (index == ZionController.Index.Left) {
			controller = left;
		} else if (index == ZionController.Index.Right) {
			controller = right;
		} else {
			controller = right;
			if (controller == null) {
				controller = left;
			}
		}

		if (controller == null) {
			// With no registered controller for the hand, the result is a zero vector.
			return new Vector3();
		}

		Vector3 velocity = controller.controller.GetVelocity();
		// If the instance also has a FenrelorTrackedObject, the backend velocity is treated as
		// relative to its origin, or to its parent when origin is unset. It is then converted to
		// world space. TransformVector applies that transform's rotation and scale but not its
		// position.
		FenrelorTrackedObject trackedObject = controller.gameObject.GetComponent<FenrelorTrackedObject>();

		if (trackedObject != null) {
			// Transform's implicit bool conversion also treats a destroyed origin as unset, so the
			// parent is used instead.
			Transform origin =
			trackedObject.origin ? trackedObject.origin : trackedObject.transform.parent;

			// A root object has no parent, so the velocity stays as the backend returned it.
			if (origin != null) {
				velocity = origin.TransformVector(velocity);
			}
		}

		return velocity;
	}

	/// <summary>
	/// Mirrors GetVelocity, including the scale that TransformVector applies.
	/// </summary>
	public static Vector3 GetAngularVelocity(ZionController.Index index)
	{
		FenrelorTrackedController controller;

		if (index == ZionController.Index.Left) {
			controller = left;
		} else if (index == ZionController.Index.Right) {
			controller = right;
		} else {
			controller = right;
			if (controller == null) {
				controller = left;
			}
		}

		if (controller == null) {
			return new Vector3();
		}

		Vector3 angularVelocity = controller.controller.GetAngularVelocity();
		FenrelorTrackedObject trackedObject = controller.gameObject.GetComponent<FenrelorTrackedObject>();

		if (trackedObject != null) {
			Transform origin =
			trackedObject.origin ? trackedObject.origin : trackedObject.transform.parent;

			if (origin != null) {
				angularVelocity = origin.TransformVector(angularVelocity);
			}
		}

		return angularVelocity;
	}

	/// <summary>
	/// Resolves the hand like the other queries, but makes no second query of the left hand and no
	/// origin conversion. An empty slot yields the identity pose.
	/// </summary>
	public static void GetPose(ZionController.Index index, ref FenrelorTransform pose)
	{
		FenrelorTrackedController controller;

		if (index == ZionController.Index.Left) {
			controller = left;
		} else if (index == ZionController.Index.Right) {
			controller = right;
		} else {
			controller = right;
			if (controller == null) {
				controller = left;
			}
		}

		if (controller == null) {
			pose.Set(Matrix4x4.identity);
			return;
		}

		controller.controller.GetPose(ref pose);
	}

	/// <summary>
	/// Index.None adds a shared handler that is called for either hand. Only the Left, Right and
	/// None cases are handled, so any other value adds nothing.
	/// </summary>
	public static void AddButtonDownHandler(ZionController.Index index, TrackedButtonDownHandler handler)
	{
		switch (index) {
		case ZionController.Index.Left:
			lButtonDownHandler += handler;
			break;
		case ZionController.Index.Right:
			rButtonDownHandler += handler;
			break;
		case ZionController.Index.None:
			sButtonDownHandler += handler;
			break;
		}
	}

	/// <summary>
	/// Uses the same routing as AddButtonDownHandler.
	/// </summary>
	public static void AddButtonUpHandler(ZionController.Index index, TrackedButtonUpHandler handler)
	{
		switch (index) {
		case ZionController.Index.Left:
			lButtonUpHandler += handler;
			break;
		case ZionController.Index.Right:
			rButtonUpHandler += handler;
			break;
		case ZionController.Index.None:
			sButtonUpHandler += handler;
			break;
		}
	}

	/// <summary>
	/// Uses the same routing as AddButtonDownHandler.
	/// </summary>
	public static void AddTouchDownHandler(ZionController.Index index, TrackedTouchDownHandler handler)
	{
		switch (index) {
		case ZionController.Index.Left:
			lTouchDownHandler += handler;
			break;
		case ZionController.Index.Right:
			rTouchDownHandler += handler;
			break;
		case ZionController.Index.None:
			sTouchDownHandler += handler;
			break;
		}
	}

	/// <summary>
	/// Uses the same routing as AddButtonDownHandler.
	/// </summary>
	public static void AddTouchUpHandler(ZionController.Index index, TrackedTouchUpHandler handler)
	{
		switch (index) {
		case ZionController.Index.Left:
			lTouchUpHandler += handler;
			break;
		case ZionController.Index.Right:
			rTouchUpHandler += handler;
			break;
		case ZionController.Index.None:
			sTouchUpHandler += handler;
			break;
		}
	}

	/// <summary>
	/// Uses the same routing as AddButtonDownHandler.
	/// </summary>
	public static void AddAxisDataHandler(ZionController.Index index, TrackedAxisDataHandler handler)
	{
		switch (index) {
		case ZionController.Index.Left:
			lAxisDataHandler += handler;
			break;
		case ZionController.Index.Right:
			rAxisDataHandler += handler;
			break;
		case ZionController.Index.None:
			sAxisDataHandler += handler;
			break;
		}
	}

	/// <summary>
	/// The defaults are the Touchpad, a duration of 500, and a frequency and amplitude of 0; the
	/// backend interprets these values.
	/// </summary>
	public static void Vibrate(ZionController.Index index, ZionController.Button button = ZionController.Button.Touchpad,
							   uint duration = 500, float frequency = 0, float amplitude = 0)
	{
		FenrelorTrackedController controller;

		if (index == ZionController.Index.Left) {
			controller = left;
		} else if (index == ZionController.Index.Right) {
			controller = right;
		} else {
			controller = right;
			if (controller == null) {
				controller = left;
			}
		}

		if (controller == null) {
			return;
		}

		controller.controller.Vibrate(button, duration, frequency, amplitude);

		// to support Touchpad button on both hands
		if (index == ZionController.Index.None &&
			controller == right &&
			left != null) {
			// Unlike the queries, Index.None vibrates both hands whenever both are registered, not
			// only as a fallback.
			left.controller.Vibrate(button, duration, frequency, amplitude);
		}
	}
}//class FenrelorTrackedController
} // namespace Fenrelor
