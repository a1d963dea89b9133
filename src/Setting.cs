/*
 * Keeps a scene object's AudioSource volume and on/off state in step with a slider, a toggle image
 * and PlayerPrefs. Start restores the saved volume and the "AudioOpen" flag, where 0 means playing
 * and 1 means stopped. changAudioMax saves slider changes, and ChangAudio flips the flag, sprite
 * and playback.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour {
	public Image Audio;
	public Sprite audioOpen;
	public Sprite audioStop;
	private int FFF;
	public AudioSource AS01;
	public Slider Sli01;
	// Use this for initialization
	void Start () {
		AS01 = GameObject.Find ("ADS").GetComponent<AudioSource> ();
		float f = PlayerPrefs.GetFloat ("AudioMax", 1);
		AS01.volume = f;
		Sli01.value = f;
		FFF = 0;
		FFF = PlayerPrefs.GetInt ("AudioOpen", 0);
		if (FFF == 0) {
			Audio.sprite = audioOpen;
			// Skips Play when the source is already playing, so the track is not restarted from
			// the beginning.
			if (AS01.isPlaying) {
				return;
			}
			AS01.Play ();
		} else {
			Audio.sprite = audioStop;
			AS01.Stop ();
		}
	}
	public void changAudioMax() {
		AS01.volume = Sli01.value;
		PlayerPrefs.SetFloat ("AudioMax", Sli01.value);
	}
	public void ChangAudio() {
		FFF = PlayerPrefs.GetInt ("AudioOpen", 0);
		if (FFF == 0) {
			PlayerPrefs.SetInt ("AudioOpen", 1);
			Audio.sprite = audioStop;
			AS01.Stop ();
		} else {
			PlayerPrefs.SetInt ("AudioOpen", 0);
			Audio.sprite = audioOpen;
			AS01.Play ();
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
