/*
 * Implements a tracked controller backend that reads a Java-side controller manager. Attach and
 * detach callbacks record the device name and post a device_connected event on the main thread.
 * While a name is set, Update and GetPose read one float array per frame from getRawData. They
 * unpack buttons, axes, velocities and pose from the fixed slots described by DataIndex.
 */
using UnityEngine;
using DG.Tweening;

[System.Reflection.Obfuscation(Exclude = true)]
public class ZionTrackedControllerGeneric : Fenrelor.FenrelorTrackedControllerBase
{
	public class InputListener : AndroidJavaProxy
	{
		private ZionTrackedControllerGeneric controller;
		public InputListener(ZionTrackedControllerGeneric controller) : base("com.tencent.qbvr.porting.input.ZionTrackedControllerCallback")
		{
			this.controller = controller;
		}

		private void onInputDeviceAttached(string deviceName)
		{
			Debug.Log("tracked controller " + deviceName + " connected");
			controller.controllerName = deviceName;
			// Queued onto the main thread through ZionLoom rather than sent from inside the
			// callback.
			ZionLoom.QueueOnMainThread (()=> {
				Fenrelor.ZionEvent.Send("device_connected", Fenrelor.FenrelorVR.EDeviceType.Controller, true);
			});
		}

		private void onInputDeviceDetached(string deviceName)
		{
			Debug.Log("tracked controller " + deviceName + " disconnected");
			controller.controllerName = string.Empty;
			ZionLoom.QueueOnMainThread (()=> {
				Fenrelor.ZionEvent.Send("device_connected", Fenrelor.FenrelorVR.EDeviceType.Controller, false);
			});
		}
	}

    /// <summary>
    /// Slot layout of the float array returned by getRawData.
    /// </summary>
    private enum DataIndex
	{
		BUTTON_PRESSED_MASK = 0,
		BUTTON_TOUCHED_MASK = 1,
	    AXIS_TOUCHPAD_X = 2,
	    AXIS_TOUCHPAD_Y = 3,
		AXIS_TRIGGER_X = 4,
		AXIS_TRIGGER_Y = 5,
		VELOCITY_X = 6,
		VELOCITY_Y = 7,
		VELOCITY_Z = 8,
		ANGULAR_VELOCITY_X = 9,
		ANGULAR_VELOCITY_Y = 10,
		ANGULAR_VELOCITY_Z = 11,
	    POSITION_X = 12,
	    POSITION_Y = 13,
		POSITION_Z = 14,
	    ROTATION_X = 15,
	    ROTATION_Y = 16,
	    ROTATION_Z = 17,
	    ROTATION_W = 18
	}

	private string controllerName = string.Empty;
	AndroidJavaClass controllerManager;
	private float[] rawData;
	private int lastFrame;

	public ZionTrackedControllerGeneric()
	{
        controllerManager = new AndroidJavaClass("com.tencent.qbvr.porting.input.ZionThirdPartyControllerManager");
		controllerManager.CallStatic("addCallback", new InputListener(this));
	}

	public override void SetIndex (ulong index)
	{
	}

	public override bool Update(ref ulong ulButtonPressed, ref ulong ulButtonTouched, Vector2[] vAxes, ref ulong ulValidAxes)
	{
		if (controllerName.Length == 0 || controllerManager == null) return false;
		// The array is fetched at most once per frame; Update and GetPose share it through
		// lastFrame.
		if (lastFrame != Time.frameCount)
		{
			rawData = controllerManager.CallStatic<float[]>("getRawData");
			lastFrame = Time.frameCount;
		}
		// The mask slots carry integer bits stored in a float, so the float's bytes are
		// reinterpreted rather than its value converted; for example, bits 0x00000002 read as a
		// tiny float but come back as mask 2 (One).
		ulButtonPressed = System.BitConverter.ToUInt32(System.BitConverter.GetBytes(rawData[(int)DataIndex.BUTTON_PRESSED_MASK]), 0);
		ulButtonTouched = System.BitConverter.ToUInt32(System.BitConverter.GetBytes(rawData[(int)DataIndex.BUTTON_TOUCHED_MASK]), 0);
		// A negative x marks the axis as absent, leaving that slot and its valid bit untouched.
		if (rawData[(int)DataIndex.AXIS_TOUCHPAD_X] >= 0)
		{
			vAxes[0].x = rawData[(int)DataIndex.AXIS_TOUCHPAD_X];
			vAxes[0].y = rawData[(int)DataIndex.AXIS_TOUCHPAD_Y];
			ulValidAxes |= (ulong)Fenrelor.ZionController.Button.Touchpad;
		}
		if (rawData[(int)DataIndex.AXIS_TRIGGER_X] >= 0)
		{
			vAxes[1].x = rawData[(int)DataIndex.AXIS_TRIGGER_X];
			vAxes[1].y = rawData[(int)DataIndex.AXIS_TRIGGER_Y];
			ulValidAxes |= (ulong)Fenrelor.ZionController.Button.Trigger;
		}
		velocity.Set(rawData[(int)DataIndex.VELOCITY_X], rawData[(int)DataIndex.VELOCITY_Y], rawData[(int)DataIndex.VELOCITY_Z]);
		angularVelocity.Set(rawData[(int)DataIndex.ANGULAR_VELOCITY_X], rawData[(int)DataIndex.ANGULAR_VELOCITY_Y], rawData[(int)DataIndex.ANGULAR_VELOCITY_Z]);
		return true;
	}

	public override void GetPose(ref Fenrelor.FenrelorTransform pose)
	{
		if (controllerName.Length == 0 || controllerManager == null)
		{
			pose.Set(Matrix4x4.identity);
		}
		else
		{
			if (lastFrame != Time.frameCount)
			{
				rawData = controllerManager.CallStatic<float[]>("getRawData");
				lastFrame = Time.frameCount;
			}
			pose.position.Set(rawData[(int)DataIndex.POSITION_X], rawData[(int)DataIndex.POSITION_Y], rawData[(int)DataIndex.POSITION_Z]);
			// Rotation x and y are negated, while z, w and the position are used as they arrive.
			pose.rotation.Set(-rawData[(int)DataIndex.ROTATION_X], -rawData[(int)DataIndex.ROTATION_Y], rawData[(int)DataIndex.ROTATION_Z], rawData[(int)DataIndex.ROTATION_W]);
		}
	}
}
