/*
 * Plays all game audio through one music source and four effect sources, each effect source with
 * its own clip array. Awake stores the instance in obj and, when PlayMusicDefault is set, starts
 * the first background track. The Enable and Disable methods set the mute flags and switch the
 * AudioSource components on or off. The play methods check those flags before playing anything.
 */
using UnityEngine;

public class RPlayer : MonoBehaviour {
	public AudioSource MUSICSOURCE;


	public AudioSource SOUNDSOURCE;
	public AudioSource SOURCE3;

	public AudioSource SOURCE4;
	public AudioSource SOURCE5;
	public AudioClip bg_music_clip ;
	public AudioClip bg_music_clip2 ;
	
	public bool PlayMusicDefault =  true;
	public bool PlayMusicLoop = true;
	public bool ismutemusic=false;
	public bool ismutesound=false;

	/// <summary>
	/// The arrays start empty, so a play call logs and returns until clips are assigned in the
	/// Inspector.
	/// </summary>
	public AudioClip[] soundclips = new AudioClip[0];
	public AudioClip[] source3clips = new AudioClip[0];
	public AudioClip[] source4clips = new AudioClip[0];
	public AudioClip[] source5clips = new AudioClip[0];
	public static RPlayer obj;

	// Use this for initialization
	void Awake () {
		obj=this;
		if(PlayMusicDefault)
		{
			PlayBgM(PlayMusicLoop,1);
		}
	
	}
	public void EnableSounds(){
		ismutesound = false;
		SOUNDSOURCE.enabled = true;
		SOURCE3.enabled = true;
		SOURCE4.enabled = true;
		SOURCE5.enabled = true;
		}
		
	public void DisableSounds(){
		ismutesound = true;
		SOUNDSOURCE.enabled = false;
		SOURCE3.enabled = false;
		SOURCE4.enabled = false;
		SOURCE5.enabled = false;
		}
		
	/// <summary>
	/// Re-enabling always restarts the first track with looping on, whichever track was playing
	/// before.
	/// </summary>
	public void EnableMusic(){
		MUSICSOURCE.enabled = true;
		ismutemusic = false;	
		PlayBgM(true,1);
		print("hi hihihhih");
		}
		
	public void DisableMusic(){
		ismutemusic = true;
		MUSICSOURCE.enabled = false;
		}

	/// <summary>
	/// A no of 1 plays bg_music_clip and any other value plays bg_music_clip2; nothing plays while
	/// music is muted.
	/// </summary>
	public void PlayBgM(bool sloop,int no=1) {
		if(!ismutemusic)
		{
		if(no==1)
		{
			MUSICSOURCE.clip = bg_music_clip;
			MUSICSOURCE.loop = sloop;
			MUSICSOURCE.audio.Play ();
		}	else
		{
			MUSICSOURCE.clip = bg_music_clip2;
			MUSICSOURCE.loop = sloop;
			MUSICSOURCE.audio.Play ();
		}
		}
	}
	public void StopBgM() {
		if(!ismutemusic)
		{
			MUSICSOURCE.Stop();
		}
	}
	
	/// <summary>
	/// Only the upper index bound is checked. The delay goes to AudioSource.Play(ulong), where it
	/// counts samples at 44100 Hz.
	/// </summary>
	public void PlayClip(int clipindex,ulong delay) {
		if(clipindex >= soundclips.Length){
			Debug.Log("NOT ENOUGH CLIPS IN ARRAY..");
			return;
		}
	if(!ismutesound)
		{
		SOUNDSOURCE.clip = soundclips[clipindex];
		SOUNDSOURCE.Play(delay) ;}
	}	
	
	public void PlaySource3Clip(int clipindex,ulong delay) {
		if(clipindex >= source3clips.Length){
			Debug.Log("NOT ENOUGH CLIPS IN ARRAY..");
			return;
		}	  
	  if(!ismutesound)
		{
		SOURCE3.clip = source3clips[clipindex];
		SOURCE3.Play(delay) ;}
	}	
	
	public void PlaySource4Clip(int clipindex,ulong delay) {
		if(clipindex >= source4clips.Length){
			Debug.Log("NOT ENOUGH CLIPS IN ARRAY..");
			return;
		}
						// While SOURCE4 is still playing, a new request is dropped instead of
						// cutting off the current clip.
						if(!ismutesound && !SOURCE4.isPlaying)
						{
								SOURCE4.clip = source4clips [clipindex];
								SOURCE4.Play (delay) ;
						} 
		
	}	
	public void PlaySource5Clip(int clipindex,ulong delay) {
		if(clipindex >= source5clips.Length){
			Debug.Log("NOT ENOUGH CLIPS IN ARRAY..");
			return;
		}
		if(!ismutesound)
		{
		SOURCE5.clip = source5clips[clipindex];
		SOURCE5.Play(delay) ;}
	}	
}
