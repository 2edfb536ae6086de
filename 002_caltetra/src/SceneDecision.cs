using UnityEngine;

/// <summary>
/// Memory threshold in megabytes, held for scene selection.
/// </summary>
public class SceneDecision : MonoBehaviour {
    public int memory = 2048;


	// Use this for initialization
	void Start () {
	
	}
	

}
