/*
 * Dwell-to-click gaze pointers. Entering a target starts a clock and reads its wait time, which is
 * 1.3 s unless the target has an IGazeResponder. Staying on an interactive target counts up the
 * stay time, and staying on a non-interactive one restarts the clock. When the stay time reaches
 * the wait time, PointerPressed and PointerReleased each return true once until exit clears their
 * latches. The generic subclass follows head poses and updates the progress fill and the center
 * scale on enter, stay and exit.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace VRBrowser
{
    public class GazeWaitInputPointer : GazeInputPointer
    {
        public const float pointerWaitTimeDefault = 1.3f;
        protected float pointerEnterTime;
        protected float pointerStayTime;
        protected bool gazePressed;
        protected bool gazeReleased;

        /// <summary>
        /// Holds the default until the first enter reads the target's own value.
        /// </summary>
        protected float pointerWaitTime = pointerWaitTimeDefault;

        public override void OnPointerEnter(GameObject targetObject, Vector3 intersectionPosition)
        {
            base.OnPointerEnter(targetObject, intersectionPosition);
            pointerEnterTime = Time.time;
            pointerStayTime = 0f;
            pointerWaitTime = CheckPointerWaitTime(targetObject);
        }

        public override void OnPointerStay(GameObject targetObject, Vector3 intersectionPosition)
        {
            base.OnPointerStay(targetObject, intersectionPosition);
            // After a press fires, the stay time stays at the wait time, so the progress bar
            // remains full.
            if (gazePressed) return;

            isInteractive = CheckInteractive(targetObject);
            if (isInteractive)
            {
                pointerStayTime = Time.time - pointerEnterTime;
            }
            else
            {
                // Restarting here makes the dwell count only continuous time on an interactive
                // target.
                pointerEnterTime = Time.time;
                pointerStayTime = 0f;
            }
        }

        public override void OnPointerExit(GameObject targetObject)
        {
            base.OnPointerExit(targetObject);
            // Clearing the latches lets the next target trigger its own press and release.
            pointerEnterTime = 0f;
            pointerStayTime = 0f;
            gazePressed = false;
            gazeReleased = false;
        }

        public override bool PointerPressed()
        {
            // Example: wait 1.3, stay 1.35 returns true once. The stay time is clamped to 1.3, so
            // the fill shows exactly 1.
            if(base.PointerPressed() || pointerStayTime >= pointerWaitTime)
            {
                pointerStayTime = pointerWaitTime;
                if (!gazePressed)
                {
                    gazePressed = true;
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        public override bool PointerReleased()
        {
            if (base.PointerPressed()||pointerStayTime >= pointerWaitTime)
            {
                // Same dwell condition as a press; the latch makes the release report true once
                // per target visit.
                if (!gazeReleased)
                {
                    gazeReleased = true;
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Checks only the target itself with GetComponent, not its parents; a null target or one
        /// without a responder gets 1.3 s.
        /// </summary>
        private float CheckPointerWaitTime(GameObject targetObject)
        {
            if (targetObject != null)
            {
                var gazeResponder = targetObject.GetComponent<IGazeResponder>();
                if (gazeResponder != null)
                {
                    return gazeResponder.HoverClickTime();
                }
            }
            return pointerWaitTimeDefault;
        }
    }

    public class GazeWaitInputPointerGeneric : GazeWaitInputPointer
    {
        public Transform zionVR;
        public Image center;
        public Image progress;
        private Fenrelor.FenrelorTransform headTrans;

        void OnEnable()
        {
            Fenrelor.ZionEvent.Listen("new_poses", OnNewPoses);
        }

        void Start()
        {
            progress.fillAmount = 0;         
            center.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        }

        void OnDisable()
        {
            Fenrelor.ZionEvent.Remove("new_poses", OnNewPoses);
        }

        void OnNewPoses(params object[] args)
        {
            if (args.Length <= 0) return;
            headTrans = (Fenrelor.FenrelorTransform)args[0];
            // Moves the head pose from rig-local to world space: TransformPoint for the position,
            // and the rig rotation combined with the head rotation for the view direction.
            UpdateTransformAndScale(zionVR.TransformPoint(headTrans.position), zionVR.rotation * headTrans.rotation * Vector3.forward);
        }

        public override void OnPointerEnter(GameObject targetObject, Vector3 intersectionPosition)
        {
            base.OnPointerEnter(targetObject, intersectionPosition);
            UpdateReticle();
        }

        public override void OnPointerStay(GameObject targetObject, Vector3 intersectionPosition)
        {
            base.OnPointerStay(targetObject, intersectionPosition);
            UpdateReticle();
        }

        public override void OnPointerExit(GameObject targetObject)
        {
            base.OnPointerExit(targetObject);
            UpdateReticle();
        }

        private void UpdateTransformAndScale(Vector3 cameraPos, Vector3 forward)
        {
            // Placed at 0.9 of the inherited distance along the gaze, and scaled with that
            // distance so its apparent size holds.
            transform.position = cameraPos + forward * distance * 0.9f;
            transform.forward = forward;
            transform.localScale = Vector3.one * distanceScale * distance;
        }

        private void UpdateReticle()
        {       
            // Example: stay 0.65 of 1.3 gives 0.5. After exit the stay time is 0, so the bar
            // empties.
            progress.fillAmount = pointerStayTime / pointerWaitTime;

            if (isInteractive)
            {
                center.transform.DOScale(Vector3.one, 0.5f);
            }
            else
            {
                center.transform.DOScale(new Vector3(0.6f, 0.6f, 0.6f), 0.5f);
            }
        }
    }
}
