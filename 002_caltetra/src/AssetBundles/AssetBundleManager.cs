using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundles
{
    /// <summary>
    /// Loads bundles by name from BaseDownloadingURL (AssetBundle.LoadFromFile, at once) and keeps
    /// them; assets and scenes load from them through operations that a coroutine can yield. The
    /// operations are driven each frame by this component, which the first load puts on an object
    /// of its own that survives scene loads.
    /// </summary>
    public class AssetBundleManager : MonoBehaviour
    {
        static Dictionary<string, LoadedAssetBundle> m_LoadedAssetBundles = new Dictionary<string, LoadedAssetBundle>();
        static Dictionary<string, string> m_DownloadingErrors = new Dictionary<string, string>();
        static List<AssetBundleLoadOperation> m_InProgressOperations = new List<AssetBundleLoadOperation>();
        static AssetBundleManager m_Driver;

        /// <summary>
        /// Where the bundles are: the folder path, ending in a separator, that bundle names are
        /// appended to.
        /// </summary>
        public static string BaseDownloadingURL { get; set; }

        /// <summary>
        /// Set by the manifest operation of Initialize once the manifest bundle has loaded.
        /// </summary>
        public static AssetBundleManifest AssetBundleManifestObject { get; set; }

        /// <summary>
        /// The bundles are under the streaming assets, in relativePath (e.g. "/Android/").
        /// </summary>
        public static void SetSourceAssetBundleDirectory(string relativePath)
        {
            BaseDownloadingURL = Application.streamingAssetsPath + relativePath;
        }

        /// <summary>
        /// The editor's bundles: those built for the platform, served by the local development
        /// server.
        /// </summary>
        public static void SetDevelopmentAssetBundleServer()
        {
            BaseDownloadingURL = "http://127.0.0.1:7888/" + Utility.GetPlatformName() + "/";
        }

        /// <summary>
        /// Loads the platform's manifest bundle; the operation sets AssetBundleManifestObject.
        /// </summary>
        public static AssetBundleLoadManifestOperation Initialize()
        {
            string manifestBundleName = Utility.GetPlatformName();
            LoadAssetBundle(manifestBundleName, true);
            AssetBundleLoadManifestOperation operation = new AssetBundleLoadManifestOperation(manifestBundleName, "AssetBundleManifest", typeof(AssetBundleManifest));
            Track(operation);
            return operation;
        }

        /// <summary>
        /// Loads the bundle now unless it is already held (then it gains a reference). A bundle that
        /// fails leaves its error for GetLoadedAssetBundle.
        /// </summary>
        public static void LoadAssetBundle(string assetBundleName, bool isLoadingAssetBundleManifest)
        {
            LoadedAssetBundle loaded;
            if (m_LoadedAssetBundles.TryGetValue(assetBundleName, out loaded))
            {
                loaded.m_ReferencedCount++;
                return;
            }
            AssetBundle bundle = AssetBundle.LoadFromFile(BaseDownloadingURL + assetBundleName);
            if (bundle == null)
            {
                m_DownloadingErrors[assetBundleName] = "Failed to load AssetBundle " + assetBundleName + " from " + BaseDownloadingURL;
                return;
            }
            m_DownloadingErrors.Remove(assetBundleName);
            m_LoadedAssetBundles.Add(assetBundleName, new LoadedAssetBundle(bundle));
        }

        /// <summary>
        /// The held bundle, or null with the load error (null too when it was never asked for).
        /// </summary>
        public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
        {
            if (m_DownloadingErrors.TryGetValue(assetBundleName, out error))
                return null;
            LoadedAssetBundle bundle;
            m_LoadedAssetBundles.TryGetValue(assetBundleName, out bundle);
            return bundle;
        }

        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type)
        {
            LoadAssetBundle(assetBundleName, false);
            AssetBundleLoadAssetOperation operation = new AssetBundleLoadAssetOperationFull(assetBundleName, assetName, type);
            Track(operation);
            return operation;
        }

        public static AssetBundleLoadOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
        {
            LoadAssetBundle(assetBundleName, false);
            AssetBundleLoadOperation operation = new AssetBundleLoadLevelOperation(assetBundleName, levelName, isAdditive);
            Track(operation);
            return operation;
        }

        /// <summary>
        /// Gives the operation its first update now and the rest each frame until it is finished.
        /// </summary>
        static void Track(AssetBundleLoadOperation operation)
        {
            if (m_Driver == null)
            {
                GameObject go = new GameObject("AssetBundleManager");
                m_Driver = go.AddComponent<AssetBundleManager>();
                DontDestroyOnLoad(go);
            }
            if (operation.Update())
                m_InProgressOperations.Add(operation);
        }

        void Update()
        {
            for (int i = 0; i < m_InProgressOperations.Count;)
            {
                if (!m_InProgressOperations[i].Update())
                    m_InProgressOperations.RemoveAt(i);
                else
                    i++;
            }
        }
    }
}
