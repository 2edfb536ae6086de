/*
 * Tracks where a laser pointer hits. On enter and stay it records the hit point and sets the laser
 * length to that point's distance from this transform; on exit it restores the default length.
 * Press and release always report false here, so subclasses such as LaserInputPointerGeneric
 * supply the button mapping.
 */
using UnityEngine;

namespace VRBrowser {
    public class LaserInputPointer : RayInputPointer {
        public float laserLengthDefault = 4f;
        protected float laserLength;
        protected Vector3 laserEndPoint;

        //raycast enter
        public override void OnPointerEnter(GameObject targetObject, Vector3 intersectionPosition) {
            laserEndPoint = intersectionPosition;
            laserLength = (intersectionPosition - transform.position).magnitude;
        }

        //raycat stay
        public override void OnPointerStay(GameObject targetObject, Vector3 intersectionPosition) {
            laserEndPoint = intersectionPosition;
            laserLength = (intersectionPosition - transform.position).magnitude;
        }

        //raycast exit
        public override void OnPointerExit(GameObject targetObject) {
            laserLength = laserLengthDefault;
        }

        public override bool PointerPressed() {
            return false;
        }

        public override bool PointerReleased() {
            return false;
        }


    }
}
