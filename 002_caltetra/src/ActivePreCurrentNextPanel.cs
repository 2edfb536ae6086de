using UnityEngine;

/// <summary>
/// Turns a page view's three page panels (its children with a UILayout: previous, current, next)
/// off, as the no-network branches do, or back on.
/// </summary>
public class ActivePreCurrentNextPanel
{
    public static void SetDisablePreCurNext(Transform view)
    {
        SetPagesActive(view, false);
    }

    public static void SetActivePreCurNext(Transform view)
    {
        SetPagesActive(view, true);
    }

    private static void SetPagesActive(Transform view, bool active)
    {
        foreach (Transform child in view)
        {
            if (child.GetComponent<UILayout>() != null)
            {
                child.gameObject.SetActive(active);
            }
        }
    }
}
