/*
 * Gaze reticle that sets itself as GazeInputModule's pointer while enabled and moves whenever a
 * "new_poses" event delivers a head pose. On enter and stay it stores the hit point and measures
 * its distance from the head, then places and sizes the reticle from that distance. The progress
 * image fills over the hover-click time, and the center grows for interactive targets.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GazeFuse : MonoBehaviour,IGazePointer
{
    public Transform zionVR;
    public Image center;
    public Image progress;
    public float distanceScale;

    private Fenrelor.FenrelorTransform headTrans;
    /// <summary>
    /// Default distance, used until a gaze hit occurs while a head pose is known.
    /// </summary>
    private float distance = 4;
    private Vector3 targetPosition;

    void OnEnable()
    {
        GazeInputModule.gazePointer = this;
        Fenrelor.ZionEvent.Listen("new_poses", OnNewPoses);
    }

    void Start()
    {
        progress.fillAmount = 0;
        center.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
    }
    void OnNewPoses(params object[] args)
    {
        if (args.Length <= 0) return;
        headTrans = (Fenrelor.FenrelorTransform)args[0];
        UpdatePosition();
    }

    public void OnGazeDisabled()
    {
    }

    public void OnGazeEnabled()
    {
    }

    public void OnGazeExit(Camera camera, GameObject targetObject)
    {
        progress.fillAmount = 0;
        center.transform.DOScale(new Vector3(0.6f, 0.6f, 0.6f), 0.5f);
    }

    public void OnGazeEnter(Camera camera, GameObject targetObject, Vector3 intersectionPosition, bool isInteractive)
    {
        progress.fillAmount = 0;
        targetPosition = intersectionPosition;

        if (isInteractive)
        {
            center.transform.DOScale(Vector3.one, 0.5f);
        }
        else
        {
            center.transform.DOScale(new Vector3(0.6f, 0.6f, 0.6f), 0.5f);
        }

        // No pose has arrived yet, so only the hit point is kept; the next pose event will
        // position the reticle.
        if (headTrans != null)
        {
            distance = (headTrans.position - targetPosition).magnitude;
            UpdatePosition();
        }
    }

    public void OnGazeReleased(Camera camera)
    {
    }

    public void OnGazeStay(Camera camera, GameObject targetObject, Vector3 intersectionPosition, bool isInteractive, float stayTime)
    {
        // Example: stayTime 0.65 with the default 1.3 s gives a fill of 0.5. The module passes 0
        // for non-interactive targets, so the bar stays empty for them.
        progress.fillAmount = stayTime / GazeInputModule.Instance.CurrentHoverClickTime;
        targetPosition = intersectionPosition;

        if (headTrans != null)
        {
            distance = (headTrans.position - targetPosition).magnitude;
            UpdatePosition();
        }
    }

    public void OnGazePressed(Camera camera)
    {
    }

    void UpdatePosition()
    {
        // Scale grows with distance so the reticle looks the same size; for example, distance 4
        // with distanceScale 0.05 gives a scale of 0.2.
        var scale = distance * distanceScale;
        // Applies the rig rotation to the head pose so the reticle follows the head in world space.
        var headRotation = zionVR.rotation * headTrans.rotation;
        transform.localScale = new Vector3(scale, scale, scale);
        // Placed at 0.8 of the hit distance along the gaze, so it sits in front of the hit
        // surface.
        transform.position = headTrans.position + headRotation * Vector3.forward * distance * 0.8f;
        transform.forward = transform.position.normalized;
    }

    void OnDisable()
    {
        Fenrelor.ZionEvent.Remove("new_poses", OnNewPoses);
    }
}
