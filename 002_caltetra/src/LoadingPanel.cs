/*
 * Shows a spinning loading indicator with optional percent text and places it in front of the
 * viewer. The Holder stores direction, distance and whether to block UI clicks, then applies them
 * once SetPanel provides the LoadingPanel. A ShowLoading before that only sets showAfterInit, and
 * HideLoading clears that flag so a pending show is dropped.
 */
using UnityEngine;
using UnityEngine.UI;

/**
 * 加载中提示
 */
public class LoadingPanel : MonoBehaviour
{
    /**
     * 加载模块持有者
     * 一个加载模块由一个Holder管理
     */
    public class Holder
    {
        /**
         * 默认的弹出距离
         */
        public const float defaultDistance = 3f;
        private LoadingPanel panel;
        /// <summary>
        /// Zero until ShowLoading sets them; Show runs only through ShowLoading or a pending show
        /// that ShowLoading started, so they are always set before use.
        /// </summary>
        private float distance;
        private Vector3 forward;
        private bool blockUI;

        /**
         * 是否获取到panel之后直接展示
         */
        private bool showAfterInit = false;

        public void ShowLoading(bool blockUI = false)
        {
            ShowLoading(Vector3.forward, defaultDistance, blockUI);
        }

        public void ShowLoading(Vector3 forward, float distance = defaultDistance, bool blockUI = false)
        {
            this.distance = distance;
            this.forward = forward;
            this.blockUI = blockUI;
            Show();
        }

        public void HideLoading()
        {
            if (panel != null)
            {
                panel.Hide();
            }
            showAfterInit = false;
        }

        public void UpdateProgress(float progress)
        {
            // Clamped to 0..1, then truncated to a whole percent: 0.456 gives "45%", 1.3 gives
            // "100%", and 0.999 gives "99%".
            progress = progress > 1 ? 1 : progress;
            progress = progress < 0 ? 0 : progress;
            if (panel != null)
            {
                panel.Percent.gameObject.SetActive(true);
                int p = (int)(progress * 100);
                panel.Percent.text = p + "%";
            }
        }

        public void HideProgress()
        {
            if (panel != null)
            {
                panel.Percent.gameObject.SetActive(false);
            }
        }

        public void SetPanel(LoadingPanel panel)
        {
            this.panel = panel;
            if (showAfterInit)
            {
                Show();
            }
            else
            {
                panel.Hide();
            }
        }

        private void Show()
        {
            if (panel != null)
            {
                panel.transform.position = forward * distance;
                panel.transform.forward = forward;
                panel.transform.localScale = Vector3.one * distance / defaultDistance;
                // With blockUI set, the panel's background Image catches pointer events so the UI
                // behind it cannot be clicked.
                panel.GetComponent<Image>().raycastTarget = blockUI;
                panel.Show();
            }
            else
            {
                showAfterInit = true;
            }
            
        }

        public bool IsShowing()
        {
            if (panel != null)
            {
                return panel.IsShowing();
            }
            return false;
        }
    }

    public Transform LoadingImage;
    public Text Percent;

    void Update()
    {
        // -30 * 6 = -180 degrees per second about Z, so the image makes half a turn each second.
        LoadingImage.localEulerAngles += new Vector3(0, 0, -30 * 6 * Time.deltaTime);
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        // Clearing the percent here means the next show starts with no stale progress until
        // UpdateProgress runs again.
        Percent.text = string.Empty;
        Percent.gameObject.SetActive(false);
        this.gameObject.SetActive(false);
    }

    public bool IsShowing()
    {
        return this.gameObject.activeSelf;
    }

}
