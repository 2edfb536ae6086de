using System;
using UnityEngine;

namespace Fenrelor
{
    /// <summary>
    /// Button, touch and axis state of one input device. Update() keeps the masks of the previous
    /// poll, so the Down and Up queries report the edges between two polls; subclasses poll the
    /// device.
    /// </summary>
    public class ZionControllerBase
    {
        private ulong pressed;
        private ulong pressedPrev;
        private ulong touched;
        private ulong touchedPrev;
        private ulong validAxes;
        private Vector2[] axes = new Vector2[ZionController.MAX_AXIS];

        /// <summary>
        /// The device poll: writes the current button and touch masks and the axes, and ORs the
        /// axes it reports into ulValidAxes. False when the device has nothing to report.
        /// </summary>
        public virtual bool Update(ref ulong ulButtonPressed, ref ulong ulButtonTouched, Vector2[] vAxes, ref ulong ulValidAxes)
        {
            return false;
        }

        public bool Update()
        {
            pressedPrev = pressed;
            touchedPrev = touched;
            validAxes = 0;
            return Update(ref pressed, ref touched, axes, ref validAxes);
        }

        public void Notify(ButtonDownHandler buttonDown, ButtonUpHandler buttonUp, TouchDownHandler touchDown, TouchUpHandler touchUp, AxisDataHandler axisData)
        {
            Notify(ZionController.Index.None,
                buttonDown == null ? null : (TrackedButtonDownHandler)((index, id) => buttonDown(id)),
                buttonUp == null ? null : (TrackedButtonUpHandler)((index, id) => buttonUp(id)),
                touchDown == null ? null : (TrackedTouchDownHandler)((index, id) => touchDown(id)),
                touchUp == null ? null : (TrackedTouchUpHandler)((index, id) => touchUp(id)),
                axisData == null ? null : (TrackedAxisDataHandler)((index, id, data) => axisData(id, data)));
        }

        private static readonly ZionController.ButtonIndex[] sButtonIndices = (ZionController.ButtonIndex[])Enum.GetValues(typeof(ZionController.ButtonIndex));

        /// <summary>
        /// Calls the handlers for each button and touch that went down or up in the last poll, then
        /// the axis handler for each axis the poll reported.
        /// </summary>
        public void Notify(ZionController.Index index, TrackedButtonDownHandler buttonDown, TrackedButtonUpHandler buttonUp, TrackedTouchDownHandler touchDown, TrackedTouchUpHandler touchUp, TrackedAxisDataHandler axisData)
        {
            foreach (ZionController.ButtonIndex bit in sButtonIndices)
            {
                ZionController.Button id = (ZionController.Button)(1 << (int)bit);
                if (buttonDown != null && GetButtonDown(id)) buttonDown(index, id);
                if (buttonUp != null && GetButtonUp(id)) buttonUp(index, id);
                if (touchDown != null && GetTouchDown(id)) touchDown(index, id);
                if (touchUp != null && GetTouchUp(id)) touchUp(index, id);
            }

            Vector2 data = new Vector2();
            if (axisData != null && GetAxis(ZionController.Button.Touchpad, ref data)) axisData(index, ZionController.Button.Touchpad, data);
            if (axisData != null && GetAxis(ZionController.Button.TriggerAxis, ref data)) axisData(index, ZionController.Button.TriggerAxis, data);
        }

        public bool GetButton(ZionController.Button id)
        {
            return (pressed & (ulong)id) != 0;
        }

        public bool GetButtonDown(ZionController.Button id)
        {
            return (pressed & (ulong)id) != 0 && (pressedPrev & (ulong)id) == 0;
        }

        public bool GetButtonUp(ZionController.Button id)
        {
            return (pressed & (ulong)id) == 0 && (pressedPrev & (ulong)id) != 0;
        }

        public bool GetTouch(ZionController.Button id)
        {
            return (touched & (ulong)id) != 0;
        }

        public bool GetTouchDown(ZionController.Button id)
        {
            return (touched & (ulong)id) != 0 && (touchedPrev & (ulong)id) == 0;
        }

        public bool GetTouchUp(ZionController.Button id)
        {
            return (touched & (ulong)id) == 0 && (touchedPrev & (ulong)id) != 0;
        }

        /// <summary>
        /// Touchpad reads axis 0 and TriggerAxis axis 1; false when the last poll did not report
        /// that axis.
        /// </summary>
        public bool GetAxis(ZionController.Button id, ref Vector2 axis)
        {
            if ((id != ZionController.Button.Touchpad && id != ZionController.Button.TriggerAxis) || (validAxes & (ulong)id) == 0)
            {
                return false;
            }
            axis = axes[id == ZionController.Button.Touchpad ? (int)ZionController.AxisIndex.TouchPad : (int)ZionController.AxisIndex.Trigger];
            return true;
        }

        public virtual void Vibrate(ZionController.Button button, uint duration, float frequency, float amplitude)
        {
        }
    }
}
