/*
 * Keeps a honey count clamped to 0..99 by AddHoney and shows it on this object's TextMesh,
 * rewriting the text only when the count changes.
 */
using UnityEngine;

public class Honey : MonoBehaviour {
	//	スコアー
	public int honey;
	private int disp_honey;
	private int honeysave = -1;
	private TextMesh text_mesh;
	private string point;
	
	void Start () {

		//	スコアー読み込み
		text_mesh = (TextMesh)gameObject.GetComponent("TextMesh");
	}

	void Update () {
		disp_honey = honey;
		if ( disp_honey != honeysave ){
			point = "" + disp_honey;
			text_mesh.text = point;
			honeysave = disp_honey;
		}
	}

	public void AddHoney( int h ) {
		honey += h;

		//	スコアー補正
		if ( honey < 0 ) {
			honey = 0;
		}
		if ( honey > 99 ) {
			honey = 99;
		}
	}
}
