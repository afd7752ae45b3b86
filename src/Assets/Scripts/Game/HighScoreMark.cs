/*
 * Keeps a high-score frame hidden until Show pops it in with a sound.
 */
using UnityEngine;

public class HighScoreMark : MonoBehaviour
{	
	public	GameObject	frame;	// ハイスコアのフレーム

	void Start () {
		frame.SetActive (false);
	}

	// 表示する
	public void Show ()
	{
		frame.SetActive (true);
		// Starting at zero scale makes it grow to full size while spinning 1080 degrees, three
		// turns, over the same 0.7 seconds.
		frame.transform.localScale = new Vector3 (0, 0, 1);
		iTween.ScaleTo (frame, iTween.Hash (
							   "x", 1,
							   "y", 1,
							   "time", 0.7f,
							   "islocal",	true,
							   "easetype", iTween.EaseType.easeOutQuad));
		iTween.RotateAdd (frame, iTween.Hash (
							  "z", 1080,
							  "time", 0.7f,
							  "islocal", true,
							  "easetype", iTween.EaseType.easeOutQuad));
		AudioManager.Instance.SePlay (AudioManager.SE_INDEX.HIGH_SCORE, false, 0.7f, 1.0f, 1.0f); 
	}
}
