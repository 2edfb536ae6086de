/*
 * Root canvas that holds the current panel and handles navigation between panels. Awake publishes
 * the instance, and Start creates the back stack and subscribes to the back-to-app event.
 * SetEntrance turns an entry type and value into a panel prefab plus jump arguments and
 * instantiates it as a child. Go2Panel pushes and pauses the current panel, animates the switch
 * and reparents the new one. Back pops the stack and animates back, destroying the panel it
 * leaves. If there is nothing to pop, Back falls back to a fresh main panel. OnBackToApp reports
 * the current panel's exit type to the platform.
 */
using UnityEngine;

public class ContentCanvas : MonoBehaviour
{
    /// <summary>
    /// Null until Awake runs. It holds whichever instance woke last.
    /// </summary>
    private static ContentCanvas instance;
    public static ContentCanvas Instance
    {
        get { return instance; }
    }

    public UIPanel CurrPanel
    {
        get { return mCurrPanel; }
        set { mCurrPanel = value; }
    }

    /// <summary>
    /// Set to true in Start. In this class it is only read by OnBackToApp, which reports nothing
    /// while it is false.
    /// </summary>
    public bool IsForeground { get; set; }

    /// <summary>
    /// Created in Start, so Go2Panel and Back rely on Start having run.
    /// </summary>
    private BackStack mBackStack;
    private UIPanel mCurrPanel;

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        // Removes the listener that Start registered.
        EventManager.Remove(EventType.OnBackToApp, OnBackToApp);
    }

    private void Start()
    {
        mBackStack = new BackStack();
        EventManager.Listen(EventType.OnBackToApp, OnBackToApp);

        IsForeground = true;
    }

    public void PauseContent()
    {
        if (mCurrPanel != null)
        {
            mCurrPanel.OnPause();
        }
    }

    public void ResumeContent()
    {
        if (mCurrPanel != null)
        {
            mCurrPanel.OnResume();
        }
    }

    public void SetEntrance(int type, int value)
    {
        JumpArgs args = new JumpArgs();
        string panelPath;
        switch (type)
        {
            case Unity2AndroidConstant.TYPE_PANEL_TOPIC_DETAIL: //专辑
                args.Put(JumpUtil.KEY_TOPIC_ID, value);
                panelPath = "TopicDetail";
                break;
            case Unity2AndroidConstant.TYPE_PANEL_VIDEO_DETAIL: //vr视频(精选)
                args.Put(JumpUtil.KEY_VIDOE_ID, value);
                panelPath = "VideoDetail";
                break;
            case Unity2AndroidConstant.TYPE_PANEL_MOVIE_DETAIL: //普通2d视频
                args.Put(JumpUtil.KEY_VIDOE_ID, value);
                panelPath = "VideoDetailMovie";
                break;
            case Unity2AndroidConstant.TYPE_VR_PANORAMA_DETAIL: //全景
                args.Put("panorama_id", value);
                panelPath = "PanoramaDetail";
                break;
            // Any other type opens the main panel with the type and value passed as "type" and
            // "cate_id".
            default:
                args.Put("type", type);
                args.Put("cate_id", value);
                panelPath = "MainPanel";
                break;
        }

        // The args are captured and applied once the prefab loads. The panel is added as a child,
        // and mCurrPanel is not changed here.
        UIContentAssetLoader.Instance.LoadAssetAsync<GameObject>(panelPath, o =>
        {
            var panel = gameObject.InstantiateChild(o);
            panel.GetComponent<UIPanel>().SetJumpArgs(args);
        });
    }

    public void OnBackToApp(params object[] args)
    {
        DoOnMainThread.Enqueue(() =>
        {
            // These conditions are checked when the queued action runs, not when the event fires.
            if (mCurrPanel != null && mCurrPanel.isActiveAndEnabled && IsForeground)
            {
                mCurrPanel.OnPause();

                int type, value;
                mCurrPanel.GetExitType(out type, out value);
                Logger.Log(this + " type is " + type + " value " + value);

                // Sends the exit type and value from the current panel, with 0 as the third
                // argument.
                PlatformInterfaceManager.Instance.Protocol.sendUnityStatus(new BackToAppInfo(type, value, 0));
            }
        });
    }

    /// <summary>
    /// Go2Panel never assigns mCurrPanel. In this class only Back and the CurrPanel setter change
    /// it.
    /// </summary>
    public void Go2Panel(UIPanel to, JumpArgs jumpArgs)
    {
        if (mCurrPanel != null)
        {
            //push to stack
            PushToStack();
            //pause old
            mCurrPanel.OnPause();

            //play panel switch animation
            //set animal player
            PanelSwitchCtrl.Instance.SetFollowers(mCurrPanel.transform, to.transform);
            // The in-listener only resets the switch controller when the animation ends.
            PanelSwitchCtrl.Instance.SetInListener(null, () => { PanelSwitchCtrl.Instance.Reset(); });
            PanelSwitchCtrl.Instance.PanelIn();
        }

        // The incoming panel starts fully transparent. When there is no current panel, no switch
        // animation is started here.
        to.GetComponent<CanvasGroup>().alpha = 0;

        //set current panel and restore
        to.SetJumpArgs(jumpArgs);
        // SetParent keeps world placement by default, so the local scale and position are reset
        // afterwards.
        to.transform.SetParent(transform);
        to.transform.localScale = Vector3.one;
        to.transform.localPosition = Vector3.zero;
    }

    public void Back()
    {
        Logger.Log("JumpUtil  before back stack size is " + mBackStack.Count());
        // A non-null entry means there is a previous panel to return to. Otherwise the fallback
        // branch below applies.
        UIDesc desc = mBackStack.Pop();
        if (desc != null)
        {
            //pause this
            mCurrPanel.OnPause();

            //play pre
            if (desc.gameObject != null)
            {
                var prev = mCurrPanel.gameObject;
                PanelSwitchCtrl.Instance.SetFollowers(desc.gameObject.transform, mCurrPanel.transform);
                // mCurrPanel is switched before the animation. The old object is held in prev so
                // the out-callback can destroy it and then resume the new current panel.
                mCurrPanel = desc.gameObject.GetComponent<UIPanel>();
                PanelSwitchCtrl.Instance.SetOutListener(null, () =>
                {
                    PanelSwitchCtrl.Instance.Reset();
                    Destroy(prev);
                    mCurrPanel.OnResume();
                });
                PanelSwitchCtrl.Instance.PanelOut();
            }
        }
        else if (!(mCurrPanel is MainPagePanel))
        {
            //destroy this
            var prev = mCurrPanel.gameObject;

            //back to default MainPagePanel
            var main = gameObject.InstantiateChild(
                UIContentAssetLoader.Instance.LoadAsset<GameObject>("MainPanel"));
            PanelSwitchCtrl.Instance.SetFollowers(main.transform, mCurrPanel.transform);
            mCurrPanel = main.GetComponent<UIPanel>();

            PanelSwitchCtrl.Instance.SetOutListener(null, () =>
            {
                PanelSwitchCtrl.Instance.Reset();
                Destroy(prev);
                mCurrPanel.OnResume();
            });
            PanelSwitchCtrl.Instance.PanelOut();
        }
    }

    private void PushToStack()
    {
        if (mCurrPanel != null)
        {
            var desc = new UIDesc();
            // Only the GameObject is stored. Back reads its UIPanel again when it pops the entry.
            desc.gameObject = mCurrPanel.gameObject;

            mBackStack.Push(desc);
        }

        Logger.Log("JumpUtil  after add stack size is " + mBackStack.Count());
    }
}
