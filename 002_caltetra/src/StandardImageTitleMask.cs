using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds an Image reference set in the Inspector.
/// </summary>
public class StandardImageTitleMask : MonoBehaviour {

    public Image image;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
