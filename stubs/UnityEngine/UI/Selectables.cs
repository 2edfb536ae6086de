// Stand-in for Unity's Selectable, Button, Slider, Toggle, Scrollbar and InputField: they hold their
// values and answer pointer events (a click invokes onClick, a press or drag moves a slider); nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour, IPointerDownHandler, ISelectHandler, IDeselectHandler
    {
        public bool interactable = true;

        public virtual bool IsInteractable() { return interactable; }

        /// <summary>A press selects the control, as in Unity.</summary>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            if (IsInteractable() && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
        }

        public virtual void OnSelect(BaseEventData eventData) { }

        public virtual void OnDeselect(BaseEventData eventData) { }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
            onClick.Invoke();
        }
    }

    /// <summary>A left-to-right slider over its own rectangle.</summary>
    public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float> { }

        float min = 0f, max = 1f, val;

        public SliderEvent onValueChanged = new SliderEvent();

        public float minValue { get { return min; } set { min = value; Set(val); } }
        public float maxValue { get { return max; } set { max = value; Set(val); } }

        /// <summary>Clamped to the range; a change invokes onValueChanged.</summary>
        public float value { get { return val; } set { Set(value); } }

        public float normalizedValue
        {
            get { return max == min ? 0 : (value - min) / (max - min); }
            set { this.value = min + (max - min) * Mathf.Clamp01(value); }
        }

        void Set(float input)
        {
            float v = Math.Clamp(input, Math.Min(min, max), Math.Max(min, max));
            if (v == val) return;
            val = v;
            onValueChanged.Invoke(v);
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            UpdateDrag(eventData);
        }

        public virtual void OnDrag(PointerEventData eventData) { UpdateDrag(eventData); }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { eventData.useDragThreshold = false; }

        /// <summary>Moves the value to where the pointer's ray meets the slider's rectangle.</summary>
        void UpdateDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || !IsInteractable()) return;
            RectTransform rt = transform as RectTransform;
            if (rt == null || eventData.pointerCurrentRaycast.gameObject == null) return;
            Rect r = rt.rect;
            if (r.width <= 0) return;
            Vector3 local = rt.InverseTransformPoint(eventData.pointerCurrentRaycast.worldPosition);
            normalizedValue = (local.x - r.xMin) / r.width;
        }
    }

    public class Toggle : Selectable
    {
    }

    public class Scrollbar : Selectable
    {
    }

    public class InputField : Selectable
    {
        string textValue = "";

        public Text textComponent;
        public Graphic placeholder;

        /// <summary>Shown by the text component; the placeholder shows while it is empty.</summary>
        public string text
        {
            get { return textValue; }
            set
            {
                textValue = value ?? "";
                if (textComponent != null) textComponent.text = textValue;
                if (placeholder != null) placeholder.enabled = textValue.Length == 0;
            }
        }
    }
}
