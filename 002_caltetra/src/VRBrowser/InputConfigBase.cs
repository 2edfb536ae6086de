/*
 * Base input configuration component whose virtual methods return neutral defaults: no button
 * activity, an empty Ray, no camera, and gaze mode. Subclasses override these to supply real
 * input.
 */
using UnityEngine;

namespace VRBrowser {
    public class InputConfigBase : MonoBehaviour
    {
        //0 for gaze
        //1 for keyboard
        public const int INTERACTIVE_MODE_GAZE = 0; //注视屏幕进行交互
        public const int INTERACTIVE_MODE_KEY = 1;  //按键进行交互

        /// <summary>
        /// Held for subclasses; nothing in this class reads or assigns it.
        /// </summary>
        protected RayInputPointer mCurrentInpuptPointer;

        /**
         * 确认事件，包括按键按下与按键抬起
         */
        public virtual bool ConfirmButton()
        {
            return false;
        }

        public virtual bool ConfirmButtonDown()
        {
            return false;
        }

        public virtual bool ConfirmButtonUp()
        {
            return false;
        }


        public virtual Ray GetCurrentInputRay()
        {
            // Returns a Ray with zero origin and zero direction unless overridden.
            return new Ray();
        }

        public virtual Camera GetGazeRayCamera()
        {
            return null;
        }

        public virtual void HideInputPointer()
        {
        }

        public virtual void ShowInputPointer()
        {
        }

        public virtual int GetInteractiveMode() {
            return INTERACTIVE_MODE_GAZE;
        }
    }
}
