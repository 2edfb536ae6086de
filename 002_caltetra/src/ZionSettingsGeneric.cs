/*
 * Configures the framework for the Generic VR type: manual stereo rendering, tracked controller
 * support, no screen sleep and GvrViewer initialization.
 */
using Fenrelor;
using UnityEngine;

public class ZionSettingsGeneric : FenrelorSettingsBase
{
	public override void Dispose()
    { }

    public override void Setup()
    {
        FenrelorVR vr = FenrelorVR.instance;
        vr.renderManually = true;
        vr.supportTrackedController = true;
        vr.monoscopic = false;

        // NeverSleep keeps the screen on.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

	    GvrViewer dev = GvrViewer.Instance;
		dev.InitDevice();
		dev.AddPrePostRenderStages();
    }
}
