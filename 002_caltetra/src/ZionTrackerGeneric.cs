/*
 * Supplies poses for the Generic VR type. Each GetPoses call refreshes GvrViewer and writes the
 * head pose to slot 0 and the left and right tracked controller poses to slots 1 and 2, so
 * posesOut needs at least three entries.
 */
using UnityEngine;

public class ZionTrackerGeneric : Fenrelor.FenrelorTrackerBase
{
	public Quaternion preOrientation;

	public override void Disable()
	{}

	public override bool GetPoses(Fenrelor.FenrelorTransform[] posesOut)
	{
		GvrViewer dev = GvrViewer.Instance;
        dev.UpdateState();
        Quaternion orientation = dev.HeadPose.Orientation;
        preOrientation = orientation;
        posesOut[0].Set(dev.HeadPose.Position, dev.HeadPose.Orientation);

        Fenrelor.FenrelorTrackedController.GetPose(Fenrelor.ZionController.Index.Left, ref posesOut[1]);
        Fenrelor.FenrelorTrackedController.GetPose(Fenrelor.ZionController.Index.Right, ref posesOut[2]);
		return true;
	}
}
