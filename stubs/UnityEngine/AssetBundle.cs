// Stand-in for Unity's AssetBundle, AssetBundleCreateRequest, AssetBundleRequest and
// AssetBundleManifest: a bundle is a name (the file name of its path); its assets resolve through
// the engine's asset table, first as "<bundle>/<asset>", then by the asset's name alone. A bundle's
// manifest asset is a blank manifest unless the Player registers one.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        AssetBundle(string bundleName) { name = bundleName; }

        /// <summary>A bundle named after the path's file name; null for an empty path.</summary>
        static AssetBundle Open(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            return new AssetBundle(System.IO.Path.GetFileName(path.Replace('\\', '/').TrimEnd('/')).ToLowerInvariant());
        }

        public static AssetBundle LoadFromFile(string path) { return Open(path); }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest { assetBundle = Open(path), isDone = true }; }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        public Object LoadAsset(string name, Type type)
        {
            Object o = StandIn.Assets.Find(this.name + "/" + name, type) ?? StandIn.Assets.Find(name, type);
            if (o == null && type == typeof(AssetBundleManifest)) o = new AssetBundleManifest { name = name };
            return o ?? StandIn.Assets.Placeholder(name, type);
        }

        /// <summary>As in Unity, the request is done on the next frame, never within the call.</summary>
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            AssetBundleRequest request = new AssetBundleRequest { asset = LoadAsset(name, type) };
            StandIn.Frames.AtNextFrame(() => request.isDone = true);
            return request;
        }

        public AssetBundleRequest LoadAssetAsync<T>(string name) { return LoadAssetAsync(name, typeof(T)); }

        public string[] GetAllAssetNames()
        {
            return StandIn.Assets.All(name, typeof(Object)).Select(o => ("assets/" + name + "/" + o.name).ToLowerInvariant()).ToArray();
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class AssetBundleManifest : Object { }
}
