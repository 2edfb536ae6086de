/*
 * Holds only constants: the "scenes" bundle name, which AssetLoaderUtils.InitializeLevelAsync also
 * hard-codes, and names to load from that bundle.
 */
using UnityEngine;
using AssetBundles;

public class SceneAssetLoader{
	public const string ASSET_BUNDLE_NAME="scenes";
	public const string TYPE_BASE_SCENE="BaseScene";
	public const string TYPE_MAIN_CONTENT="MainContent";
	public const string TYPE_VR_PLAYER="VRVideoPlayer";
	public const string TYPE_VR_PIC_BROWSER="VRPicPlayer";
	public const string TYPE_ENVIRONMENT="Environment";
}
