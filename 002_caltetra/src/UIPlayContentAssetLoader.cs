/*
 * Asset loader bound to the "ui_playcontent" bundle, with names for quality and preview items.
 * Instance returns the object set in Awake or finds one in the scene.
 */
using UnityEngine;
using AssetBundles;

public class UIPlayContentAssetLoader : AssetLoader
{
	public const string ASSET_BUNDLE_NAME="ui_playcontent";
	
	public const string TYPE_QUALITY_ITEM="quality_item";
	public const string TYPE_VIDEO_PREVIEW_ITEM="video_preview_item";

	private static UIPlayContentAssetLoader instance;
	
	public static UIPlayContentAssetLoader Instance {
		get {
			if(instance == null){
				instance = FindObjectOfType<UIPlayContentAssetLoader>();
			}
			return instance;
		}
	}
	
	public override void Awake ()
	{
		base.Awake ();
		instance = this;
	}
	
	protected override string GetBundleName ()
	{
		return ASSET_BUNDLE_NAME;
	}
}
