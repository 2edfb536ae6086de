/*
 * Handles gaze and click events for the home and second UI panels. Images tagged Tags.UIImage are
 * scaled up on enter and back to 1 on exit through UIScale.gazeExpandUI, and the UIEnter/UIOut
 * pair also shows and hides the two play buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ButtonListener : MonoBehaviour
{
	private bool OnSwitchSecCanvas = true;
	public EventController eventCtrl;
	public GameObject playButton;
	public GameObject playDetailButton;
	private bool isButtonActive = false;

	public Text textSelected;
	
	public GameObject homeUI;
	public GameObject secUI;
	private GameObject Image;
	
	private void Start ()
	{

	}
	
	
	public void MyClick (GameObject obj)
	{
	
	}
	
	public void PlayOnClick (GameObject playDetail)
	{
		// Clicks are told apart by GameObject name, so renaming "Button (7)" in the scene stops
		// this branch from matching; "DetailPanel" does nothing.
		if (playDetail.name.Equals ("DetailPanel")) {

		} else if (playDetail.name.Equals ("Button (7)")) {
			secUI.SetActive (false);
			UIScale.moveFront (homeUI);
		}
	}

/**进入事件（进入UI面板的集合）**/
	public void UIEnterExp (GameObject Image)
	{
		if (Image == null) {
			return;
		}
		// A null argument, or an object without the UIImage tag, is ignored.
		if (Tags.UIImage.Equals (Image.tag)) {
			Vector3 scaleImage = new Vector3 (1.05f, 1.12f, 1.1f);
			UIScale.gazeExpandUI (Image, scaleImage, 1f);
		}
	}
	public void UIOutExp (GameObject Image)
	{
		if (Image == null) {
			return;
		}
		if (Tags.UIImage.Equals (Image.tag)) {
			Vector3 scaleImage = new Vector3 (1f, 1f, 1f);
			UIScale.gazeExpandUI (Image, scaleImage, 1f);
		}
	}

	public void UIEnter (GameObject Image)
	{
		if (Image == null) {
			return;
		}
		if (Tags.UIImage.Equals (Image.tag)) {
			Vector3 scaleImage = new Vector3 (1.07f, 1.12f, 1.1f);
			UIScale.gazeExpandUI (Image, scaleImage, 1f);
			playButton.SetActive (true);
			playDetailButton.SetActive (true);
		}
	}
	
	public void UIOut (GameObject Image)
	{
		if (Image == null) {
			return;
		}

		if (Tags.UIImage.Equals (Image.tag)) {
			Vector3 scaleImage = new Vector3 (1f, 1f, 1f);
			UIScale.gazeExpandUI (Image, scaleImage, 1f);
			playButton.SetActive (false);
			playDetailButton.SetActive (false);
		}
	}

/**enter Second UI panel **/
	public IEnumerator waitForSeconds (float seconds)
	{
		// Has to be started through StartCoroutine; secUI is shown only once the delay has
		// elapsed.
		yield return new WaitForSeconds (seconds);
		secUI.SetActive (true);
	}


	public void MyToggle (bool state)
	{

	}

}
