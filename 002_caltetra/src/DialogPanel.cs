/*
 * Lets one reusable confirm dialog be configured before its panel exists, then shown in the scene.
 * A Holder stores the title, message, two button labels with callbacks, and a placement direction
 * and distance. Once SetPanel hands it the DialogPanel, it shows the panel if Show was asked for
 * earlier and hides it otherwise. Show copies everything onto the panel, places and scales it,
 * disables the calling canvas's raycaster and requests input for the panel. When the panel hides,
 * its OnHide runs Holder.Reset, which re-enables that raycaster and clears the settings. A button
 * click hides the panel, restores the default labels and only then runs the stored callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using VRBrowser;

/**
 * 带按钮的提示弹窗
 */
public class DialogPanel : ContextMono
{
    /**
     * 弹窗模块持有者
     * 一个弹窗由一个Holder管理
     */
    public class Holder
    {
        /**
         * 默认的弹出距离
         */
        public const float defaultDistance = 3.0f;

        /// <summary>
        /// Null until SetPanel supplies the loaded panel; until then Show only records
        /// mShowAfterInit.
        /// </summary>
        private DialogPanel panel;
        private string title;
        private string message;
        private string posLabel;
        private Action posCallback;
        private string negLabel;
        private Action negCallback;

        private Canvas fromCanvas;

        /// <summary>
        /// Sets both the placement distance and the scale applied in Show.
        /// </summary>
        private float distance = defaultDistance;
        private Vector3 forward = Vector3.forward;

        /**
         * 是否获取到panel之后直接展示
         */
        private bool mShowAfterInit = false;

        public Holder SetTitle(string title)
        {
            this.title = title;
            return this;
        }

        public Holder SetMessage(string message)
        {
            this.message = message;
            return this;
        }

        public Holder SetPositive(string label, Action callback)
        {
            this.posLabel = label;
            this.posCallback = callback;
            return this;
        }

        public Holder SetNegative(string label, Action callback)
        {
            this.negLabel = label;
            this.negCallback = callback;
            return this;
        }

        public Holder SetForward(Vector3 forward)
        {
            this.forward = forward;
            return this;
        }

        public Holder SetDistace(float distance)
        {
            this.distance = distance;
            return this;
        }

        public Holder SetFromCanvas(Canvas fromCanvas)
        {
            this.fromCanvas = fromCanvas;
            return this;
        }

        /// <summary>
        /// The loader activates the new panel before calling this, so Hide is what keeps it out of
        /// view when no Show was pending.
        /// </summary>
        public Holder SetPanel(DialogPanel panel)
        {
            this.panel = panel;
            if (mShowAfterInit)
            {
                Show();
            }
            else
            {
                Hide();
            }
            return this;
        }

        public void Show()
        {
            if (panel != null)
            {
                panel.NegLabel = negLabel;
                panel.NegCallback = negCallback;
                panel.PosLabel = posLabel;
                panel.PosCallback = posCallback;
                panel.Title = title;
                panel.Message = message;

                // Places the panel in world space from the origin and scales it with distance:
                // forward (0,0,1) at distance 6 gives position (0,0,6) and scale 6/3 = 2, so it
                // looks the same size as at the default 3.
                panel.transform.position = forward * distance;
                panel.transform.forward = forward;
                panel.transform.localScale = Vector3.one * distance / defaultDistance;
                panel.Show();
                // Reset runs when the panel hides, so the next dialog starts from default settings
                // with the source canvas clickable again.
                panel.OnHide += () =>
                {
                    Reset();
                };
                // Turning off the calling canvas's GraphicRaycaster stops pointer clicks reaching
                // the UI behind the dialog while it is open.
                if (fromCanvas != null)
                {
                    GraphicRaycaster raycaster = fromCanvas.GetComponent<GraphicRaycaster>();
                    if (raycaster != null)
                    {
                        raycaster.enabled = false;
                    }
                }
                // The input request is tied to the panel's GameObject; Hide releases it with the
                // same object.
                InputController.Instance.RequireInputActive(panel.gameObject, true);
            }
            else
            {
                mShowAfterInit = true;
            }
        }

        public void Hide()
        {
            if (panel != null)
            {
                panel.Hide();
                InputController.Instance.RequireInputActive(panel.gameObject, false);
            }
        }

        public bool IsShowed()
        {
            if(panel != null)
            {
                return panel.isActiveAndEnabled;
            }
            return false;
        }

        /// <summary>
        /// Leaves panel and mShowAfterInit as they are and resets only the content, placement and
        /// source canvas.
        /// </summary>
        public void Reset()
        {
            if (fromCanvas != null)
            {
                GraphicRaycaster raycaster = fromCanvas.GetComponent<GraphicRaycaster>();
                if (raycaster != null)
                {
                    raycaster.enabled = true;
                }
                fromCanvas = null;
            }
            title = null;
            message = null;
            posLabel = null;
            negLabel = null;
            negCallback = null;
            posCallback = null;
            distance = defaultDistance;
            forward = Vector3.forward;
        }
    }

    public Text titleText;
    public Text messageText;
    public Text negativeText;
    public Text positiveText;

    public string Title
    {
        get { return titleText.text; }
        set { titleText.text = value; }
    }

    public string Message
    {
        get { return messageText.text; }
        set { messageText.text = value; }
    }

    public string PosLabel
    {
        get { return positiveText.text; }
        set { positiveText.text = value; }
    }

    public string NegLabel
    {
        get { return negativeText.text; }
        set {
            // A null label is ignored, so a dialog with no SetNegative keeps the button's current
            // text, which after DialogPanel.Reset is the default label.
            if (value != null)
            {
                negativeText.text = value;
            }
        }
    }

    public Action NegCallback { get; set; }
    public Action PosCallback { get; set; }
    public Action OnHide { get; set; }

    public void Show()
    {
        gameObject.SetActive(true);
        // Moving to the last sibling draws the dialog above the other children of its parent.
        this.GetComponent<RectTransform>().SetAsLastSibling();
        // Alpha must be restored here because Hide sets it to 0.
        this.GetComponent<CanvasGroup>().alpha = 1;
    }

    public void Hide()
    {
        // OnHide runs before deactivation, so Holder.Reset re-enables the source canvas's
        // raycaster as the dialog closes.
        if (OnHide != null) OnHide();
        // The buttons hide the panel itself, so the input request is released here too.
        InputController.Instance.RequireInputActive(gameObject, false);
        this.GetComponent<CanvasGroup>().alpha = 0;
        gameObject.SetActive(false);
    }

    public void Reset()
    {
        Title = string.Empty;
        Message = string.Empty;
        PosLabel = "确定";
        PosCallback = null;
        NegLabel = "取消";
        NegCallback = null;
    }

    public void OnNegativeClick()
    {
        this.Hide();
        // The callback is saved first because Reset clears NegCallback.
        Action callback = NegCallback;
        // Brings back the default labels before the callback, so a dialog opened by the callback
        // keeps its own.
        Reset();
        if (callback != null)
        {
            callback();
        }
    }

    public void OnPositiveClick()
    {
        this.Hide();
        Action callback = PosCallback;
        Reset();
        if (callback != null)
        {
            callback();
        }
    }
}
