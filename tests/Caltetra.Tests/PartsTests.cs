using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fenrelor;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Caltetra.Tests
{
    /// <summary>The parts the screens rest on (issue 11, items 2-8).</summary>
    public class PartsTests
    {
        public PartsTests()
        {
            Frames.ClearScene();
            SystemInfo.systemMemorySize = 3072;
            SystemInfo.processorCount = 8;
        }

        static float Yaw(Transform t) { float y = t.eulerAngles.y; return y > 180 ? y - 360 : y; }

        // 2. Images: a tile's ImageLoader.Load(url).Into(image) asks the host, which writes the file; its
        // OnFileFound decodes it (one a frame) into a Sprite on that Image, which fades in.
        [Fact]
        public void TileImagesComeFromTheHostsFileAndFadeIn()
        {
            App.Boot();
            Image[] tiles = null;
            Assert.True(App.RunUntil(() => (tiles = Object.FindObjectsOfType<VideoItem>().Select(v => v.GetComponent<Image>()).ToArray()).Length > 1));
            Assert.True(HostApp.Calls("getImage") >= tiles.Length);
            Assert.True(App.RunUntil(() => tiles.Any(t => t.sprite != null)));
            Image first = tiles.Single(t => t.sprite != null);
            Assert.Equal(1, first.sprite.texture.width);   // the host's 1x1 PNG
            Assert.True(first.canvasRenderer.GetAlpha() < 0.1f);
            App.Run(60);
            Assert.Equal(1f, first.canvasRenderer.GetAlpha());
            Assert.All(tiles, t => Assert.NotNull(t.sprite));
        }

        // 3. View adjustment (the AdjustPanel of the main scene): looking up shows the prompt where the head looks,
        // which hides after 3 s; the host's adjustViewingAngle and holding Menu 2 s re-centre the view on the head.
        [Fact]
        public void LookingUpShowsThePromptAndTheHostOrMenuReCentresTheView()
        {
            App.Boot();
            Assert.True(App.RunUntil(() => AdjustPanel.Instance != null && App.Find("UIRoot") != null));
            GameObject prompt = AdjustPanel.Instance.adjustTrigger;
            Transform head = AdjustPanel.Instance.cameraHead;
            App.Run(2);
            Assert.False(prompt.activeSelf);
            App.Look(-40, 50);
            Assert.True(App.RunUntil(() => prompt.activeSelf, 10));
            Assert.True(Vector3.Dot(head.forward, AdjustPanel.Instance.transform.position.normalized) > 0.999f);
            App.Look(-40, -60);   // still up, gaze off the prompt (gazing at it clicks it)
            App.Run(160);
            Assert.True(prompt.activeSelf);
            App.Run(30);
            Assert.False(prompt.activeSelf);

            Assert.Equal(-60, Yaw(head), 1);
            HostApp.AdjustViewingAngle();
            Assert.True(App.RunUntil(() => Mathf.Abs(Yaw(head)) < 1, 30));

            HostApp.AttachController();
            App.Run(2);
            App.Look(0, 0);   // the rig turned by 60
            App.Run(2);
            Assert.Equal(60, Yaw(head), 1);
            HostApp.SetControllerButtons((uint)ZionController.Button.Menu);
            App.Run(100);
            Assert.Equal(60, Yaw(head), 1);
            Assert.True(App.RunUntil(() => Mathf.Abs(Yaw(head)) < 1, 30));
        }

        // 4. LoadEnvironment: the environment and skybox by the device level, then the host's orientation and the music.
        [Fact]
        public void TheEnvironmentFollowsTheDeviceLevelThenTheHostsOrientationAndTheMusic()
        {
            int music = 0;
            EventManager.Handler onMusic = args => music++;
            EventManager.Listen(EventType.StartMusic, onMusic);
            try
            {
                foreach ((int memory, int orientation, string environment, string sky, float ambient, ScreenOrientation screen) in new[] {
                    (2048, 2, "Environment(Clone)", "sky_low", 1f, ScreenOrientation.LandscapeRight),
                    (3072, 0, "set(Clone)", "sky_high", 0f, ScreenOrientation.LandscapeLeft) })
                {
                    SystemInfo.systemMemorySize = memory;
                    Screen.orientation = ScreenOrientation.Portrait;
                    RenderSettings.skybox = null;
                    music = 0;
                    App.Boot();
                    HostApp.Orientation = orientation;
                    Assert.True(App.RunUntil(() => Screen.orientation != ScreenOrientation.Portrait));
                    Assert.Equal(screen, Screen.orientation);
                    App.Run(2);
                    Transform env = Object.FindObjectOfType<LoadEnvironment>().transform;
                    Assert.Equal(new[] { environment }, env.Cast<Transform>().Select(t => t.name));
                    Assert.Contains(sky, RenderSettings.skybox.name);
                    Assert.Equal(ambient, RenderSettings.ambientIntensity);
                    Assert.Equal(1, music);
                    Assert.Equal(1, HostApp.Calls("onSceneCreate"));
                }
            }
            finally { EventManager.Remove(EventType.StartMusic, onMusic); }
        }

        // 8. The DebugCanvas below the content: gazing at the middle of its width slider sets UIManager's width,
        // lays the UI out again at that width (the content stretches with the UI root) and saves the config file,
        // which the next start lays the page out with.
        [Fact]
        public void TheDebugWidthSliderByGazeSetsTheUIWidthAndSavesIt()
        {
            App.BootMainPage();
            string config = Path.Combine(Application.persistentDataPath, "config.txt");
            RectTransform root = (RectTransform)UIRoot.Instance.transform;
            float width = root.sizeDelta.x;
            System.Func<float> firstTileX = () => App.FindText("Coral Reef Dive").transform.parent.position.x;   // left of the middle
            float x = firstTileX();
            try
            {
                App.Click("DebugCanvas/WidthSlider");   // its middle: 960 + (3840 - 960) / 2
                Assert.Equal(2400, UIManager.Instance.UIWidth);
                Assert.Equal(2400, root.sizeDelta.x);
                Assert.True(App.Shows("2400"));
                Assert.Contains("\"width\":2400", File.ReadAllText(config));
                Assert.InRange(firstTileX() / x, 1.2f, 1.35f);

                UIManager.Instance.UIWidth = width;
                Frames.ClearScene();
                Player.Player.Start(0, 0, 0);   // a new start, with the saved config
                Assert.True(App.RunUntil(() => App.Shows("Coral Reef Dive")), App.Log());
                Assert.Equal(2400, ((RectTransform)UIRoot.Instance.transform).sizeDelta.x);
                Assert.InRange(firstTileX() / x, 1.2f, 1.35f);
            }
            finally
            {
                UIManager.Instance.UIWidth = width;   // the next boot takes it as the config
            }
        }

        // The hover time slider beside it starts at 1.3 and keeps the value the user gazes at (its middle: 5).
        [Fact]
        public void TheDebugHoverTimeSliderKeepsItsStartAndTheChosenValue()
        {
            App.BootMainPage();
            Text value = App.Find("DebugCanvas/HoverTimeSlider/Value").GetComponent<Text>();
            Assert.Equal("1.3", value.text);
            App.Click("DebugCanvas/HoverTimeSlider");
            Assert.Equal("5", value.text);
        }

        /// <summary>A UI object under parent, built inactive so the fields are set before Awake, as the editor would.</summary>
        static GameObject Ui(string name, Transform parent, Vector2 size, Vector3 localPosition, params System.Type[] components)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            RectTransform rt = go.AddComponent<RectTransform>();
            if (parent != null) rt.SetParent(parent, false);
            rt.sizeDelta = size;
            rt.localPosition = localPosition;
            foreach (System.Type t in components) go.AddComponent(t);
            return go;
        }

        // 5. Text cut to a width and to lines (stand-in glyphs: CJK as wide as the font size, others half).
        [Fact]
        public void TextIsCutToItsWidthWithAnEllipsisAndToItsLines()
        {
            Text text = Ui("Title", null, new Vector2(100, 40), Vector3.zero, typeof(Text)).GetComponent<Text>();
            text.fontSize = text.font.fontSize;   // 16: CJK 16, others 8, "..." 24

            Assert.Equal("中文ab", TextUtils.GetOneLine(text, "中文ab"));
            // 16+16+8*6 = 80 with the ellipsis 104 > 100, so "f" goes too: 72 + 24 = 96.
            Assert.Equal("中文abcde...", TextUtils.GetOneLine(text, "中文abcdefgh中文"));
            Assert.Equal("中文abcde...", TextUtils.GetOneLine(text, "  中文abcdefgh中文"));   // cut from the trimmed text it measured

            Assert.Equal("abcdefghijkl\nmnopqrstuvwx\nyz", TextUtils.GetIntroduceBrief(text, "abcdefghijklmnopqrstuvwxyz", 3));
            Assert.Equal("abcdefghijkl\nmnopqrstu...", TextUtils.GetIntroduceBrief(text, "abcdefghijklmnopqrstuvwxyz", 2));
            // The line limit reached at a line break: the last line is kept whole.
            Assert.Equal("第一行\n第二行...", TextUtils.GetIntroduceBrief(text, "第一行\n第二行\n第三行", 2));
            Assert.Equal("...", TextUtils.GetIntroduceBrief(text, "\n第二行", 1));
            Assert.Equal("第一行\n第二行...", TextWidth.GetIntroduceBrief(text, "第一行\n第二行\n第三行", 2));
            Assert.Equal("...", TextWidth.GetIntroduceBrief(text, "\n第二行", 1));
            Assert.Equal("abcdefghijkl\nmnopqrstu...", TextWidth.GetIntroduceBrief(text, "abcdefghijklmnopqrstuvwxyz", 2));
        }

        // 6. Curved UI: a video detail bends when it opens (VideoDetailPanel sets Bending on its root): its texts move
        // onto the cylinder around the root's centre, and the canvas rebuild bends their meshes (BendText.ModifyMesh).
        [Fact]
        public void AVideoDetailsTextsMoveOntoTheRootCylinder()
        {
            App.Boot(0, 5, 101);
            Assert.True(App.RunUntil(() => App.Shows("Coral Reef Dive")));
            App.Run(2);
            BendUIEffect root = App.Find("VideoDetail(Clone)").GetComponent<BendUIEffect>();
            Vector3 centre = root.CenterPoint;
            float Radius(Vector3 world) { Vector3 p = root.transform.InverseTransformPoint(world) - centre; return Mathf.Sqrt(p.x * p.x + p.z * p.z); }
            foreach (string text in new[] { "Title", "Duration" })
            {
                Text t = App.Find("VideoDetail(Clone)/" + text).GetComponent<Text>();
                Assert.Equal(centre.magnitude, Radius(t.transform.position), 1);
                Assert.NotEmpty(t.canvasRenderer.StandInVertices);
                Assert.All(t.canvasRenderer.StandInVertices, v => Assert.Equal(centre.magnitude, Radius(t.transform.TransformPoint(v.position)), 1));
            }
        }

        // 7. Layout: a GridPanel page places its items in their cells, as a page view fills it (SetParent, Relayout).
        [Fact]
        public void GridPanelPlacesItemsInTheirCells()
        {
            GameObject page = Ui("Page", null, new Vector2(960, 600), Vector3.zero, typeof(GridPanel));
            GridPanel grid = page.GetComponent<GridPanel>();
            grid.rowCount = 2;
            grid.columnCount = 3;
            grid.rowDevider = grid.columnDevider = 20;
            grid.padding = new Padding { left = 10, right = 10, top = 10, bottom = 10 };
            page.SetActive(true);
            // Cells 300 x 280: the wide item takes two, the plain UIItem keeps its place but takes one.
            GameObject wide = Ui("Wide", null, Vector2.zero, Vector3.zero, typeof(GridItem));
            wide.GetComponent<GridItem>().expandColumn = 2;
            GameObject[] items = { wide, Ui("B", null, Vector2.zero, Vector3.zero, typeof(GridItem)),
                Ui("C", null, Vector2.zero, Vector3.zero, typeof(GridItem)), Ui("Plain", null, Vector2.zero, Vector3.zero, typeof(UIItem)),
                Ui("E", null, Vector2.zero, Vector3.zero, typeof(GridItem)) };
            foreach (GameObject item in items)
            {
                item.SetActive(true);
                item.transform.SetParent(page.transform);
                item.transform.localPosition = Vector3.zero;
            }
            grid.Relayout();

            // Left, bottom, width, height from the page's bottom-left corner.
            string Cell(GameObject go)
            {
                RectTransform rt = go.GetComponent<RectTransform>();
                Rect r = rt.rect;
                return $"{rt.localPosition.x + r.x + 480:0} {rt.localPosition.y + r.y + 300:0} {r.width:0} {r.height:0}";
            }
            Assert.Equal("10 310 620 280", Cell(items[0]));
            Assert.Equal("650 310 300 280", Cell(items[1]));
            Assert.Equal("10 10 300 280", Cell(items[2]));
            Assert.Equal("650 10 300 280", Cell(items[4]));
        }

        // 7. A span past the grid's last column or row takes only the cells inside it: the next items fill the rest.
        [Fact]
        public void AGridItemSpanningPastTheLastColumnOrRowTakesOnlyItsCellsInside()
        {
            GameObject page = Ui("Page", null, new Vector2(600, 600), Vector3.zero, typeof(GridPanel));
            page.SetActive(true);   // 2 x 2 cells of 300 x 300
            GameObject wide = Ui("Wide", null, Vector2.zero, Vector3.zero, typeof(GridItem));
            wide.GetComponent<GridItem>().expandColumn = 2;
            GameObject tall = Ui("Tall", null, Vector2.zero, Vector3.zero, typeof(GridItem));
            tall.GetComponent<GridItem>().expandRow = 2;
            GameObject[] items = { Ui("A", null, Vector2.zero, Vector3.zero, typeof(GridItem)), wide, tall, Ui("D", null, Vector2.zero, Vector3.zero, typeof(GridItem)) };
            foreach (GameObject item in items)
            {
                item.SetActive(true);
                item.transform.SetParent(page.transform);
                item.transform.localPosition = Vector3.zero;
            }
            page.GetComponent<GridPanel>().Relayout();

            RectTransform d = items[3].GetComponent<RectTransform>();
            Assert.Equal("300 0", $"{d.localPosition.x + d.rect.x + 300:0} {d.localPosition.y + d.rect.y + 300:0}");   // the last cell, bottom right
        }
    }
}
