/*
 * Plays looping background music and one-shot effects through a single scene-wide instance,
 * addressed by enum names. Awake stores the instance and builds the name-to-clip dictionaries from
 * parallel inspector lists, so every static play call depends on Awake having run and does nothing
 * before then. Effects rotate round-robin over a pool of audio sources, so a new effect does not
 * cut off the previous one until the pool wraps. Mute flags persist in PlayerPrefs and are checked
 * on each play; muting stops what is playing, and unmuting music restarts BGM0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour {
	
	static AudioManager _instance;
	
	public enum BGM {
		NOTHING,
		BGM0,
		BGM1,
	}

	public enum SOUND {
		NOTHING,
		MOVE,
		SPAWN,
		NEWHERO,
		NEXTHERO,
		CLICK_YES,
		CLICK_NO,
		CLICK_NORMAL,
		MONSTER_DAMAGE0,
		MONSTER_DAMAGE1,
		REWARD_BOX,
		MONSTER_DAMAGE2,
		MAGIC_WIND,
		MAGIC_EXPLOSION,
		MAGIC_LIGHT,
		MAGIC_EARTH,
	}

	/// <summary>
	/// bgms and bgmNames are parallel lists: the clip at index i is registered under the name at
	/// index i, so bgms must be at least as long as bgmNames or Indexing reads past its end.
	/// </summary>
	public List<AudioClip> bgms = new List<AudioClip>();
	public List<BGM> bgmNames = new List<BGM>();
	public Dictionary<BGM, AudioClip> bgmNameIndexes = new Dictionary<AudioManager.BGM, AudioClip>();

	public List<AudioClip> sounds;
	public List<SOUND> soundNames;
	public Dictionary<SOUND, AudioClip> soundNameIndexes = new Dictionary<SOUND, AudioClip>();

	public GameObject soundSourceObject;
	public AudioSource bgmSource;
	public List<AudioSource> soundSource;
	private int _soundSourceIndex;
	
	
	public static void PlayBGM (BGM bgmName_p){
		if( _instance == null || GetMuteBgm() == true )
			return;

		// Cancels a fade started by StopBGM so it cannot keep lowering the volume of the newly
		// started track.
		_instance.StopCoroutine("FadeOutBGM");
		_instance.bgmSource.mute = false;
		_instance.bgmSource.volume = 0.5f;
		
		// A name that Indexing never registered makes the dictionary lookup throw
		// KeyNotFoundException.
		_instance.bgmSource.clip = _instance.bgmNameIndexes[bgmName_p];
		_instance.bgmSource.loop = true;
		
		_instance.bgmSource.Play();
	}
	
	
	public static void StopBGM (){
		if( _instance == null )	return;
		_instance.StartCoroutine("FadeOutBGM");
	}

	public static void StopBGM_immediate (){
		if( _instance == null )	return;
		_instance.bgmSource.Stop();
	}
	
	public IEnumerator FadeOutBGM () {
		// Lowers volume by 0.05 every 0.1 s; from the 0.5 set by PlayBGM that is roughly nine
		// steps, about one second, before the source stops.
		while(bgmSource.volume > 0.05f) {
			bgmSource.volume -= 0.05f;
			yield return new WaitForSeconds(0.1f);
		}
		bgmSource.Stop();
	}
	
	public static void PlaySound (SOUND soundName_p){
		if( _instance == null || soundName_p == SOUND.NOTHING || GetMuteSound() == true )
			return;

		// The pool index only advances after Play, so these three calls all reach the same source.
		_instance.GetSoundSource().mute = false;
		_instance.GetSoundSource().clip = _instance.soundNameIndexes[soundName_p];
		_instance.GetSoundSource().Play();
		_instance.SetNextSoundIndex();
	}
	
	public static void StopAllSound (){
		if( _instance == null )
			return;

		for(int i=0; i<_instance.soundSource.Count; i++) {
			_instance.soundSource[i].Stop();
		}
	}


	public AudioSource GetSoundSource () {
		return soundSource[_soundSourceIndex];
	}

	/// <summary>
	/// Wraps to 0 after the last source; with 3 sources the order is 0, 1, 2, 0.
	/// </summary>
	private void SetNextSoundIndex () {
		_soundSourceIndex++;
		if(_soundSourceIndex >= soundSource.Count) {
			_soundSourceIndex = 0;
		}
	}
	
	void Awake () {
		_instance = this;
		Indexing ();
	}

	void Indexing ()
	{
		bgmNameIndexes.Clear ();
		for(int i = 0; i < bgmNames.Count; i++)  //getting the index for bgm
		{
			// A duplicate name keeps the first clip, and later entries with that name are skipped.
			if(bgmNameIndexes.ContainsKey(bgmNames[i]) == false)
			{
				bgmNameIndexes.Add(bgmNames[i], bgms [i]);
			}
		}
		
		soundNameIndexes.Clear ();
		for(int i = 0; i < soundNames.Count; i++)	//getting the index for sound
		{
			if(soundNameIndexes.ContainsKey(soundNames[i]) == false)
			{
				soundNameIndexes.Add(soundNames[i], sounds [i]);
			}
		}
	}
	

	//adding BGM from inspector
	public void AddBGM (BGM name_p , AudioClip ac_p)
	{
		bgms.Add (ac_p);
		bgmNames.Add (name_p);
	}
	
	//adding Sound from inspector
	public void AddSound (SOUND name_p, AudioClip ac_p)
	{
		sounds.Add (ac_p);
		soundNames.Add (name_p);
	}

	public static bool SetToggleSound() {
		SetMuteSound(!GetMuteSound());
		// Returns the new state, where true means now muted.
		return GetMuteSound();
	}
	
	public static void SetMuteSound (bool isMute_p)
	{
		if( isMute_p == true ) {
			PlayerPrefs.SetInt("SOUND_MUTE", 1);
			StopAllSound();
		}
		else {
			PlayerPrefs.SetInt("SOUND_MUTE", 0);
		}
	}

	public static bool GetMuteSound () {
		if (PlayerPrefs.HasKey ("SOUND_MUTE")) {
			int muteValue = PlayerPrefs.GetInt ("SOUND_MUTE");
			if(muteValue > 0) {
				return true; // sound muted
			}
			return false; // sound enabled
		}
		return false;  // sound enabled
	}

	
	public static bool SetToggleBgm() {
		SetMuteBgm(!GetMuteBgm());
		return GetMuteBgm();
	}
	
	public static void SetMuteBgm (bool isMute_p)
	{
		if( isMute_p == true ) {
			PlayerPrefs.SetInt("BGM_MUTE", 1);
			StopBGM_immediate();
		}
		else {
			PlayerPrefs.SetInt("BGM_MUTE", 0);
			PlayBGM(BGM.BGM0);
		}
	}
	
	public static bool GetMuteBgm () {
		if (PlayerPrefs.HasKey ("BGM_MUTE")) {
			int muteValue = PlayerPrefs.GetInt ("BGM_MUTE");
			if(muteValue > 0) {
				return true; // bgm muted
			}
			return false; // bgm enabled
		}
		return false;  // bgm enabled
	}
}
