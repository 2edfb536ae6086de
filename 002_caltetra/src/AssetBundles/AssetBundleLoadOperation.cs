/*
 * Load operations that a coroutine can yield on: MoveNext returns true until IsDone reports true,
 * so the coroutine waits while the operation is unfinished. Subclasses supply Update and IsDone.
 * The simulation variant wraps an object that is already available and is done at once. The
 * manifest operation publishes the loaded AssetBundleManifest to AssetBundleManager once its
 * request finishes. LoadedAssetBundle pairs a bundle with a reference count.
 */
using System;
using System.Collections;
using UnityEngine;

namespace AssetBundles
{
    public abstract class AssetBundleLoadOperation : IEnumerator
    {
        public object Current => null;

        /// <summary>
        /// Returning true keeps an enumerating coroutine waiting one more step.
        /// </summary>
        public bool MoveNext()
        {
            return !IsDone();
        }

        public void Reset()
        {}

        public abstract bool Update();

        public abstract bool IsDone();
    }

    public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
    {
        public abstract T GetAsset<T>() where T : UnityEngine.Object;
    }

    public class AssetBundleLoadAssetOperationSimulation : AssetBundleLoadAssetOperation
    {
        private UnityEngine.Object m_SimulatedObject;

        public AssetBundleLoadAssetOperationSimulation(UnityEngine.Object simulatedObject)
        {
            m_SimulatedObject = simulatedObject;
        }

        public override T GetAsset<T>()
        {
            // The `as` cast yields null, not an exception, when the stored object is not a T.
            return m_SimulatedObject as T;
        }

        public override bool Update()
        {
            return false;
        }

        public override bool IsDone()
        {
            return true;
        }
    }

    public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
    {
        public AssetBundleLoadManifestOperation(string bundleName, string assetName, Type type)
            : base(bundleName, assetName, type)
        {
        }

        public override bool Update()
        {
            base.Update();
            // The manifest is read only after the inherited request reports done; returning false
            // then matches the simulation's value for a finished operation.
            if (m_Request != null && m_Request.isDone)
            {
                AssetBundleManager.AssetBundleManifestObject = GetAsset<AssetBundleManifest>();
                return false;
            }
            else
                return true;
        }
    }

    public class LoadedAssetBundle
    {
        public AssetBundle m_AssetBundle;
        public int m_ReferencedCount;

        public LoadedAssetBundle(AssetBundle assetBundle)
        {
            m_AssetBundle = assetBundle;
            // The count starts at 1 for the holder that created the entry.
            m_ReferencedCount = 1;
        }
    }
}
