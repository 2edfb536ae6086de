using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Nortavik.Audio {
	
	public enum AudioType {
		SOUND,
		MUSIC
	}

	/// <summary>
	/// Signature of the handler PlayURLMusic hands to StartPlayURL; it receives true only when the
	/// downloaded clip started playing.
	/// </summary>
	public delegate void PlayURLCallback(bool success);

	/// <summary>
	/// Empty component added to the manager's object only so the static AudioManager has something
	/// to run coroutines on.
	/// </summary>
	public class AudioManagerHelper: MonoBehaviour {
		
	}

	/// <summary>
	/// Audio manager
	/// AudioManager is the class for Unity to manipulate audio.
	/// </summary>
	public class AudioManager {
		
		public List<AudioClipSetting> soundList;
		
		public List<AudioClipSetting> musicList;

		public static string currentURL = null;
	
		private static AudioManager		_instance = null;
		
		private static GameObject		_gameObject;
		
		private static AudioManagerHelper 	_monoBehaviour;
		
		private static AudioSource		_soundAudioSource;
		
		private static AudioSource		_musicAudioSource;
		
		private static AudioSource		_urlAudioSource;
		
		/// <summary>
		/// Volume passed to the last PlayMusic call before global scaling, kept so a change to
		/// globalMusicVolume can rescale the playing track.
		/// </summary>
		private static float 			_lastMusicVolume = -1f;
		
		/// <summary>
		/// Set only when music is switched off while playing, and tested only as a flag in
		/// SetMusicEnabled.
		/// </summary>
		private static string			_lastMusicName;
				
		private static bool				_isMusicEnabled = true;
		
		private static bool				_isSoundEnabled = true;
		
		private static Dictionary<string, AudioClip> _soundDict;

		private static Dictionary<string, AudioClip> _musicDict;
		
		/// <summary>
		/// Set by PauseMusic; while true, toggling music enabled only saves the preference and
		/// leaves the music source alone.
		/// </summary>
		private static bool isPaused = false;
		
		private static bool _isPlaying = false;
		
		private static float _globalMusicVolume = 1.0f;

		/// <summary>
		/// Gets a value indicating whether this instance is playing.
		/// </summary>
		/// <value><c>true</c> if this instance is playing; otherwise, <c>false</c>.</value>
		public static bool isPlaying {
			get {
				return _isPlaying;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is music enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is music enabled; otherwise, <c>false</c>.</value>
		public static bool isMusicEnabled {
			get{ 
				return _isMusicEnabled;
			}
			set {
				// Skipping equal values avoids a PlayerPrefs write and a second pause or unpause
				// of the music source.
				if (_isMusicEnabled != value) {
					_isMusicEnabled = value;
					SetMusicEnabled (_isMusicEnabled);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is sound enabled.
		/// </summary>
		/// <value><c>true</c> if this instance is sound enabled; otherwise, <c>false</c>.</value>
		public static bool isSoundEnabled {
			get{ 
				return _isSoundEnabled;
			}
			set {
				// Unlike isMusicEnabled, every assignment writes PlayerPrefs, even when the value
				// is unchanged.
				_isSoundEnabled = value;
				SetSoundEnabled (_isSoundEnabled);
			}
		}
		
		/// <summary>
		/// Gets or sets the global music volume.
		/// </summary>
		/// <value>The global music volume.</value>
		public static float globalMusicVolume {
			get{ 
				return _globalMusicVolume;
			}
			set {
				if (_globalMusicVolume != value) {
					_globalMusicVolume = value;
					// Only a playing source is rescaled; paused or stopped music picks the new
					// value up on the next PlayMusic.
					if(_musicAudioSource != null && _musicAudioSource.isPlaying) {
						// Example: PlayMusic volume 0.5 with a new global of 0.8 gives 0.4 on the
						// source.
						_musicAudioSource.volume = _lastMusicVolume * _globalMusicVolume;
					}
				}
			}
		}
		
		/// <summary>
		/// 	Sound feature version
		/// </summary>
		public static string version = "1.0";
		
		/// <summary>
		/// 	Global the sound FX volume.
		/// </summary>
		public static float globalSoundVolume = 1.0f;
		
		/// <summary>
		/// 	Create the singleton instance of the AudioManager
		/// </summary>
		public static void Create() {
			// Repeat calls do nothing, so each scene's bootstrap can call Create without making a
			// second helper object.
			if(_instance == null){
				_instance = new AudioManager();
				// you can change this to anyting you want for your game
				_gameObject = new GameObject();
				_gameObject.name = "[AudioManagerHelper]";
				// The three sources must be added before the helper component so
				// GetComponent<AudioSource> in PlaySoundOnObject finds the sound source first.
				_soundAudioSource = _gameObject.AddComponent<AudioSource>();
				_musicAudioSource = _gameObject.AddComponent<AudioSource>();
				_urlAudioSource = _gameObject.AddComponent<AudioSource>();
				// The helper object and its sources survive scene loads, so clips and running
				// coroutines outlive the scene that made them.
				Object.DontDestroyOnLoad(_gameObject);
				_monoBehaviour = _gameObject.AddComponent<AudioManagerHelper>();
				
				_soundDict = new Dictionary<string, AudioClip>();
				_musicDict = new Dictionary<string, AudioClip>();
				
				// Get boolean if sound switch on or off
				if(PlayerPrefs.HasKey("isSoundEnabled")) {
					// Stored as 1 or 0; any positive value reads as enabled.
					_isSoundEnabled = PlayerPrefs.GetInt("isSoundEnabled") > 0;
				}
				// Get boolean if music switch on or off
				if(PlayerPrefs.HasKey("isMusicEnabled")) {
					_isMusicEnabled = PlayerPrefs.GetInt("isMusicEnabled") > 0;
				}
			}
		}
		
		/// <summary>
		/// Load all sound/music files in the directory
		/// </summary>
		/// <param name="path">resources path to the sound or music</param>
		/// <param name="type">SOUND or MUSIC</param>
		public static List<string> AddAudioDir(string path, AudioType type, string groupName = null) {
			List<string> nameList = null;
			if(path != null && path != string.Empty) {
				if(type == AudioType.SOUND) {
					nameList = LoadAudioResourceFrom(path, _soundDict, groupName);
				}
				else if(type == AudioType.MUSIC) {
					nameList = LoadAudioResourceFrom(path, _musicDict, groupName);
				}
			}
			return nameList;
		}
		
		/// <summary>
		/// Load sound or music files with a list of settings
		/// </summary>
		/// <param name="settings">List of AudioClipSetting</param>
		/// <param name="type">SOUND or MUSIC.</param>
		public static List<string> AddAudioList(List<AudioClipSetting> settings, AudioType type) {
			List<string> nameList = new List<string>();
			if(settings != null) {
				Dictionary<string, AudioClip> dict;
				
				if(type == AudioType.SOUND) {
					dict = _soundDict;
				}
				else {
					dict = _musicDict;
				}
				
				foreach (AudioClipSetting acs in settings) {
					// Names already loaded are kept and left out of the returned list, as in
					// LoadAudioResourceFrom.
					if (acs.clip != null && !dict.ContainsKey(acs.name)) {					
						dict.Add(acs.name, acs.clip);
						nameList.Add(acs.name);
					}
				}
			}
			return nameList;
		}
		
		/// <summary>
		/// Unload the specific sound/music by names
		/// </summary>
		/// <param name="type">SOUND or MUSIC</param>
		/// <param name="names">names of the sound or music</param>
		public static void Unload(AudioType type, List<string> names = null) {
			Dictionary<string, AudioClip> dict = type == AudioType.SOUND ? _soundDict : _musicDict;
			
			// A null or empty name list unloads and clears the whole dictionary of that type.
			if(names != null && names.Count > 0) {
				foreach(string name in names) {
					if(dict.ContainsKey(name)) {
						// Unloads the asset as well as removing it, so any other key that shares
						// the same clip loses its audio too.
						Resources.UnloadAsset(dict[name]);
						dict.Remove(name);
					}
				}
			}
			else {
				foreach(KeyValuePair<string, AudioClip> p in dict) {
					Resources.UnloadAsset(p.Value);
				}
				dict.Clear();
				
			}
		}
		
		/// <summary>
		/// Play the specified sound with optional argument of volume and repeat count.
		/// </summary>
		/// <param name="name">Sound FX name</param>
		/// <param name="volume">Volume</param>
		/// <param name="count">Repeat Count</param>
		public static void PlaySound(string name, float volume = 1f, int count = 1) {
			if (_gameObject != null) {
				PlaySoundOnObject (_gameObject, name, volume, count);
			} else {
				Log ("Error: Audio Manager not inited");
			}
		}
		
		/// <summary>
		/// Play the specified sound on a game object with optional argument of volume and repeat count.
		/// </summary>
		/// <param name="obj">the game object want to play the sound on</param>
		/// <param name="name">Sound FX name</param>
		/// <param name="volume">Volume</param>
		/// <param name="count">Repeat Count</param>
		public static void PlaySoundOnObject(GameObject obj, string name, float volume = 1f, int count = 1) {
			// Also logs the missing-name error when obj is null, even if the name exists.
			if(_soundDict.ContainsKey(name) && obj != null) {
				if(count < 1) {
					count = 1;
				}
				
				AudioClip clip = _soundDict[name];
				
				// Repeats are passed the asked volume, which each play scales by globalSoundVolume.
				float scaledVolume = AudioManager.globalSoundVolume * volume;
				
				if(isSoundEnabled && clip != null)  {
					AudioSource audio = obj.GetComponent<AudioSource>();
					// A busy source is never interrupted; a temporary AudioSource is added instead
					// and destroyed after one clip length.
					if(audio != null && !audio.isPlaying) {
						audio.PlayOneShot(clip, scaledVolume);
						if(count > 1) {
							// Each repeat is scheduled one clip length later and schedules the
							// following one, so count 3 plays at 0, length and 2×length.
							_monoBehaviour.StartCoroutine(DelayedSoundCallback(name, obj, audio, volume, clip.length, count - 1, false));
						}
					}
					else {
						audio = obj.AddComponent<AudioSource>();
						audio.PlayOneShot(clip, scaledVolume);
						
						// Passing count - 1 here starts the repeat chain from the temporary
						// source; with count 1 the coroutine only destroys it.
						_monoBehaviour.StartCoroutine(DelayedSoundCallback(name, obj, audio, volume, clip.length, count - 1, true));
					}
				}
			}
			else {
				Log("Error: No sound named > \""+name +"\"");
			}
		}
		
		/// <summary>
		/// Plays the music.
		/// </summary>
		/// <returns><c>true</c>, if music was played, <c>false</c> otherwise.</returns>
		/// <param name="name">Music name.</param>
		/// <param name="loop">If set to <c>true</c> play music repeatly.</param>
		/// <param name="volume">Volume.</param>
		public static bool PlayMusic (string name, bool loop = true, float volume = 1.0f) {
			if(_musicAudioSource == null) {
				return false;
			}
			
			bool success = false;
			
			if(_musicDict.ContainsKey(name)) {
				// Stored before the enabled check, so a later globalMusicVolume change can use it
				// even when nothing played.
				_lastMusicVolume = volume;
				AudioClip clip = _musicDict[name];
				
				volume = AudioManager.globalMusicVolume * volume;
				
				// With music switched off the call returns false without logging, which
				// BackgroundMusicPlayer treats as nothing to wait for.
				if(isMusicEnabled && _musicAudioSource != null && clip != null)  {
					if(_musicAudioSource.isPlaying) {
						_musicAudioSource.Stop();
					}
					_musicAudioSource.clip = clip;
					_musicAudioSource.volume = volume;
					_musicAudioSource.loop = loop;
					_isPlaying = true;
					_musicAudioSource.Play();
					success = true;
				}
			}
			else {
				Log("Error: No music named > \""+name +"\"");
			}
						
			return success;
		}

		/// <summary>
		/// Cross fade over duration seconds, a step each frame; run it as a coroutine.
		/// </summary>
		/// <param name="fadeOut">The playing source that fades out.</param>
		/// <param name="fadeIn">The source that starts and fades in to fadeOut's volume.</param>
		/// <param name="duration">Duration.</param>
		public IEnumerator CrossFade (AudioSource fadeOut, AudioSource fadeIn, float duration) {
			float startVolume = fadeOut.volume;
			fadeIn.Play();
			
			float t = 0.0f;
			while(t < 1.0f) {
				t = Mathf.Clamp01(t + Time.deltaTime / duration);
				fadeOut.volume = (1.0f - t) * startVolume;
				fadeIn.volume = t * startVolume;
				yield return null;
			}
		}

		/// <summary>
		/// Pauses the music.
		/// </summary>
		public static void PauseMusic() {
			if(_musicAudioSource != null) {
				isPaused = true;
				if(_musicAudioSource.isPlaying) {
					_musicAudioSource.Pause();
				}
			}
		}

		/// <summary>
		/// Resumes the music.
		/// </summary>
		public static void ResumeMusic() {
			if(_musicAudioSource != null) {
				isPaused = false;
				// isPaused is cleared even when music is off, so re-enabling music later will
				// unpause it.
				if(isMusicEnabled) {
					_musicAudioSource.UnPause();
				}
			}
		}

		/// <summary>
		/// Stops the music.
		/// </summary>
		public static void StopMusic() {
			if(_musicAudioSource != null) {
				if(_musicAudioSource.isPlaying) {
					_musicAudioSource.Stop();
				}
				isPaused = false;
				// Clearing this stops a later music switch-on from unpausing the stopped source.
				_lastMusicName = null;
				_isPlaying = false;
			}
		}
		/// <summary>
		/// Play specify music that could be loaded by local or remote url
		/// </summary>
		/// <param name='url'>The url of the music file</param>
		/// <param name='loop'>If set to <c>true</c> loop by repeatly</param>
		/// <param name='volume'>the volume.</param>
		/// <param name='callback'>Callback when play finish/success/fail with a boolean as param.</param>
		///  <example>
		///	AudioManager.PlayURLMusic('http://music.example/emptyWorld.mp3', false, 0.8, PlayURLCallbackTest);
		///  </example>
		public static bool PlayURLMusic(string url, bool loop = false, float volume = 1f, PlayURLCallback callback = null) {
			if(_urlAudioSource == null) {
				return false;
			}
			bool success = false;
			if(_urlAudioSource.isPlaying) {
				_urlAudioSource.Stop();
			}
			// Volume is fixed at request time; globalMusicVolume changes never reach the URL
			// source.
			volume = AudioManager.globalMusicVolume * volume;
			_urlAudioSource.loop = loop;
			_urlAudioSource.volume = volume;
			AudioManager.currentURL = url;	
			// Start a coroutine to play target sound
			if(_monoBehaviour.StartCoroutine(StartPlayURL(url, _urlAudioSource, callback)) != null) {
				success = true;
			}
			return success;
		}

		/// <summary>
		/// Pauses the URL music.
		/// </summary>
		public static void PauseURLMusic() {
			if(AudioManager.currentURL != null && _urlAudioSource != null) {
				if(_urlAudioSource.isPlaying) {
					_urlAudioSource.Pause();
				}
			}
		}

		/// <summary>
		/// Resumes the URL music.
		/// </summary>
		public static void ResumeURLMusic() {
			if(AudioManager.currentURL != null && _urlAudioSource != null) {
				_urlAudioSource.UnPause ();
			}
		}

		/// <summary>
		/// Stops the URL music.
		/// </summary>
		public static void StopURLMusic() {
			if(AudioManager.currentURL != null && _urlAudioSource != null) {
				if(_urlAudioSource.isPlaying) {
					_urlAudioSource.Stop();
				}
				AudioManager.currentURL = null;
			}
		}

		/// <summary>
		/// Gets the music audio source.
		/// </summary>
		/// <returns>The music audio source.</returns>
		public static AudioSource GetMusicAudioSource() {
			return _musicAudioSource;
		}

		/// <summary>
		/// Gets the sound audio source.
		/// </summary>
		/// <returns>The sound audio source.</returns>
		public static AudioSource GetSoundAudioSource() {
			return _soundAudioSource;
		}

		/// <summary>
		/// Gets the URL audio source.
		/// </summary>
		/// <returns>The URL audio source.</returns>
		public static AudioSource GetURLAudioSource() {
			return _urlAudioSource;
		}
	/// <summary>
	/// debug Log
	/// </summary>
	/// <param name="msg">debug content </param>
		protected static void Log (string msg) {
			Debug.Log ("[AudioManager] " + msg + "\n\n");
		}
		
		/// <summary>
		/// volume is the asked volume before scaling; wait is the clip length, so the next repeat
		/// starts when this one ends; delete marks an AudioSource added just for this play.
		/// </summary>
		protected static IEnumerator DelayedSoundCallback(string name, GameObject obj, AudioSource source, float volume, float wait = 0f, int count = 1, bool delete = false) {
			// wait for the clip finish
			yield return new WaitForSeconds(wait);
			if(count > 0) {
				PlaySoundOnObject(obj, name, volume, count);
			}
			// destroy temporary AudioSource if it's single play
			if(delete) {
				Object.Destroy(source);
			}
		}
		
		private static IEnumerator StartPlayURL(string url, AudioSource audio, PlayURLCallback callback) {
			WWW www = new WWW (url);
			// waiting for the WWW request
			yield return www;
			
			bool success = false;
			
			// whenever done, unless a later PlayURLMusic or StopURLMusic has replaced this request
			if(www != null && _urlAudioSource != null && url == AudioManager.currentURL) {
				// Checks _urlAudioSource but assigns to the passed audio, which PlayURLMusic
				// always sets to that same source.
				audio.clip = www.GetAudioClip(false, true);
				if(audio.clip) {
					audio.Play();
					success = true;
				}
			}
			
			if(callback != null) {
				// callback handler
				callback(success);
			}
		}

		/// <summary>
		/// Sets the music enabled.
		/// </summary>
		/// <param name="enabled">If set to <c>true</c> enabled.</param>
		private static void SetMusicEnabled(bool enabled) {
			if(!isPaused) {
				if(_isMusicEnabled) {
					// Switch on: resume the song if there was one before turning off
					if(_lastMusicName != null) {
						_lastMusicName = null;
						if(_musicAudioSource != null) {
							_musicAudioSource.UnPause();
						}
					}
				}
				else {
					// Switch off
					if(_musicAudioSource != null && _musicAudioSource.isPlaying) {
						_musicAudioSource.Pause();
						// Remember the song name before turning off
						_lastMusicName = _musicAudioSource.clip.name;
					}
				}
			}
			// Save the record in PlayerPrefs
			PlayerPrefs.SetInt("isMusicEnabled", _isMusicEnabled ? 1 : 0);
		}
		
		private static void SetSoundEnabled(bool enabled) {
			_isSoundEnabled = enabled;
			PlayerPrefs.SetInt("isSoundEnabled", _isSoundEnabled ? 1 : 0);
		}
		
		private static List<string> LoadAudioResourceFrom(string path, Dictionary<string, AudioClip> dict, string groupName) {
			List<string> nameList = new List<string>();
			// Example: groupName "UI" and clip "click" give key "UI/click".
			string prefix = (groupName == null || groupName == string.Empty) ? string.Empty : groupName + "/";
			Object[] objs = Resources.LoadAll(path, typeof(AudioClip));
			foreach(AudioClip clip in objs) {
				// Keys already present are kept and left out of the returned list, so the caller
				// does not later unload a clip it did not add.
				if(!dict.ContainsKey(prefix + clip.name)) {
					dict.Add(prefix + clip.name, clip);
					nameList.Add(prefix + clip.name);
				}
			}
			return nameList;
		}
	}
}
