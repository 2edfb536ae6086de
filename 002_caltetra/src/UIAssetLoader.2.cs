using System;
using UnityEngine;

/// <summary>
/// 控件加载器
/// </summary>
public enum UIResourceType
{
    VideoItem,
    VideoLocalItem,
    TopicItem,
    ClassicalTitle,   //经典标题
    TopicHeader,
    ClassificationchildPanel,   //经典子面板
    EmptyPage,     //空页面
    VideoDetail,     //视频详情
    TopicDetail,      //专题详情
}

/// <summary>
/// 数据加载器。
/// </summary>
public class UIAssetLoader : MonoBehaviour
{
    public static UIAssetLoader Instance;
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Resources.Load returns null when no prefab is at Prefabs/resName, so UIResourceType member
    /// names must match prefab file names.
    /// </summary>
    public T LoadAsset<T>(string resName) where T : UnityEngine.Object
    {
        T t = Resources.Load<T>("Prefabs/"+resName);
        return t;
    }
}
