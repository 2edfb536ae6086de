/*
 * Applies the configured sorting layer and order to a renderer every frame, in the editor too,
 * falling back to this object's own Renderer when none is assigned.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetSortingLayer : MonoBehaviour {
    public Renderer targetRender;
    public string sortingLayer;
    public int sortingOrder;

    void Start() {
        if(targetRender == null) {
            targetRender = GetComponent<Renderer>();
        }
    }
    void Update() {
        if (targetRender == null) {
            targetRender = GetComponent<Renderer>();
        }
        targetRender.sortingLayerName = sortingLayer;
        targetRender.sortingOrder = sortingOrder;
    }
}
