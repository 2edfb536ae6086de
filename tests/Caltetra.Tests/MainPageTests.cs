/*
 * Drives the main page through the host from boot and checks what each tab shows, which beacons it
 * reports and which host calls it makes. Each test boots either the plain main page or an entrance
 * given by three numbers, then switches tabs by clicking, waits with RunUntil for texts to appear,
 * and reads beacon ids and host call counts. Later steps in a test depend on earlier ones, because
 * beacon lists accumulate from boot. The network and empty-content tests change the host's state
 * after boot, so the page has to react to them while it is loading.
 */
using System.Linq;
using Host;
using Xunit;

namespace Caltetra.Tests
{
    /// <summary>Issue 7: the main page's tabs, tab switching and paging, from the start through the host.</summary>
    public class MainPageTests
    {
        /// <summary>
        /// Tabs are found by the path "MainTab/" plus the tab's name, so renaming a tab object
        /// breaks every test that uses this.
        /// </summary>
        static void Tab(string name) { App.Click("MainTab/" + name); }

        [Fact]
        public void RecommendTabShowsVideoTilesAndReportsExposureAndClick()
        {
            // With no RunUntil before the asserts, the recommend page must already be laid out and
            // its exposures reported once the boot has returned.
            App.BootMainPage();
            Assert.DoesNotContain("Wonders of the Earth", App.Texts());
            // The exact ids and their order are pinned, so adding, dropping or reordering a
            // recommend tile fails here.
            Assert.Equal(new[] { 101, 201, 104, 105, 202, 110, 203 }, App.Ids("videoExposure"));
            App.Click(App.FindText("Northern Lights"));
            Assert.Equal(new[] { 105 }, App.Ids("videoClick"));
        }

        [Fact]
        public void TopicsTabShowsTopicTilesAndSwitchingTabsPausesAndResumesPages()
        {
            App.BootMainPage();

            Tab("Topics");
            // Both topic titles must show before the exposure check, so that both topic exposures
            // have been reported.
            Assert.True(App.RunUntil(() => App.Shows("Wonders of the Earth") && App.Shows("Game Day")));
            Assert.DoesNotContain("Coral Reef Dive", App.Texts());
            Assert.Equal(new[] { 1, 2 }, App.Ids("videoTopicExposure"));

            Tab("Recommend");
            Assert.True(App.RunUntil(() => App.Shows("Coral Reef Dive")));
            Assert.DoesNotContain("Game Day", App.Texts());
            // Two recommend requests, one at boot and one on returning, show that coming back to
            // the tab asks the host again rather than keeping the first answer.
            Assert.Equal(2, HostApp.Calls("getVRRecommentVideoData"));

            Tab("Topics");
            Assert.True(App.RunUntil(() => App.Shows("Game Day")));
            App.Click(App.FindText("Game Day"));
            Assert.Equal(new[] { 2 }, App.Ids("videoTopicClick"));
        }

        [Fact]
        public void CategoriesTabShowsTitlesVideoPagesAndScenerySpots()
        {
            App.BootMainPage();

            Tab("Categories");
            Assert.True(App.RunUntil(() => App.Shows("Nature and Travel") && App.Shows("Sports") && App.Shows("Scenic Spots") && App.Shows("Desert Sunrise")));
            // The seven recommend exposures from boot come first, so Skip(7) leaves only the
            // category ones, which must be 101 through 112 in order (Range(101, 12)).
            Assert.Equal(Enumerable.Range(101, 12), App.Ids("videoExposure").Skip(7));

            App.Click(App.FindText("Scenic Spots"));
            Assert.True(App.RunUntil(() => App.Shows("Lakeside Pagoda") && App.Shows("Old Town Square") && App.Shows("Cliff Lighthouse")));
            Assert.DoesNotContain("Desert Sunrise", App.Texts());
            // Only one scenery-category exposure is allowed, even though the spots tab is entered
            // by a click after the categories tab was opened.
            Assert.Single(HostApp.BeaconsOf("sceneryCategoryExposure"));
            Assert.Equal(new[] { 301, 302, 303 }, App.Ids("sceneryExposure"));

            App.Click(App.FindText("Nature and Travel"));
            Assert.True(App.RunUntil(() => App.Shows("Desert Sunrise")));
            Assert.DoesNotContain("Lakeside Pagoda", App.Texts());
            App.Click(App.FindText("Desert Sunrise"));
            Assert.Equal(new[] { 102 }, App.Ids("videoClick"));
            // Clicking a video inside a category reports two beacons, one for the video and one
            // for its category.
            Assert.Equal(new[] { 1 }, App.Ids("videoCategoryClick"));
        }

        [Fact]
        public void CategoryEntrancesOpenTheCategoryAndExitReportsIt()
        {
            // This entrance opens the category directly, skipping the recommend tab, which is why
            // no recommend tile is shown.
            App.Boot(0, 2, 2);
            Assert.True(App.RunUntil(() => App.Shows("Cup Final Highlights")));
            Assert.DoesNotContain("Coral Reef Dive", App.Texts());
            BackToAppInfo status = App.BackToApp();
            // The exit report carries the entrance's last two numbers back unchanged.
            Assert.Equal((2, 2), (status.type, status.value));

            App.Boot(0, 8, 0);
            Assert.True(App.RunUntil(() => App.Shows("Lakeside Pagoda")));
            status = App.BackToApp();
            // For this entrance the value comes back as -1, not as the 0 passed in.
            Assert.Equal((8, -1), (status.type, status.value));
        }

        [Fact]
        public void ACategoryEntranceWithNoNetworkExitReportsTheCategory()
        {
            App.Boot(0, 2, 2);
            // The network is cut after boot, so the entrance has to move to the no-network page
            // and still keep the category for the exit report.
            HostApp.SetApn(NetWorkState.NO_NETWORK);
            Assert.True(App.RunUntil(() => App.Shows(Constants.No_Network)));
            BackToAppInfo status = App.BackToApp();
            Assert.Equal((2, 2), (status.type, status.value));
        }

        [Fact]
        public void LocalTabShowsLocalVideosAndPlaysOne()
        {
            App.BootMainPage();

            Tab("Local");
            Assert.True(App.RunUntil(() => App.Shows("harbor_walk.mp4") && App.Shows("rooftop_sunset_360.mp4")));
            App.Click(App.FindText("rooftop_sunset_360.mp4"));
            // The play request goes to the host asynchronously, so the test waits until exactly
            // one playLocalVideo call has been made.
            Assert.True(App.RunUntil(() => HostApp.Calls("playLocalVideo") == 1));
            Assert.Equal(new[] { 2 }, App.Ids("videoDownloadedPlay"));
        }

        [Fact]
        public void NextAndPreviousMovePagesUntilTheLastPage()
        {
            App.Boot(0, 2, 1);
            Assert.True(App.RunUntil(() => App.Shows("Coral Reef Dive")));
            Assert.DoesNotContain("Volcano Rim Hike", App.Texts());
            Assert.Equal(1, HostApp.Calls("getVRClassificationData"));   // 24 of the 26 videos

            // Next is found by its object name, not by its text.
            App.Click(App.Find("Next"));
            Assert.True(App.RunUntil(() => App.Shows("Volcano Rim Hike") && App.Shows("Lighthouse Keeper")));
            Assert.DoesNotContain("Coral Reef Dive", App.Texts());
            Assert.Equal(Enumerable.Range(113, 12), App.Ids("videoExposure").Skip(12));
            Assert.True(App.RunUntil(() => HostApp.Calls("getVRClassificationData") == 2));   // the page after it
            // Frames run before the next click so that the following Next is pressed on a page
            // that has finished its previous step.
            App.Run(60);
            App.Click(App.Find("Next"));
            Assert.True(App.RunUntil(() => App.Shows("Forest Canopy")));
            App.Run(60);
            // Pressing Next on the last page must leave Forest Canopy shown after 60 frames.
            App.Click(App.Find("Next"));
            App.Run(60);
            Assert.True(App.Shows("Forest Canopy"));   // the last page

            App.Click(App.Find("Prev"));
            Assert.True(App.RunUntil(() => App.Shows("Volcano Rim Hike")));
            Assert.DoesNotContain("Forest Canopy", App.Texts());

            Tab("Topics");
            Tab("Categories");   // the category again, from its first page
            Assert.True(App.RunUntil(() => App.Shows("Coral Reef Dive")));
            App.Click(App.Find("Prev"));
            App.Run(60);
            Assert.True(App.Shows("Coral Reef Dive"));   // nothing before the first page

            App.Click(App.FindText("Sports"));
            Assert.True(App.RunUntil(() => App.Shows("Cup Final Highlights")));
            // Sports fits on a single page, so Next changes nothing.
            App.Click(App.Find("Next"));
            App.Run(60);
            Assert.True(App.Shows("Cup Final Highlights"));
        }

        [Fact]
        public void ASceneryTilesDetailButtonOpensItsDetailAndItsPlayButtonThePicturePlayer()
        {
            App.Boot(0, 8, 0);
            Assert.True(App.RunUntil(() => App.Shows("Old Town Square")));
            // The buttons are siblings of the title text, reached through its parent. Click
            // returns whether something was hit, and that result is asserted.
            Assert.True(App.Click(App.FindText("Old Town Square").transform.parent.Find("DetailButton").gameObject));
            Assert.True(App.RunUntil(() => App.Shows("Clock Tower")));
            Assert.Equal(new[] { 302 }, App.Ids("sceneryClick"));

            App.Boot(0, 8, 0);
            Assert.True(App.RunUntil(() => App.Shows("Old Town Square")));
            // Each button is tried on a fresh boot, so only the play button's beacon is counted
            // here.
            App.Click(App.FindText("Old Town Square").transform.parent.Find("PlayButton").gameObject);
            Assert.True(App.RunUntil(() => App.Shows("Clock Tower") && App.Find("ImageBrowser") != null));
            Assert.Equal(new[] { 302 }, App.Ids("panoramaDirectPlayButton"));
        }

        [Fact]
        public void NoNetworkShowsTheNoNetworkPage()
        {
            App.Boot(0, 0, 0);
            HostApp.SetApn(NetWorkState.NO_NETWORK);

            Assert.True(App.RunUntil(() => App.Shows(Constants.No_Network)));
            Assert.DoesNotContain("Coral Reef Dive", App.Texts());
            // No network means no recommend request at all, not just a request whose answer goes
            // unused.
            Assert.Equal(0, HostApp.Calls("getVRRecommentVideoData"));

            HostApp.SetApn(NetWorkState.WIFI_NETWORK);
            // Switching away and back after the network returns is what makes the recommend tab
            // load again.
            Tab("Topics");
            App.Run(2);
            Tab("Recommend");
            Assert.True(App.RunUntil(() => App.Shows("Coral Reef Dive")));
            Assert.DoesNotContain(Constants.No_Network, App.Texts());
        }

        [Fact]
        public void EmptyAnswerShowsTheEmptyPage()
        {
            App.Boot(0, 0, 0);
            // The content is emptied right after boot, so the first recommend answer is already
            // empty. An empty answer shows the request-fail text, not an empty grid.
            HostApp.Content.recommend.Clear();

            Assert.True(App.RunUntil(() => App.Shows(Constants.RequestNetworkFail)));

            App.Boot(0, 2, 0);   // no categories: the categories tab shows the empty page too
            HostApp.Content.categories.Clear();
            Assert.True(App.RunUntil(() => App.Shows(Constants.RequestNetworkFail)));
        }
    }
}
