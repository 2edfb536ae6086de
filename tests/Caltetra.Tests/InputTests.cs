/*
 * These tests steer the VR rig by setting GvrViewer's head pose and HostApp's controller and key
 * state, then step frames. The existing timing comments treat 60 frames as one second and the gaze
 * dwell as 1.3 s. Clicks are observed as the "videoClick" ids the app reports to the host, and
 * VideoOf turns a tile into the id its click should report. Other tests read ZionController and
 * FenrelorTrackedController button state frame by frame, as well as which pointer, reticle and
 * controller model InputController has active.
 */
using System.Collections.Generic;
using System.Linq;
using Fenrelor;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using VRBrowser;
using Xunit;

namespace Caltetra.Tests
{
    /// <summary>Gaze, laser and controller input on the Player's MainContent scene (its VR camera rig and InputController).</summary>
    public class InputTests
    {
        /// <summary>
        /// The host key code these tests send for the Menu button.
        /// </summary>
        const int Menu = 7;

        /// <summary>Boots the main page and gives back the first video tile once it shows.</summary>
        static GameObject BootToTile()
        {
            App.Boot();
            Assert.True(App.RunUntil(() => Object.FindObjectsOfType<VideoItem>().Any()));
            // One more second of frames passes before a tile is picked.
            App.Run(60);
            return Object.FindObjectsOfType<VideoItem>().First().gameObject;
        }

        /// <summary>Turns the head (the headset's pose) towards the point.</summary>
        static void LookAt(Vector3 point)
        {
            // The head stays at the origin and only turns, with a rotation aimed from the main
            // camera's position at the point.
            GvrViewer.Instance.HeadPose = new Pose3D(Vector3.zero, Quaternion.LookRotation(point - GameObject.FindWithTag("MainCamera").transform.position));
        }

        /// <summary>
        /// Asks the EventSystem whether pointer id -1 is over a UI object.
        /// </summary>
        static bool Over() { return EventSystem.current.IsPointerOverGameObject(-1); }

        /// <summary>
        /// Compares two rotations by where they send the forward and up vectors, each within 1e-3.
        /// This way q and -q count as equal, and float noise is tolerated.
        /// </summary>
        static bool Same(Quaternion a, Quaternion b) { return (a * Vector3.forward - b * Vector3.forward).magnitude < 1e-3f && (a * Vector3.up - b * Vector3.up).magnitude < 1e-3f; }

        /// <summary>The id of the video the tile shows (its click reports that id to the host).</summary>
        static int VideoOf(GameObject tile) { return HostApp.Content.videos.First(v => v.name == tile.GetComponent<VideoItem>().mTitle.text).id; }

        [Fact]
        public void LookingAtAButtonForTheDwellTimeClicksIt_LookingAwayBeforeClicksNothing()
        {
            GameObject tile = BootToTile();
            LookAt(tile.transform.position);
            App.Run(60);                       // 1 s of the 1.3 s dwell
            LookAt(new Vector3(0, 0, -5));     // away (behind), at nothing
            App.Run(60);
            Assert.Empty(App.Ids("videoClick"));

            LookAt(tile.transform.position);
            // 70 frames, about 1.17 s, is still short of the 1.3 s dwell.
            App.Run(70);
            Assert.Empty(App.Ids("videoClick"));
            // The click must come within 20 more frames, by 90 frames or 1.5 s in all.
            Assert.True(App.RunUntil(() => App.Ids("videoClick").Length > 0, 20));   // at 1.3 s
            App.Run(60);
            // A further second of gazing still gives only the one click.
            Assert.Equal(new[] { VideoOf(tile) }, App.Ids("videoClick"));
        }

        [Fact]
        public void AGazedButtonThatTurnsClickableAgainWaitsTheWholeDwell()
        {
            GameObject tile = BootToTile();
            // The tile's click handlers are cast to Behaviour so that they can be switched off and
            // on.
            Behaviour[] handlers = tile.GetComponents<IPointerClickHandler>().Cast<Behaviour>().ToArray();
            LookAt(tile.transform.position);
            App.Run(30);
            foreach (Behaviour h in handlers) h.enabled = false;   // for a moment nothing takes the click
            App.Run(2);
            foreach (Behaviour h in handlers) h.enabled = true;
            // Counted from re-enabling, these 60 frames are short of the dwell. A dwell that
            // carried over the 30 frames before would already have clicked.
            App.Run(60);                       // 1 s of the 1.3 s dwell
            Assert.Empty(App.Ids("videoClick"));
            // The click comes within 90 frames of re-enabling, past the 78 frames of 1.3 s.
            Assert.True(App.RunUntil(() => App.Ids("videoClick").Length > 0, 30));
        }

        [Fact]
        public void WithAControllerAttachedPointingAtAButtonAndPressingEnterClicksIt()
        {
            GameObject tile = BootToTile();
            InputConfigGeneric config = (InputConfigGeneric)InputController.Instance.GetInputConfig();
            HostApp.AttachController();
            App.Run(2);
            // Attaching a controller switches the input module to the laser pointer, hides the
            // gaze reticle and shows the controller model.
            Assert.IsType<LaserInputPointerGeneric>(InputController.Instance.GetInputModule().CurrentInputPointer);
            Assert.False(config.gazeReticle.activeSelf);
            Assert.True(config.controllerModel.activeSelf);

            Vector3 hand = new Vector3(0.2f, -0.3f, 0.1f);
            // The controller sits off to the side and is aimed from its own position at the tile.
            HostApp.SetControllerPose(hand, Quaternion.LookRotation(tile.transform.position - hand));
            App.Run(2);
            HostApp.SetControllerButtons((uint)ZionController.Button.Enter);
            App.Run(1);
            Assert.Empty(App.Ids("videoClick"));   // the click comes on release
            HostApp.SetControllerButtons(0);
            App.Run(1);
            Assert.Equal(new[] { VideoOf(tile) }, App.Ids("videoClick"));
        }

        [Fact]
        public void AKeyFromTheHostShowsInTheControllersAndReachesTheAddedHandlers()
        {
            BootToTile();
            List<string> seen = new List<string>();
            ZionController.AddButtonDownHandler(id => seen.Add("down " + id));
            ZionController.AddButtonUpHandler(id => seen.Add("up " + id));
            ZionController.AddTrackedButtonDownHandler(ZionController.Index.Right, (i, id) => seen.Add("tracked down " + i + " " + id));
            ZionController.AddTrackedButtonUpHandler(ZionController.Index.Right, (i, id) => seen.Add("tracked up " + i + " " + id));

            HostApp.PressKey(Menu);
            App.Run(1);
            // A press shows as GetButtonDown only on its first frame. On the next frame it reads
            // as held.
            Assert.True(ZionController.GetButtonDown(ZionController.Button.Menu));
            App.Run(1);
            Assert.False(ZionController.GetButtonDown(ZionController.Button.Menu));
            Assert.True(ZionController.GetButton(ZionController.Button.Menu));
            HostApp.ReleaseKey(Menu);
            App.Run(1);
            Assert.True(ZionController.GetButtonUp(ZionController.Button.Menu));
            // The plain button handlers each fire once for the key press.
            Assert.Equal(new[] { "down Menu", "up Menu" }, seen);

            seen.Clear();
            // With a controller attached, its buttons reach the tracked controller at the Right
            // index and its tracked handlers.
            HostApp.AttachController();
            App.Run(2);
            HostApp.SetControllerButtons((uint)ZionController.Button.Menu);
            App.Run(1);
            Assert.True(FenrelorTrackedController.GetButtonDown(ZionController.Index.Right, ZionController.Button.Menu));
            HostApp.SetControllerButtons(0);
            App.Run(1);
            Assert.True(FenrelorTrackedController.GetButtonUp(ZionController.Index.Right, ZionController.Button.Menu));
            Assert.Equal(new[] { "tracked down Right Menu", "tracked up Right Menu" }, seen);
        }

        [Fact]
        public void TheHostsTouchpadAndTriggerAxesReachTheControllers()
        {
            BootToTile();
            HostApp.Input("onAxis", 10, 0.25f, -0.5f);   // the touchpad
            HostApp.Input("onAxis", 11, 0.75f, 0f);      // the trigger
            App.Run(1);
            // The axis values must arrive exactly as the host sent them.
            Assert.Equal(new Vector2(0.25f, -0.5f), ZionController.GetAxis(ZionController.Button.Touchpad));
            Assert.Equal(new Vector2(0.75f, 0f), ZionController.GetAxis(ZionController.Button.TriggerAxis));
        }

        [Fact]
        public void RequireInputActiveCountsItsCallersAndTurnsTheModuleAndPointerOnAndOff()
        {
            GameObject tile = BootToTile();
            InputController input = InputController.Instance;
            GameObject reticle = ((InputConfigGeneric)input.GetInputConfig()).gazeReticle;
            LookAt(tile.transform.position);
            App.Run(2);
            Assert.True(Over());
            Assert.True(reticle.activeSelf);

            GameObject a = new GameObject("a"), b = new GameObject("b");
            // a asks twice, but a single false later removes it, so a caller counts once however
            // many times it asks.
            input.RequireInputActive(a, true);
            input.RequireInputActive(a, true);
            input.RequireInputActive(b, true);
            // Dropping UIRoot's own request leaves a and b as the only callers.
            input.RequireInputActive(App.Find("UIRoot"), false);   // UIRoot asked on enable
            input.RequireInputActive(a, false);                    // a counts once
            App.Run(2);
            // b still asks, so the pointer and the reticle stay on.
            Assert.True(Over());
            Assert.True(reticle.activeSelf);

            input.RequireInputActive(b, false);
            App.Run(2);
            // With no caller left, the pointer no longer reports being over the tile and the
            // reticle is hidden.
            Assert.False(Over());
            Assert.False(reticle.activeSelf);

            // A single new caller is enough to turn input back on.
            input.RequireInputActive(a, true);
            App.Run(2);
            Assert.True(Over());
            Assert.True(reticle.activeSelf);
        }

        [Fact]
        public void TheTrackedObjectsFollowNewPoses()
        {
            BootToTile();
            Transform head = GameObject.FindWithTag("MainCamera").transform;
            Transform right = FenrelorTrackedController.right.transform;
            Quaternion turn = Quaternion.Euler(10, 30, 0);
            GvrViewer.Instance.HeadPose = new Pose3D(new Vector3(0, 0.1f, 0), turn);
            HostApp.AttachController();
            HostApp.SetControllerPose(new Vector3(0.2f, -0.3f, 0.1f), Quaternion.Euler(0, -20, 0));
            App.Run(2);
            // The head pose is applied to the main camera's local position and rotation.
            Assert.Equal(new Vector3(0, 0.1f, 0), head.localPosition);
            Assert.True(Same(turn, head.localRotation));
            // The controller pose is applied to the right tracked controller's local transform.
            Assert.Equal(new Vector3(0.2f, -0.3f, 0.1f), right.localPosition);
            Assert.True(Same(Quaternion.Euler(0, -20, 0), right.localRotation));
        }
    }
}
