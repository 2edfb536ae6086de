// The Player's PicPlayerScene: stands in for the editor's VRPicPlayer scene (the panorama picture
// player that SceneController loads additively) and its thumbnail prefab, built from the project's
// own components with their fields set as the editor would have; art is blank.
using ImageBrowser;
using Nortavik.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class PicPlayerScene
    {
        public static void Register()
        {
            // The strip's item: its Image gets the thumbnail, its click plays the picture.
            GameObject thumb = UnityEngine.StandIn.Assets.Prefab("VRPicPlayer/ThumbnailsItem", go =>
            {
                go.AddComponent<RectTransform>();
                ThumbnailsItem item = go.AddComponent<ThumbnailsItem>();
                item.background = Ui.Image(go, "background").gameObject;
                item.playbtn = Ui.Image(go, "playbtn").gameObject;
                item.title = Ui.Text(go, "title").gameObject;
                Ui.Click(go, item, "Play");
            });
            UnityEngine.StandIn.Assets.Scene("VRPicPlayer", () => Build(thumb));
        }

        static void Build(GameObject thumbTemplate)
        {
            new GameObject("AudioManager").AddComponent<AudioManagerBootstrap>();
            Ui.InputRig();

            // The sphere the panorama is shown on.
            GameObject sphere = new GameObject("PanoramaSphere");
            sphere.SetActive(false);
            Material material = new Material(Shader.Find("Panorama")) { name = "PanoramaMaterial" };
            material.SetFloat("_Alpha", 1f);
            sphere.AddComponent<MeshRenderer>().sharedMaterial = material;
            sphere.AddComponent<ImageHostBrowser>();

            // The browser panel: the thumbnails, the buttons (back) and the centre title.
            GameObject browser = Ui.Go((Transform)null, "ImageBrowser", 1200, 600);
            browser.SetActive(false);
            Ui.WorldCanvas(browser);
            browser.AddComponent<ImageBrowseCtrl>();
            browser.AddComponent<SphereAlphaControl>().mVideoSphere = sphere;
            GameObject list = Ui.Go(browser, "ImageList", 1200, 120);
            list.tag = "ImageList";
            ThumbnailsList thumbnails = list.AddComponent<ThumbnailsList>();
            thumbnails.template = thumbTemplate;
            thumbnails.enabled = false;
            GameObject buttons = Ui.Go(browser, "Buttons", 1200, 100);
            GameObject back = Ui.Go(buttons, "BackBtn");
            Ui.Click(back, back.AddComponent<BackBtnCtrl>(), "DoBack");
            GameObject title = Ui.Go(browser, "Title", 600, 60);
            Text centerTitle = Ui.Text(title, "CenterTitleName");

            GameObject managerGo = new GameObject("PicSceneManager");
            managerGo.SetActive(false);
            PicSceneManager manager = managerGo.AddComponent<PicSceneManager>();
            manager.Player = sphere;
            manager.ImgBwCtrl = browser;
            manager.ImageList = list;
            manager.Buttons = buttons;
            manager.Title = title;
            manager.CenterTitleName = centerTitle.gameObject;

            sphere.SetActive(true);
            browser.SetActive(true);
            managerGo.SetActive(true);
        }
    }
}
