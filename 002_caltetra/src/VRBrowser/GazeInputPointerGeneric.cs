/*
 * Positions the gaze reticle in front of the head and shows dwell progress on it. Head poses
 * arrive through the "new_poses" event, subscribed only while enabled. Each pose is taken into
 * world space through zionVR and places the reticle along the gaze at nine tenths of the hit
 * distance, scaled with that distance. Each raycast callback defers to GazeInputPointer, then
 * redraws the progress fill and tweens the center dot larger over a clickable or draggable target.
 * An InputPointerAccel event toggles amplification of the head's pitch.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Fenrelor;

namespace VRBrowser {
    public class GazeInputPointerGeneric : GazeInputPointer {
        public Transform zionVR;
        public Image center;
        public Image progress;

        private FenrelorTransform headTrans;

        private bool xAccelEnable = false;
        private float xAccelFactor = 1.5f;

        void Awake() {
            EventManager.Listen(EventType.InputPointerAccel, InputPointerAccel);
        }

        void OnEnable() {
            ZionEvent.Listen("new_poses", OnNewPoses);
        }

        void Start() {
            progress.fillAmount = 0f;
            center.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        }

        void OnDisable() {
            ZionEvent.Remove("new_poses", OnNewPoses);
        }

        void OnDestroy() {
            EventManager.Remove(EventType.InputPointerAccel, InputPointerAccel);
        }

        void OnNewPoses(params object[] args) {
            if(args.Length <= 0)
                return;
            // args[0] must be a FenrelorTransform pose in zionVR's local space; any other type
            // throws InvalidCastException.
            headTrans = (FenrelorTransform)args[0];
            UpdateTransformAndScale(zionVR.TransformPoint(headTrans.position), 
                zionVR.rotation * headTrans.rotation);
        }

        void InputPointerAccel(params object[] args) {
            // args[0] must be a bool, or the cast throws.
            xAccelEnable = (bool)args[0];
            Debug.Log(this.ToString()+ "x accelerate enalbe " + xAccelEnable);
        }

        //raycast enter
        public override void OnPointerEnter(GameObject targetObject, Vector3 intersectionPosition) {
            base.OnPointerEnter(targetObject, intersectionPosition);
            UpdateReticle();
        }

        //raycast stay
        //如果不是drag或者click, 则时间无效，表示重置，不进行点击判断
        public override void OnPointerStay(GameObject targetObject, Vector3 intersectionPosition) {
            base.OnPointerStay(targetObject, intersectionPosition);
            UpdateReticle();
        }

        //raycast exit
        public override void OnPointerExit(GameObject targetObject) {
            base.OnPointerExit(targetObject);
            UpdateReticle();
        }


        public override Ray InpuptRay() {
            // GazeOrigin must be set before the first call; InputConfigGeneric sets it in Start.
            // The direction is the reticle's forward, which UpdateTransformAndScale aligns with
            // the gaze.
            return new Ray(GazeOrigin.position, transform.forward);
        }

        private void UpdateReticle() {
            progress.fillAmount = gazePressProgress;
            if (isClickable || isDraggable) {
                // Runs on every stay callback, so a new 0.5 s DOTween scale tween starts each
                // time.
                center.transform.DOScale(Vector3.one, 0.5f);
            } else {
                center.transform.DOScale(new Vector3(0.6f, 0.6f, 0.6f), 0.5f);
            }
        }

        protected virtual void UpdateTransformAndScale(Vector3 cameraPos, Quaternion cameraRot) {
            Quaternion gazeRot = new Quaternion();
            if (xAccelEnable) {
                Vector3 euler = cameraRot.eulerAngles;
                // Difference between the amplified and current pitch, applied on top as an extra
                // local X rotation.
                float modifyX = ModifyAngleX(euler.x) - euler.x;
                gazeRot = cameraRot * Quaternion.Euler(modifyX, 0f, 0f);
            } else {
                gazeRot = cameraRot;
            }

            Vector3 forward = gazeRot * Vector3.forward;
            // Example: at distance 4 the reticle sits 3.6 units out, just short of the hit point.
            transform.position = cameraPos + forward * distance * 0.9f;
            transform.forward = forward;
            // Scaling by distance keeps the reticle's apparent size the same at any depth.
            transform.localScale = Vector3.one * distanceScale * distance;
        }

        private float ModifyAngleX(float angle) {
            float angleX = angle;
            // These loops bring the angle into the range 0 to 360.
            while (angleX > 360f) {
                angleX -= 360f;
            }
            while (angleX < 0f) {
                angleX += 360f;
            }

            float modifyX = angleX;
            // Angles from 180 up are treated as negative pitch. Example with factor 1.5: 20
            // becomes 30, and 350 (that is, -10) becomes -15 + 360 = 345.
            if (modifyX < 180f) {
                modifyX *= xAccelFactor;
            } else {
                modifyX = (modifyX - 360f) * xAccelFactor + 360f;
            }
            return modifyX;
        }

    }
}
