/*
 * Starts a slider at 1.3, shows its value in a label and logs while it changes; ReRange sets the
 * maximum to 10 on each call.
 */
using UnityEngine;
using UnityEngine.UI;

public class HoverTimeSlider : MonoBehaviour
{
    private Slider slider;
    public Text sliderValue;
    public Text sliderMin;
    public Text sliderMax;

    // Use this for initialization
    void Start()
    {
        slider = GetComponent<Slider>();
        slider.value = 1.3f;
        ReRange();
    }

    public void OnValueChange(float value)
    {
        Debug.Log(this.ToString());
        sliderValue.text = value.ToString();
        ReRange();
    }

    public void EndDrag()
    {
        Debug.Log(this);
    }

    public void ReRange()
    {
        // The range reaches 10; the chosen value is kept.
        this.slider.maxValue = 10;
        sliderValue.text = slider.value.ToString();
    }
}
