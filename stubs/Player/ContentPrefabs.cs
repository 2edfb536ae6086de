// The Player's ui_content prefabs of the main page, as the editor's prefab files hold them: the
// ContentCanvas, the MainPanel with its tabs and page views, the tiles (VideoItem, TopicItem,
// PanoramaItem, LocalVideoItem), the category title and content, the Empty page and the PageSwitch
// with ClickPanel's next and previous buttons. Art is blank.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static class ContentPrefabs
    {
        static readonly Color Normal = new Color(1, 1, 1, 0.6f), Highlight = Color.white;

        static void Prefab(string name, System.Action<GameObject> build)
        {
            UnityEngine.StandIn.Assets.Prefab("ui_content/" + name, go => { go.AddComponent<RectTransform>(); build(go); });
        }

        public static void Register()
        {
            Prefab("ContentCanvas", go =>
            {
                ((RectTransform)go.transform).sizeDelta = new Vector2(1920, 1080);
                go.AddComponent<ContentCanvas>();
                Ui.Stretch(go);
            });
            Prefab("PageSwitch", go =>
            {
                ((RectTransform)go.transform).sizeDelta = new Vector2(1920, 1080);
                // A canvas in front of UIRoot's (at 3): the preloaded pages beside the current one lie behind the arrows.
                Ui.WorldCanvas(go, new Vector3(0, 0, 2.9f));
                ClickPanel panel = go.AddComponent<ClickPanel>();
                Ui.Button(go, "Prev", panel, "ToPrev", 80, 300).transform.localPosition = new Vector3(-900, 0, 0);
                Ui.Button(go, "Next", panel, "ToNext", 80, 300).transform.localPosition = new Vector3(900, 0, 0);
            });
            Prefab("MainPanel", MainPanel);
            Prefab("VideoItem", go =>
            {
                Tile(go);
                VideoItem item = go.AddComponent<VideoItem>();
                item.mTitle = Title(go);
                item.selectFrame = Ui.Frame(go, 380, 240);
                Ui.Click(go, item, "ToDetail");
                Hover(go, item);
            });
            Prefab("TopicItem", go =>
            {
                Tile(go);
                TopicItem item = go.AddComponent<TopicItem>();
                item.title = Title(go);
                item.selectFrame = Ui.Frame(go, 380, 240);
                item.detailButton = ButtonAt(Ui.Image(go, "DetailButton", 180, 90).gameObject, 0);
                Ui.Click(go, item, "ToDetail");
                Hover(go, item);
                PointerTo.Wire(item.detailButton, item, "ToDetail", "DetailButtonEnter", "DetailButtonExit");
            });
            Prefab("PanoramaItem", go =>
            {
                Tile(go);
                PanoramaItem item = go.AddComponent<PanoramaItem>();
                item.mTitle = Title(go);
                item.selectFrame = Ui.Frame(go, 380, 240);
                item.playButton = ButtonAt(Ui.Button(go, "PlayButton", item, "ToPlay", 180, 90).gameObject, -95);
                item.detailButton = ButtonAt(Ui.Button(go, "DetailButton", item, "ToDetail", 180, 90).gameObject, 95);
                Hover(go, item);
                PointerTo.Wire(item.playButton, item, null, "PlayButtonEnter", "PlayButtonExit");
                PointerTo.Wire(item.detailButton, item, null, "DetailButtonEnter", "DetailButtonExit");
            });
            Prefab("LocalVideoItem", go =>
            {
                Tile(go);
                LocalVideoItem item = go.AddComponent<LocalVideoItem>();
                item.mTitle = Title(go);
                item.selectFrame = Ui.Frame(go, 380, 240);
                item.topTitle = Ui.Image(go, "TopTitle", 80, 30).gameObject;
                item.playButton = ButtonAt(Ui.Button(go, "PlayButton", item, "ToPlay", 180, 90).gameObject, 0);
                Ui.Click(go, item, "ToPlay");
                Hover(go, item);
                PointerTo.Wire(item.playButton, item, null, "PlayButtonEnter", "PlayButtonExit");
            });
            Prefab("ClassicalTitle", go =>
            {
                go.AddComponent<Image>();
                go.AddComponent<GazeResponder>();
                Ui.Text(go, "Title", "", 200, 60);
                TabClassiTitleItem item = go.AddComponent<TabClassiTitleItem>();
                item.normalColor = Normal;
                item.highlightColor = Highlight;
                Ui.Click(go, item, "OnClick");
                PointerTo.Wire(go, item, null, "OnPointerEnter", "OnPointerExit");
            });
            Prefab("CategoryContent", go =>
            {
                ((RectTransform)go.transform).sizeDelta = new Vector2(1600, 700);
                go.transform.localPosition = new Vector3(0, -80, 0);
                Ui.Pages(go, 4, 3, 1600);
                Ui.Stretch(go);
            });
            Prefab("Empty", go =>
            {
                ((RectTransform)go.transform).sizeDelta = new Vector2(1600, 700);
                go.AddComponent<Text>();
                go.AddComponent<UIItem>();
            });
        }

        /// <summary>The main page: tab bar, and one page view a tab under PageTabResponder.</summary>
        static void MainPanel(GameObject go)
        {
            ((RectTransform)go.transform).sizeDelta = new Vector2(1920, 1080);
            Ui.Group(go);
            MainPagePanel panel = go.AddComponent<MainPagePanel>();

            GameObject tabs = Ui.Go(go, "MainTab", 900, 100);
            tabs.AddComponent<Image>();
            MainTabLayout layout = tabs.AddComponent<MainTabLayout>();
            Bar(layout, 510, 950, 900, 100);
            layout.normalColor = Normal;
            layout.highlightColor = Highlight;
            layout.selectedColor = Highlight;
            foreach (string name in new[] { "Recommend", "Topics", "Categories", "Local" })
            {
                GameObject tab = Ui.Go(tabs, name, 200, 100);
                tab.AddComponent<Image>();
                tab.AddComponent<GazeResponder>();
                Ui.Image(tab, "Icon", 80, 80);
                MainTabItem item = tab.AddComponent<MainTabItem>();
                item.title = Ui.Text(tab, "Title", name, 200, 40);
                item.title.gameObject.SetActive(false);
                Ui.Click(tab, item, "OnClick");
                PointerTo.Wire(tab, item, null, "OnPointerEnter", "OnPointerExit");
            }
            // Nothing lays the main tabs out at run time: the prefab holds the places the bar's own layout gave them.
            layout.Relayout();

            GameObject pages = Ui.Go(go, "Pages", 1920, 1080);
            PageTabResponder responder = pages.AddComponent<PageTabResponder>();
            responder.tabLayout = layout;
            GameObject recommend = PageView<VideoRecommendView>(pages, "RecommendPanel", 4, 3);
            GameObject topics = PageView<TopicCollectionView>(pages, "TopicPanel", 6, 4);
            GameObject categories = Ui.Go(pages, "ClassificationPanel", 1920, 1080);
            categories.SetActive(false);
            CategoriesView categoriesView = categories.AddComponent<CategoriesView>();
            GameObject titles = Ui.Go(categories, "CategoryTab", 1400, 80);
            titles.SetActive(false);
            titles.AddComponent<Image>();
            TabLayout titleLayout = titles.AddComponent<TabLayout>();
            Bar(titleLayout, 260, 860, 1400, 80);
            titleLayout.normalColor = Normal;
            titleLayout.highlightColor = Highlight;
            titleLayout.selectedColor = Highlight;
            categoriesView.tabLayout = titleLayout;
            GameObject local = PageView<LocalView>(pages, "LocalPanel", 4, 3);
            responder.pages = new[] { recommend, topics, categories, local };

            panel.mMainTabPage = responder;
            panel.mCategoryView = categoriesView;
            Ui.Stretch(categories);
            Ui.Stretch(pages);
            Ui.Stretch(go);
        }

        /// <summary>
        /// A tab bar's place in its parent's rect (bottom left x, y; the UIItem fields its Relayout reads) and
        /// the width of each tab, which TabLayout spreads across the bar.
        /// </summary>
        static void Bar(TabLayout layout, float x, float y, float width, float height)
        {
            layout.position = new Vector3(x, y, 0);
            layout.width = width;
            layout.height = height;
            layout.itemWidth = 200;
        }

        /// <summary>A page view (inactive until its tab is chosen) over three page panels.</summary>
        static GameObject PageView<T>(GameObject parent, string name, int columns, int rows) where T : Component
        {
            GameObject go = Ui.Go(parent, name, 1600, 800);
            go.SetActive(false);
            go.transform.localPosition = new Vector3(0, -60, 0);
            Ui.Pages(go, columns, rows, 1600);
            Ui.Stretch(go);
            go.AddComponent<T>();
            return go;
        }

        /// <summary>A tile's hover (its PointerEnter and PointerExit), wired as the editor's EventTrigger.</summary>
        static void Hover(GameObject tile, Component item)
        {
            PointerTo.Wire(tile, item, null, "PointerEnter", "PointerExit");
        }

        /// <summary>
        /// A tile's button below its title at x, hidden until the tile is hovered; large enough to stay under
        /// the gaze while the tile and the button lift toward the viewer.
        /// </summary>
        static GameObject ButtonAt(GameObject button, float x)
        {
            button.transform.localPosition = new Vector3(x, -65, 0);
            Ui.Group(button, 0);
            return button;
        }

        static void Tile(GameObject go)
        {
            ((RectTransform)go.transform).sizeDelta = new Vector2(380, 240);
            go.AddComponent<Image>();
            go.AddComponent<GridItem>();
        }

        /// <summary>A tile's title: hidden until its page is shown (PageItem.OnShow).</summary>
        static Text Title(GameObject tile)
        {
            Text t = Ui.Text(tile, "Title", "", 360, 40);
            t.gameObject.SetActive(false);
            return t;
        }
    }
}
