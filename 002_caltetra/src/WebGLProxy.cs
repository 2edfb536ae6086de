/*
 * Tracks one WebGL view session. Go2WebGL stores the video and category, shows loading, asks the
 * platform to open WebGL, and polls progress until the loaded event arrives. EventManager events
 * drive the rest, and their Unity work is queued through DoOnMainThread. A successful load sends
 * the content canvas to the background; a failed load shows a toast and destroys this component.
 * Exit destroys it, restores the foreground and re-adjusts the viewing angle. The back event is
 * forwarded to the Android proxy only while the view is loaded.
 */
using UnityEngine;
using System.Collections;

public class WebGLProxy : MonoBehaviour
{
    private static WebGLProxy instance;

    private caltetra.VRVideo mVideo;
    private int mCateId;
    private bool mIsWebViewLoaded;

    public static WebGLProxy GetInstance(GameObject go)
    {
        if (instance == null)
        {
            // AddComponent runs Awake at once, which also sets instance and subscribes to the
            // events.
            instance = go.AddComponent<WebGLProxy>();
        }
        return instance;
    }

    void Awake()
    {
        // Each new component overwrites the static reference.
        instance = this;
        EventManager.Listen(EventType.OnWebVRLoaded, OnWebVRLoaded);
        EventManager.Listen(EventType.OnWebVRExit, OnWebVRExit);
        EventManager.Listen(EventType.OnBackToApp, OnBackToApp);
    }

    void OnDestroy()
    {
        // Clearing the static reference lets the next GetInstance create a fresh component, and
        // removing the listeners stops destroyed instances from receiving events.
        instance = null;
        EventManager.Remove(EventType.OnWebVRLoaded, OnWebVRLoaded);
        EventManager.Remove(EventType.OnWebVRExit, OnWebVRExit);
        EventManager.Remove(EventType.OnBackToApp, OnBackToApp);
    }

    public void Go2WebGL(caltetra.VRVideo video, int cateId)
    {
        mCateId = cateId;
        mVideo = video;
        NoticeCanvas.Instance.LoadingHolder().ShowLoading(true);
        JumpUtil.Go2WebGL(video);
        StartCoroutine(CheckProgresss());
    }

    void OnBackToApp(params object[] args)
    {
        if (mIsWebViewLoaded)
        {
            DoOnMainThread.Enqueue(() =>
            {
                Unity2AndroidProxy.Instance.onWebVRViewBack(mVideo, mCateId);
            });
        }
    }

    void OnWebVRLoaded(params object[] args)
    {
        // args[0] must be a boxed int, or the cast throws.
        int errorCode = (int)args[0];
        // The flag is set before the error check, so progress polling stops on failure as well as
        // on success.
        mIsWebViewLoaded = true;
        DoOnMainThread.Enqueue(() =>
        {
            if (errorCode == Unity2AndroidConstant.WEB_VR_ERROR_NONE)
            {
                NoticeCanvas.Instance.LoadingHolder().HideLoading();
                ContentCanvas.Instance.IsForeground = false;
            }
            else
            {
                NoticeCanvas.Instance.LoadingHolder().HideLoading();
                NoticeCanvas.Instance.ToastHolder().makeToast("加载失败，请稍后重试", 3.0f, 3.0f);
                // Removes only this component, not its GameObject; OnDestroy then unsubscribes.
                Destroy(this);
            }
        });
    }

    void OnWebVRExit(params object[] args)
    {
        // Cleared so that a later OnBackToApp does nothing.
        mIsWebViewLoaded = false;
        DoOnMainThread.Enqueue(() =>
        {
            Destroy(this);
            ContentCanvas.Instance.IsForeground = true;
            AdjustPanel.Instance.StartCoroutine(AdjustPanel.Instance.AdjustViewingAngleBeforeRender());
        });

    }

    IEnumerator CheckProgresss()
    {
        // The first poll comes 0.3 s after the request, then every 0.25 s until the loaded flag is
        // set or the component is destroyed.
        yield return new WaitForSeconds(0.3f);
        while (!mIsWebViewLoaded)
        {
            float progress = PlatformInterfaceManager.Instance.Protocol.getWebGLProgress();
            NoticeCanvas.Instance.LoadingHolder().UpdateProgress(progress);
            yield return new WaitForSeconds(0.25f);
        }
    }

}
