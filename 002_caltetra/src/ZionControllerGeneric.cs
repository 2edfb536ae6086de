/*
 * Implements the Generic VR platform controller, whose state is pushed from Java. The constructor
 * registers an InputListener with the current Unity activity. The Java side then calls the
 * listener's methods by name with integer key codes, and each call sets or clears bits in the
 * pressed and touched masks or writes an axis value. Update copies that stored state into the
 * caller's buffers, so the input layer sees whatever the callbacks last wrote.
 */
using UnityEngine;

[System.Reflection.Obfuscation(Exclude = true)]
public class ZionControllerGeneric : Fenrelor.ZionControllerBase
{
	/// <summary>
	/// Key codes as sent by the Java callback, mapped below to ZionController.Button masks; they
	/// are not bit positions and only serve as switch cases.
	/// </summary>
	private static class Button
	{
	    public const int DpadUp = 0;
	    public const int DpadDown = 1;
	    public const int DpadLeft = 2;
	    public const int DpadRight = 3;

	    public const int Enter = 4;
	    public const int Back = 5;
	    public const int System = 6;
	    public const int Menu = 7;
		public const int Grip = 8;
	    public const int Trigger = 9;

	    public const int Touchpad = 10;
	    public const int TriggerAxis = 11;
	}

	/// <summary>
	/// Proxy for the named Java callback interface; Java invokes these methods by name, so they
	/// must keep their names and parameter types even though they are private.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true)]
	public class InputListener : AndroidJavaProxy
	{
		private ZionControllerGeneric controller;
	    public InputListener(ZionControllerGeneric controller) : base("com.tencent.qbvr.porting.input.ZionInputCallBack")
		{
			this.controller = controller;
		}

	    private void onButtonDown(int zionKeyCode)
	    {
			Debug.Log("onButtonDown, zionKeyCode=" + zionKeyCode);
	        switch (zionKeyCode)
	        {
	        case Button.DpadUp:
	            controller.ulButtonPressed |= (ulong)Fenrelor.ZionController.Button.DpadUp;
	            break;
	        case Button.DpadDown:
	            controller.ulButtonPressed |= (ulong)Fenrelor.ZionController.Button.DpadDown;
	            break;
	        case Button.DpadLeft:
	            controller.ulButtonPressed |= (ulong)Fenrelor.ZionController.Button.DpadLeft;
	            break;
	        case Button.DpadRight:
	            controller.ulButtonPressed |= (ulong)Fenrelor.ZionController.Button.DpadRight;
	            break;
	        case Button.Enter:
	            controller.ulButtonPressed |= (ulong)Fenrelor.ZionController.Button.Enter;
	            break;
	        case Button.Back:
	            controller.ulButtonPressed |= (ulong)Fenrelor.ZionController.Button.Back;
	            break;
	        case Button.System:
	            controller.ulButtonPressed |= (ulong)Fenrelor.ZionController.Button.System;
	            break;
	        case Button.Menu:
	            controller.ulButtonPressed |= (ulong)Fenrelor.ZionController.Button.Menu;
	            break;
			// Grip maps to the same mask as Back and Trigger to the same as Enter, so either key
			// sets the shared bit and releasing either one clears it.
			case Button.Grip:
				controller.ulButtonPressed |= (ulong)Fenrelor.ZionController.Button.Grip;
				break;
			case Button.Trigger:
				controller.ulButtonPressed |= (ulong)Fenrelor.ZionController.Button.Trigger;
				break;
	        default:
	            break;
	        }
	    }

	    private void onButtonUp(int zionKeyCode)
	    {
			Debug.Log("onButtonUp, zionKeyCode=" + zionKeyCode);
	        switch (zionKeyCode)
	        {
	        case Button.DpadUp:
	            controller.ulButtonPressed &= ~(ulong)Fenrelor.ZionController.Button.DpadUp;
	            break;
	        case Button.DpadDown:
	            controller.ulButtonPressed &= ~(ulong)Fenrelor.ZionController.Button.DpadDown;
	            break;
	        case Button.DpadLeft:
	            controller.ulButtonPressed &= ~(ulong)Fenrelor.ZionController.Button.DpadLeft;
	            break;
	        case Button.DpadRight:
	            controller.ulButtonPressed &= ~(ulong)Fenrelor.ZionController.Button.DpadRight;
	            break;
	        case Button.Enter:
	            controller.ulButtonPressed &= ~(ulong)Fenrelor.ZionController.Button.Enter;
	            break;
	        case Button.Back:
	            controller.ulButtonPressed &= ~(ulong)Fenrelor.ZionController.Button.Back;
	            break;
	        case Button.System:
	            controller.ulButtonPressed &= ~(ulong)Fenrelor.ZionController.Button.System;
	            break;
	        case Button.Menu:
	            controller.ulButtonPressed &= ~(ulong)Fenrelor.ZionController.Button.Menu;
	            break;
			case Button.Grip:
				controller.ulButtonPressed &= ~(ulong)Fenrelor.ZionController.Button.Grip;
				break;
			case Button.Trigger:
				controller.ulButtonPressed &= ~(ulong)Fenrelor.ZionController.Button.Trigger;
				break;
			default:
	            break;
	        }
	    }

	    private void onTouchDown(int zionKeyCode)
	    {
			Debug.Log("onTouchDown, zionKeyCode=" + zionKeyCode);
	        switch (zionKeyCode)
	        {
	        // Only the Enter key reports touch; other codes are ignored.
	        case Button.Enter:
	            controller.ulButtonTouched |= (ulong)Fenrelor.ZionController.Button.Enter;
	            break;
	        default:
	            break;
	        }
	    }

	    private void onTouchUp(int zionKeyCode)
	    {
			Debug.Log("onTouchUp, zionKeyCode=" + zionKeyCode);
	        switch (zionKeyCode)
	        {
	        case Button.Enter:
	            controller.ulButtonTouched &= ~(ulong)Fenrelor.ZionController.Button.Enter;
	            break;
	        default:
	            break;
	        }
	    }

	    private void onAxis(int zionKeyCode, float xAxisValue, float yAxisValue)
	    {
	  		switch (zionKeyCode)
	        {
	        case Button.Touchpad:
				Debug.Log("onAxis[0], x=" + xAxisValue + ",y=" + yAxisValue);
				controller.vAxes[0].x = xAxisValue;
				controller.vAxes[0].y = yAxisValue;
	            break;
	        // The trigger axis is one-dimensional: its value goes to x and y is forced to 0.
	        case Button.TriggerAxis:
				Debug.Log("onAxis[1], x=" + xAxisValue);
				controller.vAxes[1].x = xAxisValue;
				controller.vAxes[1].y = 0;
	            break;
	        default:
	            break;
	        }
	    }

	    private void onInputDeviceAttached(string deviceName)
	    {
	    }

	    private void onInputDeviceDetached(string deviceName)
	    {
	        // On disconnect every bit and axis is cleared, so no button stays held after the
	        // device is gone.
	        controller.ulButtonPressed = 0;
	        controller.ulButtonTouched = 0;
	        controller.vAxes[0].Set(0, 0);
	        controller.vAxes[1].Set(0, 0);
	    }
	}

	private ulong ulButtonPressed;
	private ulong ulButtonTouched;
	private ulong ulValidAxes;
	/// <summary>
	/// MAX_AXIS slots: 0 for the touchpad and 1 for the trigger axis.
	/// </summary>
	private Vector2[] vAxes = new Vector2[Fenrelor.ZionController.MAX_AXIS];

    public ZionControllerGeneric()
    {
        // Requires the current activity to expose setZionInputCallBack; this runs when
        // ZionController's constructor builds its controller list.
        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject entryActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
		entryActivity.Call("setZionInputCallBack", new InputListener(this));
    }

	/// <summary>
	/// Always reports new data and flags both axes valid, whether or not any axis event has
	/// arrived; it overwrites the caller's masks and first two axis slots.
	/// </summary>
	public override bool Update(ref ulong ulButtonPressed, ref ulong ulButtonTouched, Vector2[] vAxes, ref ulong ulValidAxes)
	{
		ulButtonPressed = this.ulButtonPressed;
		ulButtonTouched = this.ulButtonTouched;
		vAxes[0] = this.vAxes[0];
		vAxes[1] = this.vAxes[1];
		ulValidAxes |= (ulong)Fenrelor.ZionController.Button.Touchpad;
    	ulValidAxes |= (ulong)Fenrelor.ZionController.Button.TriggerAxis;
		return true;
	}
}
