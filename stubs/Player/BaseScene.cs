// The Player's BaseScene, as the editor's scene file holds it: SceneController and what its start
// needs (PlatformInterfaceManager, the DoOnMainThread runner, ImageLoader, UINoticeAssetLoader and
// the NoticeCanvas on a world canvas). Art is blank.
using UnityEngine;

namespace Player
{
    public static class BaseScene
    {
        public static void Register()
        {
            UnityEngine.StandIn.Assets.Scene("BaseScene", () =>
            {
                GameObject root = new GameObject("BaseScene");
                root.SetActive(false);
                root.AddComponent<PlatformInterfaceManager>();
                root.AddComponent<DoOnMainThread>();
                root.AddComponent<ImageLoader>();
                root.AddComponent<UINoticeAssetLoader>();
                root.AddComponent<SceneController>();
                GameObject notice = Ui.Go(root, "NoticeCanvas", 1920, 1080);
                Ui.WorldCanvas(notice, new Vector3(0, 0, 3));
                notice.AddComponent<NoticeCanvas>();
                root.SetActive(true);
            });
        }
    }
}
