/*
 * Fills a panorama header from a detail record: preview image, one-line title, formatted like and
 * view counts, a short introduction, and the id for the like component. The like icon has a hover
 * animation that is built on first enter and then played forward on enter and backwards on exit.
 */
using DG.Tweening;
using caltetra;
using UnityEngine;
using UnityEngine.UI;

public class PanoramaDetailHeader : MonoBehaviour
{
    public Image mPreview;
    public Text mTitle;
    public Text mLikeNum;
    public Text mViewNum;
    public Text mIntroduce;
    private Sequence likeIconAnim;
    private Vector3 vectorScale = new Vector3(1.1f, 1.1f, 1.1f);
    public GameObject IconLikeBtn;
    private VideoLikeView mVideoLikeView;

    private void Start()
    {
       
    }

    public void SetData(ScenerySpotDetail detail)
    {
        Logger.Log(this + "set data " + detail.sName + "\n" + detail.iLike + "\n" + detail.iViewed + "\n" +
                   detail.sIntroduce);
        ImageLoader.Load(detail.sPreviewPicUrl).Into(mPreview);
        mTitle.text = TextUtils.GetOneLine(mTitle, detail.sName);
        mLikeNum.text = CommonUtil.formatLargeNum(detail.iLike);
        mViewNum.text = string.Format("浏览：{0}次", CommonUtil.formatLargeNum(detail.iViewed));
        mIntroduce.text = TextUtils.GetIntroduceBrief(mIntroduce, detail.sIntroduce, 10);
        mVideoLikeView = GetComponent<VideoLikeView>();
        mVideoLikeView.setVideoId(detail.iId);
    }

    public void IconLikeButtonEnter()
    {
        if (likeIconAnim == null)
        {
            // Built once with auto-kill off so the same sequence can be replayed in both
            // directions. It moves the icon 0.1 units along its negative forward axis, in
            // parent-local space, and scales it to 1.1 over 0.2 s.
            likeIconAnim = DOTween.Sequence();
            likeIconAnim.SetAutoKill(false);

            Vector3 targetPos = IconLikeBtn.transform.parent.InverseTransformPoint(IconLikeBtn.transform.position +
                                                                                   IconLikeBtn.transform.forward *
                                                                                   -0.1f);
            likeIconAnim.Append(IconLikeBtn.transform.DOLocalMove(targetPos, 0.2f));
            likeIconAnim.Join(IconLikeBtn.transform.DOScale(vectorScale, 0.2f));
        }

        likeIconAnim.PlayForward();
    }

    public void IconLikeButtonExit()
    {
        // Expects IconLikeButtonEnter to have built the sequence first.
        likeIconAnim.PlayBackwards();
    }
}
