/*
 * Drives the title-screen sound button. Background music and sound effects are switched on or off
 * together, and the icon changes to match. Start only starts title music if it is enabled and not
 * already playing, and shows the off icon if it is disabled.
 */
using UnityEngine;

public class SoundBt : MonoBehaviour
{
	[SerializeField] private tk2dSpriteController mSprite;
	
	private void Start ()
	{
		if(AudioManager.Instance.GetBgmFlg())
		{
			if(!AudioManager.Instance.IsBgmPlaying(AudioManager.BGM_INDEX.TITLE))
				AudioManager.Instance.BgmPlay(AudioManager.BGM_INDEX.TITLE, true);
		}
		else
		{
			mSprite.TextureName = "sound_Icon_off";
		}
	}

	private void ClickSoundBt()
	{
		if(AudioManager.Instance.GetBgmFlg())
		{
			// Both flags flip together, so music and effects always share one on/off state.
			AudioManager.Instance.ReverseBgmFlg();
			AudioManager.Instance.ReverseSeFlg();
			AudioManager.Instance.BgmStop(AudioManager.BGM_INDEX.TITLE);
			mSprite.TextureName = "sound_Icon_off";
		}
		else
		{
			AudioManager.Instance.ReverseBgmFlg();
			AudioManager.Instance.ReverseSeFlg();
			AudioManager.Instance.BgmPlay(AudioManager.BGM_INDEX.TITLE, true);
			// The button sound is played only on the turn-on path, after the flags have flipped.
			AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT);
			mSprite.TextureName = "sound_Icon";
		}
	}
}
