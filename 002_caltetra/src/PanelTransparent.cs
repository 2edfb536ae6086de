/*
 * Sets the CanvasGroup alpha of the transform's second direct child to 0.4 and logs every child's
 * name; with fewer than two children nothing changes.
 */
using UnityEngine;

public class PanelTransparent
{
	static float PanelAlpha = 0.4f;
	public static void SetTransparent(Transform transform)
	{
		int i=0;
		foreach (Transform child in transform) {
			i++;
			Logger.Log("child" + i + " name=" + child.gameObject.name);
			if (i == 2)
			{
				child.gameObject.GetComponent<CanvasGroup>().alpha = PanelAlpha;
				Debug.Log("i == 2");
			}
		}
	}
}
