/*
 * Names the running platform's bundle folder and manifest bundle, which AssetBundleManager uses
 * for the manifest load and the development server's path.
 */
using UnityEngine;

namespace AssetBundles
{
    public class Utility
    {
        /// <summary>
        /// The folder and manifest bundle name of the running platform's bundles.
        /// </summary>
        public static string GetPlatformName()
        {
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    return "iOS";
                case RuntimePlatform.WebGLPlayer:
                    return "WebGL";
                case RuntimePlatform.WindowsPlayer:
                // Players and editors of one desktop system share a name, so the editor loads that
                // platform's bundles.
                case RuntimePlatform.WindowsEditor:
                    return "Windows";
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.OSXEditor:
                    return "OSX";
                // Any platform not listed here, the Linux editor included, gets Android.
                default:
                    return "Android";
            }
        }
    }
}
