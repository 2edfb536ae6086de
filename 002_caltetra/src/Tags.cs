/*
 * Tag and name strings shared by UI lookups so callers avoid repeating literals.
 */
using UnityEngine;

public static class Tags
{
    public const string MainCamera = "MainCamera";
    /// <summary>
    /// 界面跟节点
    /// </summary>
    public const string UIRoot = "UIRoot";

    /// <summary>
    /// 界面画布
    /// </summary>
    public const string UICanvas = "UICanvas";

    /// <summary>
    /// 对话框
    /// </summary>
    public const string DialogPanel = "DialogPanel";

    /// <summary>
    /// 提示框
    /// </summary>
    public const string ToastPanel = "ToastPanel";

  
    /// <summary>
    /// From here on these are mutable static fields rather than const, so they can be reassigned at
    /// runtime and can't serve as switch case labels.
    /// </summary>
    public static  string UIImage = "UIImage";
   

    
    public static string ShowButton = "ShowButton";
    public static  string Title = "Title";
    public static  string PageAnim = "PageAnim";
    public static  string ClassicalTitle = "ClassicalTitle";
   
}
