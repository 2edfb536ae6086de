using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using VRBrowser;

namespace UnityEngine.EventSystems
{
/// <summary>
/// Allows gaze input to work with UnityEngine.EventSystems. Use with RayGraphicRaycaster to get pointer ray hits.
/// </summary>
public class GazeInputModule : PointerInputModule
{
    #region variables

    /// <summary>
    /// The standard time needed to trigger a click on IGazeResponder. Use IGazeResponder.HoverClickTime to specify the custom click duration, otherwise, this value will be used as default.
    /// </summary>
    public static float defaultClickHoverTime = 1.3f;
    /// <summary>
    /// Set this to true depending on if a touch is needed to confirm a click on current IGazeResponder.
    /// </summary>
    public bool useTouchToConfirm;
    /// <summary>
    /// Head transform.
    /// </summary>
    public Transform headTransform;
    /// <summary>
    /// An IGazePointer instance to receive gaze-pointer related messages, such as update, enter, exit etc. You can use this instance to show your reticle and update its position and orientation accordingly.
    /// </summary>
    public static IGazePointer gazePointer;

    PointerEventData pointerData;
    MouseState mMouseState = new MouseState();

    private GameObject mGazedObject;
    private GameObject mHandleObject;
    private float lastGazeTime;
    private bool released = false;
    private bool pressed = false;

    private bool pressEnable;
    private bool releaseImmediately = false;

    private Vector2 lastScreenPosition;

    private static GazeInputModule instance;
    #endregion
    #region properties
    /// <summary>
    /// Get the instance of this input module.
    /// </summary>
    public static GazeInputModule Instance
    {
        get
        {
            if (instance == null)
            {
                // Only logs; callers still receive null before Awake has run.
                Debug.LogError("GazeInputModule is not available");
            }
            return instance;
        }
    }

    /// <summary>
    /// Get the requested time of the current IGazeResponder in order to trigger a click. Return value can be used to esitmate when a view response to a click.
    /// </summary>
    public float CurrentHoverClickTime
    {
        get
        {
            // Uses the handle object's own responder time if it has one, otherwise the shared
            // default.
            if (mHandleObject != null)
            {
                var gazeResponder = mHandleObject.GetComponent<IGazeResponder>();
                if (gazeResponder != null)
                {
                    return gazeResponder.HoverClickTime();
                }
            }
            return defaultClickHoverTime;
        }
    }
    #endregion
    #region MonoBehaviors
    protected override void Awake()
    {
        base.Awake();
        instance = this;
    }
    #endregion

    #region methods

    public override bool ShouldActivateModule()
    {
        return base.ShouldActivateModule();
    }

    public override void DeactivateModule()
    {
        // Sends the exit to the reticle before pointerData is cleared, since DisableGazePointer
        // reads its camera.
        DisableGazePointer();
        base.DeactivateModule();
        if (pointerData != null)
        {
            HandlePointerExitAndEnter(pointerData, null);
            pointerData = null;
        }
        eventSystem.SetSelectedGameObject(null, GetBaseEventData());
    }

    public override bool IsPointerOverGameObject(int pointerId)
    {
        return pointerData != null && pointerData.pointerEnter != null;
    }

    /// <summary>
    /// Order matters: the ray must be cast before the current object updates, and the reticle is
    /// compared against the object gazed last frame.
    /// </summary>
    public override void Process()
    {
        var preGazedObject = mGazedObject;
        CastRayFromGaze();
        UpdateCurrentObject();

        UpdateReticle(preGazedObject);

        // Handle input
        HandleClick();
        HandleDrag();
    }

    private void CastRayFromGaze()
    {
        if (pointerData == null)
        {
            pointerData = new PointerEventData(eventSystem);
            // The first frame's delta is measured from the zero position.
            lastScreenPosition = new Vector2(0, 0);
        }
        // Reset clears per-frame flags but keeps press and drag state across frames.
        pointerData.Reset();
        if (m_RaycastResultCache == null)
            m_RaycastResultCache = new List<RaycastResult>();
        eventSystem.RaycastAll(pointerData, m_RaycastResultCache);

        var raycast = FindFirstRaycast(m_RaycastResultCache);       
        pointerData.pointerCurrentRaycast = raycast;

        // In VR, the raycaster moves with the user's head, so project pointerData.position
        // to a 2D screen space position.
        RayGraphicRaycaster gazeRaycaster = raycast.module as RayGraphicRaycaster;
        if (gazeRaycaster)
        {
            pointerData.position = gazeRaycaster.GetScreenPosition(raycast);
        }

        // Cleared right away so the shared cache does not keep stale hits into the next raycast.
        m_RaycastResultCache.Clear();

        // Save the previous screen-space raycast position to estimate a screen-space movement
        // of the gaze point. This allow us to fire beginDrag, drag, and endDrag events.
        Vector2 newScreenPosition = pointerData.position;
        // This screen-space delta is what IsPointerMoving checks to start and continue drags.
        pointerData.delta = newScreenPosition - lastScreenPosition;
        lastScreenPosition = newScreenPosition;

    }

    private void UpdateCurrentObject()
    {
        if (eventSystem.currentSelectedGameObject != null)
        {
            var handler = GetBaseEventData();
            ExecuteEvents.Execute(eventSystem.currentSelectedGameObject, handler, ExecuteEvents.updateSelectedHandler);
        }
        mGazedObject = pointerData.pointerCurrentRaycast.gameObject;
        // Press and release are per-frame signals and are rebuilt below on every call.
        pressed = false;
        released = false;

        #region UseTouchEvent
        if (useTouchToConfirm && Input.touchCount > 0)
        {
            // Only the first touch counts, and only when touch confirmation is enabled.
            pressed |= Input.GetTouch(0).phase == TouchPhase.Began;
            released |= Input.GetTouch(0).phase == TouchPhase.Ended;
        }
        #endregion
             
        // Get gameObject which can handle pointer event
        var newHandleGameObject = GetHandleGameObject(mGazedObject);
        if (mHandleObject != newHandleGameObject)
        {
            // Changing target releases any press held on the old one and restarts the dwell timer.
            released = true;
            mHandleObject = newHandleGameObject;
            lastGazeTime = Time.unscaledTime;
        }
        // Targets that cannot be pressed keep the timer pinned, so moving onto a pressable target
        // starts dwell from zero.
        if (!pressEnable)
            lastGazeTime = Time.unscaledTime;
        // Handle timeout if requested
        if (mHandleObject != null && pressEnable && Time.unscaledTime - lastGazeTime >= CurrentHoverClickTime)
        {
            pressed = true;
            //Release immediately will make the pointer finish the click action for once
            if (releaseImmediately)
            {
                // MaxValue makes the elapsed time negative, so the dwell click fires once and does
                // not repeat until the target changes.
                lastGazeTime = float.MaxValue;
                released = true;
            }
        }
    }

    private void UpdateReticle(GameObject preGazedObject)
    {
        if (gazePointer == null)
        {
            return;
        }
        var rayCamera = pointerData.enterEventCamera;
        var intersectionPosition = pointerData.pointerCurrentRaycast.worldPosition;
        // Only objects with press enabled show as interactive, so stay time is reported as 0 for
        // the rest.
        bool interactive = mHandleObject != null && pressEnable;
        if (mGazedObject == preGazedObject)
        {
            // Stay is sent only when the same non-null object is gazed in consecutive frames.
            if (mGazedObject != null)
                gazePointer.OnGazeStay(rayCamera, mGazedObject, intersectionPosition, interactive,
                    interactive ? Time.unscaledTime - lastGazeTime : 0);
        }
        else
        {
            // Exit goes out before enter so the reticle resets before adopting the new target.
            if (preGazedObject != null)
            {
                gazePointer.OnGazeExit(rayCamera, preGazedObject);
            }
            if (mGazedObject != null)
            {
                gazePointer.OnGazeEnter(rayCamera, mGazedObject, intersectionPosition, interactive);
            }
        }
    }

    private void HandleDrag()
    {
        bool moving = pointerData.IsPointerMoving();

        if (moving && pointerData.pointerDrag != null
            && !pointerData.dragging)
        {
            ExecuteEvents.Execute(pointerData.pointerDrag, pointerData, ExecuteEvents.beginDragHandler);
            pointerData.dragging = true;
        }

        // Drag notification
        if (pointerData.dragging && moving && pointerData.pointerDrag != null)
        {
            // Before doing drag we should cancel any pointer down state
            // And clear selection!
            if (pointerData.pointerPress != pointerData.pointerDrag)
            {
                ExecuteEvents.Execute(pointerData.pointerPress, pointerData, ExecuteEvents.pointerUpHandler);

                pointerData.eligibleForClick = false;
                pointerData.pointerPress = null;
                pointerData.rawPointerPress = null;
            }
            ExecuteEvents.Execute(pointerData.pointerDrag, pointerData, ExecuteEvents.dragHandler);
        }
    }

    private void HandleClick()
    {
        if (pressed)
        {
            pointerData.pressPosition = pointerData.position;
            pointerData.pointerPressRaycast = pointerData.pointerCurrentRaycast;
            pointerData.rawPointerPress = mGazedObject;
            pointerData.eligibleForClick = true;
            pointerData.delta = Vector2.zero;
            pointerData.dragging = false;
            pointerData.useDragThreshold = true;

            // If we have clicked something new, deselect the old thing
            // and leave 'selection handling' up to the press event.
            DeselectIfSelectionChanged(mGazedObject, pointerData);

            // Search for the control that will handle the click.
            var newPressed = ExecuteEvents.ExecuteHierarchy(mHandleObject, pointerData, ExecuteEvents.pointerDownHandler)
                ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(mHandleObject);
            var time = Time.unscaledTime;

            // Presses on the same handler within 0.3 s add to the click count; anything else
            // starts again at 1.
            if (newPressed == pointerData.lastPress)
            {
                var diffTime = time - pointerData.clickTime;

                if (diffTime < 0.3f)
                    ++pointerData.clickCount;
                else
                    pointerData.clickCount = 1;
            }
            else
            {
                pointerData.clickCount = 1;
            }
            pointerData.clickTime = time;
            pointerData.pointerPress = newPressed;
            pointerData.rawPointerPress = mGazedObject;
            pointerData.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(mGazedObject);
            if (pointerData.pointerDrag != null)
            {
                ExecuteEvents.Execute(pointerData.pointerDrag, pointerData, ExecuteEvents.initializePotentialDrag);
            }

            if (gazePointer != null)
            {
                gazePointer.OnGazePressed(pointerData.enterEventCamera);
            }
        }
        if (released)
        {
            ExecuteEvents.ExecuteHierarchy(pointerData.pointerPress, pointerData, ExecuteEvents.pointerUpHandler);

            // see if we mouse up on the same element that we clicked on...
            var pointerUpHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(mGazedObject);

            // PointerClick and Drop events
            if (pointerData.pointerPress == pointerUpHandler && pointerData.eligibleForClick)
            {
                ExecuteEvents.Execute(pointerData.pointerPress, pointerData, ExecuteEvents.pointerClickHandler);
            }
            else if (pointerData.pointerDrag != null)
            {
                ExecuteEvents.ExecuteHierarchy(mGazedObject, pointerData, ExecuteEvents.dropHandler);
            }

            pointerData.eligibleForClick = false;
            pointerData.pointerPress = null;
            pointerData.rawPointerPress = null;
            if (pointerData.pointerDrag != null && pointerData.dragging)
            {
                ExecuteEvents.Execute(pointerData.pointerDrag, pointerData, ExecuteEvents.endDragHandler);
            }
            pointerData.dragging = false;
            pointerData.pointerDrag = null;

            // Always send pointer exit so we can make sure we don't get stuck with buttons that are
            // highlighted.  (Second call should not have much overhead.)
            if (mHandleObject != pointerData.pointerEnter)
            {
                HandlePointerExitAndEnter(pointerData, mHandleObject);
            }
            if (gazePointer != null)
            {
                gazePointer.OnGazeReleased(pointerData.enterEventCamera);
            }
        }
    }

    /// <summary>
    /// Converts 3d Cartesian co-ordinates to Spherical Coordinates.
    /// </summary>
    /// <returns>The to spherical.</returns>
    /// <param name="cartCoords">Cartesian co-ords.</param>
    Vector2 NormalizedCartesianToSpherical(Vector3 cartCoords)
    {
        // After normalizing, the elevation from Asin(y) lies in [-PI/2, PI/2].
        cartCoords.Normalize();
        if (cartCoords.x == 0)
            cartCoords.x = Mathf.Epsilon; //Avoiding divide by zero
        float outPolar = Mathf.Atan(cartCoords.z / cartCoords.x);

        if (cartCoords.x < 0)
            outPolar += Mathf.PI;

        float outElevation = Mathf.Asin(cartCoords.y);

        return new Vector2(outPolar, outElevation);
    }

    GameObject GetHandleGameObject(GameObject go)
    {
        //Reset
        releaseImmediately = false;
        pressEnable = false;

        if (!go)
        {
            return null;
        }
        //Base system button game objects
        var slider = go.GetComponentInParent<Slider>();
        if (slider)
        {
            releaseImmediately = false;
            pressEnable = true;
            return slider.gameObject;
        }
        var button = go.GetComponentInParent<Button>();
        if (button)
        {
            releaseImmediately = true;
            pressEnable = true;
            return button.gameObject;
        }
        var toggle = go.GetComponentInParent<Toggle>();
        if (toggle)
        {
            releaseImmediately = true;
            pressEnable = true;
            return toggle.gameObject;
        }
        var scroll = go.GetComponentInParent<Scrollbar>();
        if (scroll)
        {
            releaseImmediately = false;
            pressEnable = true;
            return scroll.gameObject;
        }

        //User defined button game objects
        var response = go.GetComponentInParent<IGazeResponder>();
        if (response != null)
        {           
            releaseImmediately = response.ReleaseImmediately();         
            pressEnable = response.PresseEnable();
            return response.GetGameObject();
        }

        // Objects with no known handler are still returned as the handle, but with press disabled.
        return go;
    }
   
    /// <summary>
    /// Disable current IGazePointer. 
    /// </summary>
    void DisableGazePointer()
    {
        if (gazePointer == null)
        {
            return;
        }
        var target = mGazedObject;
        if (target)
        {
            var enterCamera = pointerData.enterEventCamera;
            gazePointer.OnGazeExit(enterCamera, target);
        }
        gazePointer.OnGazeDisabled();
    }
    #endregion
}
}
