/*
 * Draws a controller laser with a LineRenderer from this transform along its forward axis, using
 * the length kept by the base LaserInputPointer. It maps press and release to the right
 * controller's Enter button down and up edges.
 */
using UnityEngine;
using Fenrelor;

public class LaserInputPointerGeneric : VRBrowser.LaserInputPointer {
    LineRenderer lineRenderer;

    void Awake() {
        lineRenderer = gameObject.GetComponent<LineRenderer>();
        // The laser starts at the default length until the first raycast hit sets it to the hit
        // distance.
        laserLength = laserLengthDefault;
    }

    void Update() {
        lineRenderer.SetPosition(0, transform.position);
        lineRenderer.SetPosition(1, transform.position + transform.forward * laserLength);
    }


    public override bool PointerPressed() {
        return FenrelorTrackedController.GetButtonDown(ZionController.Index.Right, ZionController.Button.Enter);
    }

    public override bool PointerReleased() {
        return FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Enter);
    }

    public override Ray InpuptRay() {
        return new Ray(transform.position, transform.forward);
    }
}
