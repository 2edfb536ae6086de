/*
 * Gives the VR layer one interface for controller input. Static queries for buttons, touches, axes
 * and vibration consult FenrelorTrackedController first, then each platform controller held by a
 * lazily created singleton. Button identities are bit masks: ButtonIndex gives bit positions,
 * ButtonMask turns them into single-bit values, and the public Button enum names those masks, so a
 * state word is tested with a bitwise AND. Update is meant to run once per frame: it polls every
 * platform controller and, when one reports new data, has it notify the registered handlers.
 * Untracked handlers are multicast delegates on the singleton, while tracked handlers go straight
 * to FenrelorTrackedController per hand.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Fenrelor
{
    public class ZionController
    {
        public enum Index
        {
            None = 0,
            Left = 1,
            Right = 2
        }

        public enum AxisIndex
        {
            TouchPad = 0,
            Trigger = 1
        }

        /// <summary>
        /// Each member is 1 shifted left by its ButtonIndex; for example DpadUp has index 0 + 16 +
        /// 2 = 18, so its mask is 1 &lt;&lt; 18 = 262144, and Axis0 at index 22 gives 4194304.
        /// </summary>
        enum ButtonMask
        {
            None = 0,

            One = (1 << (int)ButtonIndex.One),
            Two = (1 << (int)ButtonIndex.Two),
            Three = (1 << (int)ButtonIndex.Three),
            Four = (1 << (int)ButtonIndex.Four),
            Five = (1 << (int)ButtonIndex.Five),
            Six = (1 << (int)ButtonIndex.Six),

            DpadUp = (1 << (int)ButtonIndex.DpadUp),
            DpadDown = (1 << (int)ButtonIndex.DpadDown),
            DpadLeft = (1 << (int)ButtonIndex.DpadLeft),
            DpadRight = (1 << (int)ButtonIndex.DpadRight),

            Axis0 = (1 << (int)ButtonIndex.Axis0),
            Axis1 = (1 << (int)ButtonIndex.Axis1),
            Axis2 = (1 << (int)ButtonIndex.Axis2),
            Axis3 = (1 << (int)ButtonIndex.Axis3),
            Axis4 = (1 << (int)ButtonIndex.Axis4),
        }

        /// <summary>
        /// Positions 1 to 6 hold plain buttons, 18 to 21 the D-pad and 22 to 26 the axes; bit 0 and
        /// positions 7 to 17 carry no name here.
        /// </summary>
        public enum ButtonIndex
        {
            One = 1,
            Two = 2,
            Three = 3,
            Four = 4,
            Five = 5,
            Six = 6,
            DpadUp = 0 + 16 + 2,
            DpadDown = 1 + 16 + 2,
            DpadLeft = 2 + 16 + 2,
            DpadRight = 3 + 16 + 2,

            Axis0 = 0 + 16 + 2 + 4,
            Axis1 = 1 + 16 + 2 + 4,
            Axis2 = 2 + 16 + 2 + 4,
            Axis3 = 3 + 16 + 2 + 4,
            Axis4 = 4 + 16 + 2 + 4
        }

        /// <summary>
        /// Grip shares Back's bit and Trigger shares Enter's, so a query for either alias reads the
        /// same state as the other name.
        /// </summary>
        public enum Button
        {
            Enter = (int)ButtonMask.One,
            Back = (int)ButtonMask.Two,
            System = (int)ButtonMask.Three,
            Menu = (int)ButtonMask.Four,
            Increase = (int)ButtonMask.Five,
            Decrease = (int)ButtonMask.Six,

            Grip = Back,
            Trigger = Enter,

            DpadUp = (int)ButtonMask.DpadUp,
            DpadDown = (int)ButtonMask.DpadDown,
            DpadLeft = (int)ButtonMask.DpadLeft,
            DpadRight = (int)ButtonMask.DpadRight,

            Touchpad = (int)ButtonMask.Axis0,
            TriggerAxis = (int)ButtonMask.Axis1
        }

        /// <summary>
        /// Range markers expressed as masks: buttons run from 2 (One) to 16 (Four) and axes from 1
        /// &lt;&lt; 22 to 1 &lt;&lt; 23; MAX_AXIS sizes the per-controller axis arrays.
        /// </summary>
        public const ulong ButtonStart = (ulong)ButtonMask.One;
        public const ulong ButtonEnd = (ulong)ButtonMask.Four;
        public const ulong AxisStart = (ulong)ButtonMask.Axis0;
        public const ulong Axisend = (ulong)ButtonMask.Axis1;
        public const uint MAX_AXIS = 2;

        private ButtonDownHandler buttonDownHandler;
        private ButtonUpHandler buttonUpHandler;
        private TouchDownHandler touchDownHandler;
        private TouchUpHandler touchUpHandler;
        private AxisDataHandler axisDataHandler;

        private List<ZionControllerBase> controllers = new List<ZionControllerBase>();
        public ZionController()
        {
            // Only the Generic VR type gets a platform controller; any other type leaves the list
            // empty, so queries then rely on the tracked layer alone.
            switch (FenrelorVR.instance.vrType)
            {
                case EVRType.Generic:
                    controllers.Add(new ZionControllerGeneric());
                    break;
            }

            foreach (ButtonIndex btnIndex in (ButtonIndex[])Enum.GetValues(typeof(ButtonIndex)))
            {
                // Sets one bit per ButtonIndex value, with & 31 keeping the shift inside a 32-bit
                // int; a second construction ORs in the same bits, so the static mask does not
                // change.
                buttonMask |= (uint)(1 << ((int)btnIndex & 31));
            }
        }

        private static ulong buttonMask = 0;
        /// <summary>
        /// True when i is one of the ButtonIndex bit positions; values of 32 or more return false
        /// before any shift.
        /// </summary>
        public static bool isButtonDefined(int i)
        {
            if(i >= 32)
            {
                return false;
            }
            return ((buttonMask & (uint)(1 << i)) != 0);
        }

        private static ZionController _instance;
        /// <summary>
        /// Created on first access; the constructor reads FenrelorVR.instance.vrType, so the
        /// platform controller list is fixed by the VR type at that moment.
        /// </summary>
        public static ZionController instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ZionController();
                }
                return _instance;
            }
        }

        public static void Update()
        {
            instance.UpdateInternal();
        }

        private void UpdateInternal()
        {
            // Notify receives the current handler delegates, which stay null until something is
            // registered.
            foreach (ZionControllerBase c in controllers)
            {
                if (c.Update())
                {
                    c.Notify(buttonDownHandler, buttonUpHandler, touchDownHandler, touchUpHandler, axisDataHandler);
                }
            }
        }

        public static bool GetButton(Button id)
        {
            // Index.None asks the tracked layer without naming a hand; a true answer there
            // short-circuits, otherwise the first platform controller reporting true wins.
            if (FenrelorTrackedController.GetButton(Index.None, id)) return true;

            foreach (ZionControllerBase c in instance.controllers)
            {
                if (c.GetButton(id))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetButtonDown(Button id)
        {
            if (FenrelorTrackedController.GetButtonDown(Index.None, id)) return true;

            foreach (ZionControllerBase c in instance.controllers)
            {
                if (c.GetButtonDown(id))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetButtonUp(Button id)
        {
            if (FenrelorTrackedController.GetButtonUp(Index.None, id)) return true;

            foreach (ZionControllerBase c in instance.controllers)
            {
                if (c.GetButtonUp(id))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetTouch(Button id)
        {
            if (FenrelorTrackedController.GetTouch(Index.None, id)) return true;

            foreach (ZionControllerBase c in instance.controllers)
            {
                if (c.GetTouch(id))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetTouchDown(Button id)
        {
            if (FenrelorTrackedController.GetTouchDown(Index.None, id)) return true;

            foreach (ZionControllerBase c in instance.controllers)
            {
                if (c.GetTouchDown(id))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool GetTouchUp(Button id)
        {
            if (FenrelorTrackedController.GetTouchUp(Index.None, id)) return true;

            foreach (ZionControllerBase c in instance.controllers)
            {
                if (c.GetTouchUp(id))
                {
                    return true;
                }
            }
            return false;
        }

        public static Vector2 GetAxis(Button id)
        {
            Vector2 result = new Vector2();
            // The tracked layer and each controller fill result by reference and return whether
            // they supplied it, and the first that does is returned. If none does, result is
            // returned as the calls left it, starting from the zero vector.
            if (FenrelorTrackedController.GetAxis(Index.None, id, ref result))
                return result;

            foreach (ZionControllerBase c in instance.controllers)
            {
                if (c.GetAxis(id, ref result))
                {
                    return result;
                }
            }
            return result;
        }

        /// <summary>
        /// The GetTracked methods consult only FenrelorTrackedController for the given hand and
        /// skip the platform controllers.
        /// </summary>
        public static bool GetTrackedButton(Index index, Button id)
        {
            return FenrelorTrackedController.GetButton(index, id);
        }

        public static bool GetTrackedButtonDown(Index index, Button id)
        {
            return FenrelorTrackedController.GetButtonDown(index, id);
        }

        public static bool GetTrackedButtonUp(Index index, Button id)
        {
            return FenrelorTrackedController.GetButtonUp(index, id);
        }

        public static bool GetTrackedTouch(Index index, Button id)
        {
            return FenrelorTrackedController.GetTouch(index, id);
        }

        public static bool GetTrackedTouchDown(Index index, Button id)
        {
            return FenrelorTrackedController.GetTouchDown(index, id);
        }

        public static bool GetTrackedTouchUp(Index index, Button id)
        {
            return FenrelorTrackedController.GetTouchUp(index, id);
        }

        public static Vector2 GetTrackedAxis(Index index, Button id)
        {
            Vector2 result = new Vector2();
            // The success flag is not checked, so result stays at the zero vector unless the call
            // writes it.
            FenrelorTrackedController.GetAxis(index, id, ref result);
            return result;
        }

        public static Vector3 GetTrackedVelocity(Index index)
        {
            return FenrelorTrackedController.GetVelocity(index);
        }

        public static Vector3 GetTrackedAngularVelocity(Index index)
        {
            return FenrelorTrackedController.GetAngularVelocity(index);
        }

        public static void AddButtonDownHandler(ButtonDownHandler handler)
        {
            // Combined with +=; no method here removes a handler, and adding the same delegate
            // twice makes it run twice per event.
            instance.buttonDownHandler += handler;
        }

        public static void AddButtonUpHandler(ButtonUpHandler handler)
        {
            instance.buttonUpHandler += handler;
        }

        public static void AddTouchDownHandler(TouchDownHandler handler)
        {
            instance.touchDownHandler += handler;
        }

        public static void AddTouchUpHandler(TouchUpHandler handler)
        {
            instance.touchUpHandler += handler;
        }

        public static void AddAxisDataHandler(AxisDataHandler handler)
        {
            instance.axisDataHandler += handler;
        }

        public static void AddTrackedButtonDownHandler(Index index, TrackedButtonDownHandler handler)
        {
            FenrelorTrackedController.AddButtonDownHandler(index, handler);
        }

        public static void AddTrackedButtonUpHandler(Index index, TrackedButtonUpHandler handler)
        {
            FenrelorTrackedController.AddButtonUpHandler(index, handler);
        }

        public static void AddTrackedTouchDownHandler(Index index, TrackedTouchDownHandler handler)
        {
            FenrelorTrackedController.AddTouchDownHandler(index, handler);
        }

        public static void AddTrackedTouchUpHandler(Index index, TrackedTouchUpHandler handler)
        {
            FenrelorTrackedController.AddTouchUpHandler(index, handler);
        }

        public static void AddTrackedAxisDataHandler(Index index, TrackedAxisDataHandler handler)
        {
            FenrelorTrackedController.AddAxisDataHandler(index, handler);
        }

        public static void Vibrate(Button button = Button.Touchpad, uint duration = 500, float frequency = 0, float amplitude = 0)
        {
            // Sent to the tracked layer with Index.None and to every platform controller, so each
            // device that handles vibration receives the same request.
            FenrelorTrackedController.Vibrate(Index.None, button, duration, frequency, amplitude);
            foreach (ZionControllerBase c in instance.controllers)
            {
                c.Vibrate(button, duration, frequency, amplitude);
            }
        }

        public static void VibrateTracked(Index index, Button button = Button.Touchpad, uint duration = 500, float frequency = 0, float amplitude = 0)
        {
            FenrelorTrackedController.Vibrate(index, button, duration, frequency, amplitude);
        }
    }
}
