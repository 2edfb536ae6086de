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
        /// turning the rig of head, with its AdjustTrigger prompt; and the DebugCanvas (off, as a debug
        /// tool) with its width and distance sliders, each slider's value change and pointer up wired as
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

            GameObject debug = Ui.Go((Transform)null, "DebugCanvas", 800, 200);
            debug.SetActive(false);
            Ui.WorldCanvas(debug, new Vector3(0, -1.5f, 2.5f));
            debug.AddComponent<DebugCanvas>();
            Slider width = DebugSlider(debug, "WidthSlider", 960, 3840, 50);
            WidthSlider w = width.gameObject.AddComponent<WidthSlider>();
            w.sliderValue = Ui.Text(width.gameObject, "Value", "", 200, 40);
            width.onValueChanged.AddListener(w.OnValueChange);
            PointerTo.Wire(width.gameObject, w, null, up: "ReRange");
            Slider distance = DebugSlider(debug, "DistanceSlider", 1, 10, -50);
            DistanceSlider d = distance.gameObject.AddComponent<DistanceSlider>();
            d.sliderValue = Ui.Text(distance.gameObject, "Value", "", 200, 40);
            distance.onValueChanged.AddListener(d.OnValueChange);
            PointerTo.Wire(distance.gameObject, d, null, up: "ReRange");
        }

        static Slider DebugSlider(GameObject canvas, string name, float min, float max, float y)
        {
            GameObject go = Ui.Go(canvas, name, 600, 40);
            go.transform.localPosition = new Vector3(0, y, 0);
            Slider slider = go.AddComponent<Slider>();
            slider.minValue = min;
            slider.maxValue = max;
            return slider;
        }
    }
}
