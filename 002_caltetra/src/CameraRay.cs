/*
 * Each frame casts a ray from zionHead along its forward axis and compares the hits with last
 * frame's hits by collider. It calls OnCameraEnter on newly hit CameraTriggers and OnCameraExit on
 * triggers that are no longer hit.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class CameraRay : MonoBehaviour
{
	public LayerMask eventMask;
	public Transform zionHead;
	public float maxDistance;
	public RaycastHit[] cachedHits;

	void Start ()
	{
		cachedHits = new RaycastHit[0];
	}
	
	void Update ()
	{
		Ray ray = new Ray (zionHead.position, zionHead.forward);
		RaycastHit[] hits = Physics.RaycastAll (ray, maxDistance, eventMask);
		List<RaycastHit> previousHits = cachedHits.ToList ();
		List<RaycastHit> currentHits = hits.ToList ();
		// Matched pairs are removed from both lists, and i-- makes the loop revisit the index the
		// next item slid into. For example, last frame {A,B} and now {B,C}: B drops out of both
		// lists, C enters and A exits.
		for (int i = 0; i < previousHits.Count; i++) {
			for (int j = 0; j < currentHits.Count; j++) {
				if (previousHits [i].collider == currentHits [j].collider) {
					previousHits.RemoveAt (i);
					currentHits.RemoveAt (j);
					i--;
					j--;
					break;
				}
			}
		}
		for (int i = 0; i < currentHits.Count; i++) {
			CameraTrigger trigger = currentHits [i].collider.GetComponent<CameraTrigger> ();
			if (trigger != null) {
				trigger.OnCameraEnter ();
			}
		}
		for (int i = 0; i < previousHits.Count; i++) {
			CameraTrigger trigger = previousHits [i].collider.GetComponent<CameraTrigger> ();
			if (trigger != null) {
				trigger.OnCameraExit ();
			}
		}
		cachedHits = hits;
	}
}
