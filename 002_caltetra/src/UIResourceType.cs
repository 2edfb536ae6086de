/// <summary>
/// 控件加载器
/// </summary>
public enum UIResourceType
{
    /// <summary>
    /// Members are numbered from 0 in this order, so inserting one renumbers all that follow.
    /// </summary>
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
