/*
 * Shows one video topic's detail page. Start takes either a full topic record or only its id from
 * the jump arguments and hands it to the content view. It keeps the id, which OnResume's exposure
 * report and GetExitType both use.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class TopicDetailPanel : UIPanel
{
    public TopicDetailView mContent;
    public GameObject mBackButton;
    private int mTopicId;

    // Use this for initialization
    void Start()
    {
        caltetra.VRVideoTopicInfo topicInfo = GetJumpArgs().Get<caltetra.VRVideoTopicInfo>(JumpUtil.KEY_TOPIC_INFO);
        int topicId = GetJumpArgs().Get<int>(JumpUtil.KEY_TOPIC_ID);
        mContent.gameObject.SetActive(true);
        // The record's own id is used over the separate id argument whenever a record is present.
        if (topicInfo != null)
        {
            mContent.Setup(topicInfo);
            mTopicId = topicInfo.iId;
        }
        else
        {
            mContent.Setup(topicId);
            mTopicId = topicId;
        }
        Logger.Log(this.ToString() + " id is");
        OnResume();
    }

    public override void OnResume() {
        Logger.Log(this.ToString() + " resume");
        base.OnResume();
        PlatformInterfaceManager.Instance.Protocol.videoTopicDetailExposure(mTopicId);
        mContent.OnResume();
    }

    public override void OnPause() {
        base.OnPause();
        mContent.OnPause();
    }

    public override void GetExitType(out int type, out int value) {
        type = Unity2AndroidConstant.TYPE_PANEL_TOPIC_DETAIL;
        value = mTopicId;
    }

    public void BackButtonUp() {
        // Pulls the back button toward the viewer along local Z; BackButtonDown returns it to Z
        // zero.
        if (mBackButton != null) mBackButton.transform.DOLocalMoveZ(-150,0.4f);
    }
    public void BackButtonDown(){
        if (mBackButton != null) mBackButton.transform.DOLocalMoveZ(0,0.4f);
    }
}
