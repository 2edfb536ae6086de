using UnityEngine;

/// <summary>
/// Turns on the third child of every item under the third child of the given transform.
/// </summary>
public class PanelChildTitleActive
{
    public static void SetTitleActive(Transform transform) {
        int cI = 0;

        foreach (Transform child in transform)
        {
            cI++;
            // Counting starts at one, so this is the third child in hierarchy order.
            if(cI == 3) {
                foreach (Transform child1 in child)
                {
                    // GetChild throws when an item has fewer than three children, before the null
                    // check runs.
                    if (child1.GetChild(2).gameObject != null) {
                        child1.GetChild(2).gameObject.SetActive(true);
                    }
                }
            }
        }
    }
}
