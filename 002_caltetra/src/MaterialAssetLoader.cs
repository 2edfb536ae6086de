/*
 * Asset loader bound to the "material_asset" bundle, with keys for its high and low skybox
 * materials. Instance returns the object set in Awake or finds one in the scene.
 */
using UnityEngine;

public class MaterialAssetLoader : AssetLoader
{
	public const string ASSET_BUNDLE_NAME="material_asset";
	public const string TYPE_MATERIAL_SKYBOX_HIGH="sky_high";
	public const string TYPE_MATERIAL_SKYBOX_LOW="sky_low";
	
	private  static MaterialAssetLoader instance;
	
	public static MaterialAssetLoader Instance {
		get {
			if(instance==null){
				instance = FindObjectOfType<MaterialAssetLoader>();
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
