using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using caltetra;
using DG.Tweening;

/// <summary>
/// Title of the classification.
/// </summary>
public class TitleClassificationView : BaseView<ClassificationContract.Presenter>, ClassificationContract.View
{
    /// <summary>
    /// title data model.
    /// </summary>
    [HideInInspector]
    public static Dictionary<string, int> titleTable = new Dictionary<string,int>();
    /// <summary>
    /// The classification ids.
    /// </summary>
    public static List<int> titleIndex = new List<int>();

    /// <summary>
    /// The color.
    /// </summary>
    public Color color;

    /// <summary>
    /// transparent color
    /// </summary>
    private Color transparentColor;

    /// <summary>
    /// Loaded data success
    /// </summary>
    private bool titleDataSuccess = true;

    /// <summary>
    /// On this enable.
    /// </summary>
    protected override void OnEnable()
    {
        Logger.Log(this.ToString() + " enable");
        base.OnEnable();
        // Runs on every enable, so the row follows the current network state each time it is
        // shown.
        OnResume();
    }

    protected void Start()
    {
        Logger.Log("TitleClassificationView Start()");
        
    }

    /// <summary>
    /// Titles the classification view.
    /// </summary>
    public override void OnResume()
    {
        Logger.Log("TitleClassificationView OnResume() mPresenter="+mPresenter);
        //Disable title when there is no network
        if(NetWorkState.NetworkState()==NetWorkState.NO_NETWORK)
        {
            ActivePreCurrentNextPanel.SetDisablePreCurNext(this.transform);
            // Hides the background by giving it the configured color at alpha zero, leaving color
            // itself intact for restoring.
            transparentColor = color;
            transparentColor.a=0;
            this.gameObject.GetComponent<Image>().color=transparentColor;
        }
        else
        {
            ActivePreCurrentNextPanel.SetActivePreCurNext(this.transform);
            // The presenter is created once: the first pass loads data and OnDataLoaded shows the
            // background; later passes only restore the color.
            if (mPresenter == null)
            {
                mPresenter = new ClassificationPresenter(this);
                mPresenter.LoadData();
            }
            else
            {
                this.gameObject.GetComponent<Image>().color = color;
            }
        }

    }

    /// <summary>
    /// Titles the classification view.
    /// </summary>
    /// <param name="items">Items.</param>
	public void OnDataLoaded(List<VRCategoryInfo> items)
    {
        titleDataSuccess = true;
        // The static tables hold this load's categories only, not those of an earlier load.
        titleTable.Clear();
        titleIndex.Clear();
        for (int i = 0; i < items.Count; i++)
        {
            GameObject go = Instantiate(UIAssetLoader.Instance.LoadAsset<GameObject>(UIResourceType.ClassicalTitle.ToString()), Vector3.zero, Quaternion.identity);
            if (go != null)
            {
                go.GetComponentInChildren<Text>().text = items[i].sName;
                // Setting parent keeps the world transform, so local position and scale are reset
                // afterwards.
                go.transform.parent = this.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                Logger.Log("TitleClassificationView name = " + items[i].sName + "  transform.parent name =" + this.transform.gameObject.name + " items[i].iId = " + items[i].iId);
                // Names must be unique: Dictionary.Add throws on a repeated key.
                titleTable.Add(items[i].sName, items[i].iId);
                titleIndex.Add(items[i].iId);
            }
        }

        // Fades every child's text, including earlier ones, to full alpha over one second.
        foreach( Transform child in this.transform )
        {
            child.gameObject.GetComponentInChildren<Text>().DOFade(1f,1f);
            Logger.Log("Title Classifiction child.name=" + child.gameObject.name);

        }

        EventManager.Send(EventType.OnVRClassificationTitleCreate, titleIndex);
        this.gameObject.GetComponent<Image>().color = color;
    }
    public void OnError(int errorCode, string msg)
    {
            
    }
}
