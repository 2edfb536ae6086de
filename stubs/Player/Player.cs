// Stand-in of the Unity player: fills the asset table with the scenes and prefabs (as the
// editor's scene and prefab files would), installs the host and loads BaseScene.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
    public static class Player
    {
        static bool registered;

        /// <summary>Registers the assets once, sets the host's entrance and loads BaseScene.</summary>
        public static void Start(int sceneType, int prefabsType, int valueId)
        {
            Host.HostApp.Install();
            Host.HostApp.SceneType = sceneType;
            Host.HostApp.PrefabsType = prefabsType;
            Host.HostApp.ValueId = valueId;
            // The host app that opens the video player says which video: `1 0 id` picks it here.
            if (sceneType == 1 && valueId != 0) Host.HostApp.OpenVideoId = valueId;
            Register();
            SceneManager.LoadScene("BaseScene");
        }

        /// <summary>Registers the assets once and loads the named scene first (the audio library's example_scene).</summary>
        public static void Start(string scene)
        {
            Host.HostApp.Install();
            Register();
            SceneManager.LoadScene(scene);
        }

        static void Register()
        {
            if (registered) return;
            registered = true;
            BaseScene.Register();
            MainContent.Register();
            NoticePrefabs.Register();
            ContentPrefabs.Register();
            DetailPrefabs.Register();
            VideoPlayerScene.Register();
            PicPlayerScene.Register();
            ExampleScene.Register();
        }

        /// <summary>Runs one frame, then lets the host's thread send the replies it owes, as frames take real time on a device.</summary>
        public static void RunFrame()
        {
            UnityEngine.StandIn.Frames.Run(1);
            Host.HostApp.WaitIdle();
        }

        public static void RunSeconds(float seconds)
        {
            for (int i = Mathf.CeilToInt(seconds / UnityEngine.StandIn.Frames.Step); i > 0; i--) RunFrame();
        }

        /// <summary>Each active Text with its object's path, as the Player prints them.</summary>
        public static List<string> Screen()
        {
            return Object.FindObjectsOfType<Text>()
                .Where(t => !string.IsNullOrEmpty(t.text))
                .Select(t => t.transform.Path() + ": " + t.text)
                .ToList();
        }
    }
}
