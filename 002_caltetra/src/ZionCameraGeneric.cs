/*
 * Implements the Generic VR camera backend on top of GvrViewer. Setup stops the Unity camera from
 * rendering or sending events on its own. SetupForEye applies one eye's projection and viewport
 * before that eye is drawn, rebuilding eye offsets, viewports and projections from the lens data
 * after a profile change. Both eyes render into the viewer's single StereoScreen texture, one half
 * each.
 */
using UnityEngine;

public class ZionCameraGeneric : Fenrelor.ZionCameraBase
{
    private Camera cameraObj;
    private int lastFrame;
    private Matrix4x4[] projection = new Matrix4x4[2];

    public override void SubmitImage(Fenrelor.EEyeType eye)
    { }

    public override bool EarySubmit()
    {
        return false;
    }

    public override void Setup(GameObject gameObject)
    {
        cameraObj = gameObject.GetComponent<Camera>();
        cameraObj.eventMask = 0;
		cameraObj.orthographic = false;
        // Disabled so Unity does not render it by itself; drawing is driven per eye through
        // SetupForEye.
        cameraObj.enabled = false;
    }

    public override void SetupForEye(Fenrelor.EEyeType eye)
    {
		GvrViewer dev = GvrViewer.Instance;
	    // Rebuild at most once per frame and only after a profile change; otherwise the cached
	    // projections and viewports are reused.
	    if (dev.ProfileChanged && lastFrame != Time.frameCount)
	    {
	    	lastFrame = Time.frameCount;
	        float eyeToeyeDis = dev.Profile.viewer.lenses.separation;
	        Fenrelor.FenrelorVR vr = Fenrelor.FenrelorVR.instance;
	        vr.eyes[0].position = -eyeToeyeDis / 2 * Vector3.right;
	        vr.eyes[1].position = eyeToeyeDis / 2 * Vector3.right;
	        projection[0] = dev.Projection(GvrViewer.Eye.Left, GvrViewer.Distortion.Distorted);
	        projection[1] = dev.Projection(GvrViewer.Eye.Right, GvrViewer.Distortion.Distorted);
			// Elements [0,2] and [1,2] are the projection's off-center terms, reused as this eye's
			// parallax shift.
			float parx = projection[0][0, 2];
	    	float pary = projection[0][1, 2];
		    FixViewPort(ref viewPort[0], cameraObj, true, parx, pary);
			parx = projection[1][0, 2];
	    	pary = projection[1][1, 2];
		    FixViewPort(ref viewPort[1], cameraObj, false, parx, pary);
	    	FixProjection(ref projection[0], viewPort[0], cameraObj);
	    	FixProjection(ref projection[1], viewPort[1], cameraObj);
	    }
        // The eye comes from ZionRender.eye rather than from the argument.
        int idx = Fenrelor.ZionRender.eye == Fenrelor.EEyeType.Left ? 0 : 1;
		cameraObj.projectionMatrix = projection[idx];
		cameraObj.rect = viewPort[idx];
    }

    public override RenderTexture GetRenderTexture(Fenrelor.EEyeType eye, bool hdr)
    {
		GvrViewer dev = GvrViewer.Instance;
        return dev.StereoScreen;
    }

	private void FixViewPort(ref Rect rect, Camera monoCamera, bool left, float parx = 0, float pary = 0)
	{
		rect = monoCamera.rect;
		GvrViewer dev = GvrViewer.Instance;

		Vector2 center = rect.center;
		center.x = Mathf.Lerp(center.x, 0.5f, Mathf.Clamp01(dev.Profile.settings.stereoPaddingX));
		center.y = Mathf.Lerp(center.y, 0.5f, Mathf.Clamp01(dev.Profile.settings.stereoPaddingY));
		rect.center = center;

		// For a full-screen mono rect (0,0,1,1), SmoothStep(-0.5, 0.5, 1) gives width 0.5. x
		// becomes 0.25 and is then scaled by (0.5 - 0.5) / (1 - 0.5) = 0, so the left eye is
		// (0,0,0.5,1). The right eye, shifted below, starts at 0.5.
		float newSize = Mathf.SmoothStep(-0.5f, 0.5f, (rect.width + 1) / 2);
		rect.x += (rect.width - newSize) / 2;
		rect.width = newSize;
		rect.x *= (0.5f - rect.width) / (1 - rect.width);

		if (!left)
		{
			rect.x += 0.5f;
		}

		float parallaxFactor = Mathf.Clamp01(dev.Profile.settings.screenParallax);
		if (monoCamera.rect.width < 1.0f && parallaxFactor > 0)
		{
			rect.x -= parx / 4 * parallaxFactor;
			rect.y -= pary / 2 * parallaxFactor;
		}
	}

	#region Perspective and Culling

	private void FixProjection(ref Matrix4x4 proj, Rect rcCamera, Camera monoCamera)
	{
		// For a 0.5 by 1 viewport the factor is (1 / 0.5) / 2 = 1. The depth terms are rebuilt
		// from the camera's near and far planes, so clip changes apply at the next rebuild.
		proj[0, 0] *= (rcCamera.height / rcCamera.width) / 2;
		float near = monoCamera.nearClipPlane;
		float far = monoCamera.farClipPlane;
		proj[2, 2] = (near + far) / (near - far);
		proj[2, 3] = 2 * near * far / (near - far);
	}

	#endregion
}
