/*
 * Binds a slider to UIManager's UI width: it starts at the saved width, live changes relayout the
 * UI, and ReRange stores the value and writes it out.
 */
using UnityEngine;
using UnityEngine.UI;

public class WidthSlider : MonoBehaviour
{
    private Slider slider;
    public Text sliderValue;
    public Text sliderMin;
    public Text sliderMax;

    // Use this for initialization
    void Start ()
    {
        slider = GetComponent<Slider>();
        // Relies on DebugCanvas's Awake having loaded UIConfig before this Start.
        slider.value = DebugCanvas.Instance.UIConfig.width;
        ReRange();
    }

    public void OnValueChange(float value)
    {
        sliderValue.text = value.ToString();
        UIManager.Instance.UIWidth = value;
        UIManager.Instance.Relayout();
    }

    public void ReRange()
    {
        sliderValue.text = slider.value.ToString();
        DebugCanvas.Instance.UIConfig.width = slider.value;
        DebugCanvas.Instance.WriteConfig();
        Debug.Log("rerange");
    }
}
