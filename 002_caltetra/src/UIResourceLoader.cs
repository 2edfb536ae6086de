/*
 * Keeps a static table from UIResourceType to prefabs. Init fills it from Resources and,
 * asynchronously, from an asset bundle on device storage. Init must run before getTypeImage
 * because Init creates the table. The bundle coroutine adds the TopicHeader, TopicDetail and
 * VideoDetail entries one at a time as each load completes, so until then those types return null,
 * while the Resources entries are present as soon as Init returns. Instance searches the scene
 * when Awake has not yet set it.
 */
using caltetra;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/*
* 加载预制和素材
*/
public class UIResourceLoader : MonoBehaviour
{
    private static UIResourceLoader instance;
    private static Hashtable resTable;

    public static UIResourceLoader Instance
    {
        get
        {
            if (instance == null)
            {
                // The found component is cached in the static field, so the scene search runs only
                // while that field is null.
                instance = (UIResourceLoader)GameObject.FindObjectOfType(typeof(UIResourceLoader));
            }
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void Init() {
        resTable = new Hashtable();
        resTable.Add(UIResourceType.VideoItem, Resources.Load<GameObject>("UI/StandardVideoImage"));
        resTable.Add(UIResourceType.VideoLocalItem, Resources.Load<GameObject>("UI/StandardLocalVideoImage"));
        resTable.Add(UIResourceType.TopicItem, Resources.Load<GameObject>("UI/SpecialTopicVideoImage"));
        resTable.Add(UIResourceType.ClassicalTitle, Resources.Load<GameObject>("UI/ClassicalTitle"));
        // The coroutine runs up to its first yield now and finishes over later frames, so the two
        // Resources entries below are added before any bundle entry.
        StartCoroutine(initialAsset());
        //ClassificationchildPanel
        resTable.Add(UIResourceType.ClassificationchildPanel, Resources.Load<GameObject>("UI/ClassificationchildPanel"));
        resTable.Add(UIResourceType.EmptyPage, Resources.Load<GameObject>("UI/Empty"));
    }

    IEnumerator initialAsset() {
        Logger.Log(this.ToString() + " request start");
        AssetBundleCreateRequest bundleRequest=AssetBundle.LoadFromFileAsync("/storage/emulated/0/temp/Bundles/testbundle");
        yield return bundleRequest;
        AssetBundle asset = bundleRequest.assetBundle;
        Logger.Log(this.ToString() + " asset load end " + string.Join("\n", asset.GetAllAssetNames()));
        // Each load is awaited before the next one starts, so the three bundle entries appear in
        // this order.
        var request = asset.LoadAssetAsync<GameObject>("TopicHeader");
        yield return request;
        Logger.Log(this.ToString() + " request end " + request.isDone + " " + request.asset.name);
        resTable.Add(UIResourceType.TopicHeader, request.asset);
        var requestPanel = asset.LoadAssetAsync<GameObject>("TopicDetail");
        yield return requestPanel;
        Logger.Log(this.ToString() + " request panel end " + requestPanel.isDone + " " + requestPanel.asset.name);
        resTable.Add(UIResourceType.TopicDetail, requestPanel.asset);

        var requestVideo= asset.LoadAssetAsync<GameObject>("VideoDetail");
        yield return requestVideo;
        Logger.Log(this.ToString() + " request video detail end " + requestVideo.isDone + " " + requestVideo.asset.name);
        resTable.Add(UIResourceType.VideoDetail, requestVideo.asset);
    }

    /// <summary>
    /// Returns a fresh copy of the cached prefab, never the cached object itself; null while the
    /// prefab is not loaded.
    /// </summary>
    public static GameObject getTypeImage(UIResourceType type) {
        GameObject prefab = (GameObject)resTable[type];
        return prefab != null ? Instantiate(prefab) : null;
    }
    
}
