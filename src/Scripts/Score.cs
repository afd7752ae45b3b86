/*
 * Shows score on this object's TextMesh as a counter that climbs toward the real value. It rises 3
 * per tick with a pulsing scale during play, and 50 per second at normal size once resultFlg is
 * set. The text is capped at Define.MAX_SCOARE, and AddScore keeps score at 0 or above.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	//	スコアー
	public int score;
	private float disp_score;		// 表示スコア
	private int scoresave = -1;
	private TextMesh text_mesh;
	private string point;

	public bool resultFlg;
	private float pingpongTime;
	private Vector3 scale;
	
	void Start () {

		//	スコアー読み込み
		text_mesh = (TextMesh)gameObject.GetComponent("TextMesh");
		scale = transform.localScale;
	}

	void FixedUpdate () {

		pingpongTime += Time.deltaTime;		

		//段々増える処理
		if( disp_score < score ){
			if( resultFlg ){
				disp_score += Time.deltaTime * 50f;
				scale.x = 1.0f;
				scale.y = 1.0f;
			}else{
				disp_score += 3.0f;
				scale.x = 1.0f + Mathf.PingPong( (pingpongTime * 10), 1f );
				scale.y = 1.0f + Mathf.PingPong( (pingpongTime * 10), 1f );
			}
		}else{
			// Reaching or passing the target snaps the display to it, so a lowered score is shown
			// at once.
			disp_score = score;
			scale.x = 1.0f;
			scale.y = 1.0f;
		}

		//前回と違ったら
		if ( disp_score != scoresave ){
			point = "" + (int)disp_score;
			//点数更新
			if( score > Define.MAX_SCOARE ){
				text_mesh.text = "" + Define.MAX_SCOARE;
			}else{
				text_mesh.text = point;
			}
			scoresave = (int)disp_score;
		}

		this.transform.localScale = scale;
	}

    public void AddScore( int p ) {
		score += p;

		//スコアー補正
		if (score < 0) {
			score = 0;
		}
	}
}
