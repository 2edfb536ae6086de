using UnityEngine;

/// <summary>
/// Holds the next and previous page buttons, whose clicks call ToNext and ToPrev. The page view on
/// screen registers itself as the current switcher (AbstractPageView.OnResume) and clears it on
/// pause; a click switches its page when it has one in that direction and no switch animation is
/// running.
/// </summary>
public class ClickPanel : MonoBehaviour
{
    private IPageSwitch mPageSwitch;

    private static ClickPanel instance;

    public static ClickPanel Instance
    {
        get
        {
            if (instance == null) instance = FindObjectOfType<ClickPanel>();
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void SetCurrPageSwither(IPageSwitch pageSwitch)
    {
        mPageSwitch = pageSwitch;
    }

    public void ToNext()
    {
        if (mPageSwitch != null && mPageSwitch.SwitchEnable() && mPageSwitch.HasMoreNext())
        {
            mPageSwitch.SwitchToNext();
        }
    }

    public void ToPrev()
    {
        if (mPageSwitch != null && mPageSwitch.SwitchEnable() && mPageSwitch.HasMorePrev())
        {
            mPageSwitch.SwitchToPrev();
        }
    }
}
