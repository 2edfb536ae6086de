/*
 * Gives any module one shared source of dialog, toast and loading notices. The last NoticeCanvas
 * to run Awake becomes the static instance. The first request for each kind creates its holder and
 * starts loading the prefab asynchronously. The holder is returned at once, so callers can
 * configure it and call Show before the panel exists. When the prefab arrives it becomes a child
 * of this object and is handed to the holder. RemoveAll destroys those children and drops the
 * holders, so the next request loads a new panel.
 */
using UnityEngine;

/**
 * 系统提示弹窗管理脚本，挂在任意3DCanvas下，可以跨模块获取各类系统提示弹窗
 */
public class NoticeCanvas : MonoBehaviour
{
    //唯一的NoticeCanvas实例
    private static NoticeCanvas instance;
    //弹框
    private DialogPanel.Holder mDialogHolder;
    //可弹起自动提示
    private ToastPanel.Holder mToastHolder;
    //加载提示
    private LoadingPanel.Holder mLoadingHolder;


    public static NoticeCanvas Instance
    {
        get { return instance; }
    }

    void Awake()
    {
        // Instance stays null until this Awake has run.
        instance = this;
    }

    /**
     * 获取DialogPanel弹窗控制器实例
     * @param canvas 调用此弹窗更新射线的3DCanvas
     */
    public DialogPanel.Holder DialogHolder(Canvas canvas)
    {
        if (mDialogHolder == null)
        {
            mDialogHolder = new DialogPanel.Holder();
            // The local copy lets the load callback see whether mDialogHolder was replaced while
            // loading.
            DialogPanel.Holder holder = mDialogHolder;
            UINoticeAssetLoader.Instance.LoadAssetAsync<GameObject>("DialogPanel", (prefab) =>
            {
                // RemoveAll dropped this holder while the prefab loaded.
                if (holder != mDialogHolder) return;
                GameObject go = this.gameObject.InstantiateChild(prefab);
                go.SetActive(true);
                DialogPanel panel = go.GetComponent<DialogPanel>();
                mDialogHolder.SetPanel(panel);
            });
        }
        // Set on every call because Holder.Reset clears fromCanvas after each dialog; the
        // raycaster disabled is the latest caller's.
        mDialogHolder.SetFromCanvas(canvas);
        return mDialogHolder;
    }

    /**
     * 获取Toast弹窗控制器实例
     */
    public ToastPanel.Holder ToastHolder()
    {
        if (mToastHolder == null)
        {
            mToastHolder = new ToastPanel.Holder();
            ToastPanel.Holder holder = mToastHolder;
            UINoticeAssetLoader.Instance.LoadAssetAsync<GameObject>("ToastPanel", (prefab) =>
            {
                // RemoveAll dropped this holder while the prefab loaded.
                if (holder != mToastHolder) return;
                GameObject go = this.gameObject.InstantiateChild(prefab);
                go.SetActive(true);
                ToastPanel panel = go.GetComponent<ToastPanel>();
                mToastHolder.SetPanel(panel);
            });
        }
        return mToastHolder;
    }

    /**
     * 获取LoadingPanel弹窗控制器实例
     */
    public LoadingPanel.Holder LoadingHolder()
    {
        if (mLoadingHolder == null)
        {
            mLoadingHolder = new LoadingPanel.Holder();
            LoadingPanel.Holder holder = mLoadingHolder;
            UINoticeAssetLoader.Instance.LoadAssetAsync<GameObject>("LoadingPanel", (prefab) =>
            {
                // RemoveAll dropped this holder while the prefab loaded.
                if (holder != mLoadingHolder) return;
                GameObject go = this.gameObject.InstantiateChild(prefab);
                go.SetActive(true);
                LoadingPanel panel = go.GetComponent<LoadingPanel>();
                mLoadingHolder.SetPanel(panel);
            });
        }
        return mLoadingHolder;
    }

    public void RemoveAll()
    {
        Transform trans = this.transform;
        // Destroy takes effect at the end of the frame, so childCount and the child indices stay
        // valid throughout this loop.
        for (int i = 0; i < trans.childCount; i++)
        {
            Destroy(trans.GetChild(i).gameObject);
        }
        mDialogHolder = null;
        mToastHolder = null;
        mLoadingHolder = null;
    }
}
