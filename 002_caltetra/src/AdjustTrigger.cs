/*
 * While enabled, holds an input request through InputController and hides itself three seconds
 * later unless the pointer is over it. Leaving restarts the full three seconds, and a click hides
 * it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using VRBrowser;

public class AdjustTrigger : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{
    private IEnumerator delayInActive;

    private void OnEnable()
    {
        InputController.Instance.RequireInputActive(gameObject, true);
        delayInActive = DelayInActive();
        StartCoroutine(delayInActive);
    }

    private void OnDisable()
    {
        InputController.Instance.RequireInputActive(gameObject, false);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Stops the countdown held in delayInActive, which is the one started last.
        StopCoroutine(delayInActive);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        delayInActive = DelayInActive();
        StartCoroutine(delayInActive);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        gameObject.SetActive(false);
    }

    private IEnumerator DelayInActive()
    {
        yield return new WaitForSeconds(3);
        gameObject.SetActive(false);
    }
}
