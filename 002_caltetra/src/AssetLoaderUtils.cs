using UnityEngine;
using System.Collections;
using AssetBundles;
using System;

public class AssetLoaderUtils
{

	/// <summary>
	/// Loads a scene from the "scenes" bundle, additively or replacing the loaded ones, and logs
	/// how long it took.
	/// </summary>
	public static IEnumerator InitializeLevelAsync (string levelName, bool isAdditive) {
		// This is simply to get the elapsed time for this phase of AssetLoading.
		float startTime = Time.realtimeSinceStartup;

		// Load level from assetBundle.
		AssetBundleLoadOperation request = AssetBundleManager.LoadLevelAsync("scenes", levelName, isAdditive);
		if (request == null) {
			yield break;
		}
		yield return request;

		// Calculate and display the elapsed time.
		float elapsedTime = Time.realtimeSinceStartup - startTime;
		Debug.Log("Finished loading scene " + levelName + " in " + elapsedTime + " seconds");
	}
	
	/// <summary>
	/// Instantiates the prefab once it is loaded; a missing prefab is only reported in the log.
	/// </summary>
	public static IEnumerator InstantiateGameObjectAsync (string assetBundleName, string assetName) {
		// This is simply to get the elapsed time for this phase of AssetLoading.
		float startTime = Time.realtimeSinceStartup;
		
		// Load asset from assetBundle.
		AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(GameObject));
		if (request == null) {
			yield break;
		}
		yield return request;
		
		// Get the asset.
		GameObject prefab = request.GetAsset<GameObject>();
		
		if (prefab != null){
			GameObject.Instantiate(prefab);
		}

		// Calculate and display the elapsed time.
		float elapsedTime = Time.realtimeSinceStartup - startTime;
		Debug.Log(assetName + (prefab == null ? " was not" : " was") + " loaded successfully in " + elapsedTime + " seconds");
	}

	/// <summary>
	/// GameObject-typed shortcut for LoadAssetAsync.
	/// </summary>
	public static IEnumerator LoadGameObjectAsync (string assetBundleName, string assetName,Action<GameObject> action) {
		return LoadAssetAsync<GameObject> (assetBundleName, assetName, action);
	}

	/// <summary>
	/// The callback receives null if the asset is absent, and is never called if the request could
	/// not be created.
	/// </summary>
	public static IEnumerator LoadAssetAsync<T>(string assetBundleName, string assetName,Action<T> action) where T : UnityEngine.Object {
		AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(assetBundleName, assetName, typeof(T));
		if (request == null){
			yield break;
		}
		yield return request;
		
		T prefab = request.GetAsset<T>();
		
		if(action !=null){
			action(prefab);
		}
	}
}
