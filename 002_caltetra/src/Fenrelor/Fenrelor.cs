/*
 * Defines the input callback signatures, runtime and eye selectors, pose kind and fixed device
 * indices used for tracked controllers.
 */
using UnityEngine;

namespace Fenrelor
{
	/// <summary>
	/// Tracked handlers also receive the controller index; the plain handlers below carry only the
	/// button, and the axis handlers add a Vector2 reading.
	/// </summary>
	public delegate void TrackedButtonDownHandler(ZionController.Index index, ZionController.Button id);
	public delegate void TrackedButtonUpHandler(ZionController.Index index, ZionController.Button id);
	public delegate void TrackedTouchDownHandler(ZionController.Index index, ZionController.Button id);
	public delegate void TrackedTouchUpHandler(ZionController.Index index, ZionController.Button id);
	public delegate void TrackedAxisDataHandler(ZionController.Index index, ZionController.Button id, Vector2 data);
	public delegate void ButtonDownHandler(ZionController.Button id);
	public delegate void ButtonUpHandler(ZionController.Button id);
	public delegate void TouchDownHandler(ZionController.Button id);
	public delegate void TouchUpHandler(ZionController.Button id);
	public delegate void AxisDataHandler(ZionController.Button id, Vector2 data);

	public enum EVRType
	{
		None = 0,
		SteamVR = 1,
		Oculus = 2,
		Mojing = 3,
		GearVR = 4,
		Generic = 5,
	}

	public enum EEyeType
	{
		Left = 1,
		Right = 2,
		/// <summary>
		/// Both = 3 is the bitwise OR of Left = 1 and Right = 2.
		/// </summary>
		Both = 3,
	}

	public enum PoseType
	{
		Undefined = 0,
		Seated = 1,
		Standing = 2,
	}

	public static class Constants
	{
		public const uint maxTrackedDeviceCount = 16;
		/// <summary>
		/// Equals uint.MaxValue, which lies outside 0..15, the indices below maxTrackedDeviceCount.
		/// </summary>
		public const uint invalidDeviceIndex = 4294967295u;
		public const uint indexHmd = 0;
		public const uint indexLeft = 1;
		public const uint indexRight = 2;
	}
}
