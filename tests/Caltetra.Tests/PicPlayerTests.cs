/*
 * Opens the panorama picture player at a picture index through entrance 2 0 index, then checks
 * loading, caching, thumbnails, D-pad moves, music, network states and what is reported back to
 * the host. The helpers look up the scene's PicSceneManager on every use, so they follow whichever
 * boot came last. Loaded polls until the chosen picture is on the sphere, its title is shown and
 * the downloader is idle. Request counts come from the host's log, filtered by each picture's URL.
 */
using System.Linq;
using Fenrelor;
using Host;
using Nortavik.Audio;
using UnityEngine;
using Xunit;

namespace Caltetra.Tests
{
    /// <summary>Issue 10: the panorama picture player (VRPicPlayer scene), from entrance 2 0 index.</summary>
    public class PicPlayerTests
    {
        /// <summary>
        /// The spot is looked up by the id the host last opened, so after each boot it matches the
        /// pictures of that boot.
        /// </summary>
        static Content.Spot Spot { get { return HostApp.Content.FindSpot(HostApp.OpenSpotId); } }
        static string Url(int index) { return Manager.SSPictureList[index].sPicUrl; }
        /// <summary>
        /// FindObjectOfType gives null until the player scene exists, which is why Loaded checks
        /// Manager for null first.
        /// </summary>
        static PicSceneManager Manager { get { return Object.FindObjectOfType<PicSceneManager>(); } }
        static Texture2D Shown { get { return App.Find("PanoramaSphere").GetComponent<MeshRenderer>().material.mainTexture as Texture2D; } }
        /// <summary>
        /// Counts only getNativeImage requests whose first argument is this picture's URL, so loads
        /// of other pictures are not counted.
        /// </summary>
        static int NativeLoads(int index) { return HostApp.Requests.ToList().Count(c => c.Name == "getNativeImage" && (string)c.Args[0] == Url(index)); }
        static GameObject Thumb(int index) { return App.Find("ImageList").GetComponent<ThumbnailsList>().data[index].item.gameObject; }

        /// <summary>True once the picture at index is on the sphere, its name in the centre title and the browser idle.</summary>
        static bool Loaded(int index, int frames = 300)
        {
            // All conditions must hold in the same frame: the right index, an idle downloader, a
            // texture on the sphere, and the centre title equal to the spot's picture name.
            return App.RunUntil(() => Manager != null && Manager.SelectedIndex == index && Manager.mCurLoadState == FenrelorImageDownloader.State.idle
                && Shown != null && Manager.CenterTitleName.GetComponent<UnityEngine.UI.Text>().text == Spot.pictures[index], frames);
        }

        static void Open(int index)
        {
            // Each Open is a fresh boot, so tests that call it twice start over with no earlier
            // selection.
            App.Boot(2, 0, index);
            Assert.True(Loaded(index));
        }

        /// <summary>Presses the button and gives what the engine logged meanwhile.</summary>
        static string PressLogged(ZionController.Button button)
        {
            // The 60 frames after the press fall inside the capture, so errors logged while
            // handling the press are included.
            return Logged(() => { App.Press(button); App.Run(60); });
        }

        /// <summary>Runs the steps and gives what the engine logged meanwhile.</summary>
        static string Logged(System.Action steps)
        {
            System.IO.TextWriter console = System.Console.Out;
            System.IO.StringWriter log = new System.IO.StringWriter();
            // Console output is redirected only for the steps. The finally restores it even when
            // an assert inside the steps throws.
            System.Console.SetOut(log);
            try { steps(); }
            finally { System.Console.SetOut(console); }
            return log.ToString();
        }

        [Fact]
        public void ThePictureAtTheStartIndexLoadsWithItsTitleAndComesFromTheCacheWhenSeenAgain()
        {
            Open(1);
            Assert.True(App.Shows(Spot.pictures[1]));
            Assert.Equal(1, NativeLoads(1));
            // A nonzero native texture handle shows that the picture came from the host's native
            // load.
            Assert.True((int)Shown.StandInNativeTexture > 0);
            Assert.Contains(Manager.SSPictureList[1].iId, App.Ids("panoramaPicturePlay"));
            Texture2D first = Shown;

            Assert.True(App.Click(Thumb(0)));
            Assert.True(Loaded(0));
            Assert.True(App.Click(Thumb(1)));
            Assert.True(Loaded(1));
            Assert.Equal(1, NativeLoads(1));
            Assert.Equal(first.StandInNativeTexture, Shown.StandInNativeTexture);
        }

        [Fact]
        public void TheThumbnailsListTheSpotsPicturesAndClickingOneLoadsIt()
        {
            Open(0);
            ThumbnailsList list = App.Find("ImageList").GetComponent<ThumbnailsList>();
            Assert.Equal(Spot.pictures, list.data.Select(d => d.name));
            Assert.Equal(Spot.pictures.Count, list.GetComponentsInChildren<ThumbnailsItem>().Length);
            // One getImage request per picture, for its thumbnail.
            Assert.True(App.RunUntil(() => HostApp.Calls("getImage") == Spot.pictures.Count));

            Assert.True(App.Click(Thumb(3)));
            Assert.True(Loaded(3));
            Assert.True(App.RunUntil(() => App.Shows(Spot.pictures[3]), 60));
        }

        [Fact]
        public void TheDpadLoadsThePreviousAndNextPictureButNothingPastTheEnds()
        {
            Open(1);
            HostApp.AttachController();
            App.Run(2);
            App.Press(ZionController.Button.DpadLeft);
            Assert.True(Loaded(0));
            // Pressing left at index 0 must neither throw nor move the selection.
            Assert.DoesNotContain("Exception", PressLogged(ZionController.Button.DpadLeft));
            Assert.Equal(0, Manager.SelectedIndex);

            int last = Spot.pictures.Count - 1;
            Open(last);
            HostApp.AttachController();
            App.Run(2);
            int requests = HostApp.Calls("getNativeImage");
            Assert.DoesNotContain("Exception", PressLogged(ZionController.Button.DpadRight));
            Assert.Equal(last, Manager.SelectedIndex);
            // Pressing right at the last picture makes no new native request.
            Assert.Equal(requests, HostApp.Calls("getNativeImage"));
            App.Press(ZionController.Button.DpadLeft);
            Assert.True(Loaded(last - 1));
        }

        [Fact]
        public void TheSpotsAudioPlaysAsBackgroundMusic()
        {
            // Music is stopped first, so currentURL can only have been set by this open.
            AudioManager.StopURLMusic();
            Open(0);
            Assert.EndsWith(Spot.audio, AudioManager.currentURL);
            Assert.True(App.RunUntil(() => Object.FindObjectsOfType<AudioSource>().Any(a => a.isPlaying && a.clip != null && a.loop)));
        }

        [Fact]
        public void OfflineAToastShowsAndNothingLoads()
        {
            App.Boot(2, 0, 1);
            HostApp.SetApn(NetWorkState.NO_NETWORK);
            Assert.True(App.RunUntil(() => App.Shows(App.Offline)));
            App.Run(60);
            // While offline no picture request is made, even after 60 frames.
            Assert.Equal(0, HostApp.Calls("getNativeImage"));
        }

        [Fact]
        public void OnMobileDataThePictureLoadsAndTheChargeToastShows()
        {
            App.Boot(2, 0, 1);
            HostApp.SetApn(NetWorkState.NETWORK_3G);
            // The mobile-data warning is only shown: on 3G the picture still loads.
            Assert.True(App.RunUntil(() => App.Shows("正在使用流量数据，播放可能产生费用。")));
            Assert.True(Loaded(1));
        }

        [Fact]
        public void BackFromTheHostOrTheBackButtonSendsTheSpotAndPictureToTheHost()
        {
            Open(2);
            BackToAppInfo status = App.BackToApp();
            // The exit status is type 9, the spot's id and the current picture index.
            Assert.Equal(new[] { 9, Spot.id, 2 }, new[] { status.type, status.value, status.index });

            Open(2);
            Assert.True(App.Click(Thumb(4)));
            Assert.True(Loaded(4));
            App.Click(App.Find("BackBtn"));
            // The back button reports the index that is selected now, 4, not the index the player
            // opened at, 2.
            Assert.True(App.RunUntil(() => HostApp.LastStatus != null && HostApp.LastStatus.index == 4));
        }

        [Fact]
        public void BackFromTheHostBeforeTheSpotArrivesQuitsWithoutAnError()
        {
            App.Boot(2, 0, 1);
            Assert.True(App.RunUntil(() => Manager != null && Manager.isActiveAndEnabled));
            // The picture list is still null, so the back arrives before the spot's data does.
            Assert.Null(Manager.SSPictureList);
            string log = Logged(() => { HostApp.BackToApp(); Assert.True(App.RunUntil(() => UnityEngine.StandIn.Frames.HasQuit)); });
            Assert.DoesNotContain("Exception", log);
        }

        [Fact]
        public void TheControllersBackWithTheControlsHiddenSendsTheSpotAndPictureToTheHost()
        {
            Open(3);
            HostApp.AttachController();
            // The controls hide after a timeout, so the test waits up to 240 frames before
            // pressing Back.
            Assert.True(App.RunUntil(() => !Manager.ImgBwCtrl.activeSelf, 240));
            App.Press(ZionController.Button.Back);
            Assert.True(App.RunUntil(() => HostApp.LastStatus != null));
            Assert.Equal(new[] { 9, Spot.id, 3 }, new[] { HostApp.LastStatus.type, HostApp.LastStatus.value, HostApp.LastStatus.index });
        }

        [Fact]
        public void OpenedFromThePanoramaDetailLookingDownShowsTheBackButton()
        {
            // This entrance opens a panorama spot's detail on the main page, and its play button
            // opens the player at picture 2.
            App.Boot(0, 7, 301);
            Assert.True(App.RunUntil(() => App.Shows("Lotus Pond")));
            App.Click(App.FindText("Lotus Pond").transform.parent.Find("PlayButton").gameObject);
            Assert.True(Loaded(2));
            Assert.True(App.RunUntil(() => !Manager.ImgBwCtrl.activeSelf, 240));
            // Looking down by 40 with the controls hidden brings up the back button.
            App.Look(40, 0);
            Assert.True(App.RunUntil(() => App.Find("BackBtn") != null, 30));
            App.Click(App.Find("BackBtn"));
            Assert.True(App.RunUntil(() => HostApp.LastStatus != null));
            Assert.Equal(new[] { 9, Spot.id, 2 }, new[] { HostApp.LastStatus.type, HostApp.LastStatus.value, HostApp.LastStatus.index });
        }

        [Fact]
        public void TheControlsHideAfterThreeSecondsWithoutInputAndShowAgainOnInput()
        {
            Open(1);
            GameObject browser = Manager.ImgBwCtrl;
            Assert.True(browser.activeSelf);
            // The controls are still shown after 120 frames and hide within the next 60.
            App.Run(120);
            Assert.True(browser.activeSelf);
            Assert.True(App.RunUntil(() => !browser.activeSelf, 60));

            HostApp.AttachController();
            App.Run(2);
            // One Enter press shows the controls again at once, with the same picture's title.
            App.Press(ZionController.Button.Enter);
            Assert.True(browser.activeSelf);
            Assert.True(App.Shows(Spot.pictures[1]));
        }

        [Fact]
        public void AFailedLoadLeavesTheBrowserAbleToLoadTheNextPicture()
        {
            Open(1);
            HostApp.FailImages = true;
            Assert.True(App.Click(Thumb(2)));
            // Waits until the failed load has finished and made exactly one request for picture 2.
            // The next click then has to load picture 3 normally.
            Assert.True(App.RunUntil(() => Manager.mCurLoadState != FenrelorImageDownloader.State.loading && NativeLoads(2) == 1));
            App.Run(30);
            HostApp.FailImages = false;
            Assert.True(App.Click(Thumb(3)));
            Assert.True(Loaded(3));
        }
    }
}
