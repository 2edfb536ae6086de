/*
 * Root of the UI: the last UIRoot to wake becomes the static instance, and it asks the input
 * controller for input while enabled. At start it makes the MainContent scene active and loads the
 * PageSwitch and PanelSwitch prefabs asynchronously. SetEntrance loads a ContentCanvas asset,
 * creates a child from it and passes the entrance type and value on.
 */
using UnityEngine;
using VRBrowser;

// 所有UI元素的根节点
public class UIDesc
{
    public GameObject gameObject;
    public JumpArgs mArgs;
}
public class UIRoot : MonoBehaviour
{
    static UIRoot instance;
    public static UIRoot Instance{
        get{
            return instance;
        }
    }

    void Awake () {
        instance = this;
    }

    void OnEnable () {
        VRBrowser.InputController.Instance.RequireInputActive (this.gameObject, true);
    }

    void Start () {
        UnityEngine.SceneManagement.SceneManager.SetActiveScene(UnityEngine.SceneManagement.SceneManager.GetSceneByName("MainContent"));
        StartCoroutine (AssetLoaderUtils.InstantiateGameObjectAsync ("ui_content", "PageSwitch"));
        StartCoroutine (AssetLoaderUtils.InstantiateGameObjectAsync ("ui_content", "PanelSwitch"));
    }

    void OnDisable () {
        // Input is released only if the controller still exists.
        if (VRBrowser.InputController.Instance != null) VRBrowser.InputController.Instance.RequireInputActive (this.gameObject, false);
    }

    public void SetEntrance(int type, int value)
    {
        Logger.Log(this + " entrance is " + type + " " + value);
        UIContentAssetLoader.Instance.LoadAssetAsync<GameObject>(
            "ContentCanvas", (o) =>
        {
            GameObject child = gameObject.InstantiateChild(o);
            child.GetComponent<ContentCanvas>().SetEntrance(type, value);
        });
    }
}
