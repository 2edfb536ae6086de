// Stand-in for Unity's SceneManager and Scene: a scene load by name builds what the Player
// registered for that name at the start of the next frame. Loaded scenes are tracked (additive
// loads, unloads by name, the active scene, each scene's root objects); a new root object belongs
// to the scene being built, else to the active scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public int handle { get; internal set; }
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }

        /// <summary>True while the scene is loaded.</summary>
        public bool IsValid() { return SceneManager.IsLoaded(handle); }

        public GameObject[] GetRootGameObjects() { return GameObject.Roots(handle); }

        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
        public override bool Equals(object other) { return other is Scene s && s.handle == handle; }
        public override int GetHashCode() { return handle; }
    }

    public static class SceneManager
    {
        static readonly List<Scene> loaded = new List<Scene>();
        static Scene active = new Scene { name = "" };
        static int loads, building;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static bool IsLoaded(int handle) { lock (loaded) return handle != 0 && loaded.Any(s => s.handle == handle); }

        /// <summary>The scene a new root object belongs to: the one being built, else the active one.</summary>
        internal static int HandleForNew { get { return building != 0 ? building : active.handle; } }

        internal static Scene ByHandle(int handle) { lock (loaded) return loaded.FirstOrDefault(s => s.handle == handle); }

        public static Scene GetActiveScene() { return active; }

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.IsValid()) return false;
            active = scene;
            return true;
        }

        /// <summary>The loaded scene of that name, or an invalid one.</summary>
        public static Scene GetSceneByName(string name) { lock (loaded) return loaded.FirstOrDefault(s => s.name == name); }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { Load(sceneName, mode); }

        public static AsyncOperation LoadSceneAsync(string sceneName) { return Load(sceneName, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return Load(sceneName, mode); }

        /// <summary>Destroys the scene's root objects now; false when no scene of that name is loaded.</summary>
        public static bool UnloadScene(string sceneName)
        {
            Scene scene = GetSceneByName(sceneName);
            if (!scene.IsValid()) return false;
            GameObject.UnloadScene(scene.handle);
            lock (loaded)
            {
                loaded.RemoveAll(s => s.handle == scene.handle);
                if (active.handle == scene.handle) active = loaded.Count > 0 ? loaded[0] : new Scene { name = "" };
            }
            return true;
        }

        /// <summary>Stand-in only: destroys every scene object and forgets the loaded scenes (tests).</summary>
        internal static void Clear()
        {
            GameObject.UnloadScene();
            lock (loaded) loaded.Clear();
            active = new Scene { name = "" };
        }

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
                if (mode == LoadSceneMode.Single) Clear();
                Scene scene = new Scene { name = sceneName, buildIndex = ++loads, handle = loads };
                lock (loaded) loaded.Add(scene);
                if (mode == LoadSceneMode.Single || active.handle == 0) active = scene;
                int outer = building;
                building = scene.handle;
                try { build(); }
                finally { building = outer; }
                op.isDone = true;
                foreach (GameObject g in GameObject.SceneObjects().Where(g => g.Live))
                    g.SendMessage("OnLevelWasLoaded", scene.buildIndex, SendMessageOptions.DontRequireReceiver);
                sceneLoaded?.Invoke(scene, mode);
            });
            return op;
        }
    }
}
