/*
 * Forwards Unity lifecycle events (disable, pause, focus, level load, quit and destroy) to the
 * GvrViewer singleton, so the viewer follows the application's state for the Generic VR type.
 */
using UnityEngine;

public class ZionMonoBehaviourGeneric : Fenrelor.ZionMonoBehaviour
{
    public override void OnDisable()
    {
	    GvrViewer.Instance.OnDisable();
    }

    public override void OnApplicationPause(bool pause)
    {
	    GvrViewer.Instance.OnApplicationPause(pause);
    }

    public override void OnApplicationFocus(bool focus)
    {
	    GvrViewer.Instance.OnApplicationFocus(focus);
    }

    public override void OnLevelWasLoaded(int level)
    {
	    GvrViewer.Instance.OnLevelWasLoaded(level);
    }

    public override void OnApplicationQuit()
    {
	    GvrViewer.Instance.OnApplicationQuit();
    }

    public override void OnDestroy()
    {
	    GvrViewer.Instance.OnDestroy();
    }
}
