/*
 * Singleton asset loader whose bundle name is "font_bundle". Awake registers the instance, and
 * Instance searches the scene if it is read before Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class FontAssetLoader : AssetLoader
{
    public const string TYPE_FONT = "DroidSansFallback";

	private static FontAssetLoader instance;
    public static FontAssetLoader Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<FontAssetLoader>();
            }

            return instance;
        }
    }

    public override void Awake()
    {
        base.Awake();
        instance = this;
    }

    protected override string GetBundleName()
    {
        return "font_bundle";
    }
}
