/*
 * A panel inside a ContentCanvas that accepts input only while resumed, by toggling its
 * CanvasGroup, and becomes the canvas's current panel on resume. Back asks the canvas to go back,
 * then frees unused assets.
 */
using UnityEngine;

public abstract class UIPanel : ContextMono
{
	private JumpArgs mJumpArgs;

	public abstract void GetExitType (out int type, out int value);

	public void SetJumpArgs (JumpArgs args)
	{
		mJumpArgs = args;
	}

	protected JumpArgs GetJumpArgs ()
	{
		return mJumpArgs; 
	}

	public override void OnResume ()
	{
		// Needs a CanvasGroup on this object and a ContentCanvas above it.
		GetComponent<CanvasGroup> ().blocksRaycasts = true;
		GetComponentInParent<ContentCanvas> ().CurrPanel = this;
	}
	public override void OnPause ()
	{
		GetComponent<CanvasGroup> ().blocksRaycasts = false;
	}
	
	public virtual void Back ()
	{
		GetComponentInParent<ContentCanvas> ().Back ();
		Resources.UnloadUnusedAssets ();
	}
}
