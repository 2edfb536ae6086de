// The Player's NoticePrefabs: the ui_notice prefabs that NoticeCanvas loads through UINoticeAssetLoader
// (DialogPanel, ToastPanel, LoadingPanel), built from the project's own components with their
// fields set as the editor would have; art is blank.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>Kept for the builders that wire buttons through it: the same as Ui.Click.</summary>
    public static class ClickTo
    {
        public static Button Wire(GameObject go, Component target, string method) { return Ui.Click(go, target, method); }
    }

    public static class NoticePrefabs
    {
        /// <summary>Shapes other builders call (the same as Ui's): a UI child, a Text, an Image.</summary>
        internal static GameObject Node(Transform parent, string name) { return Ui.Go(parent, name); }

        internal static Text Text(Transform parent, string name, string text = "") { return Ui.Text(parent.gameObject, name, text); }

        internal static Image Image(Transform parent, string name) { return Node(parent, name).AddComponent<Image>(); }

        public static void Register()
        {
            UnityEngine.StandIn.Assets.Prefab("ui_notice/DialogPanel", go =>
            {
                go.AddComponent<RectTransform>();
                go.AddComponent<Image>();
                go.AddComponent<CanvasGroup>();
                DialogPanel panel = go.AddComponent<DialogPanel>();
                panel.titleText = Ui.Text(go, "Title");
                panel.messageText = Ui.Text(go, "Content");
                GameObject neg = Ui.Go(go, "NegativeButton", 200, 80);
                panel.negativeText = Ui.Text(neg, "Text", "取消", 200, 80);
                Ui.Click(neg, panel, "OnNegativeClick");
                GameObject pos = Ui.Go(go, "PositiveButton", 200, 80);
                panel.positiveText = Ui.Text(pos, "Text", "确定", 200, 80);
                Ui.Click(pos, panel, "OnPositiveClick");
            });
            UnityEngine.StandIn.Assets.Prefab("ui_notice/ToastPanel", go =>
            {
                go.AddComponent<RectTransform>();
                go.AddComponent<Image>();
                go.AddComponent<CanvasGroup>().alpha = 0;
                go.AddComponent<ToastPanel>().content = Ui.Text(go, "Content");
            });
            UnityEngine.StandIn.Assets.Prefab("ui_notice/LoadingPanel", go =>
            {
                go.AddComponent<RectTransform>();
                go.AddComponent<Image>();
                LoadingPanel panel = go.AddComponent<LoadingPanel>();
                panel.LoadingImage = Ui.Image(go, "LoadingImage").transform;
                panel.Percent = Ui.Text(go, "Percent");
                panel.Percent.gameObject.SetActive(false);
            });
        }
    }
}
