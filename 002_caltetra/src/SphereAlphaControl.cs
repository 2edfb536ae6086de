/*
 * While this object is enabled, the video sphere's material _Alpha is lowered to 0.9, and it is
 * set back to 1 when the object is disabled. Nothing changes if the sphere is unassigned or
 * inactive.
 */
using UnityEngine;

public class SphereAlphaControl : MonoBehaviour
{
    public GameObject mVideoSphere = null;

    private void OnEnable ()
    {
        if (mVideoSphere != null && mVideoSphere.activeSelf) {
            mVideoSphere.GetComponent<MeshRenderer> ().material.SetFloat ("_Alpha", 0.9f);
        }
    }

    private void OnDisable ()
    {
        if (mVideoSphere != null && mVideoSphere.activeSelf) {
            mVideoSphere.GetComponent<MeshRenderer> ().material.SetFloat ("_Alpha", 1f);
        }
    }
}
