/*
 * Boots to the main page, checks that six recommended titles appear among the shown texts, and
 * checks that the host received each of two calls exactly once.
 */
using Host;
using Xunit;

namespace Caltetra.Tests
{
    /// <summary>Issue 6: the start boots BaseScene and shows the main page.</summary>
    public class StartTests
    {
        [Fact]
        public void StartShowsRecommendedVideosFetchedFromTheHost()
        {
            App.BootMainPage();
            foreach (string name in new[] { "Cup Final Highlights", "The Long Voyage", "Northern Lights", "Courtside Basketball", "Safari Morning", "Ski Jump" })
                Assert.Contains(name, App.Texts());
            // A second call of either, such as a repeated fetch, fails these counts.
            Assert.Equal(1, HostApp.Calls("getEntranceUnityPara"));
            Assert.Equal(1, HostApp.Calls("getVRRecommentVideoData"));
        }
    }
}
