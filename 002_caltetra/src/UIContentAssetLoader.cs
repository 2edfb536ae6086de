/*
 * Asset loader bound to the "ui_content" bundle, exposing asset name constants and a scene
 * singleton.
 */
using UnityEngine;
using AssetBundles;

public class UIContentAssetLoader : AssetLoader
{
	public const string ASSET_BUNDLE_NAME="ui_content";
	
	public const string TYPE_CONTENT_CANVAS="ContentCanvas";
	public const string TYPE_MAIN_PANEL="MainPanel";
	/// <summary>
	/// Several names, such as VideoItem and TopicDetail, repeat UIAssetLoader's, so which bundle
	/// serves a name depends on which loader is called.
	/// </summary>
	public const string TYPE_VIDEO_DETAIL="VideoDetail";
	public const string TYPE_TOPIC_DETAIL="TopicDetail";
	public const string TYPE_PANORAMA_DETAIL="PanoramaDetail";
	
	public const string TYPE_PAEG_SLIDER="PageSwitch";
	public const string TYPE_PANEL_SWITCH="PanelSwitch";
	public const string TYPE_VIDEO_ITEM="VideoItem";
	public const string TYPE_TOPIC_ITEM="TopicItem";
	public const string TYPE_LOCAL_VIDEO_ITEM="LocalVideoItem";
	public const string TYPE_PANORAMA_ITEM="PanoramaItem";
	public const string TYPE_TOPIC_HEADER="TopicHeader";
	public const string TYPE_VIDEO_DETAIL_MOVIE="VideoDetailMovie";
	public const string TYPE_EMPTY="Empty";
	
	//ClassifiCationCanvas prefab
	public const string TYPE_CLASSICAL_TITLE="ClassicalTitle";
	public const string TYPE_CLASSIFICATION_CHILD_PANEL="ClassificationchildPanel";
	
	public const string TYPE_CATEGORY_CONTENT="CategoryContent";
	
	public const string TYPE_PANORAMA_HEADER = "PanoramaHeader";
	public const string TYPE_PANORAMA_DETAIL_ITEM = "PanoramaDetailItem";
	
	
	private  static UIContentAssetLoader instance;
	
	/// <summary>
	/// Returns the object registered in Awake or, before Awake has run, the first
	/// UIContentAssetLoader that FindObjectOfType finds; it is null if the scene has none.
	/// </summary>
	public static UIContentAssetLoader Instance {
		get {
			if(instance==null){
				instance = FindObjectOfType<UIContentAssetLoader>();
			}
			return instance;
		}
	}
	
	public override void Awake ()
	{
		// Creates the name cache before this object becomes the shared instance.
		base.Awake ();
		instance = this;
	}
	
	protected override string GetBundleName ()
	{
		return ASSET_BUNDLE_NAME;
	}
}
