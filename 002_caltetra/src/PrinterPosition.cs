using UnityEngine;
using System.Collections;

 /// <summary>
 /// Logs this object's position once per frame.
 /// </summary>
 public class PrinterPosition : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// A coroutine is started every frame.
		StartCoroutine (LogPosition ());
		
	}
	
	IEnumerator LogPosition()
	{
		
		Debug.Log ("PrinterPosition transform.position = " + transform.position);
		yield return new WaitForSeconds (0.1f);
	}


}
