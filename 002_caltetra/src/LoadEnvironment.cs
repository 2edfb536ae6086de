/*
 * Sets up the scene environment on Start according to SystemStateInfo.higherLevel(). Higher-level
 * systems get the "set" prefab, the sky_high skybox and ambient intensity 0; others get the
 * "Environment" prefab, sky_low and intensity 1. The chosen prefab is instantiated as a child, and
 * the skybox is assigned at end of frame. MaterialSkybox and MaterialAsset load the skybox from
 * the "material_asset" asset bundle instead.
 */
using UnityEngine;
using AssetBundles;
using System.Collections;

/// <summary>
/// 读取场景环境层级管理
/// </summary>
public class LoadEnvironment : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        InitSceneEnvironment();

    }


    public void InitSceneEnvironment()
    {

        Logger.Log("onGetEntrance .." + SystemStateInfo.printSystemInfo());
        if (SystemStateInfo.higherLevel())
        {
            Logger.Log("OnGetEntrance");
            RenderSettings.ambientIntensity = 0;
            StartCoroutine(LoadEnvironmentObject("set", "Materials/sky_high"));

        }
        else
        {

            Logger.Log("InitScenetEnvironment  TYPE_ENVIRONMENT_360");
            RenderSettings.ambientIntensity = 1;
            StartCoroutine(LoadEnvironmentObject("Environment", "Materials/sky_low"));
        }
		// These run right away, without waiting for the environment coroutine to finish.
		StartCoroutine (SceneController.Instance.OnSceneShown ());
        EventManager.Send(EventType.StartMusic);
        
    }

    IEnumerator LoadEnvironmentObject(string type, string path)
    {
        var prefab = Resources.Load<GameObject>(type);

        GameObjectExtension.InstantiateChild(gameObject, prefab);
        // The skybox is swapped only after the end of the frame in which the prefab was added.
        yield return new WaitForEndOfFrame();
        RenderSettings.skybox = Resources.Load<Material>(path);
    }


    //Material skybox 
    void MaterialSkybox(string skyboxType)
    {
        // Only "set" selects sky_high; any other string, null included, selects sky_low.
        if ("set".Equals(skyboxType))
        {
            Logger.Log("Material skybox sky_high!");
            StartCoroutine(MaterialAsset("sky_high"));
        }
        else
        {
            Logger.Log("Material skybox sky low!");
            StartCoroutine(MaterialAsset("sky_low"));
        }

    }

    IEnumerator MaterialAsset(string materialType)
    {
        AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync("material_asset", materialType, typeof(Material));
        // A null request means the load never started, so the skybox is left unchanged.
        if (request == null)
        {
            Logger.Log("return requeset == null");
            yield break;
        }
        yield return request;
        RenderSettings.skybox = request.GetAsset<Material>();
    }

}
