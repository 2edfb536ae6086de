using UnityEngine;

public class LoadPrefabs : MonoBehaviour {
    public GameObject pre;

	// Use this for initialization
	void Start () {
        // SetParent keeps the world pose by default, so local position and scale are reset
        // afterwards.
        GameObject go = Instantiate(pre);
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
