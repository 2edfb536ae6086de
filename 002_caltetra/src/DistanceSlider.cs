/*
 * Binds a slider to UIManager's UI distance: dragging updates the label and relayouts live, while
 * ReRange stores the value in DebugCanvas's config and writes it out.
 */
using UnityEngine;
using UnityEngine.UI;

public class DistanceSlider : MonoBehaviour
{
    private Slider slider;
    public Text sliderValue;
    public Text sliderMin;
    public Text sliderMax;

    // Use this for initialization
    void Start ()
    {
        slider = GetComponent<Slider>();
        //这么写代码的原因是 希望在editor里可以不改数值 自由调节；但是AWAKE里读取数值会被注销掉，改为start
        slider.value = DebugCanvas.Instance.UIConfig.distance;
        ReRange();
    }

    public void OnValueChange(float value)
    {
        sliderValue.text = value.ToString();
        UIManager.Instance.UIDistance = value;
        UIManager.Instance.Relayout();
    }

    public void ReRange()
    {
        //在OnValueChange方法中计算会有点问题：1. 要先onValueChange 后 endDrag 才能使设置生效
                                            //2. 当滑块事件失效的时候 重启后未初始化
        sliderValue.text = slider.value.ToString();
        // This is the step that persists the setting, so the value is only saved when ReRange is
        // called.
        DebugCanvas.Instance.UIConfig.distance = slider.value;
        DebugCanvas.Instance.WriteConfig();
    }
}
