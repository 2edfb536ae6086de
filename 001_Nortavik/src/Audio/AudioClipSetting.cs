using UnityEngine;
using System;

namespace Nortavik.Audio {
	/// <summary>
	/// A clip and the name it is played by, as set in the inspector of AudioManagerBootstrap.
	/// </summary>
	[Serializable]
	public class AudioClipSetting {
		public string name;
		
		public AudioClip clip;
	}
}
