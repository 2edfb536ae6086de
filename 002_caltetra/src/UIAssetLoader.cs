/*
 * Asset loader bound to "basic_bundle" whose LoadAsset tries prefabs shipped under Resources
 * before the bundle. The constants are names for callers to pass in, and Instance returns the
 * object set in Awake or the first one found in the scene.
 */
using UnityEngine;
using AssetBundles;

public class UIAssetLoader : AssetLoader
{
	public const string TYPE_MENU="Menu";
	public const string TYPE_DIALOG_PANEL="DialogPanel";
	public const string TYPE_NOTICE_CANVAS="NoticeCanvas";
	public const string TYPE_ADJUST_PANEL="AdjustPanel";

	//setcanvas prefab
	public const string TYPE_MAIN_PAGE="MainPage";
	public const string TYPE_PAEG_SLIDER="PageSwitch";
	public const string TYPE_PANEL_SWITCH="PanelSwitch";
	public const string TYPE_VIDEO_ITEM="VideoItem";
	public const string TYPE_TOPIC_ITEM="TopicItem";
	public const string TYPE_LOCAL_VIDEO_ITEM="LocalVideoItem";
	public const string TYPE_TOPIC_HEADER="TopicHeader";
	public const string TYPE_VIDEO_DETAIL="VideoDetail";
	public const string TYPE_VIDEO_DETAIL_MOVIE="VideoDetailMovie";
	public const string TYPE_TOPIC_DETAIL="TopicDetail";
	public const string TYPE_EMPTY="Empty";
	
	//ClassifiCationCanvas prefab
	public const string TYPE_CLASSICAL_TITLE="ClassicalTitle";
	public const string TYPE_CLASSIFICATION_CHILD_PANEL="ClassificationchildPanel";
	
	//360
	public const string TYPE_ENVIRONMENT_360="Environment";
	public const string TYPE_ENVIRONMENT_SET="set";
	
	private  static UIAssetLoader instance;
	
	public static UIAssetLoader Instance {
		get {
			if(instance==null){
				instance = FindObjectOfType<UIAssetLoader>();
			}
			return instance;
		}
	}
	
	public override void Awake ()
	{
		// base.Awake runs first, so the cache exists before this object becomes the shared
		// instance.
		base.Awake ();
		instance = this;
	}
	
	/// <summary>
	/// Looks in Resources at Prefabs/resName first (UIResourceType member names match those prefab
	/// file names), then in "basic_bundle".
	/// </summary>
	public new T LoadAsset<T>(string resName) where T : UnityEngine.Object
	{
		// Because this method hides the base one with new, a call made through an AssetLoader
		// reference skips this Resources lookup and goes straight to the bundle.
		T t = Resources.Load<T>("Prefabs/"+resName);
		return t != null ? t : base.LoadAsset<T>(resName);
	}
	
	protected override string GetBundleName ()
	{
		return "basic_bundle";
	}
}
