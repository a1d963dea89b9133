/*
 * Applies saved music settings to the AudioSource on the "ADS" object at start: volume from
 * AudioMax (default 1), playing when AudioOpen is 0 and stopping otherwise.
 */
using UnityEngine.UI;
using UnityEngine;

public class BaseAudio : MonoBehaviour 
{
	AudioSource AS01;
	int FFF;
	GameObject Base;
	// Use this for initialization
	void Start () 
	{
		Base=GameObject.Find("ADS");
		if(Base!=null)
		{
			AS01=Base.GetComponent<AudioSource>();
			if(AS01!=null)
			{
	             AS01.volume = PlayerPrefs.GetFloat("AudioMax",1f);
				FFF=0;
				 FFF=PlayerPrefs.GetInt("AudioOpen",0);
				 if(FFF==0)
				 {
					 if(!AS01.isPlaying)
					 {
						 AS01.Play();
					 }
				 }
				 else
				 {
					  AS01.Stop();
				 }
			}
		}
	}
	
}
