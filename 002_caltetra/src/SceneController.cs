/*
 * Switches among additively loaded content scenes on top of the base scene: the main content, a
 * video player and a picture browser. Start begins asset bundle initialization, registers event
 * handlers and asks the host platform for an entrance; OnGetEntrance then picks the scene to load.
 * Every scene load first waits for the initialization coroutine. Data setup waits for the
 * coroutine that loads the matching scene, so data is applied only after its scene exists. Host
 * events arrive off the main thread and are passed to DoOnMainThread before any scene or coroutine
 * work. OnStopUnityScenes unloads the loaded scenes, frees unused assets and then pauses through
 * the iOS proxy.
 */
using System.Collections;
using System.Collections.Generic;
using AssetBundles;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the last instance to wake is the one Instance returns.
    /// </summary>
    static SceneController instance;

    public static SceneController Instance {
        get { return instance; }
    }

    private UnityEngine.AsyncOperation asyncOperation;

    private Scene mBasicScene;

    private Scene mContentScene;

    private Scene mPlayerScene;

    private Scene mPicPlayerScene;

    /// <summary>
    /// Coroutine handles kept so that later coroutines can yield on them and wait for those steps
    /// to end.
    /// </summary>
    private Coroutine mInitialize;

    private Coroutine mInitPlayerScene;

    private Coroutine mInitPicPlayerScene;

    private bool mAssetBundleInit;

    private bool mSceneShown;

    void Awake()
    {
        instance = this;
        // Kept so that HideMainContentScene can make the base scene active again.
        mBasicScene = SceneManager.GetSceneByName("BaseScene");
    }

    // Use this for initialization
    void Start()
    {
        mInitialize = StartCoroutine(Initialize());
        EventManager.Listen(EventType.OnBackToApp, OnBackToApp);
        EventManager.Listen(EventType.OnVRVideoMediaItemData, OnVRVideoMediaItemData);
        EventManager.Listen(EventType.OnGetEntrance, OnGetEntrance);
        EventManager.Listen(EventType.StopUnityScenes, OnStopUnityScenes);
        // The answer comes back through the OnGetEntrance event that is registered just above.
        PlatformInterfaceManager.Instance.Protocol.checkEntrance();
    }

    void OnDestroy()
    {
        EventManager.Remove(EventType.OnGetEntrance, OnGetEntrance);
        EventManager.Remove(EventType.OnBackToApp, OnBackToApp);
        EventManager.Remove(EventType.OnVRVideoMediaItemData, OnVRVideoMediaItemData);
        EventManager.Remove(EventType.StopUnityScenes, OnStopUnityScenes);
    }

    void OnApplicationPause(bool pause)
    {
        Logger.Log("OnApplicationPause pause=" + pause);
    }

    public void OnBackToApp(params object[] args)
    {
        DoOnMainThread.Enqueue(() =>
        {
            Application.Quit();
        });
    }

    public void OnStopUnityScenes(params object[] args)
    {
        if (mContentScene.IsValid())
        {
            UnLoadScenes("MainContent");
        }
        if (mPlayerScene.IsValid())
        {
            UnLoadScenes("VRVideoPlayer");
        }
        if (mPicPlayerScene.IsValid())
        {
            UnLoadScenes("VRPicPlayer");
        }
        NoticeCanvas.Instance.RemoveAll();
        StartCoroutine(UnLoadResources());
    }

    public void UnLoadScenes(string sceneName)
    {
        // If the first unload call returns false, it is made once more with the same name.
        var unloaded = UnityEngine.SceneManagement.SceneManager.UnloadScene(sceneName);
        if (!unloaded)
        {
            UnityEngine.SceneManagement.SceneManager.UnloadScene(sceneName);
        }
    }

    private bool first = true;

    IEnumerator UnLoadResources()
    {
        Logger.Log("alex SceneController UnLoadResources");
        // The first call skips Resources.UnloadUnusedAssets; only later calls free assets.
        if (first)
        {
            Logger.Log("alex first=" + first);
            first = false;
        }
        else
        {
            asyncOperation = Resources.UnloadUnusedAssets();
            yield return new WaitForSeconds(0.2f);
            // Waits 0.2 s, then checks at most twice more at 0.1 s steps, so it goes on after
            // about 0.4 s even if the unload has not finished.
            for (var i = 1; i < 3; i++)
            {
                if (asyncOperation.isDone)
                {
                    break;
                }
                else
                {
                    yield return new WaitForSeconds(0.1f);
                }
            }
        }
        // Runs on every call, whether or not assets were freed.
        Unity2IOSProxy.Instance.UnityOnPause();
        yield return null;
    }

    public void OnGetEntrance(params object[] args)
    {
        // The host answers "" when it has no entrance: the content opens on the main page then.
        var entranceData = args[0] as EntranceUnityParaInfo ?? new EntranceUnityParaInfo(0, 0, 0);
        // The answer comes on the host's thread; coroutines start on the main thread.
        DoOnMainThread.Enqueue(() =>
        {
            if (entranceData.mUnitySceneType == Unity2AndroidConstant.TYPE_MAIN_CONTENT_SCENE)
            {
                StartCoroutine(LoadMainContentScene(entranceData.mUnityPrefabsType, entranceData.mUnityValueId));
            }
            else if (entranceData.mUnitySceneType == Unity2AndroidConstant.TYPE_VIDEO_PLAYER_SCENE)
            {
                mInitPlayerScene = StartCoroutine(LoadPlayerScene());
            }
            else
            {
                StartCoroutine(LoadPicBrowser(Unity2AndroidConstant.BEACON_PLATFORM_ANDROID, entranceData.mUnityValueId));
            }
        });
    }

    public void InitPlayerScene()
    {
        // The content scene is only hidden, not unloaded, so LoadMainContentScene can bring it
        // back without loading it again.
        HideMainContentScene();
        mInitPlayerScene = StartCoroutine(LoadPlayerScene());
    }

    public void InitPicPlayerScene(int picPlayParam)
    {

        HideMainContentScene();
        mInitPicPlayerScene = StartCoroutine(LoadPicBrowser(Unity2AndroidConstant.BEACON_PLATFORM_UNITY_ANDROID, picPlayParam));
    }

    public void SetPlayerSceneData(VideoMediaItem videoMediaItem)
    {
        StartCoroutine(SetupPlayerScene(videoMediaItem));
    }

    public void SetPicPlayerSceneData(caltetra.ScenerySpotDetail scenerySpotDetail)
    {
        StartCoroutine(SetupPicPlayerScene(scenerySpotDetail));
    }

    public void BackToMainContent(string fromScene)
    {
        // Unloads the scene that was left and then shows or reloads the main content with entrance
        // values 0 and 0.
        UnityEngine.SceneManagement.SceneManager.UnloadScene(fromScene);
        StartCoroutine(LoadMainContentScene(0, 0));
    }

    public void OnVRVideoMediaItemData(params object[] args)
    {
        // "" (no media item) becomes null, which setVideoDataSource answers with its can't-play notice.
        var videoMediaItem = args[0] as VideoMediaItem;
        Logger.Log("SceneController OnVRVideoMediaItemData item ; title = " + videoMediaItem?.getTitle() + "; progress = " + videoMediaItem?.getPlayProgress()+"; referer = " + videoMediaItem?.getReferer());
        DoOnMainThread.Enqueue(() =>
        {
            SetPlayerSceneData(videoMediaItem);
        });
    }

    public void OnVRPicBrowserData(params object[] args)
    {
        var data = (caltetra.ScenerySpotDetail) args[0];
        DoOnMainThread.Enqueue(() =>
        {
            SetPicPlayerSceneData(data);
        });
    }

    private IEnumerator LoadMainContentScene(int type, int value)
    {
        Logger.Log("LoadMainContentScene type=" + type + " value=" + value);
        mContentScene = SceneManager.GetSceneByName("MainContent");
        // A valid scene here was hidden by HideMainContentScene; its roots are turned back on and
        // the music starts again.
        if (mContentScene.IsValid())
        {
            SceneManager.SetActiveScene(mContentScene);
            var mRoots = mContentScene.GetRootGameObjects();
            for (int i = 0; i < mRoots.Length; i++)
            {
                mRoots[i].SetActive(true);
            }
           EventManager.Send(EventType.StartMusic);
        }
        else
        {
            // Waits for asset bundle initialization before loading the scene from a bundle.
            yield return mInitialize;
            yield return InitializeLevelAsync("MainContent", true);
            mContentScene = SceneManager.GetSceneByName("MainContent");
            SceneManager.SetActiveScene(mContentScene);
            // The entrance type and value reach the UI only on a fresh load, not when a hidden
            // scene is shown again.
            UIRoot.Instance.SetEntrance(type, value);
        }

    }

    private void HideMainContentScene()
    {
        EventManager.Send(EventType.StopMusic);
        var mRoots = mContentScene.GetRootGameObjects();
        for (int i = 0; i < mRoots.Length; i++)
        {
            mRoots[i].SetActive(false);
        }
        // The base scene becomes active while the other scene's roots stay inactive.
        SceneManager.SetActiveScene(mBasicScene);
    }

    private IEnumerator LoadPlayerScene()
    {
        EventManager.Send(EventType.StopMusic);
        yield return mInitialize;
        yield return InitializeLevelAsync("VRVideoPlayer", true);
        mPlayerScene = SceneManager.GetSceneByName("VRVideoPlayer");
        SceneManager.SetActiveScene(mPlayerScene);
    }

    private IEnumerator LoadPicBrowser(int platform, int picPlayParam)
    {
        // Listening starts before panoramaPlay asks for data; SetupPicPlayerScene removes the
        // handler again, so each browse takes one answer.
        EventManager.Listen(EventType.OnGetVRPanoramaDetailInfo, OnVRPicBrowserData);
        EventManager.Send(EventType.StopMusic);
        yield return mInitialize;
        yield return InitializeLevelAsync("VRPicPlayer", true);
        mPicPlayerScene = SceneManager.GetSceneByName("VRPicPlayer");
        SceneManager.SetActiveScene(mPicPlayerScene);
        // The start parameter is stored before the platform is asked to play.
        PanoramaDataStorage.Instance().StartParams = picPlayParam;
        PlatformInterfaceManager.Instance.Protocol.panoramaPlay(platform);
    }

    private IEnumerator SetupPlayerScene(VideoMediaItem videoMediaItem)
    {
        // Waits for the player scene to finish loading before VRVideoPlayerPanel is used.
        yield return mInitPlayerScene;
        VRVideoPlayerPanel.Instance.setVideoDataSource(videoMediaItem);
    }

    private IEnumerator SetupPicPlayerScene(caltetra.ScenerySpotDetail scenerySpotDetail)
    {
        EventManager.Remove(EventType.OnGetVRPanoramaDetailInfo, OnVRPicBrowserData);
        yield return mInitPicPlayerScene;
        PanoramaDataStorage.Instance().Store(scenerySpotDetail);
        Debug.Log(this + " set pic data " + scenerySpotDetail);
    }

    private IEnumerator Initialize()
    {
        //设置assetbundle目录
        PlatformInterfaceManager.Instance.Protocol.SetSourceAssetBundleDirectory();
        Debug.LogError(AssetBundleManager.BaseDownloadingURL);
        AssetBundleLoadManifestOperation request = AssetBundleManager.Initialize();
        if (request != null)
        {
            // Waits for the asset bundle manifest to load when the manager returns an operation.
            yield return StartCoroutine(request);
        }

        mAssetBundleInit = true;
    }

    // Initialize the specified level, asynchrounously.
    protected IEnumerator InitializeLevelAsync(string levelName, bool isAdditive)
    {
        // Loads the level from the "scenes" bundle; a null request ends the coroutine at once.
        AssetBundleLoadOperation request = AssetBundleManager.LoadLevelAsync("scenes", levelName, isAdditive);
        if (request == null)
        {
            yield break;
        }

        yield return request;
    }

    public IEnumerator OnSceneShown()
    {
        // Runs its body only once; later calls end at once.
        if (!mSceneShown)
        {
            yield return new WaitForEndOfFrame();
            // The host returns an orientation code; 2 selects LandscapeRight and any other value
            // selects LandscapeLeft.
            int orientation = PlatformInterfaceManager.Instance.Protocol.onSceneCreate();
            mSceneShown = true;
            if (orientation == 2)
            {
                Screen.orientation = ScreenOrientation.LandscapeRight;
            }
            else
            {
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }
        }
    }
}
