// The Player's PicPlayerScene: stands in for the editor's VRPicPlayer scene (the panorama picture
// player that SceneController loads additively) and its thumbnail prefab, built from the project's
// own components with their fields set as the editor would have; art is blank.
using System;
using Fenrelor;
using ImageBrowser;
using Nortavik.Audio;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VRBrowser;

namespace Player
{
    public static class PicPlayerScene
    {
        static GameObject Node(Transform parent, string name) { return NoticePrefabs.Node(parent, name); }

        public static void Register()
        {
            // The strip's item: its Image gets the thumbnail, its click plays the picture.
            GameObject thumb = UnityEngine.StandIn.Assets.Prefab("VRPicPlayer/ThumbnailsItem", go =>
            {
                go.AddComponent<RectTransform>();
                go.AddComponent<Image>();
                ThumbnailsItem item = go.AddComponent<ThumbnailsItem>();
                item.background = NoticePrefabs.Image(go.transform, "background").gameObject;
                item.playbtn = NoticePrefabs.Image(go.transform, "playbtn").gameObject;
                item.title = NoticePrefabs.Text(go.transform, "title").gameObject;
                ClickTo.Wire(go, item, "Play");
            });
            UnityEngine.StandIn.Assets.Scene("VRPicPlayer", () => Build(thumb));
        }

        static void Build(GameObject thumbTemplate)
        {
            GameObject audio = new GameObject("AudioManager");
            audio.AddComponent<AudioManagerBootstrap>();

            // Camera rig and the input controller, as the notes on the input rig describe.
            GameObject rig = new GameObject("ZionVR");
            rig.SetActive(false);
            GameObject head = new GameObject("Head");
            head.transform.SetParent(rig.transform, false);
            head.tag = "MainCamera";
            Camera camera = head.AddComponent<Camera>();
            head.AddComponent<FenrelorTrackedObject>();
            head.AddComponent<ZionCamera>();
            GameObject left = new GameObject("Left");
            left.transform.SetParent(rig.transform, false);
            left.AddComponent<FenrelorTrackedController>();
            left.AddComponent<FenrelorTrackedObject>();
            GameObject right = new GameObject("Right");
            right.transform.SetParent(rig.transform, false);
            right.AddComponent<FenrelorTrackedController>();
            right.AddComponent<FenrelorTrackedObject>();
            GameObject laser = new GameObject("Laser");
            laser.transform.SetParent(right.transform, false);
            laser.AddComponent<LineRenderer>();
            LaserInputPointerGeneric laserPointer = laser.AddComponent<LaserInputPointerGeneric>();
            GameObject model = new GameObject("Model");
            model.transform.SetParent(right.transform, false);
            FenrelorTrackedDeviceManager devices = rig.AddComponent<FenrelorTrackedDeviceManager>();
            devices.head = head;
            devices.left = left;
            devices.right = right;
            GameObject reticle = Node(head.transform, "Reticle");
            GazeInputPointerGeneric gaze = reticle.AddComponent<GazeInputPointerGeneric>();
            gaze.zionVR = rig.transform;
            gaze.center = NoticePrefabs.Image(reticle.transform, "center");
            gaze.progress = NoticePrefabs.Image(reticle.transform, "progress");
            gaze.distanceScale = 0.05f;

            GameObject input = new GameObject("InputController");
            input.SetActive(false);
            input.AddComponent<EventSystem>();
            input.AddComponent<RayInputModule>();
            InputConfigGeneric config = input.AddComponent<InputConfigGeneric>();
            config.gazeInputPointer = gaze;
            config.gazeReticle = reticle;
            config.gazeRayCamera = camera;
            config.laserInputPointer = laserPointer;
            config.controllerModel = model;
            config.laserTrans = laser.transform;
            input.AddComponent<InputController>();

            // The sphere the panorama is shown on.
            GameObject sphere = new GameObject("PanoramaSphere");
            sphere.SetActive(false);
            sphere.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Panorama")) { name = "PanoramaMaterial" };
            sphere.GetComponent<MeshRenderer>().sharedMaterial.SetFloat("_Alpha", 1f);
            sphere.AddComponent<ImageHostBrowser>();

            // The browser panel: thumbnails, buttons (back) and the centre title.
            GameObject browser = Node(null, "ImageBrowser");
            browser.SetActive(false);
            browser.AddComponent<Canvas>().renderMode = RenderMode.WorldSpace;
            browser.AddComponent(Type.GetType("VRBrowser.RayGraphicRaycaster, Caltetra"));
            browser.AddComponent<ImageBrowseCtrl>();
            browser.AddComponent<SphereAlphaControl>().mVideoSphere = sphere;
            GameObject list = Node(browser.transform, "ImageList");
            list.tag = "ImageList";
            ThumbnailsList thumbnails = list.AddComponent<ThumbnailsList>();
            thumbnails.template = thumbTemplate;
            thumbnails.enabled = false;
            GameObject buttons = Node(browser.transform, "Buttons");
            GameObject back = NoticePrefabs.Image(buttons.transform, "BackBtn").gameObject;
            ClickTo.Wire(back, back.AddComponent<BackBtnCtrl>(), "DoBack");
            GameObject title = Node(browser.transform, "Title");
            Text centerTitle = NoticePrefabs.Text(title.transform, "CenterTitleName");

            GameObject managerGo = new GameObject("PicSceneManager");
            managerGo.SetActive(false);
            PicSceneManager manager = managerGo.AddComponent<PicSceneManager>();
            manager.Player = sphere;
            manager.ImgBwCtrl = browser;
            manager.ImageList = list;
            manager.Buttons = buttons;
            manager.Title = title;
            manager.CenterTitleName = centerTitle.gameObject;

            rig.SetActive(true);
            input.SetActive(true);
            sphere.SetActive(true);
            browser.SetActive(true);
            managerGo.SetActive(true);
        }
    }
}
