/*
 * Drives one tile in a paged topic list. SetData stores the topic and fills the tile's title and
 * thumbnail. Pointer handlers play reversible DOTween sequences that lift, enlarge and highlight
 * the tile or its detail button. ToDetail, or the delayed ToTopicDetailEnum, jumps to the topic
 * detail page. Each sequence is built on first use with auto-kill off, then replayed forward or
 * backward.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

public class TopicItem : PageItem
{
    public GameObject selectFrame;
    public GameObject detailButton;
    public Text title;
    
    private Vector3 vectorScale = new Vector3(1.1f,1.1f,1.1f);
    private caltetra.VRVideoTopicInfo mTopicInfo;
    private int mSiblingIndex;
    /// <summary>
    /// Built lazily by PointerEnter and reused; PointerExit only reverses it, so an enter must come
    /// before any exit.
    /// </summary>
    private Sequence hoverUpTween;
    private Sequence detailButtonAnim;
    private Vector3 detailButtonIdealLocalPosition;
    // Use this for initialization
    public void Start(){

    }

    public override void OnHide()
    {
        base.OnHide();
        title.gameObject.SetActive(false);
    }

    public override void OnShow()
    {
        base.OnShow();
        title.gameObject.SetActive(true);
    }

    public void SetData(caltetra.VRVideoTopicInfo topicInfo)
    {
        mTopicInfo = topicInfo;
        Logger.Log("TopicItem SetData topicInfo.sPosterSmUrl =" + topicInfo.sPosterSmUrl + "; topicInfo.sPosterUrl" + topicInfo.sPosterUrl);

        title.text = topicInfo.sName.Trim();
        
        ImageLoader.Load(topicInfo.sPosterSmUrl).Into(GetComponent<Image>());
    }


    public void ToDetail(){
        // Before SetData there is no topic and the click is ignored; otherwise the click event is
        // reported before the jump.
        if (mTopicInfo != null) {
            PlatformInterfaceManager.Instance.Protocol.videoTopicClick(mTopicInfo.iId);
            Logger.Log("TopicItem ToDetail");
            JumpUtil.Go2TopicDetail(mTopicInfo);
        }
    }
    public IEnumerator ToTopicDetailEnum(){
        // Pauses briefly before the jump; unlike ToDetail it reports no click.
        yield return new WaitForSeconds(0.15f);
        Logger.Log("TopicItem ToTopicDetailEnum");
        JumpUtil.Go2TopicDetail(mTopicInfo);
        yield return null;
    }

    public void PointerEnter(){
        var tweenTime = 0.4f;
        if (hoverUpTween == null) {
            hoverUpTween = DOTween.Sequence();
            hoverUpTween.SetAutoKill(false);
            // The target is 0.2 world units toward the viewer, against forward, converted to the
            // parent's local space; it is computed once, from the tile's position at the first
            // hover.
            var forward = transform.position + transform.forward*-0.2f;
            var idealPosition = transform.parent.InverseTransformPoint(forward);
            hoverUpTween.Append(transform.DOLocalMove(idealPosition,tweenTime));
            hoverUpTween.Join(transform.DOScale(vectorScale,tweenTime));
            hoverUpTween.Join(DOTween.To(()=>0f,(float a)=>{
                selectFrame.GetComponent<CanvasGroup>().alpha = a;
                detailButton.GetComponent<CanvasGroup>().alpha = a;
            },1,tweenTime));

            // A backward run ends at the start, so the saved sibling index is restored only after
            // the exit animation finishes.
            hoverUpTween.OnStepComplete(()=>{
                if (hoverUpTween.IsBackwards()){
                    transform.SetSiblingIndex(mSiblingIndex);
                }
            });
        }
        // Becoming the last sibling draws the tile above its neighbours while it is raised.
        mSiblingIndex = transform.GetSiblingIndex();
        transform.SetAsLastSibling();
        hoverUpTween.PlayForward();
    }

    public void PointerExit(){
        hoverUpTween.PlayBackwards();
    }

    public void DetailButtonEnter() {
        if (detailButtonAnim == null){
            detailButtonAnim = DOTween.Sequence();
            detailButtonAnim.SetAutoKill(false);
            var forward = detailButton.transform.position + detailButton.transform.forward*-0.1f;
            var idealPosition = detailButton.transform.parent.InverseTransformPoint(forward);
            detailButtonAnim.Append(detailButton.transform.DOLocalMove(idealPosition,0.2f));
            detailButtonAnim.Join(detailButton.transform.DOScale(vectorScale,0.2f));
        }
        detailButtonAnim.PlayForward();
    }

    public void DetailButtonExit() {
        detailButtonAnim.PlayBackwards();
    }
}
