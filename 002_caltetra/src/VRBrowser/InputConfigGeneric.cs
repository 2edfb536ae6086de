/*
 * Chooses between the gaze pointer and the controller laser from the "device_connected" event, and
 * hands the choice to the shared RayInputModule. Start aims the gaze ray from the camera and
 * selects gaze until a controller reports connected. Show and hide calls from InputController
 * decide whether the reticle and controller model are toggled, while the pointer selection updates
 * either way. GetInteractiveMode reports key mode while a controller is connected and gaze mode
 * otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

namespace VRBrowser {
    public class InputConfigGeneric : InputConfigBase {
        public GazeInputPointer gazeInputPointer;
        public GameObject gazeReticle;

        public Camera gazeRayCamera;

        public LaserInputPointer laserInputPointer;
        public GameObject controllerModel;
        public Transform laserTrans;

        bool mControllerCnnected;

        private bool mShouldShowInput;

        void OnEnable() {
            Fenrelor.ZionEvent.Listen("device_connected", OnDeviceConnected);
        }

        void Start() {
            gazeInputPointer.GazeOrigin = gazeRayCamera.transform;

            UpdateInputPointer();
        }

        void OnDisable() {
            Fenrelor.ZionEvent.Remove("device_connected", OnDeviceConnected);
        }

        void OnDeviceConnected(params object[] args) {
            // args must hold the controller id as a uint and the connected flag as a bool; other
            // types throw InvalidCastException.
            uint id = (uint)args[0];
            bool connected = (bool)args[1];
            Debug.Log(this.ToString()+"controller connect change " + id + " " + connected);
            // One flag covers every controller id, so the latest event from any controller
            // decides.
            mControllerCnnected = connected;
            UpdateInputPointer();

            if (mControllerCnnected) {
                EventManager.Send(EventType.AdjustController, false);
            }
        }

        void UpdateInputPointer() {
            // While input is hidden, the reticle and model stay off, but the active pointer below
            // still switches.
            if (mShouldShowInput) {
                if (gazeReticle != null) {
                    gazeReticle.SetActive(!mControllerCnnected);
                }

                if (controllerModel != null) {
                    controllerModel.SetActive(mControllerCnnected);
                }
            }

            if (mControllerCnnected) {
                mCurrentInpuptPointer = laserInputPointer;
                InputController.Instance.GetInputModule().CurrentInputPointer = mCurrentInpuptPointer;
            } else {
                mCurrentInpuptPointer = gazeInputPointer;
                InputController.Instance.GetInputModule().CurrentInputPointer = mCurrentInpuptPointer;
            }
        }

        public override Ray GetCurrentInputRay() {
            if (mCurrentInpuptPointer != null) {
                return mCurrentInpuptPointer.InpuptRay();
            }
            // Fallback ray from the origin along +Z when no pointer has been chosen yet.
            return new Ray(Vector3.zero, Vector3.forward);
        }

        public override void HideInputPointer() {
            if (gazeReticle != null) {
                gazeReticle.SetActive(false);
            }

            if (controllerModel != null) {
                controllerModel.SetActive(false);
            }
            mShouldShowInput = false;
        }

        public override void ShowInputPointer() {
            mShouldShowInput = true;
            UpdateInputPointer();
        }

        public override int GetInteractiveMode() {
            if(mControllerCnnected) {
                return INTERACTIVE_MODE_KEY;
            }
            return INTERACTIVE_MODE_GAZE;
        }
    }
}
