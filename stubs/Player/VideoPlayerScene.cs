// The Player's VideoPlayerScene: the VRVideoPlayer scene (camera rig and input, VRVideoPlayerPanel with its
// control bar, pop-up panels, cinema screen and sphere), the ui_playcontent prefabs quality_item and
// video_preview_item and the Resources prefab movie_env, built from the project's own components with their
// fields set as the editor would have; art is blank.
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using VRBrowser;

namespace Player
{
    /// <summary>Stands in for the editor's EventTrigger entries: a pointer enter, exit, up or click on this
    /// object calls target's public method of that name, with arg when the method takes one.</summary>
    public class PointerTo : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler, IPointerClickHandler
    {
        public Component target;
        public string enter, exit, up, click;
        public Object arg;

        public void OnPointerEnter(PointerEventData e) { Call(enter); }
        public void OnPointerExit(PointerEventData e) { Call(exit); }
        public void OnPointerUp(PointerEventData e) { Call(up); }
        public void OnPointerClick(PointerEventData e) { Call(click); }

        void Call(string method)
        {
            if (string.IsNullOrEmpty(method)) return;
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
            m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { arg });
        }

        /// <summary>Wires go's pointer events to target's methods (null: none).</summary>
        public static PointerTo Wire(GameObject go, Component target, string click, string enter = null, string exit = null, string up = null, Object arg = null)
        {
            PointerTo p = go.AddComponent<PointerTo>();
            p.target = target;
            p.click = click;
            p.enter = enter;
            p.exit = exit;
            p.up = up;
            p.arg = arg;
            return p;
        }
    }

    public static class VideoPlayerScene
    {
        /// <summary>Adds a component of a project class that is internal to its assembly.</summary>
        static Component Add(GameObject go, string type) { return go.AddComponent(typeof(VRVideoPlayerPanel).Assembly.GetType(type)); }

        static void Set(Component c, string field, object value) { c.GetType().GetField(field).SetValue(c, value); }

        static string Const(string name) { return (string)typeof(VRVideoPlayerPanel).Assembly.GetType("VideoPlayerUtils").GetField(name).GetValue(null); }

        /// <summary>A labelled button: an Image with a "Text" child (and a "background" Image for list items);
        /// only the button's Image takes raycasts, which the code turns off for the current item.</summary>
        static Image Item(GameObject parent, string name, string label, bool background)
        {
            Image img = Ui.Image(parent, name, 200, 64);
            if (background) Ui.Image(img.gameObject, "background", 200, 64).raycastTarget = false;
            Ui.Text(img.gameObject, "Text", label, 200, 64).raycastTarget = false;
            return img;
        }

        static void Scene()
        {
            // The panel's root first in the scene, so unloading the scene ends it while the input and
            // AdjustPanel it calls on the way are still there; it is filled in below.
            GameObject root = Ui.Go((Transform)null, "VRVideoPlayerPanel", 1600, 900);
            root.SetActive(false);

            // The rig as the notes describe; the panel finds it as "[ZionVR]".
            Transform head = Ui.InputRig().GetComponent<InputConfigGeneric>().gazeRayCamera.transform;
            Transform rig = head.parent;
            rig.name = "[ZionVR]";

            GameObject adjust = new GameObject("AdjustPanel");
            adjust.SetActive(false);
            adjust.transform.position = new Vector3(0, 0, 2);
            AdjustPanel adjustPanel = adjust.AddComponent<AdjustPanel>();
            adjustPanel.cameraHead = head;
            adjustPanel.cameraRig = rig;
            adjustPanel.pitch = 30;
            adjustPanel.adjustTrigger = new GameObject("AdjustTrigger");
            adjustPanel.adjustTrigger.transform.SetParent(adjust.transform, false);
            adjustPanel.adjustTrigger.AddComponent<AdjustTrigger>();
            adjustPanel.adjustTrigger.SetActive(false);
            adjust.SetActive(true);

            GameObject loader = new GameObject("UIPlayContentAssetLoader");
            loader.AddComponent<UIPlayContentAssetLoader>();

            // The screens: the flat cinema (with its environment, a child of the same parent) and the sphere.
            GameObject cinema = new GameObject("Cinema");
            cinema.SetActive(false);
            GameObject cinemaView = new GameObject("CinemaView");
            cinemaView.transform.SetParent(cinema.transform, false);
            cinemaView.transform.localPosition = new Vector3(0, 0, 10);
            cinemaView.transform.localScale = new Vector3(16, 1, 9);
            cinemaView.AddComponent<MeshRenderer>();
            GameObject env = new GameObject("CinemaEnviroment");
            env.transform.SetParent(cinema.transform, false);
            GameObject sphere = new GameObject("SphereView");
            sphere.transform.SetParent(cinema.transform, false);
            sphere.AddComponent<MeshRenderer>();
            sphere.SetActive(false);
            cinema.SetActive(true);

            // The panel: a world-space canvas in front of the viewer, 0.002 a unit: 2 units away, its
            // middle 0.5 below the eyes (content 0.1 above to 1.2 below, about 3° up to 31° down).
            Ui.WorldCanvas(root, new Vector3(0, -0.5f, 2));
            root.AddComponent<Image>();
            BendUIEffect bend = root.AddComponent<BendUIEffect>();
            bend.isRoot = true;
            bend.bendConfig = new BendConfigAsset();
            VRVideoPlayerPanel panel = root.AddComponent<VRVideoPlayerPanel>();
            panel.mSphereView = sphere;
            panel.mCinemaView = cinemaView;
            panel.mCinemaEnviroment = env;

            // Control bar: its area holds the hide timer; it keeps gaze input on while shown.
            GameObject bar = Ui.Go(root, "PanelController", 1600, 120);
            bar.AddComponent<CanvasGroup>();
            bar.AddComponent<PlayerGazeInputActive>();
            PointerTo.Wire(bar, panel, null, "OnPointerEnterForPanelArea", "OnPointerExitForPanelArea");
            PanelController controller = bar.AddComponent<PanelController>();
            // Trigger, back and cinema locker under the content, past the 30° head-down that shows the
            // bar (35°), so looking at them keeps it.
            controller.mPanelTrigger = Ui.Image(bar, "PanelTrigger").gameObject;
            controller.mPanelTrigger.transform.localPosition = new Vector3(-100, -450, 0);
            controller.mBackButton = Ui.Image(bar, "BackButton").gameObject;
            controller.mBackButton.transform.localPosition = new Vector3(100, -450, 0);
            controller.mPanelLocker = Ui.Image(bar, "PanelLocker").gameObject;
            controller.mPanelLocker.transform.localPosition = new Vector3(-300, -450, 0);
            controller.mPanelLocker.SetActive(false);
            PointerTo.Wire(controller.mPanelTrigger, controller, "OnPointerClickForPanelTriggerBtn", "OnPointerEnterForPanelTriggerBtn", "OnPointerExitForPanelTriggerBtn");
            PointerTo.Wire(controller.mBackButton, controller, "OnPointerClickForBackBtn", "OnPointerEnterForBackBtn", "OnPointerExitForBackBtn");
            PointerTo.Wire(controller.mPanelLocker, controller, "OnPointerClickForPanelLocker", "OnPointerEnterForPanelLocker", "OnPointerExitForPanelLocker");
            foreach (string s in new[] { "mPanelTriggerShowSprite", "mPanelTriggerHideSprite", "mPanelLockInitSprite", "mPanelLockedSprite", "mPanelUnlockedSprite" })
                typeof(PanelController).GetField(s).SetValue(controller, Resources.Load<Sprite>(s));

            // Content, top down: title, progress slider and time, then the row of buttons.
            GameObject contentGo = Ui.Go(bar, "PanelContent", 1600, 700);
            contentGo.AddComponent<CanvasGroup>();
            PanelContent content = contentGo.AddComponent<PanelContent>();
            VRPlayerVideoLike like = contentGo.AddComponent<VRPlayerVideoLike>();
            controller.mPanelContent = contentGo;
            content.mVideoName = Ui.Text(contentGo, "VideoName", "", 800);
            content.mVideoName.transform.localPosition = new Vector3(0, 290, 0);
            content.mProgressTime = Ui.Text(contentGo, "ProgressTime", "", 300);
            content.mProgressTime.transform.localPosition = new Vector3(-450, 150, 0);
            Slider progress = Ui.Slider(contentGo, "ProgressSlider", 1200, 20, new Vector3(0, 200, 0));
            content.mSliderProgress = progress;
            GameObject tips = Ui.Text(progress.gameObject, "ProgressTips", "", 200, 40).gameObject;
            tips.transform.localPosition = new Vector3(0, 40, 0);
            Set(Add(progress.gameObject, "ProgressSlider"), "mProgressTipsText", tips);
            tips.SetActive(false);
            PointerTo.Wire(progress.gameObject, content, null, up: "OnPointerUpForProgressSlider");
            Image play = Ui.Image(contentGo, "PlayButton");
            play.transform.localPosition = new Vector3(-600, 0, 0);
            content.mPlayButton = play;
            PointerTo.Wire(play.gameObject, content, "OnPointerClickForPlayBtn", "OnPointerEnterForPlayBtn", "OnPointerExitForPlayBtn");
            content.mMoreVideo = Ui.Image(contentGo, "MoreVideo").gameObject;
            content.mMoreVideo.transform.localPosition = new Vector3(-400, 0, 0);
            content.mMoreVideo.SetActive(false);
            PointerTo.Wire(content.mMoreVideo, content, "OnPointerClickForMoreVideo", exit: "OnPointerExitForMoreVideo");
            content.mVolumeButton = Ui.Image(contentGo, "VolumeButton").gameObject;
            content.mVolumeButton.transform.localPosition = new Vector3(250, 0, 0);
            PointerTo.Wire(content.mVolumeButton, content, "OnPointerClickForVolumeBtn", exit: "OnPointerExitForVolumeBtn");
            // The quality button, or for a local video the play type button, one step right of the
            // volume; the like button one more step right (or in the quality button's place).
            content.mCurrentQualityBtn = Item(contentGo, "CurrentQualityBtn", "", false).gameObject;
            content.mCurrentQualityBtn.transform.localPosition = new Vector3(450, 0, 0);
            PointerTo.Wire(content.mCurrentQualityBtn, content, "OnPointerClickForCurQualityBtn", exit: "OnPointerExitForCurQualityBtn");
            like.mLikeImage = Ui.Image(contentGo, "LikeButton");
            like.mIconVideoLike = Resources.Load<Sprite>("IconLike");
            like.mIconVideoLikeHover = Resources.Load<Sprite>("IconLikeHover");
            content.mLikeButton = like.mLikeImage.gameObject;
            content.mLikeButton.transform.localPosition = new Vector3(650, 0, 0);
            PointerTo.Wire(content.mLikeButton, like, "ThumbsUpCountClick");
            content.mCurLocalPlayTypeBtn = Item(contentGo, "CurPlayTypeBtn", "", false).gameObject;
            content.mCurLocalPlayTypeBtn.transform.localPosition = new Vector3(450, 0, 0);
            content.mCurLocalPlayTypeBtn.SetActive(false);
            PointerTo.Wire(content.mCurLocalPlayTypeBtn, content, "OnPointerClickForCurPlayTypeBtn", exit: "OnPointerExitForCurPlayTypeBtn");
            foreach (string s in new[] { "mPauseSprite", "mPlaySprite", "mVolumeMuteSprite", "mVolumeSprite", "mMoreVideoSelectedSprite", "mMoreVideoSprite" })
                typeof(PanelContent).GetField(s).SetValue(content, Resources.Load<Sprite>(s));

            // Pop-up panels of the content, above their buttons (the quality list grows up from its place).
            GameObject quality = Ui.Go(contentGo, "PanelQualityList", 200, 100);
            quality.transform.localPosition = new Vector3(450, 60, 0);
            PanelQualityList qualityList = quality.AddComponent<PanelQualityList>();
            PointerTo.Wire(quality, qualityList, null, "OnPointerEnterForQualityList", "OnPointerExitForQualityList");
            quality.SetActive(false);

            GameObject types = Ui.Go(contentGo, "PanelVideoTypeSwitch", 200, 260);
            types.transform.localPosition = new Vector3(450, 172, 0);
            PanelVideoTypeSwitch typeSwitch = types.AddComponent<PanelVideoTypeSwitch>();
            PointerTo.Wire(types, typeSwitch, null, "OnPointerEnterForTypeListPanel", "OnPointerExitForTypeListPanel");
            string[] names = { Const("VIDEO_VR_TYPE_NORMAL_NAME"), Const("VIDEO_VR_TYPE_360_NAME"),
                Const("VIDEO_VR_TYPE_3D_LEFT_RIGHT_NAME"), Const("VIDEO_VR_TYPE_3D_TOP_BOTTOM_NAME") };
            for (int i = 0; i < names.Length; i++)
            {
                GameObject item = Item(types, "TypeItem" + i, names[i], true).gameObject;
                item.transform.localPosition = new Vector3(0, 96 - i * 64, 0);
                PointerTo.Wire(item, typeSwitch, "OnPointerClickForVideoTypeItem", "OnPointerEnterForVideoTypeItem", "OnPointerExitForVideoTypeItem", arg: item);
            }
            types.SetActive(false);

            Slider volume = Ui.Slider(contentGo, "PanelVolumeSlider", 300, 40, new Vector3(200, 90, 0));
            PanelVolumeSlider volumeSlider = volume.gameObject.AddComponent<PanelVolumeSlider>();
            PointerTo.Wire(volume.gameObject, volumeSlider, null, "OnPointerEnterForVolumeSlider", "OnPointerExitForVolumeSlider", "OnPointerUpForVolumeSlider");
            volume.gameObject.SetActive(false);

            // The related videos' row above the content; PanelRelatedRecommend places its tiles.
            Image related = Ui.Image(contentGo, "PanelRelatedRecommend", 1400, 240);
            related.transform.localPosition = new Vector3(0, 500, 0);
            related.gameObject.AddComponent<BendImage>();
            PanelRelatedRecommend relatedPanel = related.gameObject.AddComponent<PanelRelatedRecommend>();
            PointerTo.Wire(related.gameObject, relatedPanel, null, "OnPointerEnterForRelatedRecommendPanel", "OnPointerExitForRelatedRecommendPanel");
            related.gameObject.SetActive(false);

            content.mPanelQualityList = panel.mPanelQualityList = quality;
            content.mPanelTypeList = panel.mPanelPlayTypeList = types;
            content.mPanelVolumeSlider = panel.mPanelVolumeSlider = volume.gameObject;
            content.mPanelRelatedRecommend = panel.mPanelRelatedRecommend = related.gameObject;
            panel.mPanelController = bar;
            panel.mPanelContent = contentGo;
            // The bar and its content start hidden: OnPrepared shows them (building their fades) and hides them later.
            contentGo.SetActive(false);
            bar.SetActive(false);
            root.SetActive(true);
        }

        public static void Register()
        {
            UnityEngine.StandIn.Assets.Scene("VRVideoPlayer", Scene);
            UnityEngine.StandIn.Assets.Prefab("ui_playcontent/quality_item", go =>
            {
                go.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 64);
                go.AddComponent<Image>();
                Ui.Image(go, "background", 200, 64).raycastTarget = false;
                Text text = Ui.Text(go, "Text", "", 200, 64);
                text.raycastTarget = false;
                PointerTo.Wire(go, Add(go, "QualitySelect"), "OnPointerClickForQualityItem", "OnPointerEnterForQualityItem", "OnPointerExitForQualityItem", arg: text);
            });
            UnityEngine.StandIn.Assets.Prefab("ui_playcontent/video_preview_item", go =>
            {
                go.AddComponent<RectTransform>().sizeDelta = new Vector2(310, 200);
                go.AddComponent<Image>();
                Component item = Add(go, "RelatedRecommendVideoItem");
                PointerTo.Wire(go, item, null, "PointerEnter", "PointerExit");
                Set(item, "selectFrame", Ui.Frame(go, 310, 200));
                Set(item, "mTitle", Ui.Text(go, "Title", "", 310, 40));
                GameObject playBtn = Ui.Image(go, "PlayButton").gameObject;
                PointerTo.Wire(playBtn, item, "OnPointerClickForPlayBtn");
                playBtn.SetActive(false);
                Set(item, "playButton", playBtn);
            });
            UnityEngine.StandIn.Assets.Prefab(Const("CINEMA_ENVIROMENT_PREFAB"), go => go.AddComponent<MeshRenderer>());
        }
    }
}
