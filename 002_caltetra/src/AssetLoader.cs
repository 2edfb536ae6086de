/*
 * Loads named assets from one asset bundle per subclass, with GetBundleName choosing the bundle,
 * and caches each result in mAssetDict by name so later requests skip the bundle. LoadAssetAsync
 * runs LoadAssetInternal as a coroutine that waits on AssetBundleManager and then passes the asset
 * to the callback. LoadAsset does the same work synchronously, loading the bundle first when it is
 * not yet loaded. Both paths share the one cache.
 */
using System;
using UnityEngine;
using AssetBundles;
using System.Collections;
using System.Collections.Generic;

public abstract class AssetLoader:MonoBehaviour
{
	protected AssetBundleCreateRequest mAssetBundleRequest;
	protected AssetBundle mAssetBundle;
	/// <summary>
	/// Keyed by name only, not by type, so a later call asking for a different T gets the cached
	/// object cast with as, which gives null when the cast fails.
	/// </summary>
	protected Dictionary<string,UnityEngine.Object> mAssetDict;

	protected Action mPostAssetBundle;

	virtual public void Awake(){
		if(mAssetDict == null){
			mAssetDict = new Dictionary<string, UnityEngine.Object>();
		}
	}
	

	public void LoadAssetAsync<T>(string name) where T:UnityEngine.Object{
		StartCoroutine(LoadAssetInternal<T>(name,null));
	}

	public void LoadAssetAsync<T>(string name,Action<T> onComplete) where T:UnityEngine.Object{
		StartCoroutine(LoadAssetInternal<T>(name,onComplete));
	}

	[Obsolete("最好使用LoadAssetAsync()")]
	public T LoadAsset<T> (string name) where T:UnityEngine.Object{
		string error;
		LoadedAssetBundle assetBundle = AssetBundleManager.GetLoadedAssetBundle(GetBundleName(),out error);
		if(assetBundle == null){
			AssetBundleManager.LoadAssetBundle(GetBundleName(),false);
			assetBundle = AssetBundleManager.GetLoadedAssetBundle(GetBundleName(),out error);
		}
		
		mAssetBundle = assetBundle != null ? assetBundle.m_AssetBundle : null;
		if (mAssetBundle != null){
			UnityEngine.Object asset;
			if(!mAssetDict.TryGetValue(name,out asset)){
				asset = mAssetBundle.LoadAsset<T>(name);
				if(asset==null){
					Logger.Log(" new Ojbect is null ");
				}
				// A null load result is cached too, so later calls for this name return null
				// without going back to the bundle.
				mAssetDict.Add(name,asset);
			}
			return asset as T;
		}else{
			Logger.LogError(this.ToString()+" bundle hasn't been loaded");
			return null;
		}  
	}
	
	public IEnumerator LoadAssetInternal<T>(string name,Action<T> onComplete) where T:UnityEngine.Object {
		if(mAssetDict == null){
			mAssetDict = new Dictionary<string, UnityEngine.Object>();
		}
		UnityEngine.Object asset;
		if(!mAssetDict.TryGetValue(name,out asset)){
			Logger.Log(this.ToString()+name+" load start ");
			
			AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(GetBundleName(),name,typeof(T));
			
			// When the bundle manager returns no operation, the coroutine ends and onComplete is
			// never called.
			if (request == null){
				yield break;
			}
			yield return request;
			Logger.Log(this.ToString()+name+" loaded");
			
			asset = request.GetAsset<T>();
			mAssetDict.Add(name,asset);
		}
		if(onComplete!=null){
			onComplete(asset as T);
		}
		
	}

	protected abstract string GetBundleName();
}
