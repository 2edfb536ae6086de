// The Player's MainContent scene, as the editor's scene file holds it: the VR camera rig and the
// InputController, UIRoot on a world canvas with the content asset loader, and LoadEnvironment with
// the environment prefabs it loads from Resources. Art is blank.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class MainContent
    {
        public static void Register()
        {
            UnityEngine.StandIn.Assets.Prefab("Environment", go => { });
            UnityEngine.StandIn.Assets.Prefab("set", go => { });
            UnityEngine.StandIn.Assets.Scene("MainContent", () =>
            {
                Transform head = Ui.InputRig().GetComponent<VRBrowser.InputConfigGeneric>().gazeRayCamera.transform;
                GameObject root = Ui.Go((Transform)null, "UIRoot", 1920, 1080);
                root.SetActive(false);
                Ui.WorldCanvas(root, new Vector3(0, 0, 3));
                root.AddComponent<UIContentAssetLoader>();
                root.AddComponent<UIRoot>();
                root.SetActive(true);
                new GameObject("LoadEnvironment").AddComponent<LoadEnvironment>();
                AdjustAndDebug(head);
            });
        }

        /// <summary>
        /// The view adjustment: AdjustPanel (which the host's adjustViewingAngle reaches on any screen)
        /// turning the rig of head, with its AdjustTrigger prompt; and the DebugCanvas below the content
        /// (off its line of sight, where the user looks down at it) with its width, distance and hover
        /// time sliders, their value changes (and the width and distance sliders' pointer up) wired as
        /// the editor's events.
        /// </summary>
        static void AdjustAndDebug(Transform head)
        {
            GameObject adjust = Ui.Go((Transform)null, "AdjustPanel", 600, 200);
            adjust.SetActive(false);
            Ui.WorldCanvas(adjust, new Vector3(0, 0, 2));
            AdjustPanel panel = adjust.AddComponent<AdjustPanel>();
            panel.cameraHead = head;
            panel.cameraRig = head.parent;
            panel.pitch = 30;
            panel.adjustTrigger = Ui.Image(adjust, "AdjustTrigger", 600, 200).gameObject;
            panel.adjustTrigger.AddComponent<AdjustTrigger>();
            panel.adjustTrigger.SetActive(false);
            adjust.SetActive(true);

            GameObject debug = Ui.Go((Transform)null, "DebugCanvas", 1000, 300);
            debug.SetActive(false);
            Ui.WorldCanvas(debug, new Vector3(0, -1.5f, 2.5f));
            debug.AddComponent<DebugCanvas>();
            Slider width = DebugSlider(debug, "WidthSlider", 960, 3840, 100);
            WidthSlider w = width.gameObject.AddComponent<WidthSlider>();
            w.sliderValue = SliderValue(width);
            width.onValueChanged.AddListener(w.OnValueChange);
            PointerTo.Wire(width.gameObject, w, null, up: "ReRange");
            Slider distance = DebugSlider(debug, "DistanceSlider", 1, 10, 0);
            DistanceSlider d = distance.gameObject.AddComponent<DistanceSlider>();
            d.sliderValue = SliderValue(distance);
            distance.onValueChanged.AddListener(d.OnValueChange);
            PointerTo.Wire(distance.gameObject, d, null, up: "ReRange");
            Slider hoverTime = DebugSlider(debug, "HoverTimeSlider", 0, 10, -100);
            HoverTimeSlider h = hoverTime.gameObject.AddComponent<HoverTimeSlider>();
            h.sliderValue = SliderValue(hoverTime);
            hoverTime.onValueChanged.AddListener(h.OnValueChange);
            debug.SetActive(true);
        }

        static Slider DebugSlider(GameObject canvas, string name, float min, float max, float y)
        {
            Slider slider = Ui.Slider(canvas, name, 600, 40, new Vector3(0, y, 0));
            slider.minValue = min;
            slider.maxValue = max;
            return slider;
        }

        /// <summary>The slider's value label, right of it.</summary>
        static Text SliderValue(Slider slider)
        {
            Text value = Ui.Text(slider.gameObject, "Value", "", 160, 40);
            value.transform.localPosition = new Vector3(400, 0, 0);
            return value;
        }
    }
}
