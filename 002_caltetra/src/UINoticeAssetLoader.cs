/*
 * Asset loader bound to the "ui_notice" bundle. Instance does no scene lookup, so it stays null
 * until Awake has run.
 */
using UnityEngine;
using AssetBundles;

public class UINoticeAssetLoader : AssetLoader
{
	public const string ASSET_BUNDLE_NAME="ui_notice";
	public const string TYPE_NOTICE_CANVAS="NoticeCanvas";
	public const string TYPE_TOAST_PANEL="ToastPanel";
	public const string TYPE_DIALOG_PANEL="DialogPanel";
	public const string TYPE_LOADING_PANEL="LoadingPanel";

	private static UINoticeAssetLoader instance;
	
	public static UINoticeAssetLoader Instance {
		get {
			return UINoticeAssetLoader.instance;
		}
	}
	
	public override void Awake ()
	{
		// base.Awake is not called, so the cache is first created by LoadAssetInternal.
		instance = this;
	}
	
	protected override string GetBundleName ()
	{
		return ASSET_BUNDLE_NAME;
	}
}
