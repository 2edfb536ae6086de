/*
 * Holds inspector references to four main title objects and target positions for three of them;
 * Start is empty, so nothing is applied here.
 */
using UnityEngine;

public class MainTabIosAndroidLayout : MonoBehaviour
{

    public GameObject MainTitleRecommend;
    public Vector3 MainTitleRecommendPos;
    public GameObject MainTitleTopic;
    public Vector3 MainTitleTopicPos;
    public GameObject MainTitleClassification;
    public Vector3 MainTitleClassificationPos;
    public GameObject MainTitleLocal;

    // Use this for initialization
    void Start()
    {

    }

}
