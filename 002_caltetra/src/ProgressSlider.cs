/*
 * Shows a time tip over a progress slider while the pointer hovers or moves across it. The tip is
 * placed at the pointer's x and labelled with the media time at that point. Nothing is shown while
 * maxValue is 1 or less, which is Unity's default slider range.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using UnityEngine.UI;

class ProgressSlider: MonoBehaviour, IUpdateSelectedHandler, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject mProgressTipsText;

    private Text mTipsText;
    private Slider mProgressSlider;

    private void Start()
    {
        mTipsText = mProgressTipsText.GetComponent<Text>();
        mProgressSlider = gameObject.GetComponent<Slider>();
    }

    #region Pointer interface
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (mProgressSlider.maxValue <= 1f)
            return;
        
        mProgressTipsText.SetActive(true);
        // The pointer's world hit point is taken into the slider's local space, and only x is
        // copied so the tip keeps its own height.
        Vector3 localpos = transform.InverseTransformPoint(eventData.pointerCurrentRaycast.worldPosition);
        Vector3 tipspos = mProgressTipsText.transform.localPosition;
        tipspos.x = localpos.x;
        mProgressTipsText.transform.localPosition = tipspos;

        float width = gameObject.GetComponent<RectTransform>().rect.width;
        // Local x is treated as measured from the slider's center. For example, with width 400, x
        // 100 and maxValue 600, the time is 600 * (200 + 100) / 400 = 450, and x of -200 gives 0.
        mTipsText.text = VideoPlayerUtils.FormatMediaTime((long)(mProgressSlider.maxValue * ((width / 2) + tipspos.x) / width));
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        mProgressTipsText.SetActive(false);
    }

    public void OnUpdateSelected(BaseEventData eventData)
    {
        if (mProgressSlider.maxValue <= 1f)
            return;
        
        PointerEventData pointerData = eventData as PointerEventData;
        if (pointerData == null)
            return;
        mProgressTipsText.SetActive(true);
        Vector3 localpos = transform.InverseTransformPoint(pointerData.pointerCurrentRaycast.worldPosition);
        Vector3 tipspos = mProgressTipsText.transform.localPosition;
        tipspos.x = localpos.x;
        mProgressTipsText.transform.localPosition = tipspos;
        float width = gameObject.GetComponent<RectTransform>().rect.width;
        mTipsText.text = VideoPlayerUtils.FormatMediaTime((long)(mProgressSlider.maxValue * ((width / 2) + tipspos.x) / width));
    }
    #endregion
}
