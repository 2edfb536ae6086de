using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Caltetra.Tests
{
    /// <summary>The shared test helper: boots the Player with an entrance, steps frames, reads and clicks what is on screen.</summary>
    public static class App
    {
        /// <summary>The toast shown when there is no network.</summary>
        public const string Offline = "无法连接网络，请检查网络情况。";

        /// <summary>Clears the scene (DontDestroyOnLoad objects stay), resets the host, the head (looking ahead) and the saved UI config and starts the Player with the entrance.</summary>
        public static void Boot(int sceneType = 0, int prefabsType = 0, int valueId = 0)
        {
            Player.Player.RunFrame();   // the last start's queued work first: a quit it was asked for (a Back) ends it, not this start
            UnityEngine.StandIn.Frames.ClearScene();
            Host.HostApp.Reset();
            GvrViewer.Instance.HeadPose = new Pose3D();
            ImageLoader.WaitForUI = false;   // a panel switch the scene clear cut off never ends; a new process starts with none
            ImageLoader.CancelAll();         // and with no decodes queued for the old scene's images
            System.IO.File.Delete(System.IO.Path.Combine(Application.persistentDataPath, "config.txt"));   // nor a DebugCanvas config a Player session saved
            Player.Player.Start(sceneType, prefabsType, valueId);
        }

        /// <summary>Boots entrance 0 0 0 and runs until the main page shows its first video.</summary>
        public static void BootMainPage()
        {
            Boot();
            Assert.True(RunUntil(() => Shows("Coral Reef Dive")), Log());
        }

        /// <summary>Turns the head (the headset's pose) to pitch and yaw, in degrees.</summary>
        public static void Look(float pitch, float yaw) { GvrViewer.Instance.HeadPose = new Pose3D(Vector3.zero, Quaternion.Euler(pitch, yaw, 0)); }

        /// <summary>Runs frames until the condition holds (at most maxFrames); false when it never did.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 600)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Player.Player.RunFrame();
            }
            return condition();
        }

        /// <summary>Runs frames, each followed by the host's pending replies.</summary>
        public static void Run(int frames) { for (int i = 0; i < frames; i++) Player.Player.RunFrame(); }

        /// <summary>The active object whose path from its root ends with path (or whose name is path).</summary>
        public static GameObject Find(string path)
        {
            return GameObject.Find(path);
        }

        /// <summary>The texts of the active Text components on screen (empty ones left out).</summary>
        public static List<string> Texts(GameObject under = null)
        {
            IEnumerable<Text> texts = under != null ? under.GetComponentsInChildren<Text>() : UnityEngine.Object.FindObjectsOfType<Text>();
            return texts.Where(t => t.isActiveAndEnabled && !string.IsNullOrEmpty(t.text)).Select(t => t.text).ToList();
        }

        /// <summary>The texts on screen in one line, for a failed assertion's message.</summary>
        public static string Log() { return string.Join(" | ", Texts()); }

        /// <summary>True when a Text on screen shows exactly this text.</summary>
        public static bool Shows(string text) { return Texts().Contains(text); }

        /// <summary>The object of the active Text showing exactly this text, or null.</summary>
        public static GameObject FindText(string text)
        {
            Text t = UnityEngine.Object.FindObjectsOfType<Text>().FirstOrDefault(x => x.isActiveAndEnabled && x.text == text);
            return t != null ? t.gameObject : null;
        }

        /// <summary>Clicks the object as a user does: the head turns at it and dwells (Player.Steps.Gaze); false when the gaze ray hits something else.</summary>
        public static bool Click(GameObject go) { return Player.Steps.Gaze(go); }

        /// <summary>Finds the object by its path (see Find) and clicks it; it must be there and take the click.</summary>
        public static void Click(string path)
        {
            GameObject go = Find(path);
            Assert.NotNull(go);
            Assert.True(Click(go));
        }

        /// <summary>The host sends backToApp; runs until the Player has answered and quit, and gives what it sent.</summary>
        public static BackToAppInfo BackToApp()
        {
            Host.HostApp.BackToApp();
            Assert.True(RunUntil(() => Host.HostApp.LastStatus != null && UnityEngine.StandIn.Frames.HasQuit));
            return Host.HostApp.LastStatus;
        }

        /// <summary>Presses the controller button for frames frames, then releases it for as many.</summary>
        public static void Press(Fenrelor.ZionController.Button button, int frames = 1)
        {
            Host.HostApp.SetControllerButtons((uint)button);
            Run(frames);
            Host.HostApp.SetControllerButtons(0);
            Run(frames);
        }

        /// <summary>The first argument (an id) of each beacon of that name, in order.</summary>
        public static int[] Ids(string beacon) { return Host.HostApp.BeaconsOf(beacon).Select(b => (int)b.Args[0]).ToArray(); }
    }
}
