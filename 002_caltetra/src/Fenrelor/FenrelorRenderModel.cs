/*
 * Shows or hides a device's meshes and forwards device-index and per-frame calls to a
 * FenrelorRenderModelBase. SetDeviceIndex is reached through the device manager's
 * BroadcastMessage. It raises hide_model through ZionEvent before asking the render model to load.
 * Update and the OnModelChanged, OnHideModel and OnVRFocus callbacks delegate to that same render
 * model or to HideModel.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Fenrelor
{
public class FenrelorRenderModel : MonoBehaviour
{
	private FenrelorRenderModelBase renderModel = null;

	private ZionLoom loom = null;

	[HideInInspector]
	public uint index = uint.MaxValue;

	void OnEnable()
	{
		if (!FenrelorVR.instance.supportTrackedController) {
			enabled = false;
			return;
		}

		enabled = false;
	}

	void OnDisable()
	{
		ZionEvent.Remove("model_changed", OnModelChanged);
		ZionEvent.Remove("hide_model", OnHideModel);
		ZionEvent.Remove("vr_focus", OnVRFocus);
	}

	public void SetDeviceIndex(uint index)
	{
		this.index = index;

		// A real index broadcasts hide_model false so the meshes show; uint.MaxValue broadcasts
		// true and skips loading.
		if (index != uint.MaxValue) {
			ZionEvent.Send("hide_model", false);

			if (renderModel != null) {
				renderModel.LoadRenderModel(index, gameObject);
			}
		} else {
			ZionEvent.Send("hide_model", true);
		}
	}

	void Update()
	{
		if (renderModel != null) {
			renderModel.UpdateComponents();
		}
	}

	void OnModelChanged(params object[] args)
	{
		if (renderModel != null) {
			renderModel.UpdateModel();
		}
	}

	void OnHideModel(params object[] args)
	{
		// Throws InvalidCastException unless the first argument is a boxed bool.
		bool hidden = (bool)args[0];
		HideModel(hidden);
	}

	void OnVRFocus(params object[] args)
	{
		bool focus = (bool)args[0];
		// Losing VR focus hides the model, and regaining it shows the model again.
		HideModel(!focus);
	}

	private void HideModel(bool hidden)
	{
		MeshRenderer render = GetComponent<MeshRenderer>();
		if (render != null) {
			render.enabled = !hidden;
		}

		// GetComponentsInChildren also returns this object's own MeshRenderer. Renderers on
		// inactive children are not returned, so they keep their state.
		MeshRenderer[] meshes = transform.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < meshes.Length; ++i) {
			meshes[i].enabled = !hidden;
		}
	}
}
} // namespace Fenrelor
