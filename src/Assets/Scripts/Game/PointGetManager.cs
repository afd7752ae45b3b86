/*
 * Shows the points in the frame (Show(30) writes "+30P") and pops the frame in from zero scale.
 * Each call stops the pending Hide first, so the 2 s count from the latest call.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ポイント獲得表示「+NP」
/// </summary>
public class PointGetManager : SingletonCustom<PointGetManager> {

	private const float SHOW_TIME = 2.0f;

	public GameObject frame;
	public TextMesh pointText;

	public void Show( int _point ){
		pointText.text = "+" + _point + "P";
		frame.SetActive( true );
		iTween.ScaleFrom( frame, iTween.Hash( "x", 0.0f, "y", 0.0f, "time", 0.3f, "easetype", iTween.EaseType.easeOutBack ) );
		StopCoroutine( "Hide" );
		StartCoroutine( "Hide" );
	}

	private IEnumerator Hide(){
		yield return new WaitForSeconds( SHOW_TIME );
		frame.SetActive( false );
	}
}
