using UnityEngine;

/// <summary>
/// Component with no behaviour yet.
/// </summary>
public class SelectScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
