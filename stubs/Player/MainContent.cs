// The Player's MainContent scene, as the editor's scene file holds it: the VR camera rig and the
// InputController, UIRoot on a world canvas with the content asset loader, and LoadEnvironment with
// the environment prefabs it loads from Resources. Art is blank.
using UnityEngine;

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
                Ui.InputRig();
                GameObject root = Ui.Go((Transform)null, "UIRoot", 1920, 1080);
                root.SetActive(false);
                root.transform.localPosition = new Vector3(0, 0, 3);
                root.transform.localScale = Vector3.one * 0.002f;
                Ui.WorldCanvas(root);
                root.AddComponent<UIContentAssetLoader>();
                root.AddComponent<UIRoot>();
                root.SetActive(true);
                new GameObject("LoadEnvironment").AddComponent<LoadEnvironment>();
            });
        }
    }
}
