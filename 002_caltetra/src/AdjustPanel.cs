/*
 * Yaws the camera rig by the head's yaw, in one of two modes picked by controllerConnected, which
 * the device_connected event sets. With a controller, Update re-centres once per long hold of the
 * right Menu button. Without one, it shows adjustTrigger in front of the head when the head tilts
 * up past pitch. The AdjustViewAngle event and the end-of-frame coroutine reuse
 * AdjustViewingAngle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Fenrelor;

/// <summary>
/// Re-centres the view by yawing the camera rig so the head's current heading becomes forward;
/// triggered by holding the right Menu button for two seconds or, without a controller, by looking
/// steeply up.
/// </summary>
public class AdjustPanel : MonoBehaviour
{
    public const float MENU_BUTTON_TRIGGER_TIME = 2;

    private static AdjustPanel instance;

    public static AdjustPanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<AdjustPanel>();
            }
            return instance;
        }
    }

    public Transform cameraHead;

    public GameObject adjustTrigger;

    public float pitch;

    /// <summary>
    /// World z position captured in Start; used as the distance from the world origin at which the
    /// trigger is placed.
    /// </summary>
    private float distance;

    private bool shouldActive;

    /// <summary>
    /// Time.time of the last Menu press; float.MaxValue disarms it, since Time.time minus MaxValue
    /// is far below the trigger time.
    /// </summary>
    private float menuBtnDownTime;

    public Transform cameraRig;

    private bool controllerConnected;

    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        ZionEvent.Listen("device_connected", OnDeviceConnected);
        EventManager.Listen(EventType.AdjustViewAngle, OnAdjustViewAngle);
    }

    private void Start()
    {
        distance = transform.position.z;
    }

    private void Update()
    {
        if (controllerConnected == true)
        {
            adjustTrigger.SetActive(false);
            if (FenrelorTrackedController.GetButtonDown(ZionController.Index.Right, ZionController.Button.Menu))
            {
                menuBtnDownTime = Time.time;
            }
            else if (FenrelorTrackedController.GetButton(ZionController.Index.Right, ZionController.Button.Menu))
            {
                // Pressed at t = 10, the re-centre fires on the first frame at or after t = 12,
                // then the disarm stops it repeating while the button stays held.
                if (Time.time - menuBtnDownTime >= MENU_BUTTON_TRIGGER_TIME)
                {
                    AdjustViewingAngle();
                    EventManager.Send(EventType.AdjustController, false);
                    menuBtnDownTime = float.MaxValue;
                }
            }
            else if (FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Menu))
            {
                menuBtnDownTime = float.MaxValue;
            }
        }
        else
        {
            // eulerAngles.x lies in 0..360, so looking up past the pitch reads as values between
            // 270 and 360 - pitch; with pitch 30, that is 270..330.
            if(cameraHead.eulerAngles.x < 360-pitch)
            {
                // Looking down gives small angles such as 20, which pass the first test but fail
                // this one, so only upward looks show the trigger.
                if (cameraHead.eulerAngles.x > 270)
                {
                    // shouldActive makes the trigger appear only once per upward look; the head
                    // must leave the range before it can show again.
                    if (shouldActive == true)
                    {
                        if(adjustTrigger.activeSelf == false)
                        {
                            adjustTrigger.SetActive(true);
                            transform.forward = cameraHead.forward;
                            // The panel is placed along the head's forward direction, distance
                            // units from the world origin rather than from the head.
                            transform.position = transform.forward * distance;
                        }
                        shouldActive = false;
                    }
                    return;
                }
            }

            shouldActive = true;
            adjustTrigger.SetActive(false);
        }
    }

    private void OnDisable()
    {
        ZionEvent.Remove("device_connected", OnDeviceConnected);
        EventManager.Remove(EventType.AdjustViewAngle, OnAdjustViewAngle);
    }

    private void OnDeviceConnected(params object[] args)
    {
        uint deviceIndex = (uint)args[0];
        controllerConnected = (bool)args[1];
    }

    public void SetEnable(bool enable)
    {
        gameObject.SetActive(enable);
    }

    public void AdjustViewingAngle()
    {
        // Only yaw changes: a rig at yaw 0 with the head at yaw 90 becomes yaw -90, which Unity
        // reads back as 270.
        cameraRig.eulerAngles = new Vector3(cameraRig.eulerAngles.x, cameraRig.eulerAngles.y - cameraHead.eulerAngles.y, cameraRig.eulerAngles.z);
    }

    public void OnAdjustViewAngle(params object[] args)
    {
        AdjustViewingAngle();
    }

    public IEnumerator AdjustViewingAngleBeforeRender()
    {
        // Must be run with StartCoroutine; it waits until the frame has rendered before
        // re-centring and then sends AdjustController with true.
        yield return new WaitForEndOfFrame();
        AdjustViewingAngle();
        EventManager.Send(EventType.AdjustController, true);
    }
}
