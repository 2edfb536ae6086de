/*
 * These tests check the glue between the host's threads and the UI. Events sent from another
 * thread run their handlers on that sending thread, in the order they were added, while work
 * queued through DoOnMainThread waits for the next frame. A page the host answers reaches the
 * recommend view in the same order as the host's content, and assets load by name from a bundle
 * that AssetBundleManager then holds as loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AssetBundles;
using Host;
using UnityEngine;
using Xunit;

namespace Caltetra.Tests
{
    /// <summary>The app glue as the Player's scenes join it: events, the main-thread runner, presenters and views, asset loaders.</summary>
    public class GlueTests
    {
        [Fact]
        public void AnEventFromAnotherThreadReachesItsHandlersAndTheirQueuedWorkRunsOnTheNextFrame()
        {
            App.Boot();
            App.Run(1);
            // sender is set inside the new thread before it sends, and the handlers compare
            // against it to report which thread they ran on.
            int main = Environment.CurrentManagedThreadId, sender = 0;
            List<string> handled = new List<string>(), ran = new List<string>();
            EventManager.Handler first = args =>
            {
                // The handlers run on the sending thread, so the shared list is written under a
                // lock.
                lock (handled) handled.Add("first " + args[0] + (Environment.CurrentManagedThreadId == sender ? " on sender" : ""));
                DoOnMainThread.Enqueue(() => ran.Add("first " + (Environment.CurrentManagedThreadId == main ? "on main" : "")));
            };
            EventManager.Handler second = args =>
            {
                lock (handled) handled.Add("second " + args[0] + (Environment.CurrentManagedThreadId == sender ? " on sender" : ""));
                DoOnMainThread.Enqueue(() => ran.Add("second " + (Environment.CurrentManagedThreadId == main ? "on main" : "")));
            };
            EventManager.Listen(EventType.NextPage, first);
            EventManager.Listen(EventType.NextPage, second);
            try
            {
                Thread host = new Thread(() => { sender = Environment.CurrentManagedThreadId; EventManager.Send(EventType.NextPage, 7); });
                host.Start();
                // Join makes sure the handlers have finished before the lists are read.
                host.Join();
                Assert.Equal(new[] { "first 7 on sender", "second 7 on sender" }, handled);
                // Enqueue only queues the work; nothing runs until a frame passes.
                Assert.Empty(ran);

                // One frame runs both queued actions on the main thread, in the order they were
                // queued.
                App.Run(1);
                Assert.Equal(new[] { "first on main", "second on main" }, ran);
            }
            finally
            {
                // Removing the handlers in finally keeps them from reacting to NextPage in later
                // tests, even when an assert fails.
                EventManager.Remove(EventType.NextPage, first);
                EventManager.Remove(EventType.NextPage, second);
            }
        }

        [Fact]
        public void ThePresentersPageReachesItsView()
        {
            App.Boot();
            // The host answers the recommend request on its own thread; the bridge sends it to RecommendPresenter.
            List<string> names = HostApp.Content.recommend.Where(r => r.video != 0).Select(r => HostApp.Content.FindVideo(r.video).name).ToList();
            GameObject panel = null;
            // The panel is captured inside the wait predicate and counts as ready once it has any
            // text.
            Assert.True(App.RunUntil(() => (panel = App.Find("RecommendPanel")) != null && App.Texts(panel).Count > 0));
            // Titles are compared in order against the VideoItem children.
            Assert.Equal(names, panel.GetComponentsInChildren<VideoItem>().Select(v => v.mTitle.text));
        }

        [Fact]
        public void AnAssetLoadsByNameThroughAssetBundleManagerAndAnAssetLoader()
        {
            App.Boot();
            Assert.True(App.RunUntil(() => UIContentAssetLoader.Instance != null));
            GameObject item = null, missing = null;
            bool missingDone = false;
            UIContentAssetLoader.Instance.LoadAssetAsync<GameObject>("VideoItem", o => item = o);
            // missingDone is kept apart from missing because the callback's null result cannot by
            // itself show that it has run.
            UIContentAssetLoader.Instance.LoadAssetAsync<GameObject>("NoSuchPanel", o => { missing = o; missingDone = true; });
            Assert.True(App.RunUntil(() => item != null && missingDone));

            Assert.NotNull(item.GetComponent<VideoItem>());
            Assert.Null(missing);                                   // a name the bundle lacks gives null
            string error;
            // After a load, the bundle named by ASSET_BUNDLE_NAME is registered as loaded.
            Assert.NotNull(AssetBundleManager.GetLoadedAssetBundle(UIContentAssetLoader.ASSET_BUNDLE_NAME, out error));
        }
    }
}
