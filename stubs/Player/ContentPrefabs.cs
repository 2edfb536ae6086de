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
            });
            Prefab("PageSwitch", go =>
            {
                ((RectTransform)go.transform).sizeDelta = new Vector2(1920, 1080);
                Ui.WorldCanvas(go, new Vector3(0, 0, 3));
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
            });
            Prefab("TopicItem", go =>
            {
                Tile(go);
                TopicItem item = go.AddComponent<TopicItem>();
                item.title = Title(go);
                item.selectFrame = Ui.Frame(go, 380, 240);
                item.detailButton = Ui.Image(go, "DetailButton", 120, 40).gameObject;
                Ui.Group(item.detailButton, 0);
                Ui.Click(go, item, "ToDetail");
            });
            Prefab("PanoramaItem", go =>
            {
                Tile(go);
                PanoramaItem item = go.AddComponent<PanoramaItem>();
                item.mTitle = Title(go);
                item.selectFrame = Ui.Frame(go, 380, 240);
                item.playButton = Ui.Button(go, "PlayButton", item, "ToPlay", 120, 40).gameObject;
                Ui.Group(item.playButton, 0);
                item.detailButton = Ui.Button(go, "DetailButton", item, "ToDetail", 120, 40).gameObject;
                Ui.Group(item.detailButton, 0);
            });
            Prefab("LocalVideoItem", go =>
            {
                Tile(go);
                LocalVideoItem item = go.AddComponent<LocalVideoItem>();
                item.mTitle = Title(go);
                item.selectFrame = Ui.Frame(go, 380, 240);
                item.topTitle = Ui.Image(go, "TopTitle", 80, 30).gameObject;
                item.playButton = Ui.Button(go, "PlayButton", item, "ToPlay", 120, 40).gameObject;
                Ui.Group(item.playButton, 0);
                Ui.Click(go, item, "ToPlay");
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
            });
            Prefab("CategoryContent", go =>
            {
                ((RectTransform)go.transform).sizeDelta = new Vector2(1600, 700);
                go.transform.localPosition = new Vector3(0, -80, 0);
                Ui.Pages(go, 4, 3, 1600);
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
            tabs.transform.localPosition = new Vector3(0, 460, 0);
            tabs.AddComponent<Image>();
            MainTabLayout layout = tabs.AddComponent<MainTabLayout>();
            layout.itemWidth = 200;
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
            }

            GameObject pages = Ui.Go(go, "Pages", 1920, 1080);
            PageTabResponder responder = pages.AddComponent<PageTabResponder>();
            responder.tabLayout = layout;
            GameObject recommend = PageView<VideoRecommendView>(pages, "RecommendPanel", 4, 3);
            GameObject topics = PageView<TopicCollectionView>(pages, "TopicPanel", 6, 4);
            GameObject categories = Ui.Go(pages, "ClassificationPanel", 1920, 1080);
            categories.SetActive(false);
            CategoriesView categoriesView = categories.AddComponent<CategoriesView>();
            GameObject titles = Ui.Go(categories, "CategoryTab", 1400, 80);
            titles.transform.localPosition = new Vector3(0, 360, 0);
            titles.SetActive(false);
            titles.AddComponent<Image>();
            TabLayout titleLayout = titles.AddComponent<TabLayout>();
            titleLayout.itemWidth = 200;
            titleLayout.normalColor = Normal;
            titleLayout.highlightColor = Highlight;
            titleLayout.selectedColor = Highlight;
            categoriesView.tabLayout = titleLayout;
            GameObject local = PageView<LocalView>(pages, "LocalPanel", 4, 3);
            responder.pages = new[] { recommend, topics, categories, local };

            panel.mMainTabPage = responder;
            panel.mCategoryView = categoriesView;
        }

        /// <summary>A page view (inactive until its tab is chosen) over three page panels.</summary>
        static GameObject PageView<T>(GameObject parent, string name, int columns, int rows) where T : Component
        {
            GameObject go = Ui.Go(parent, name, 1600, 800);
            go.SetActive(false);
            go.transform.localPosition = new Vector3(0, -60, 0);
            Ui.Pages(go, columns, rows, 1600);
            go.AddComponent<T>();
            return go;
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
