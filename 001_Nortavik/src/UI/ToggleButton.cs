using UnityEngine;
using UnityEngine.UI;

namespace Nortavik.UI {
	/// <summary>
	/// Switches an attached Image sprite and child Text label by state; a Button component is
	/// required or OnEnable and OnDisable throw.
	/// </summary>
	public class ToggleButton : MonoBehaviour {
		public Sprite enableImage;
		public Sprite disableImage;
		public string enableText;
		public string disableText;
		
		private bool _isEnabled;
		
		public virtual bool isEnabled  {
			get { 
				return _isEnabled;
			}
			set {
				// Set current setting to base
				_isEnabled = value;
				// Toggle button image
				_toggleImage();
				// Toggle button text
				_toggleText();
			}
		}
		
		private void _toggleImage() {
			// Switch button image
			if(gameObject.GetComponent<Image>() != null) { 
				if(_isEnabled) {
					// A null sprite leaves the current one in place rather than clearing it.
					if(enableImage != null) {
						gameObject.GetComponent<Image>().sprite = enableImage;
					}
				}
				else {
					if(disableImage != null) {
						gameObject.GetComponent<Image>().sprite = disableImage;
					}
				}
			}
		}
		
		private void _toggleText() {
			// Switch displayed text
			Text label = gameObject.GetComponentInChildren<Text>();
			if(label != null) { 
				if(_isEnabled) {
					// A null text counts as set here and blanks the label; only an empty string
					// leaves it unchanged.
					if(enableText != string.Empty) {
						label.text = enableText;
					}
				}
				else {
					if(disableText != string.Empty) {
						label.text = disableText;
					}
				}
			}
		}
		
		/// <summary>
		/// Subclasses route the new state through their overridden isEnabled setter.
		/// </summary>
		protected virtual void _handleClick() {
			isEnabled = !isEnabled;
		}
		
		void Start() {
			// Init the display of the button
			_toggleImage();
			_toggleText();
		}
		 
		void OnEnable() {
			// Start listen to click event
			gameObject.GetComponent<Button>().onClick.AddListener(_handleClick);
		}
		 
		void OnDisable() {
			// Stop listening to click event
			gameObject.GetComponent<Button>().onClick.RemoveListener(_handleClick);
		}
	}
}
