using UnityEngine;
using System.Collections.Generic;

namespace Nortavik.Audio {
	/// <summary>
	/// Per-scene setup: creates the manager, applies volumes and loads configured clips, then
	/// unloads them on destroy when auto-unload is set.
	/// </summary>
	public class AudioManagerBootstrap : MonoBehaviour {
		[Space(4)]
		[Header("------------------------------------------------------------------------------------------------------", order = -1)]
		[Header("Audio Manager", order = 0)]
		[Header("Copyright 2016(R) Nortavik", order = 1)]
		[Header("------------------------------------------------------------------------------------------------------", order = 2)]
		[Space(10, order = 3)]
		[Header("For Sound FX -", order = 4)]
		[Space(10, order = 5)]
		public string soundFolder;
		
		public bool soundAutoUnload;
		
		public string soundGroupName;
		
		[HideInInspector]
		public List<AudioClipSetting> soundList;
		
		[Space(10, order = 6)]
		[Header("For Music -", order = 7)]
		[Space(10, order = 8)]
		public string musicFolder;
		
		public bool musicAutoUnload;
		
		[HideInInspector]
		public string musicGroupName;
		
		[HideInInspector]
		public List<AudioClipSetting> musicList;
	
		private List<string> _soundDirList;
		
		private List<string> _soundList;

		private List<string> _musicDirList;
		
		private List<string> _musicList;
		
		[Range(0, 1)]
		public float globalSoundVolume = 1;
		
		[Range(0, 1)]
		public float globalMusicVolume = 1;
		
		void Awake() {
			// Create Audio Manager instance
			AudioManager.Create();
			
			// Clean up all audio resources cached on Resources.Load
			if(soundAutoUnload) {
				AudioManager.Unload(AudioType.SOUND);
			}
			if(musicAutoUnload) {
				AudioManager.Unload(AudioType.MUSIC);
			}
						
			// Set the volume for different group of BGM and SFX and others
			AudioManager.globalMusicVolume = globalMusicVolume;
			AudioManager.globalSoundVolume = globalSoundVolume;
			
			// Load Sound and Music from predefine resources path
			_soundDirList = AudioManager.AddAudioDir(soundFolder, AudioType.SOUND, soundGroupName);
			_musicDirList = AudioManager.AddAudioDir(musicFolder, AudioType.MUSIC, musicGroupName);
			_soundList = AudioManager.AddAudioList(soundList, AudioType.SOUND);
			_musicList = AudioManager.AddAudioList(musicList, AudioType.MUSIC);
		}

		void OnDestroy() {
			if(soundAutoUnload) {
				// Unload the audio from Resource.Load to free memory
				AudioManager.Unload(AudioType.SOUND, _soundDirList);
				AudioManager.Unload(AudioType.SOUND, _soundList);
			}
			if(musicAutoUnload) {
				// Unload the audio from Resource.Load to free memory
				AudioManager.Unload(AudioType.MUSIC, _musicDirList);
				AudioManager.Unload(AudioType.MUSIC, _musicList);
			}
		}
	}
}
