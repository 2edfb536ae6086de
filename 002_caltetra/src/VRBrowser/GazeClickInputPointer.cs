/*
 * Gaze pointer that records when a press began and whether one is in progress, clears both on
 * release, and leaves the press and release results to GazeInputPointer.
 */
using UnityEngine;
using UnityEngine.UI;
namespace VRBrowser
{
    public class GazeClickInputPointer: GazeInputPointer
    {
        protected float gazePressStartTime = 0;
        protected bool gazePressing = false;
        public override bool PointerPressed()
        {
            gazePressStartTime = Time.time;
            gazePressing = true;
            return base.PointerPressed();
        }
        public override bool PointerReleased()
        {
            gazePressStartTime = 0;
            gazePressing = false;
            return base.PointerReleased();
        }
    }
}
