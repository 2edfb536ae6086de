/*
 * Fills a topic header from one VRVideoTopicInfo, loading its poster into the preview image and
 * copying its name and introduction into the text fields.
 */
using UnityEngine;
using UnityEngine.UI;
using caltetra;

public class TopicHeader : MonoBehaviour
{

    public Image mPreview;
    public Text mTitle;
    public Text mVideoNum;
    public Text mIntroduce;
    private VRVideoTopicInfo mTopicInfo;


    public void SetData(VRVideoTopicInfo topicInfo) {
        Logger.Log(this.ToString() + "set data");
        mTopicInfo = topicInfo;
        ImageLoader.Load(mTopicInfo.sPosterUrl).Into(mPreview);
        mTitle.text = mTopicInfo.sName;
        mIntroduce.text = mTopicInfo.sIntroduce;
    }
}
