// Stand-in for Unity's SceneManager: a scene load by name builds what the Player registered for
// that name at the start of the next frame.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool IsValid() { return name != null; }
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "" };
        static int loads;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { Load(sceneName, mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return Load(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Load(sceneName, mode); }

        static AsyncOperation Load(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            Action build = StandIn.Assets.SceneBuilder(sceneName);
            if (build == null)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            StandIn.Frames.AtNextFrame(() =>
            {
                if (mode == LoadSceneMode.Single) GameObject.UnloadScene();
                Scene scene = new Scene { name = sceneName, buildIndex = ++loads };
                if (mode == LoadSceneMode.Single) active = scene;
                build();
                op.isDone = true;
                foreach (GameObject g in GameObject.SceneObjects().Where(g => g.Live))
                    g.SendMessage("OnLevelWasLoaded", scene.buildIndex, SendMessageOptions.DontRequireReceiver);
                sceneLoaded?.Invoke(scene, mode);
            });
            return op;
        }
    }
}
