/*
 * Keeps one audio player alive across scene loads and plays music and effects only when the
 * STARSHIP_Music pref is 1. Awake destroys any later copy, so the first instance wins and Instance
 * returns it.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource SplashBGClip;
	public AudioSource MainBGClip;
	public AudioSource BlastClip;
	public AudioSource CoinClip;

	private static SoundManager instance = null;

	public static SoundManager Instance {
		get { return instance; }
	}

	void Awake () {
		if(instance != null && instance != this){
		  Destroy(gameObject);
		  return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
	}

	void Update () {
	}

	public void BgStartSplash() {
	  // The isPlaying check keeps a repeat call from restarting music that is already playing.
	  if(PlayerPrefs.GetInt("STARSHIP_Music")==1 && !SplashBGClip.isPlaying){
        SplashBGClip.Play();
	  }
	}

	public void BgStopSplash() {
      SplashBGClip.Stop();
	}

	public void BgStartMain() {
	  if(PlayerPrefs.GetInt("STARSHIP_Music")==1 && !MainBGClip.isPlaying){
        MainBGClip.Play();
	  }
	}

	public void BgStopMain() {
      MainBGClip.Stop();
	}

	public void PlayBlastEfect() {
	  if(PlayerPrefs.GetInt("STARSHIP_Music")==1){
        BlastClip.Play();
	  }
	}

	public void PlayCoinEfect() {
	  if(PlayerPrefs.GetInt("STARSHIP_Music")==1){
        CoinClip.Play();
	  }
	}
}
