/*
 * These tests drive the app through the App and HostApp helpers. Each test boots at an entry point
 * given by App.Boot's arguments, steps frames with App.Run and App.RunUntil, and then checks three
 * things: the texts on screen, the current panel, and the requests and user events that HostApp
 * records. Where the second Boot argument is checked, it comes back as BackToAppInfo.type. Tests
 * change HostApp's content, network state and like counts between steps to steer what the host
 * answers. PlayAndComeBack is the shared round trip from a video detail into the player and back,
 * which the like and switching tests build on.
 */
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Caltetra.Tests
{
    /// <summary>Issue 8: the detail panels, navigation, likes and back to the host app, from the Player's scenes and the host.</summary>
    public class DetailTests
    {
        /// <summary>
        /// Finds a shown tile by its title. It looks for an active Text named "Title" whose text
        /// matches exactly and returns that Text's parent object, or null when no such text is
        /// active.
        /// </summary>
        static GameObject Tile(string title)
        {
            return Object.FindObjectsOfType<Text>().Where(t => t.isActiveAndEnabled && t.text == title && t.name == "Title")
                .Select(t => t.transform.parent.gameObject).FirstOrDefault();
        }

        [Fact]
        public void VideoDetailByIdShowsTheHostsDetailAndPlayAsksTheHost()
        {
            App.Boot(0, 5, 104);
            // The rating is changed after Boot but before the detail arrives, so the host's reply
            // carries 86. The expected values below fit 8.6 out of 10 shown as 4.3 of five stars:
            // four highlighted stars, a fifth without highlight, and a yellow fill of 0.3.
            HostApp.Content.videos.First(v => v.id == 104).rating = 86;
            Assert.True(App.RunUntil(() => App.Shows("The Long Voyage")));
            // Opening the detail must cost exactly one detail request to the host.
            Assert.Equal(1, HostApp.Calls("getVRVideoDetail"));
            Assert.True(App.Shows("1:30:00"));
            Assert.True(App.Shows("导演：Anna Berg"));
            Assert.Contains(App.Texts(), t => t.StartsWith("演员：Tom Hale"));
            Assert.Contains(App.Texts(), t => t.Contains("two sailors"));
            Assert.True(App.Shows("8.6"));
            VideoDetailPanel panel = App.Find("VideoDetail(Clone)").GetComponent<VideoDetailPanel>();
            Assert.Equal(new[] { "Star_highlighted", "Star_highlighted", "Star_highlighted", "Star_highlighted", "Star_noHighlight" },
                panel.IconRate.Select(i => i.sprite.name).ToArray());
            // The fill amount is compared to three decimal places.
            Assert.Equal(0.3f, panel.IconRateYellow.fillAmount, 3);

            App.Click("VideoDetail(Clone)/PlayButton");
            Assert.True(App.RunUntil(() => HostApp.Calls("playOnlineVideo") == 1));
            // Play is reported to the host as a user event whose first value is 0 and whose second
            // is the video id.
            Assert.Contains(HostApp.UserEvents, e => e[0] == 0 && e[1] == 104);
        }

        [Fact]
        public void AnUnknownVideoIdFillsNoDetailAndPlaysNothing()
        {
            // Id 999 is not in the host's content, so the detail request gets nothing usable back.
            App.Boot(0, 5, 999);
            Assert.True(App.RunUntil(() => HostApp.Calls("getVRVideoDetail") == 1));
            // Extra frames let a late reply fill the panel before the test checks that no duration
            // text appeared.
            App.Run(10);
            Assert.False(App.Shows("00:00"));
            App.Click("VideoDetail(Clone)/PlayButton");
            // These frames give a click time to reach the host before the test counts zero play
            // calls.
            App.Run(30);
            Assert.Equal(0, HostApp.Calls("playOnlineVideo"));
        }

        [Fact]
        public void OnMobileDataPlayAsksFirstInADialog()
        {
            App.Boot(0, 5, 101);
            Assert.True(App.RunUntil(() => App.Shows("Coral Reef Dive")));
            // The network switches to mobile data only after the detail has loaded, so only the
            // play click meets the check.
            HostApp.SetApn(NetWorkState.NETWORK_4G);
            App.Click("VideoDetail(Clone)/PlayButton");
            Assert.True(App.RunUntil(() => App.Shows("流量提醒")));
            Assert.Equal(0, HostApp.Calls("playOnlineVideo"));

            // Confirming the dialog is what lets the play request go out and the dialog close.
            App.Click("DialogPanel(Clone)/PositiveButton");
            Assert.True(App.RunUntil(() => HostApp.Calls("playOnlineVideo") == 1));
            Assert.False(App.Shows("流量提醒"));
        }

        [Fact]
        public void MovieDetailLoadsIsCurrentAndReportsItsType()
        {
            App.Boot(0, 6, 104);
            Assert.True(App.RunUntil(() => App.Shows("The Long Voyage")));
            // A movie entry opens a VideoDetailMovie rather than the plain video detail panel.
            Assert.IsType<VideoDetailMovie>(ContentCanvas.Instance.CurrPanel);

            // Going back to the host app reports the entry's type and id, here 6 and 104.
            BackToAppInfo status = App.BackToApp();
            Assert.Equal(6, status.type);
            Assert.Equal(104, status.value);
        }

        [Fact]
        public void TopicDetailShowsItsHeaderAndVideosInPages()
        {
            App.Boot(0, 4, 1);
            Assert.True(App.RunUntil(() => App.Shows("Wonders of the Earth") && App.Shows("Canyon Rafting")));
            Assert.True(App.Shows("Far places you can visit from your sofa."));
            // This title belongs to the second page, so it must not show before Next is clicked.
            Assert.False(App.Shows("Volcano Rim Hike"));

            App.Click("Next");
            Assert.True(App.RunUntil(() => App.Shows("Volcano Rim Hike") && App.Shows("River Market")));
            // A title from the first page is gone after Next, so paging replaces the shown videos
            // instead of adding to them.
            Assert.False(App.Shows("Coral Reef Dive"));
        }

        [Fact]
        public void AnUnknownTopicShowsTheFailurePageAndAsksForNoVideos()
        {
            App.Boot(0, 4, 999);
            // An unknown topic ends on the network failure text, and no topic-video request is
            // ever sent.
            Assert.True(App.RunUntil(() => App.Shows(Constants.RequestNetworkFail)));
            Assert.Equal(0, HostApp.Calls("getVRVideoByTopicData"));
        }

        [Fact]
        public void PanoramaDetailPagesItsPicturesAndPlaysThePictureClicked()
        {
            App.Boot(0, 7, 301);
            Content.Spot spot = HostApp.Content.spots.First(s => s.id == 301);
            // Twelve pictures are added after Boot but before the detail loads, which gives this
            // spot three pages: Willow Bank on the first, Moon Gate on the second and Cave 12 on
            // the third.
            for (int i = 1; i <= 12; i++) spot.pictures.Add("Cave " + i);
            Assert.True(App.RunUntil(() => App.Shows("Lakeside Pagoda") && App.Shows("Willow Bank")));
            App.Click("Next");
            Assert.True(App.RunUntil(() => App.Shows("Moon Gate")));
            App.Click("Next");
            Assert.True(App.RunUntil(() => App.Shows("Cave 12")));

            // The click goes to the PlayButton inside the tile, not to the tile itself.
            App.Click(Tile("Cave 12").transform.Find("PlayButton").gameObject);
            // The panorama player's centred title must show the clicked picture's name.
            Assert.True(App.RunUntil(() => App.Find("CenterTitleName") != null && App.Find("CenterTitleName").GetComponent<Text>().text == "Cave 12"));
            Assert.Equal(22, PanoramaDataStorage.Instance().StartParams);
        }

        [Fact]
        public void LikeShowsTheHostsCountAndLikesOnce()
        {
            App.Boot(0, 5, 101);
            // The host starts this video at 120 likes, and the count shows only once the like
            // reply has arrived.
            Assert.True(App.RunUntil(() => App.Shows("Coral Reef Dive") && App.Shows("120")));
            App.Click("VideoDetail(Clone)/LikeButton");
            Assert.True(App.RunUntil(() => App.Shows("121")));
            // A like is reported as a user event with first value 1 and the video id.
            Assert.Contains(HostApp.UserEvents, e => e[0] == 1 && e[1] == 101);
            Assert.False(App.Click(App.FindText("121")));   // the count on the button takes no second like
            // Only the button click sends a like; the click on the count sent none.
            Assert.Equal(1, HostApp.Calls("sendVideoLike"));
            Assert.True(App.Shows("121"));
        }

        /// <summary>Plays the detail's video (the host then switches the player to switchTo, when given), then goes back from the player by its back button, under the content.</summary>
        static void PlayAndComeBack(int switchTo = 0)
        {
            App.Click("VideoDetail(Clone)/PlayButton");
            // This waits until the host has created a video player and it is playing.
            Assert.True(App.RunUntil(() => HostApp.VideoPlayer != null && HostApp.VideoPlayer.isPlaying()));
            if (switchTo != 0)
            {
                // The host switches the player to another video, much as choosing a new item in
                // the player would.
                HostApp.SendMediaItem(switchTo);
                // The player is treated as switched once it has asked the host for both the detail
                // and the like count of the new id.
                Assert.True(App.RunUntil(() => new[] { "getVRVideoDetail", "getVideoLike" }.All(n => HostApp.Requests.Any(c => c.Name == n && (int)c.Args[0] == switchTo))));
                // A few more frames let those replies land before going back.
                App.Run(5);
            }
            // The back button is the player panel's own, under its PanelController.
            App.Click(VRVideoPlayerPanel.Instance.transform.Find("PanelController/BackButton").gameObject);
            // The detail counts as back once its LikeButton can be found again.
            Assert.True(App.RunUntil(() => App.Find("VideoDetail(Clone)/LikeButton") != null));
        }

        [Fact]
        public void LikeAfterComingBackFromThePlayerCountsOnce()
        {
            App.Boot(0, 5, 101);
            Assert.True(App.RunUntil(() => App.Shows("120")));
            PlayAndComeBack();
            App.Click("VideoDetail(Clone)/LikeButton");
            // The wait accepts either 121 or 122 so that a double count fails the next assert
            // instead of timing out.
            Assert.True(App.RunUntil(() => App.Shows("121") || App.Shows("122")));
            Assert.True(App.Shows("121"));
        }

        [Fact]
        public void AnotherVideoInThePlayerLeavesTheDetail()
        {
            App.Boot(0, 5, 101);
            Assert.True(App.RunUntil(() => App.Shows("Coral Reef Dive")));
            // Although the player switched to video 102, the detail it returns to must still show
            // video 101.
            PlayAndComeBack(102);
            // App.Log() is the message shown when the assert fails.
            Assert.True(App.Shows("Coral Reef Dive"), App.Log());
        }

        [Fact]
        public void AnotherVideosLikesInThePlayerLeaveTheDetailsCount()
        {
            App.Boot(0, 5, 101);
            // Giving video 102 a like count different from 101's makes a leak of the player's like
            // reply into the detail visible.
            HostApp.Likes[102] = 1;
            Assert.True(App.RunUntil(() => App.Shows("120")));
            PlayAndComeBack(102);
            Assert.True(App.Shows("120"), App.Log());
        }

        [Fact]
        public void BackFromADetailReachedFromTheMainPageResumesIt()
        {
            App.Boot();
            // A Boot without arguments starts on the main page, where tiles can be clicked.
            Assert.True(App.RunUntil(() => Tile("Coral Reef Dive") != null));
            GameObject main = ContentCanvas.Instance.CurrPanel.gameObject;
            Assert.True(App.Click(Tile("Coral Reef Dive")));
            Assert.True(App.RunUntil(() => ContentCanvas.Instance.CurrPanel is VideoDetailPanel && App.Shows("03:05")));
            // While the detail covers it, the main page stops taking raycasts.
            Assert.False(main.GetComponent<CanvasGroup>().blocksRaycasts);

            App.Click(App.Find("VideoDetail(Clone)/BackButton"));   // gone with its click
            Assert.True(App.RunUntil(() => App.Find("VideoDetail(Clone)") == null));
            // Back resumes the same main page object rather than building a new one.
            Assert.Same(main, ContentCanvas.Instance.CurrPanel.gameObject);
            // Once it is current again, the main page takes raycasts again.
            Assert.True(main.GetComponent<CanvasGroup>().blocksRaycasts);
            Assert.NotNull(Tile("Coral Reef Dive"));
        }

        [Fact]
        public void ADetailLeftTakesNoLaterDetailReply()
        {
            App.Boot(0, 5, 101);
            Assert.True(App.RunUntil(() => App.Shows("Coral Reef Dive")));
            App.Click(App.Find("VideoDetail(Clone)/BackButton"));   // gone with its click
            // The detail is both gone and the main page tile is back before the second opening.
            Assert.True(App.RunUntil(() => App.Find("VideoDetail(Clone)") == null && Tile("Coral Reef Dive") != null));
            Assert.True(App.Click(Tile("Coral Reef Dive")));
            Assert.True(App.RunUntil(() => App.Shows("03:05")));
            App.Click("VideoDetail(Clone)/PlayButton");   // the player asks for the video's detail too
            Assert.True(App.RunUntil(() => HostApp.Calls("getVRVideoDetail") >= 2));
            // These frames leave time for the player's detail reply to arrive after the new detail
            // is shown.
            App.Run(30);
            // Exactly two exposures of 101 are expected, one per detail opening. The player's
            // extra detail reply must add none, neither to the left detail nor twice to the
            // current one.
            Assert.Equal(new[] { 101, 101 }, App.Ids("videoDetailExposure"));
        }

        [Fact]
        public void BackWithAnEmptyStackFromADetailRebuildsTheMainPage()
        {
            // Booting straight into a topic leaves nothing under it to go back to.
            App.Boot(0, 4, 2);
            Assert.True(App.RunUntil(() => App.Shows("Game Day")));
            App.Click(App.Find("TopicDetail(Clone)/BackButton"));   // gone with its click
            Assert.True(App.RunUntil(() => App.Find("TopicDetail(Clone)") == null && Tile("Coral Reef Dive") != null));
            // Back then builds a MainPagePanel in place of the topic.
            Assert.IsType<MainPagePanel>(ContentCanvas.Instance.CurrPanel);
        }

        [Fact]
        public void BackToTheAppReportsTheMainPagesTab()
        {
            App.Boot(0, 1, 0);
            Assert.True(App.RunUntil(() => App.Shows("Wonders of the Earth")));
            BackToAppInfo status = App.BackToApp();
            Assert.Equal(1, status.type);
            // The main page reports -1 as its value when going back to the host app.
            Assert.Equal(-1, status.value);
        }

        [Fact]
        public void WithoutNetworkPlayShowsTheOfflineToast()
        {
            App.Boot(0, 5, 101);
            Assert.True(App.RunUntil(() => App.Shows("Coral Reef Dive")));
            // The network drops only after the detail has loaded, so the play click meets the
            // offline check.
            HostApp.SetApn(NetWorkState.NO_NETWORK);
            App.Click("VideoDetail(Clone)/PlayButton");
            Assert.True(App.RunUntil(() => App.Shows(App.Offline)));
            Assert.Equal(0, HostApp.Calls("playOnlineVideo"));
        }
    }
}
