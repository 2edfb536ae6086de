using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Caltetra.Tests
{
    /// <summary>The shared test helper: boots the Player with an entrance, steps frames, reads and clicks what is on screen.</summary>
    public static class App
    {
        /// <summary>Clears the scene (DontDestroyOnLoad objects stay), resets the host and starts the Player with the entrance.</summary>
        public static void Boot(int sceneType = 0, int prefabsType = 0, int valueId = 0)
        {
            UnityEngine.StandIn.Frames.ClearScene();
            Host.HostApp.Reset();
            ImageLoader.WaitForUI = false;   // a panel switch the scene clear cut off never ends; a new process starts with none
            ImageLoader.CancelAll();         // and with no decodes queued for the old scene's images
            Player.Player.Start(sceneType, prefabsType, valueId);
        }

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
            return UnityEngine.Object.FindObjectsOfType<Transform>()
                .Where(t => t.name == path || t.Path().EndsWith("/" + path.TrimStart('/')))
                .Select(t => t.gameObject).FirstOrDefault();
        }

        /// <summary>The texts of the active Text components on screen (empty ones left out).</summary>
        public static List<string> Texts(GameObject under = null)
        {
            IEnumerable<Text> texts = under != null ? under.GetComponentsInChildren<Text>() : UnityEngine.Object.FindObjectsOfType<Text>();
            return texts.Where(t => t.isActiveAndEnabled && !string.IsNullOrEmpty(t.text)).Select(t => t.text).ToList();
        }

        /// <summary>True when a Text on screen shows exactly this text.</summary>
        public static bool Shows(string text) { return Texts().Contains(text); }

        /// <summary>The object of the active Text showing exactly this text, or null.</summary>
        public static GameObject FindText(string text)
        {
            Text t = UnityEngine.Object.FindObjectsOfType<Text>().FirstOrDefault(x => x.isActiveAndEnabled && x.text == text);
            return t != null ? t.gameObject : null;
        }

        /// <summary>Clicks the object as the input module does: the click goes to the first handler from it upwards,
        /// within the frame lock, as input comes within a frame (the host's replies to it land after it).</summary>
        public static bool Click(GameObject go)
        {
            PointerEventData data = new PointerEventData(EventSystem.current) { pointerPress = go, rawPointerPress = go };
            lock (UnityEngine.StandIn.Frames.Gate) return ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerClickHandler) != null;
        }
    }
}
