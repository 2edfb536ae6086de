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
            // The strip's item (100 square, as ThumbnailsList's itemWidth steps them): its Image gets
            // the thumbnail, its click plays the picture; its title shows above it on hover.
            GameObject thumb = UnityEngine.StandIn.Assets.Prefab("VRPicPlayer/ThumbnailsItem", go =>
            {
                go.AddComponent<RectTransform>();
                ThumbnailsItem item = go.AddComponent<ThumbnailsItem>();
                item.background = Ui.Image(go, "background").gameObject;
                item.playbtn = Ui.Image(go, "playbtn", 40, 40).gameObject;
                item.title = Ui.Text(go, "title", "", 100, 40).gameObject;
                item.title.transform.localPosition = new Vector3(0, 75, 0);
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

            // The browser panel, distance (2) ahead as PicSceneManager places it, its middle (where
            // the head looks when it opens) left free: the centre title above, the thumbnails below,
            // the buttons (back) below them.
            GameObject browser = Ui.Go((Transform)null, "ImageBrowser", 1200, 600);
            browser.SetActive(false);
            Ui.WorldCanvas(browser, new Vector3(0, 0, 2));
            browser.AddComponent<ImageBrowseCtrl>();
            browser.AddComponent<SphereAlphaControl>().mVideoSphere = sphere;
            GameObject list = Ui.Go(browser, "ImageList", 1200, 120);
            list.transform.localPosition = new Vector3(0, -100, 0);
            list.tag = "ImageList";
            ThumbnailsList thumbnails = list.AddComponent<ThumbnailsList>();
            thumbnails.template = thumbTemplate;
            thumbnails.enabled = false;
            GameObject buttons = Ui.Go(browser, "Buttons", 1200, 100);
            buttons.transform.localPosition = new Vector3(0, -230, 0);
            GameObject back = Ui.Go(buttons, "BackBtn");
            Ui.Click(back, back.AddComponent<BackBtnCtrl>(), "DoBack");
            GameObject title = Ui.Go(browser, "Title", 600, 60);
            title.transform.localPosition = new Vector3(0, 150, 0);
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
