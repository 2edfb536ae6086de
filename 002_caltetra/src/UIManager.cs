using UnityEngine;

/// <summary>
/// Holds the width and the distance of the curved UI; Relayout applies them to the UI root (its
/// width and its distance ahead of the viewer) and lays the UI out again.
/// </summary>
public class UIManager
{
    private static UIManager instance;

    public static UIManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UIManager();
            }
            return instance;
        }
    }

    public float UIWidth { get; set; }

    public float UIDistance { get; set; }

    private UIManager()
    {
        // Starts from the UI as the scene placed it.
        RectTransform root = RootTransform();
        if (root != null)
        {
            UIWidth = root.sizeDelta.x;
            UIDistance = root.localPosition.z;
        }
    }

    public void Relayout()
    {
        RectTransform root = RootTransform();
        if (root == null)
        {
            return;
        }
        root.sizeDelta = new Vector2(UIWidth, root.sizeDelta.y);
        root.localPosition = new Vector3(root.localPosition.x, root.localPosition.y, UIDistance);
        foreach (UILayout layout in root.GetComponentsInChildren<UILayout>())
        {
            layout.Relayout();
        }
    }

    private static RectTransform RootTransform()
    {
        return UIRoot.Instance != null ? UIRoot.Instance.GetComponent<RectTransform>() : null;
    }
}
