/*
 * Plays its one AudioClip as a one-shot through this object's AudioSource, but only while the
 * saved sound setting equals Define.SOUND_ON.
 */
using UnityEngine;

public class SeManager : MonoBehaviour
{
	public AudioClip audio_clip;

	bool sound_flg = true;


	void Start ()
	{
		if(PlayerPrefs.GetInt( "DEFINE_SOUND_SETTINGS" , Define.SOUND_ON ) == Define.SOUND_ON )
		{
			sound_flg = true;
		} else
		{
			sound_flg = false;
		}
	}

	void Update ()
	{
	}
	
	public void  Play_One ()
	{
		// Rereads the preference on every call, so a changed setting takes effect without relying
		// on sound_flg from Start.
		if(PlayerPrefs.GetInt( "DEFINE_SOUND_SETTINGS" , Define.SOUND_ON ) == Define.SOUND_ON )
		{
			audio.PlayOneShot ( audio_clip );
		}
	}
	
	public void Play_Roop ()
	{
		
	}
	
}
