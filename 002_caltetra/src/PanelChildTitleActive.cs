/*
 * Switches on the third child of every item under a transform's third child; ClassificationView
 * calls it after it fills a page.
 */
using UnityEngine;

public class PanelChildTitleActive
{
    public static void SetTitleActive(Transform transform) {
        int i = 0;

        foreach (Transform child in transform)
        {
            i++;
            if(i == 3) {
                foreach (Transform item in child)
                {
                    if (item.GetChild(2).gameObject != null) {
                        item.GetChild(2).gameObject.SetActive(true);
                    }
                }
            }
        }
    }
}
