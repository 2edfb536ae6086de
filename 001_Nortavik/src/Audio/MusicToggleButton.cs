/*
 * Binds a toggle button to AudioManager's music switch: setting isEnabled updates the manager and
 * the button's look, and a click flips the value, then copies it to every MusicToggleButton found.
 */
using UnityEngine;
using Nortavik.UI;

namespace Nortavik.Audio {
	public class MusicToggleButton : ToggleButton {
		void Awake() {
			isEnabled = AudioManager.isMusicEnabled;
		}

		void Start() {
			isEnabled = AudioManager.isMusicEnabled;
		}
		
		public override bool isEnabled {
			get {
				return base.isEnabled;
			}
			// The manager ignores an unchanged value, so resyncing every button leaves music
			// playback untouched.
			set {
				// Toggle audio manager music
				AudioManager.isMusicEnabled = value;
				// Sync with base setting
				base.isEnabled = value;
			}
		}

		protected override void _handleClick() {
		    base._handleClick();
		    
			MusicToggleButton[] buttons = FindObjectsOfType<MusicToggleButton>();
			foreach(MusicToggleButton button in buttons) {
				button.isEnabled = isEnabled;
			}
		}
	}
}
