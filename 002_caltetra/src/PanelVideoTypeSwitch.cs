/*
 * Drives a pop-up list of video type items, each a direct child of this object with a "Text" label
 * and a "background" image. UpdateVideoTypeListPanel marks the item whose label matches the given
 * type as selected. The per-item pointer handlers treat black label text as that selected mark, so
 * they only highlight the other items. Pointer enter shows the panel and cancels any pending hide.
 * Pointer exit starts a one-second coroutine that deactivates the panel, and the stored coroutine
 * reference lets a later show or OnDestroy stop it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
public class PanelVideoTypeSwitch : MonoBehaviour
{
    private IEnumerator mHideTypeListPanelCoroutine = null;
    private ArrayList mTypeItemList = null;
    private Color mItemHoverColor;
    private Color mItemDefaultColor;

    /// <summary>
    /// Caches direct children only, in sibling order, so nested objects are not items. It is called
    /// lazily from UpdateVideoTypeListPanel, so with no children it runs again on every update.
    /// </summary>
    void Init ()
    {
        mItemHoverColor = Color.white;
        // The hover highlight is white at 40 percent opacity. The default color has alpha 0, so an
        // unhovered background is fully transparent.
        mItemHoverColor.a = 0.4f;
        mItemDefaultColor = new Color (255, 255, 255, 0);
        mTypeItemList = new ArrayList ();
        foreach (Transform child in gameObject.transform) {
            mTypeItemList.Add (child.gameObject);
        }
    }

    public void UpdateVideoTypeListPanel (string type)
    {
        if (mTypeItemList == null || mTypeItemList.Count == 0) {
            Init ();
        }
        // A label is selected only if it equals the type exactly, since string.Equals compares
        // ordinally and is case-sensitive. The selected item gets black text and stops receiving
        // raycasts, so it can't be hovered or clicked again until another type is chosen.
        foreach (GameObject item in mTypeItemList) {
            var textItem = item.transform.FindChild ("Text").GetComponent<Text> ();
            if (textItem.text.Equals (type)) {
                item.transform.FindChild ("background").GetComponent<Image> ().color = Color.white;
                textItem.color = Color.black;
                item.GetComponent<Image> ().raycastTarget = false;
            } else {
                item.transform.FindChild ("background").GetComponent<Image> ().color = new Color (255, 255, 255, 0);
                textItem.color = Color.white;
                if (!item.GetComponent<Image> ().raycastTarget) {
                    item.GetComponent<Image> ().raycastTarget = true;
                }
            }      
        }
    }

    public void OnPointerEnterForTypeListPanel ()
    {
        Logger.Log ("<playerpanel>OnPointerEnterForTypeListPanel");   
        ShowTypeList ();
    }

    public void OnPointerExitForTypeListPanel ()
    {
        Logger.Log ("<VideoTypeSwitchPanel>OnPointerExitForTypeListPanel");
        HideTypeListPanelDelayed ();
    }

    public void ShowTypeList ()
    {
        Logger.Log ("<playerpanel>ShowTypeList");
        // Cancelling the pending hide keeps the panel open when the pointer leaves and re-enters
        // within one second.
        if (mHideTypeListPanelCoroutine != null) {
            StopCoroutine (mHideTypeListPanelCoroutine);
        }
        this.gameObject.SetActive (true);
    }

    public void HideTypeListPanelDelayed ()
    {
        // The reference is kept so ShowTypeList or OnDestroy can stop this particular pending
        // hide; a pending one is stopped first.
        if (mHideTypeListPanelCoroutine != null) {
            StopCoroutine (mHideTypeListPanelCoroutine);
        }
        mHideTypeListPanelCoroutine = HideTypeListPanelCoroutine ();
        Logger.Log ("<playerpanel>HideTypeListPanelDelayed");     
        StartCoroutine (mHideTypeListPanelCoroutine);
    }

    IEnumerator HideTypeListPanelCoroutine ()
    {
        yield return new WaitForSeconds (1f);
        HideTypeListPanelNow ();
    }

    public void HideTypeListPanelNow ()
    {
        Logger.Log ("<playerpanel>HideTypeListPanelNow");     
        this.gameObject.SetActive (false);
    }

    public void OnPointerClickForVideoTypeItem (GameObject item)
    {
        // Clearing the hover tint before forwarding the label keeps a clicked, unselected item
        // from staying highlighted. The tint goes on the first Image found on the item or its
        // children.
        var image = item.GetComponentInChildren<Image> ();
        var text = item.transform.FindChild ("Text").GetComponent<Text> ();
        if (text.color != Color.black) {
            image.color = mItemDefaultColor;
        }
    
        VRVideoPlayerPanel.Instance.SwitchVideoPlayType (text.text);
    }

    public void OnPointerEnterForVideoTypeItem (GameObject item)
    {
        var image = item.GetComponentInChildren<Image> ();
        var text = item.transform.FindChild ("Text").GetComponent<Text> ();
        if (text.color != Color.black) {
            image.color = mItemHoverColor;
        }
    }

    public void OnPointerExitForVideoTypeItem (GameObject item)
    {
        var image = item.GetComponentInChildren<Image> ();
        var text = item.transform.FindChild ("Text").GetComponent<Text> ();
        if (text.color != Color.black) {
            image.color = mItemDefaultColor;
        }
    }

    void OnDestroy ()
    {
        Logger.Log ("<playerpanel>OnDestroy");
        if (mHideTypeListPanelCoroutine != null) {
            StopCoroutine (mHideTypeListPanelCoroutine);
        }
    }   
}
