// The Player's NoticePrefabs: the ui_notice prefabs that NoticeCanvas loads through UINoticeAssetLoader
// (DialogPanel, ToastPanel, LoadingPanel), built from the project's own components with their
// fields set as the editor would have; art is blank.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class NoticePrefabs
    {
        public static void Register()
        {
            UnityEngine.StandIn.Assets.Prefab("ui_notice/DialogPanel", go =>
            {
                go.AddComponent<RectTransform>();
                go.AddComponent<Image>();
                go.AddComponent<CanvasGroup>();
                DialogPanel panel = go.AddComponent<DialogPanel>();
                panel.titleText = Ui.Text(go, "Title");
                panel.titleText.transform.localPosition = new Vector3(0, 120, 0);
                panel.messageText = Ui.Text(go, "Content");
                GameObject neg = Ui.Go(go, "NegativeButton", 200, 80);
                neg.transform.localPosition = new Vector3(-160, -120, 0);
                panel.negativeText = Ui.Text(neg, "Text", "取消", 200, 80);
                Ui.Click(neg, panel, "OnNegativeClick");
                GameObject pos = Ui.Go(go, "PositiveButton", 200, 80);
                pos.transform.localPosition = new Vector3(160, -120, 0);
                panel.positiveText = Ui.Text(pos, "Text", "确定", 200, 80);
                Ui.Click(pos, panel, "OnPositiveClick");
            });
            UnityEngine.StandIn.Assets.Prefab("ui_notice/ToastPanel", go =>
            {
                go.AddComponent<RectTransform>();
                go.AddComponent<Image>();
                Ui.Group(go, 0);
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
