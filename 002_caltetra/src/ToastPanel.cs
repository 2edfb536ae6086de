/*
 * Shows a timed message panel that fades in, holds and fades out, then deactivates itself. The
 * nested Holder keeps the last requested text, duration and placement, so a toast asked for before
 * any panel exists is shown once SetPanel supplies one. The panel grows to fit its text plus
 * padding after a frame of layout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ToastPanel : MonoBehaviour {

    public Text content;
    private RectTransform rectTransform;

	/// <summary>
	/// Padding on each side, so the panel is 80 wider and 60 taller than the text.
	/// </summary>
	private float horizontalPadding = 40;
	private float verticalPadding = 30;
    private float animTime = 0.2f;
    private Tween fade;
    
	/// <summary>
	/// Stores the toast arguments, and sets position and scale in world space along the forward
	/// direction.
	/// </summary>
	public class Holder {
		public const float defaultDistance = 3.0f;
		private string content;
		private float retain;
		private ToastPanel mPanel;
		private float distance;
		private Vector3 forward;
		public void makeToast(string content,float retain,float distance = defaultDistance)
		{
			this.content = content;
			this.retain = retain;
			this.distance = distance;
			// The overload without a direction shows the toast straight ahead along +z.
			forward = new Vector3(0,0,1);
			Show();
		}

		public void makeToast(string content,float retain,Vector3 forward,float distance = defaultDistance)
		{
			this.content = content;
			this.retain = retain;
			this.distance = distance;
			this.forward = forward;
			Show();
		}

		public void SetPanel(ToastPanel panel)
		{
			mPanel = panel;
			Show();
		}

		private void Show()
		{
			if (mPanel!= null)
			{
				mPanel.transform.position = forward*distance;
				mPanel.transform.forward = forward;
				// Scale grows with distance, so the toast keeps its apparent size; at distance 6
				// the scale is 2.
				mPanel.transform.localScale = Vector3.one*distance/defaultDistance;
				mPanel.makeToast(content,retain);
			}
		}

		public bool IsShowing()
		{
			if (mPanel!= null)
			{
				return mPanel.IsShowing();
			}
			return false;
		}
	}

    private void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }
    
	public void makeToast(string text, float retain)
	{
		content.text = text;
		gameObject.SetActive(true);
		// A new toast replaces the shown one: its pending dismiss and fade must not cut the new one short.
		StopAllCoroutines();
		fade.Kill();
	    StartCoroutine(ShowToast(retain));
	}

    IEnumerator ShowToast(float retain)
    {
        // Waits one frame so the text's rect has its new size before the panel is fitted to it.
        yield return new WaitForEndOfFrame();
        rectTransform.sizeDelta = content.GetComponent<RectTransform>().sizeDelta + new Vector2(horizontalPadding * 2, verticalPadding * 2);
        // Fades the CanvasGroup from 0 to 1 over 0.2 s, then starts the hold.
        fade = DOTween.To(() => { return 0f; }, alpha => { GetComponent<CanvasGroup>().alpha = alpha; }, 1f,
            animTime).OnComplete(
            () => { StartCoroutine(DelayDismiss(retain)); });
    }

    /// <summary>
    /// Stays true from makeToast until the fade-out finishes and deactivates the object.
    /// </summary>
    public bool IsShowing()
    {
        return this.gameObject.activeSelf;
    }
    
    IEnumerator DelayDismiss(float retain)
    {
        // The two fades are taken out of retain, so the whole toast lasts about retain; retain 2
        // gives 0.2 in, 1.6 hold and 0.2 out.
        yield return new WaitForSeconds(retain - animTime*2);
	    
        content.text = string.Empty;
        
        // Deactivation comes only after the fade-out completes, which ends IsShowing.
        fade = DOTween.To(() => { return 1f; }, alpha => { GetComponent<CanvasGroup>().alpha = alpha; }, 0f,
            animTime).OnComplete(
            () => { gameObject.SetActive(false); });
    }
}
