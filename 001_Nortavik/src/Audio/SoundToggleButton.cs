/*
 * Binds a toggle button to AudioManager's sound switch; a click flips the value, then pushes it to
 * every SoundToggleButton found, so all buttons match.
 */
using UnityEngine;
using Nortavik.UI;

namespace Nortavik.Audio {
	public class SoundToggleButton : ToggleButton {
		void Start() {
			isEnabled = AudioManager.isSoundEnabled;
		}

		public override bool isEnabled {
			get {
				return base.isEnabled;
			}
			// The manager's setter always rewrites the saved PlayerPrefs value, even when
			// unchanged.
			set {
				// Toggle audio manager sound
				AudioManager.isSoundEnabled = value;
				// Sync with base setting
				base.isEnabled = value;
			}
		}
		
		protected override void _handleClick() {
		    base._handleClick ();
		    
			SoundToggleButton[] buttons = FindObjectsOfType<SoundToggleButton>();
			foreach(SoundToggleButton button in buttons) {
				button.isEnabled = isEnabled;
			}
		}
	}
}
