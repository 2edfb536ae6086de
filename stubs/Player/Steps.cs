// The Player's input steps, as a user gives them: the head turns and dwells (gaze), the controller
// points and presses, the keyboard types into an input field, the host app sends. One step a line;
// the tests' clicks take the same path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Fenrelor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static class Steps
    {
        /// <summary>How long a gaze stays on its target: past the gaze input's 1.3 s dwell.</summary>
        public const float Dwell = 2f;

        /// <summary>Runs one step line; what went wrong is written to output. False for a line that is no step.</summary>
        public static bool Run(string line, TextWriter output)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "gaze":
                case "point":
                    GameObject target = Target(arg);
                    if (target == null) { output.WriteLine("no active object or text: " + arg); return true; }
                    if (words[0] == "gaze") Gaze(target, output);
                    else Point(target, output);
                    return true;
                case "look":
                    string[] angles = arg.Split(' ');
                    Look(Number(angles[0]), Number(angles[1]));
                    Player.RunFrame();
                    return true;
                case "controller":
                    Host.HostApp.AttachController();
                    Player.RunSeconds(0.1f);
                    return true;
                case "press":
                    Press((ZionController.Button)Enum.Parse(typeof(ZionController.Button), arg));
                    return true;
                case "host":
                    return HostSends(arg);
                case "run":
                    Player.RunSeconds(Number(arg));
                    return true;
                case "type":
                    int equals = arg.IndexOf(" = ", StringComparison.Ordinal);
                    GameObject field = equals > 0 ? Target(arg.Substring(0, equals)) : null;
                    InputField input = field != null ? field.GetComponentInParent<InputField>() : null;
                    if (input == null) { output.WriteLine("no active input field: " + arg); return true; }
                    Type(input, arg.Substring(equals + 3));
                    return true;
            }
            return false;
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static bool HostSends(string what)
        {
            string[] words = what.Split(' ');
            int id = words.Length > 1 ? int.Parse(words[1], CultureInfo.InvariantCulture) : 0;
            switch (words[0])
            {
                case "backToApp": Host.HostApp.BackToApp(); break;
                case "adjustViewingAngle": Host.HostApp.AdjustViewingAngle(); break;
                case "net": Host.HostApp.SetApn(id); break;
                case "media": Host.HostApp.SendMediaItem(id); break;
                case "pano": Host.HostApp.SendPanoramaDetail(id); break;
                default: return false;
            }
            Player.RunSeconds(1f);
            return true;
        }

        /// <summary>The active Text showing exactly this text, else the active object GameObject.Find gives.</summary>
        public static GameObject Target(string target)
        {
            Text text = UnityEngine.Object.FindObjectsOfType<Text>().FirstOrDefault(t => t.isActiveAndEnabled && t.text == target);
            return text != null ? text.gameObject : GameObject.Find(target);
        }

        /// <summary>Sets the head's rotation (pitch and yaw in degrees, within the rig), keeping its position.</summary>
        public static void Look(float pitch, float yaw) { Head(Quaternion.Euler(pitch, yaw, 0)); }

        static void Head(Quaternion rotation) { GvrViewer.Instance.HeadPose = new Pose3D(GvrViewer.Instance.HeadPose.Position, rotation); }

        /// <summary>Turns the head at the middle of the object.</summary>
        public static void Aim(GameObject target)
        {
            Transform head = GameObject.FindWithTag("MainCamera").transform;
            Head(Quaternion.Inverse(head.parent.rotation) * Quaternion.LookRotation(Middle(target) - head.position));
        }

        /// <summary>
        /// Turns the head at the middle of the object, stays the dwell time, then faces away (behind).
        /// False (said on output) when the gaze ray hit something else first.
        /// </summary>
        public static bool Gaze(GameObject target, TextWriter output = null)
        {
            Aim(target);
            Player.RunFrame();
            bool reached = Reaches("gaze", target, output);
            Player.RunSeconds(Dwell - UnityEngine.StandIn.Frames.Step);
            Look(0, 180);
            Player.RunFrame();
            return reached;
        }

        /// <summary>Aims the right controller (where it is now) at the middle of the object; false (said on output) when its laser hits something else first.</summary>
        public static bool Point(GameObject target, TextWriter output = null)
        {
            Transform hand = FenrelorTrackedController.right.transform;
            Vector3 at = hand.parent.InverseTransformPoint(Middle(target)) - hand.localPosition;
            Host.HostApp.SetControllerPose(hand.localPosition, Quaternion.LookRotation(at));
            Player.RunSeconds(0.1f);
            return Reaches("point", target, output);
        }

        /// <summary>Types the text into the input field (replacing what it held), as the user's keyboard does; runs a frame.</summary>
        public static void Type(InputField field, string text)
        {
            field.text = text;
            Player.RunFrame();
        }

        /// <summary>Presses the controller button for a frame, then releases it.</summary>
        public static void Press(ZionController.Button button)
        {
            Host.HostApp.SetControllerButtons((uint)button);
            Player.RunFrame();
            Host.HostApp.SetControllerButtons(0);
            Player.RunFrame();
        }

        /// <summary>True when what the ray hits first is the target or within it, or clicks the same handler.</summary>
        static bool Reaches(string step, GameObject target, TextWriter output)
        {
            GameObject hit = FirstHit();
            if (hit != null)
            {
                for (Transform t = hit.transform; t != null; t = t.parent) if (t == target.transform) return true;
                GameObject handler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(target);
                if (handler != null && handler == ExecuteEvents.GetEventHandler<IPointerClickHandler>(hit)) return true;
            }
            if (output != null) output.WriteLine(step + " " + target.transform.Path() + ": the ray hits " + (hit != null ? hit.transform.Path() : "nothing"));
            return false;
        }

        /// <summary>What the current input ray hits first, as the input module finds it.</summary>
        static GameObject FirstHit()
        {
            List<RaycastResult> hits = new List<RaycastResult>();
            lock (UnityEngine.StandIn.Frames.Gate) EventSystem.current.RaycastAll(new PointerEventData(EventSystem.current), hits);
            return hits.Count > 0 ? hits[0].gameObject : null;
        }

        static Vector3 Middle(GameObject go)
        {
            RectTransform rt = go.transform as RectTransform;
            if (rt == null) return go.transform.position;
            Vector3[] corners = new Vector3[4];
            rt.GetWorldCorners(corners);
            return (corners[0] + corners[2]) / 2;
        }
    }
}
