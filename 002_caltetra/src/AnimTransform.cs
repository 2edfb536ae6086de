/*
 * Rotates this object's children one step when startAnim is set: the next Update moves the last
 * child to the front, then clears the flag.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AnimTransform : MonoBehaviour {

    public bool startAnim = false;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(startAnim == true)
        {
            this.OnRefreshNextTransform();
            startAnim = false;
        }
	}

    private void OnRefreshNextTransform()
    {
        int childCount = this.transform.childCount;
        int i = 0;
        foreach (Transform child in this.transform)
        {
            i = i + 1;
            Logger.Log("i = " + i + "  count = " + childCount);
            // Only the last child matches; with A,B,C, C moves first, giving C,A,B.
            if (i == childCount)
            {
                child.SetAsFirstSibling();
                break;
            }
        }
    }

    private void OnRefreshPreTransform()
    {
        // Moves only the first child to the end: A,B,C becomes B,C,A.
        foreach(Transform child in this.transform)
        {
            Logger.Log("child set As Last Sibling child.name=" + child.gameObject.name);
            child.SetAsLastSibling();
            break;
        }
    }


}
