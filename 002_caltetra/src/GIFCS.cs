/*
 * Plays a flipbook on this renderer's material using all textures in a Resources folder named
 * after the GameObject, advancing one frame about 24 times a second.
 */
using UnityEngine;

public class GIFCS : MonoBehaviour
{
    private float fps = 24f;
    private Texture2D[] anim;
    private int nowFram = 0;
    private int mFrameCount;
    private float time = 0;
    private int index;

    // Use this for initialization
    private void Start()
    {
        //加载一个文件夹下的所有贴图放进数组
        anim = Resources.LoadAll<Texture2D>(name);
        //获取贴图的数量
        mFrameCount = anim.Length;
    }

    // Update is called once per frame
    private void Update()
    {
        time = time + Time.deltaTime;
        if (time >= 1d / fps)
        {
            nowFram++;
            // Resetting to 0 drops any overshoot, so slow frames make playback slower rather than
            // skipping frames.
            time = 0;
            index = nowFram % mFrameCount;
            GetComponent<Renderer>().material.mainTexture = anim[index];
        }
    }
}
