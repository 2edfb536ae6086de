using UnityEngine;
using System;
using System.Collections.Generic;

namespace Nortavik.Audio {
	[Serializable]
	public class PlayListItem {
		public string sceneName;
		public string[] playList;
		
		public PlayListItem(string sceneName) {
			this.sceneName = sceneName;
		}
		
	}

	public class BackgroundMusicPlayer : MonoBehaviour {
		[Space(4)]
		[Header("------------------------------------------------------------------------------------------------------", order = -1)]
		[Header("Background Music Player", order = 0)]
		[Header("Copyright 2016(R) Nortavik", order = 1)]
		[Header("------------------------------------------------------------------------------------------------------", order = 2)]
		[Tooltip("Autoplay on load")]
		public bool autoPlay = true;
		
		[Tooltip("Loop when finished")]
		public bool loop = true;
		
		[Tooltip("This will override the playlist in all scene")]
		public bool keepOnAllScene = true;
		
		public float startDelay = 0;
		
		public float gap = 0;
		
		[Header("Play list", order = 3)]
		[Header("------------------------------------------------------------------------------------------------------", order = 4)]
		public string[] playList;
		
		[HideInInspector]
		public List<PlayListItem> scenePlayList;
	
		[HideInInspector]
		public float crossFade = 0;
		
		private static BackgroundMusicPlayer _instance;
		
		/// <summary>
		/// -1 means nothing has played yet; Next increments before use, so the first track is index
		/// 0.
		/// </summary>
		private int _musicIndex = -1;
		
		private bool _allPlayed = false;
		
		private float _currentMusicLength = 0;
		
		/// <summary>
		/// Countdown in unscaled seconds, so startDelay and gap still pass while Time.timeScale is
		/// 0.
		/// </summary>
		private float _waitInSecond = -1;
		
		private bool _inited = false;
		
		private bool _firstStart = true;
		
		private bool _readyForNext = false;
		
		void Awake(){
			// With keepOnAllScene off, each scene's player lives and stops music with its scene.
			if (keepOnAllScene) {
				if(_instance == null) {
					_instance = this;
				}
				else if(_instance != this) {
					// A duplicate destroys itself, yet DontDestroyOnLoad is still called on it
					// below.
					Destroy(gameObject);
				}
				// Keep the user preference through the entire game.
				DontDestroyOnLoad(gameObject);
			}
		}
		
		// Update is called once per frame
		void Update() {
			float deltaTime = Time.unscaledDeltaTime;
			if(_firstStart) {
				// Play the first music automatically
				if (autoPlay) {
					if (_waitInSecond > 0) {
						_waitInSecond -= deltaTime;
					}
					else {
						_firstStart = false;
						Next();
					}
				}
			}
			else {
				// Play the next music when the previous completed (an ended clip is stopped at time 0)
				if(_readyForNext && !_allPlayed && AudioManager.GetMusicAudioSource() != null && (AudioManager.GetMusicAudioSource().time >= _currentMusicLength || !AudioManager.GetMusicAudioSource().isPlaying && AudioManager.GetMusicAudioSource().time == 0)) {
					if (_waitInSecond > 0) {
						_waitInSecond -= deltaTime;
					}
					else {
						Next();
						// The gap is armed after Next, so it applies between tracks and never
						// before the first one.
						_waitInSecond = gap;
					}
				}
			}
		}
		
		void OnLevelWasLoaded() {
			// The start delay applies only while no track has played yet.
			if (_musicIndex == -1 && startDelay > 0) {
				_waitInSecond = startDelay;
			}
			_inited = true;
		}
		
		void OnDestroy() {
			if(!keepOnAllScene) {
				AudioManager.StopMusic();
			}
		}
		
		/// <summary>
		/// Same bookkeeping as the local branch of Next; a failed download moves straight on to the
		/// following entry.
		/// </summary>
		void handlePlayURLCallback(bool success) {
			if(success) {
				_currentMusicLength = AudioManager.GetURLAudioSource().clip.length;
				// Ready to play the next when current music finished
				_readyForNext = true;
			}
			else {
				Next ();
			}
		}
		
		/// <summary>
		/// Play next music when the current finished.
		/// </summary>
		public void Next() {
			// Only proceed if playlist is not empty and not yet all played
			if(AudioManager.isMusicEnabled) {
				// Once _allPlayed is set this never runs again; with loop off the list plays once
				// per player instance.
				if(playList != null && playList.Length > 0 && !_allPlayed) {
					_readyForNext = false;
					_currentMusicLength = 0;
					// Find next index
					_musicIndex++;
					// Loop back;
					if (_musicIndex >= playList.Length) {
						if(loop) {
							_musicIndex = 0;
						}
						else {
							AudioManager.StopMusic();
							_allPlayed = true;
						}
					}
					// Double check whether it's still in range after the loop back
					if(_musicIndex < playList.Length) {
						string name = playList[_musicIndex];
						// URL entries leave _readyForNext false, so Update never advances past
						// them.
						if(name.Contains("http://") || name.Contains("https://") || name.Contains("file://")) {
							// URL entries are not played
						}
						else {
							// Looping is off so the source time reaches clip length and Update can
							// advance; the player's loop flag covers the whole list.
							bool success = AudioManager.PlayMusic(name, false);
							if(success) {
								_currentMusicLength = AudioManager.GetMusicAudioSource().clip.length;
								// Ready to play the next when current music finished
								_readyForNext = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Stop playing music.
		/// </summary>
		public void Stop() {
			AudioManager.StopMusic();
		}
	}
}
