using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Caltetra.Tests
{
    /// <summary>Issue 9: the video player screen, through the Player's VRVideoPlayer scene and the host.</summary>
    public class VideoPlayerTests
    {
        const string Content = "PanelController/PanelContent/";

        /// <summary>Entrance 1 with the host opening that video; runs until it plays.</summary>
        static void Open(int videoId)
        {
            App.Boot(1);
            HostApp.OpenVideoId = videoId;
            WaitPlaying();
        }

        /// <summary>Runs until the host's video player plays, then a few frames more.</summary>
        static void WaitPlaying()
        {
            Assert.True(App.RunUntil(() => HostApp.VideoPlayer != null && HostApp.VideoPlayer.isPlaying()), App.Log());
            App.Run(5);
        }

        /// <summary>An object of the player panel by its path, active or not.</summary>
        static GameObject Get(string path) { return VRVideoPlayerPanel.Instance.transform.Find(path).gameObject; }

        static string Text(string path) { return Get(path).GetComponentInChildren<Text>(true).text; }

        static long Position() { return HostApp.VideoPlayer.getCurrentPosition(); }

        /// <summary>Shows the bar and its content as the viewer does: look down (bar), then click its trigger.</summary>
        static void ShowBar()
        {
            if (Get(Content.TrimEnd('/')).activeInHierarchy) return;
            App.Look(45, 0);
            Assert.True(App.RunUntil(() => Get("PanelController").activeSelf, 60));
            App.Click(Get("PanelController/PanelTrigger"));
            Assert.True(App.RunUntil(() => Get(Content.TrimEnd('/')).activeInHierarchy, 60));
            App.Look(0, 0);
            App.Run(10);
        }

        [Fact]
        public void PlayingShowsTitleScreenProgressAndRelatedVideosAtTheEnd()
        {
            Open(101);
            Assert.True(App.Shows("Coral Reef Dive"), App.Log());
            Assert.True(VRVideoPlayerPanel.Instance.mSphereView.activeSelf);
            Assert.False(VRVideoPlayerPanel.Instance.mCinemaView.activeSelf);

            Open(107);
            Assert.True(App.Shows("City Lights at Night"), App.Log());
            Assert.True(VRVideoPlayerPanel.Instance.mCinemaView.activeSelf);
            Assert.False(VRVideoPlayerPanel.Instance.mSphereView.activeSelf);
            App.Run(120);
            Assert.Matches(@"^00:0[23] / 01:15$", Text(Content + "ProgressTime"));
            float slider = Get(Content + "ProgressSlider").GetComponent<Slider>().value;
            Assert.InRange(slider, 1500, Position());
            Assert.Equal(75000, Get(Content + "ProgressSlider").GetComponent<Slider>().maxValue);

            Assert.True(App.RunUntil(() => Get(Content + "PanelRelatedRecommend").activeInHierarchy, 75 * 60), App.Log());
            Assert.Equal("01:15 / 01:15", Text(Content + "ProgressTime"));
            Assert.True(App.RunUntil(() => App.Shows("Coral Reef Dive"), 60), App.Log());
        }

        [Fact]
        public void PlayButtonPausesAndResumesAndThePlayRecordGoesToTheHost()
        {
            Open(102);
            App.Run(240);
            Assert.False(Get("PanelController").activeSelf);
            ShowBar();
            App.Click(Get(Content + "PlayButton"));
            Assert.True(App.RunUntil(() => !HostApp.VideoPlayer.isPlaying(), 10));
            long paused = Position();
            App.Run(120);
            Assert.Equal(paused, Position());
            foreach (GameObject root in VRVideoPlayerPanel.Instance.gameObject.scene.GetRootGameObjects())
                root.BroadcastMessage("OnApplicationPause", true, SendMessageOptions.DontRequireReceiver);
            Assert.Contains(HostApp.PlayRecords, r => System.Math.Abs(r[1] - paused) < 20);   // the position the panel last heard, a frame before the pause

            App.Click(Get(Content + "PlayButton"));
            App.Run(60);
            Assert.True(HostApp.VideoPlayer.isPlaying());
            Assert.True(Position() > paused);
        }

        /// <summary>The gaze on the middle of the slider of a 01:35 video: the tip shows 00:47 and the dwell seeks there.</summary>
        [Fact]
        public void ProgressSliderShowsTheTimeUnderTheGazeAndSeeksThere()
        {
            Open(102);
            Assert.True(App.Click(Get(Content + "ProgressSlider")));
            Assert.Equal("00:47", Text(Content + "ProgressSlider/ProgressTips"));
            Assert.InRange(Position(), 47500, 47500 + (long)(Player.Steps.Dwell * 1000));
            Assert.Matches("^00:4[78] / 01:35$", Text(Content + "ProgressTime"));
        }

        [Fact]
        public void VolumeFollowsTheSliderAndTheControllerKeysInTwelfths()
        {
            Open(102);
            Assert.True(App.Click(Get(Content + "VolumeButton")));
            Slider volume = Get(Content + "PanelVolumeSlider").GetComponent<Slider>();
            Assert.True(volume.gameObject.activeInHierarchy);
            Assert.Equal(1f, volume.value);
            Assert.True(App.Click(volume.gameObject));   // its middle
            Assert.Equal(0.5f, HostApp.VideoPlayer.Volume, 3);

            HostApp.AttachController();
            App.Run(5);
            Fenrelor.ZionController.Button increase = Fenrelor.ZionController.Button.Increase, decrease = Fenrelor.ZionController.Button.Decrease;
            foreach (Fenrelor.ZionController.Button key in new[] { increase, increase, decrease }) App.Press(key, 2);
            Assert.Equal(0.5f + 1f / 12f, HostApp.VideoPlayer.Volume, 3);
            for (int i = 0; i < 8; i++) App.Press(increase, 2);
            Assert.Equal(1f, HostApp.VideoPlayer.Volume);
        }

        [Fact]
        public void QualityListSwitchesTheSourceAtTheSamePositionAndSavesTheLevel()
        {
            Open(101);
            App.Run(120);
            App.Click(Get(Content + "CurrentQualityBtn"));
            App.Run(2);
            GameObject list = Get(Content + "PanelQualityList");
            Assert.True(list.activeInHierarchy);
            Text[] items = list.GetComponentsInChildren<Text>().OrderBy(t => t.transform.parent.localPosition.y).ToArray();
            Assert.Equal(new[] { "标清", "高清", "超清" }, items.Select(t => t.text));
            long before = Position();
            App.Click(items[1].transform.parent.gameObject);
            Assert.True(App.RunUntil(() => HostApp.VideoPlayer.isPlaying(), 60));
            Assert.Equal("https://videos.host/101/hd.mp4", HostApp.VideoPlayer.Url);
            Assert.InRange(Position(), before, before + (long)(Player.Steps.Dwell * 1000));   // on from where it was, the gaze's dwell later
            Assert.Equal(2, HostApp.PlayQuality);
            Assert.Equal("高清", Text(Content + "CurrentQualityBtn"));
            Assert.False(list.activeSelf);

            Open(103);
            GameObject single = Get(Content + "CurrentQualityBtn");
            Assert.True(single.activeSelf);
            Assert.Equal("高清", Text(Content + "CurrentQualityBtn"));
            Assert.False(single.GetComponent<Image>().raycastTarget);
        }

        /// <summary>
        /// The gaze leaves the open quality list, crosses its button and comes back within the list's 1 s: the list stays
        /// (looks of 0.2 s, short of the dwell that clicks).
        /// </summary>
        [Fact]
        public void TheQualityListStaysWhenTheGazeComesBackAcrossItsButton()
        {
            Open(101);
            App.Click(Get(Content + "CurrentQualityBtn"));
            GameObject list = Get(Content + "PanelQualityList");
            GameObject item = list.GetComponentsInChildren<Text>().First(t => t.text == "高清").transform.parent.gameObject;
            foreach (GameObject at in new[] { item, null, Get(Content + "CurrentQualityBtn"), null, item })
            {
                if (at == null) App.Look(0, 180);
                else Player.Steps.Aim(at);
                App.Run(12);
            }
            App.Run(30);
            Assert.True(list.activeSelf);
        }

        /// <summary>Local videos (no quality sources) get the play type button; entrance 0 3 0 opens the local tab.</summary>
        [Fact]
        public void PlayTypeSwitchMovesALocalVideoBetweenCinemaAndSphere()
        {
            App.Boot(0, 3, 0);
            Assert.True(App.RunUntil(() => Object.FindObjectsOfType<LocalVideoItem>().Any(i => i.mTitle.text == "harbor_walk.mp4")), App.Log());
            App.Click(Object.FindObjectsOfType<LocalVideoItem>().First(i => i.mTitle.text == "harbor_walk.mp4").playButton);
            WaitPlaying();
            Assert.False(Get(Content + "CurrentQualityBtn").activeSelf);
            Assert.Equal("普通播放", Text(Content + "CurPlayTypeBtn"));
            Assert.True(VRVideoPlayerPanel.Instance.mCinemaView.activeSelf);

            App.Click(Get(Content + "CurPlayTypeBtn"));
            App.Run(2);
            GameObject types = Get(Content + "PanelVideoTypeSwitch");
            Assert.Equal(new[] { "普通播放", "360°播放", "360°左右", "360°上下" }, App.Texts(types));
            App.Click(types.transform.GetChild(1).gameObject);
            Assert.Equal("360°播放", Text(Content + "CurPlayTypeBtn"));
            Assert.True(VRVideoPlayerPanel.Instance.mSphereView.activeSelf);
            Assert.False(VRVideoPlayerPanel.Instance.mCinemaView.activeSelf);
            Assert.False(types.activeSelf);
        }

        [Fact]
        public void RelatedVideosShowAndAClickSwitchesTheVideo()
        {
            Open(101);
            Assert.True(App.Click(Get(Content + "MoreVideo")));
            GameObject related = Get(Content + "PanelRelatedRecommend");
            Assert.True(related.activeInHierarchy);
            Assert.True(App.RunUntil(() => App.Texts(related).Contains("Desert Sunrise"), 60), App.Log());
            Assert.True(HostApp.Calls("getVRVideoDetail") >= 1);

            GameObject tile = related.GetComponentsInChildren<Text>().First(t => t.text == "Desert Sunrise").transform.parent.gameObject;
            Assert.True(App.Click(tile));   // its play button shows under the gaze and takes the click
            Assert.True(App.RunUntil(() => HostApp.CurrentVideoId == 102 && HostApp.VideoPlayer.isPlaying() && HostApp.VideoPlayer.Url.Contains("/102/"), 120), App.Log());
            Assert.Equal(1, HostApp.Calls("playOnlineVideo"));
            Assert.True(App.Shows("Desert Sunrise"), App.Log());
            Assert.True(VRVideoPlayerPanel.Instance.mCinemaView.activeSelf);
        }

        /// <summary>
        /// A switch to a video with no related videos (the host sends no list) hides the more video button, and the
        /// host's late answer for the video before does not bring that video's list back.
        /// </summary>
        [Fact]
        public void ALateRelatedListOfTheVideoBeforeDoesNotShowForTheNext()
        {
            Open(101);
            Assert.True(App.RunUntil(() => Get(Content + "MoreVideo").activeSelf, 60));
            HostApp.Content.FindVideo(205).cat = 9;   // alone in its category
            HostApp.SendMediaItem(205);
            Assert.True(App.RunUntil(() => HostApp.VideoPlayer.Url.Contains("/205/") && HostApp.VideoPlayer.isPlaying(), 120), App.Log());
            App.Run(5);
            Assert.False(Get(Content + "MoreVideo").activeSelf);

            new Android2UnityProxy().getVRVideoDetail(101);   // the answer to the request for 101, late
            App.Run(10);
            Assert.False(Get(Content + "MoreVideo").activeSelf);
        }

        [Fact]
        public void LikeInThePlayerLikesOnceAtTheHost()
        {
            Open(101);
            Image like = Get(Content + "LikeButton").GetComponent<Image>();
            Assert.True(like.raycastTarget);
            App.Click(like.gameObject);
            Sprite liked = Get(Content.TrimEnd('/')).GetComponent<VRPlayerVideoLike>().mIconVideoLikeHover;
            Assert.True(App.RunUntil(() => HostApp.Likes.TryGetValue(101, out int n) && n == 1 && like.sprite == liked, 60));
            Assert.False(like.raycastTarget);
        }

        [Fact]
        public void BackReturnsToTheContentSceneAndReportsTheTotalPlayTime()
        {
            Open(102);
            App.Run(120);
            App.Click(Get("PanelController/BackButton"));
            Assert.True(App.RunUntil(() => App.Shows("Cup Final Highlights")), App.Log());
            Assert.True(VRVideoPlayerPanel.Instance == null);
            Assert.Contains(HostApp.BeaconsOf("videoPlayDuration"), r => (int)r.Args[0] == 102 && (int)r.Args.Last() >= 2);
            Assert.Contains(HostApp.PlayRecords, r => r[1] >= 2000);
            Assert.Equal(0, HostApp.VideoPlayer.getState());
        }

        [Fact]
        public void BackToAppEndsThePlayerAndSavesThePlayRecord()
        {
            Open(102);
            App.Run(120);
            Assert.Empty(HostApp.PlayRecords);
            HostApp.BackToApp();
            Assert.True(App.RunUntil(() => UnityEngine.StandIn.Frames.HasQuit, 60));
            Assert.Contains(HostApp.PlayRecords, r => r[0] == 102 && r[1] >= 2000);
            Assert.Equal(0, HostApp.VideoPlayer.getState());
        }

        /// <summary>The gaze comes onto the bar as it starts to fade out: the bar and its content stay.</summary>
        [Fact]
        public void TheGazeOnTheFadingBarKeepsIt()
        {
            Open(101);
            CanvasGroup bar = Get("PanelController").GetComponent<CanvasGroup>();
            Assert.True(App.RunUntil(() => bar.alpha == 1, 60));
            Assert.True(App.RunUntil(() => bar.gameObject.activeSelf && bar.alpha < 1, 4 * 60));   // the hide 3 s after it showed
            App.Look(-2.3f, 0);   // the title
            App.Run(60);
            Assert.True(Get(Content.TrimEnd('/')).activeInHierarchy);
            Assert.Equal(1, bar.alpha);
        }

        /// <summary>A new video shows the bar under the gaze; the gaze leaves and comes back within 3 s: the bar stays while looked at.</summary>
        [Fact]
        public void TheBarStaysWhileLookedAtAfterTheGazeLeavesAndComesBack()
        {
            Open(101);
            App.Look(-2.3f, 0);   // the title
            App.Run(30);
            HostApp.SendMediaItem(102);
            Assert.True(App.RunUntil(() => HostApp.VideoPlayer.Url.Contains("/102/") && HostApp.VideoPlayer.isPlaying(), 120), App.Log());
            App.Run(30);
            App.Look(0, 180);
            App.Run(30);
            App.Look(-2.3f, 0);
            App.Run(4 * 60);
            Assert.True(Get(Content.TrimEnd('/')).activeInHierarchy);
        }

        /// <summary>With the controller, the panel stays past its hide time while the laser points at it, and Enter there clicks.</summary>
        [Fact]
        public void TheLaserKeepsThePanelWhilePointedAtAndEnterClicks()
        {
            Open(101);
            HostApp.AttachController();
            App.Run(5);
            Assert.True(Player.Steps.Point(Get(Content + "PlayButton")));
            App.Run(5 * 60);
            Player.Steps.Press(Fenrelor.ZionController.Button.Enter);
            Assert.True(App.RunUntil(() => !HostApp.VideoPlayer.isPlaying(), 10));
            Assert.True(Get(Content.TrimEnd('/')).activeInHierarchy);
        }

        static void Accept()
        {
            Assert.True(App.RunUntil(() => App.Shows("流量提醒"), 60), App.Log());
            App.Click("DialogPanel(Clone)/PositiveButton");
        }

        [Fact]
        public void OnMobileDataResumeAndSeekWaitForTheConsentDialog()
        {
            Open(102);
            HostApp.SetApn(NetWorkState.NETWORK_4G);
            Assert.True(App.RunUntil(() => App.Shows("流量提醒"), 60), App.Log());
            Assert.False(HostApp.VideoPlayer.isPlaying());
            Accept();
            Assert.True(App.RunUntil(() => HostApp.VideoPlayer.isPlaying(), 60), App.Log());

            Open(102);
            Assert.True(App.Click(Get(Content + "PlayButton")));
            HostApp.SetApn(NetWorkState.NETWORK_4G);
            App.Run(30);
            Assert.False(App.Shows("流量提醒"));
            Assert.True(App.Click(Get(Content + "ProgressSlider")));   // its middle, 47.5 s
            Assert.True(Position() < 47500);
            Accept();
            App.Run(10);
            Assert.Equal(47500, Position());
        }

        /// <summary>On mobile data, a new video with saved progress waits for the dialog; accepted, it plays from that progress and the panel shows.</summary>
        [Fact]
        public void OnMobileDataAVideoAcceptedInTheDialogPlaysFromItsSavedProgress()
        {
            Open(102);
            App.Run(240);
            HostApp.SetApn(NetWorkState.NETWORK_4G);
            Assert.True(App.RunUntil(() => App.Shows("流量提醒"), 60), App.Log());
            VideoMediaItem item = Host.Content.Media(HostApp.Content.FindVideo(103), HostApp.PlayQuality);
            item.mPlayProgress = 60000;
            HostApp.Reply("onVRVideoMediaItemData", Newtonsoft.Json.JsonConvert.SerializeObject(item));
            App.Run(10);
            Accept();
            Assert.True(App.RunUntil(() => HostApp.VideoPlayer.isPlaying() && HostApp.VideoPlayer.Url.Contains("/103/"), 60), App.Log());
            Assert.True(Position() >= 60000);
            Assert.True(App.RunUntil(() => App.Shows("Mountain Train Ride"), 60), App.Log());
        }

        /// <summary>The host sends the media item while the player scene still loads: it plays once the scene is there (the host's opened item follows at the scene's creation).</summary>
        [Fact]
        public void AMediaItemSentWhileTheSceneLoadsPlays()
        {
            App.Boot(1);
            HostApp.OpenVideoId = 103;
            Assert.True(App.RunUntil(() => HostApp.Calls("getEntranceUnityPara") == 1, 60));
            HostApp.SendMediaItem(102);
            App.Run(1);
            Assert.True(VRVideoPlayerPanel.Instance == null);
            Assert.True(App.RunUntil(() => App.Shows("Desert Sunrise"), 120), App.Log());
        }

        [Fact]
        public void AnEmptyMediaItemShowsTheCantPlayNotice()
        {
            App.Boot(1);
            HostApp.OpenVideoId = 999;
            Assert.True(App.RunUntil(() => App.Shows("该视频暂时无法播放")), App.Log());
            Assert.True(HostApp.VideoPlayer == null || HostApp.VideoPlayer.Url == null);
        }
    }
}
