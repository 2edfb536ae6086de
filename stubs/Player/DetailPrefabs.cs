// The Player's DetailPrefabs: the ui_content prefabs of the detail panels (VideoDetail, VideoDetailMovie,
// TopicDetail, TopicHeader, PanoramaDetail, PanoramaHeader, PanoramaDetailItem) and the PanelSwitch
// with its Animator events, built from the project's own components with their fields set as the
// editor would have; art is blank.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class DetailPrefabs
    {
        static BendConfigAsset bendConfig;

        static Text Text(GameObject parent, string name, float w = 400, float h = 60, int size = 28)
        {
            Text t = Ui.Text(parent, name, "", w, h);
            t.fontSize = size;
            return t;
        }

        /// <summary>Places a part on its panel (the layout the editor gives it), off the centre the gaze rests on.</summary>
        static T At<T>(T c, float x, float y) where T : Component
        {
            c.transform.localPosition = new Vector3(x, y, 0);
            return c;
        }

        /// <summary>
        /// A panel under ContentCanvas: its root (rect, CanvasGroup, a Graphic, the bend root), then its parts, then the
        /// root stretched with the UI root (last, as the parts are placed in its design rect).
        /// </summary>
        static void Panel(string name, System.Action<GameObject> build)
        {
            UnityEngine.StandIn.Assets.Prefab("ui_content/" + name, go =>
            {
                go.AddComponent<RectTransform>().sizeDelta = new Vector2(1800, 1000);
                go.AddComponent<CanvasGroup>();
                go.AddComponent<Image>().raycastTarget = false;   // a backdrop: the gaze passes to the page arrows over it
                BendUIEffect bend = go.AddComponent<BendUIEffect>();
                bend.isRoot = true;
                bend.bendConfig = bendConfig;
                build(go);
                Ui.Stretch(go);
            });
        }

        /// <summary>The bend components the editor's bend tool gives a bending panel's images and texts (BendImage, BendText).</summary>
        static void BendChildren(GameObject go) { go.GetComponent<BendUIEffect>().AddBendComponentToChildren(); }

        /// <summary>The like count and button (VideoLikeView on go, its image clicks ThumbsUpCountClick).</summary>
        static GameObject Like(GameObject go)
        {
            VideoLikeView like = go.AddComponent<VideoLikeView>();
            like.iconVideoLike = Resources.Load<Sprite>("IconLike");
            like.iconVideoLikeHover = Resources.Load<Sprite>("IconLikeHover");
            like.likeCountImage = At(Ui.Image(go, "LikeButton"), 200, -300);
            like.likeCountText = Text(like.likeCountImage.gameObject, "LikeCount", 200, 40);
            like.likeCountText.raycastTarget = false;   // the button's image alone takes the gaze, and ThumbsUpCountClick turns it off
            Ui.Click(like.likeCountImage.gameObject, like, "ThumbsUpCountClick");
            return like.likeCountImage.gameObject;
        }

        /// <summary>A panel's back button (top left), its click wired to the panel's Back.</summary>
        static GameObject Back(GameObject go, Component panel)
        {
            GameObject back = At(Ui.Image(go, "BackButton"), -850, 450).gameObject;
            Ui.Click(back, panel, "Back");
            return back;
        }

        /// <summary>A detail panel's paged content (hidden until shown; 3 rows of 4 columns) and its back button.</summary>
        static GameObject PagedContent(GameObject go, UIPanel panel, out GameObject back)
        {
            GameObject content = Ui.Go(go, "Content", 1600, 900);
            content.SetActive(false);
            Ui.Pages(content, 4, 3, 1800);
            Ui.Stretch(content);
            back = Back(go, panel);
            return content;
        }

        /// <summary>A tile of a grid page (GridItem) spanning rows x columns.</summary>
        static GridItem Tile(GameObject go, int rows = 1, int columns = 1)
        {
            go.AddComponent<RectTransform>().sizeDelta = new Vector2(380, 280);
            GridItem item = go.AddComponent<GridItem>();
            item.expandRow = rows;
            item.expandColumn = columns;
            return item;
        }

        static void VideoDetailFields(GameObject go, out Text title, out Text introduce, out Text duration, out Text playCount,
            out Image preview, out GameObject play, out GameObject back, out GameObject moreBtn, out GameObject morePanel,
            out GameObject likeBtn, out Text rating, out Image rateYellow, out Image[] rate, Component panel)
        {
            preview = At(Ui.Image(go, "Preview"), -500, 150);
            title = At(Text(go, "Title", 800, 60, 40), 300, 400);
            introduce = At(Text(go, "Introduce", 800, 160), 300, 100);
            duration = At(Text(go, "Duration", 200, 40), 300, 330);
            playCount = At(Text(go, "PlayCount", 200, 40), 550, 330);
            rating = At(Text(go, "Rating", 100, 40), 100, 260);
            rate = new Image[5];
            for (int i = 0; i < 5; i++) rate[i] = At(Ui.Image(go, "IconRate" + i), 200 + i * 60, 260);
            rateYellow = At(Ui.Image(go, "IconRateYellow"), 200, 260);
            play = At(Ui.Image(go, "PlayButton"), -500, -300).gameObject;
            Ui.Click(play, panel, "ToPlay");
            back = Back(go, panel);
            moreBtn = At(Ui.Image(go, "MoreWordsButton"), 700, -150).gameObject;
            Ui.Click(moreBtn, panel, "MoreWordsButtonClick");
            morePanel = Ui.Image(go, "MoreWordsPanel").gameObject;
            Text(morePanel, "Text", 800, 400);
            morePanel.SetActive(false);
            likeBtn = Like(go);
        }

        public static void Register()
        {
            bendConfig = new BendConfigAsset();

            Panel("VideoDetail", go =>
            {
                VideoDetailPanel p = go.AddComponent<VideoDetailPanel>();
                VideoDetailFields(go, out p.mTitle, out p.mIntroduce, out p.mDuration, out p.mPlayCount, out p.mPreview,
                    out p.mPlayButton, out p.mBackButton, out p.moreWordsDetailBtn, out p.moreWordsDetailPanel, out p.IconLikeBtn,
                    out p.Rating, out p.IconRateYellow, out p.IconRate, p);
                p.RateYellow = p.IconRateYellow.gameObject;
                p.hoverImage = Resources.Load<Sprite>("Star_highlighted");
                p.noHoverImage = Resources.Load<Sprite>("Star_noHighlight");
                p.Director = At(Text(go, "Director", 800, 40), 300, -50);
                p.Actor = At(Text(go, "Actor", 800, 40), 300, -100);
                p.IntroduceUp = At(Text(go, "IntroduceUp", 800, 120), 300, 100);
                p.ActorUp = At(Text(go, "ActorUp", 800, 40), 300, -50);
                BendChildren(go);
            });
            Panel("VideoDetailMovie", go =>
            {
                VideoDetailMovie p = go.AddComponent<VideoDetailMovie>();
                VideoDetailFields(go, out p.mTitle, out p.mIntroduce, out p.mDuration, out p.mPlayCount, out p.mPreview,
                    out p.mPlayButton, out p.mBackButton, out p.moreWordsDetailBtn, out p.moreWordsDetailPanel, out p.IconLikeBtn,
                    out p.Rating, out p.IconRateYellow, out p.IconRate, p);
                p.RateYellow = p.IconRateYellow.gameObject;
                p.hoverImage = Resources.Load<Sprite>("Star_highlighted");
                p.noHoverImage = Resources.Load<Sprite>("Star_noHighlight");
                BendChildren(go);
            });

            Panel("TopicDetail", go =>
            {
                TopicDetailPanel p = go.AddComponent<TopicDetailPanel>();
                p.mContent = PagedContent(go, p, out p.mBackButton).AddComponent<TopicDetailView>();
            });
            UnityEngine.StandIn.Assets.Prefab("ui_content/TopicHeader", go =>
            {
                Tile(go, 1, 3);
                TopicHeader h = go.AddComponent<TopicHeader>();
                h.mPreview = At(Ui.Image(go, "Preview"), -400, 0);
                h.mTitle = At(Text(go, "Title", 600, 60, 40), 200, 100);
                h.mVideoNum = At(Text(go, "VideoNum", 200, 40), 200, 40);
                h.mIntroduce = At(Text(go, "Introduce", 600, 160), 200, -60);
            });

            Panel("PanoramaDetail", go =>
            {
                PanoramaDetailPanel p = go.AddComponent<PanoramaDetailPanel>();
                p.mContent = PagedContent(go, p, out p.mBackButton).AddComponent<PanoramaDetailContentView>();
            });
            UnityEngine.StandIn.Assets.Prefab("ui_content/PanoramaHeader", go =>
            {
                Tile(go, 1, 3);
                PanoramaDetailHeader h = go.AddComponent<PanoramaDetailHeader>();
                h.mPreview = At(Ui.Image(go, "Preview"), -400, 0);
                h.mTitle = At(Text(go, "Title", 600, 60, 40), 200, 100);
                h.mViewNum = At(Text(go, "ViewNum", 300, 40), 200, 40);
                h.mIntroduce = At(Text(go, "Introduce", 600, 160), 200, -60);
                h.IconLikeBtn = At(Like(go).transform, 500, 40).gameObject;
                h.mLikeNum = go.GetComponent<VideoLikeView>().likeCountText;
            });
            UnityEngine.StandIn.Assets.Prefab("ui_content/PanoramaDetailItem", go =>
            {
                Tile(go);
                go.AddComponent<Image>();
                PanoramaDetailItem item = go.AddComponent<PanoramaDetailItem>();
                item.mTitle = Text(go, "Title", 360, 40);
                item.mTitle.gameObject.SetActive(false);   // shown with its page (PageItem.OnShow)
                item.selectFrame = Ui.Frame(go, 100, 100);
                item.playButton = At(Ui.Image(go, "PlayButton", 180, 90), 0, -65).gameObject;   // stays under the gaze as it lifts
                Ui.Group(item.playButton, 0);
                Ui.Click(item.playButton, item, "ToPlay");
                PointerTo.Wire(go, item, null, "PointerEnter", "PointerExit");
                PointerTo.Wire(item.playButton, item, null, "PlayButtonEnter", "PlayButtonExit");
            });

            // The switch animation (art): its controller's events end each switch.
            UnityEngine.StandIn.Assets.Prefab("ui_content/PanelSwitch", go =>
            {
                Animator animator = go.AddComponent<Animator>();
                animator.StandInEvent("PanelIn", 0f, "OnPanelInStart");
                animator.StandInEvent("PanelIn", 0.5f, "OnPanelInEnd");
                animator.StandInEvent("PanelOut", 0f, "OnPanelOutStart");
                animator.StandInEvent("PanelOut", 0.5f, "OnPanelOutEnd");
                PanelSwitchCtrl ctrl = go.AddComponent<PanelSwitchCtrl>();
                ctrl.nodeFront = new GameObject("NodeFront").transform;
                ctrl.nodeFront.SetParent(go.transform, false);
                ctrl.nodeBack = new GameObject("NodeBack").transform;
                ctrl.nodeBack.SetParent(go.transform, false);
            });
        }
    }
}
