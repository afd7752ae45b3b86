/*
 * Sets up and collects a star. In endless areas, small stars get a random sprite and both kinds
 * get a smaller scale. The two characters from index 5 of the sprite name are passed to the pickup
 * particle. Inside a magnet area the star follows a curve toward that area. A player touch awards
 * points, using the larger Invoke methods after a glass area has doubled its scale, then spawns
 * the particle and destroys the star.
 */
using UnityEngine;

/// <summary>
/// 星クラス
/// </summary>
public class Star : MonoBehaviour {
	private const string	Path = "Effect";

	public	GetSterEffect			get_star_effect;
	public	MoveStarParticle		move_star_particle;
	public	MoveStarParticle		move_star_particle_glass;
	GameObject	player_magnet_area;

	bool	MagnetFlg;
	
	Bezier	myBezier;
	float	t;

	tk2dSprite	MainSp;

	public	bool	GlassFlg;
	string	Pushname;

	// Use this for initialization
	void Start () {
		MainSp = GetComponent<tk2dSprite>();
		
		int area = PlayerPrefs.GetInt( "SELECT_AREA", 0 );
		if( area == Define.AREA_ENDLESS ) {
			if( gameObject.tag == "BigStar" ) {
				MainSp.SetSprite("point04");
			}else {
				// Random.Range with ints excludes the upper bound, so this picks point00 to
				// point03; point04 is set only for big stars.
				int star = Random.Range(0,4);
				string StarType = "point" + star.ToString("00");
				
				MainSp.SetSprite(StarType);
			}
			
			if( gameObject.tag == "BigStar" ) {
				// サイズセット
				MainSp.scale = new Vector3(0.1f,0.1f,1.0f);
			}else {
				MainSp.scale = new Vector3(0.03f,0.03f,1.0f);
			}
		}else {
			if( gameObject.tag == "BigStar" ) {
				// サイズセット
				MainSp.scale = new Vector3(0.15f,0.15f,1.0f);
			}else {
				MainSp.scale = new Vector3(0.05f,0.05f,1.0f);
			}
		}

			
		string reserveBox = GetComponent<tk2dSprite>().CurrentSprite.name;
		// Substring(5, 2) needs a sprite name of at least seven characters; for point03 it yields
		// 03.
		Pushname = reserveBox.Substring( 5, 2 );

	}
	
	// Update is called once per frame
	void FixedUpdate () {

		if( MagnetFlg ) {
			// The end point is refreshed every step so the star follows the moving area; t rises
			// by 0.02 and is capped at 1, so the star reaches the end after 50 steps.
			myBezier.p3 = player_magnet_area.transform.position;
			Vector3 bezPoint = myBezier.GetPointAtTime(t);
			transform.position = bezPoint;
			
			t+=0.02f;
			if(t>=1.0f) {
				t=1.0f;
			}
		}
		
	}

	//*----------------------------------------------------------------------*
	//	星衝突
	//*----------------------------------------------------------------------*
	void	OnTriggerEnter( Collider collider ) {
		// プレイヤー
		if(collider.gameObject.tag=="Player") {
			Player player = collider.GetComponent<Player>();
			
			if(!GlassFlg){
				// This is the star's own tag, so a star tagged neither Star nor BigStar awards
				// nothing but still spawns the particle and is destroyed.
				if( tag == "Star" ) {// 小
					player.StartPointInvoke10();

					// アイテム取得SE
					AudioManager.Instance.SePlay(AudioManager.SE_INDEX.GET_STAR);
				}
				if( tag == "BigStar" ) {// 大
					player.StartPointInvoke100();

					// アイテム取得SE
					AudioManager.Instance.SePlay(AudioManager.SE_INDEX.GET_STAR_BIG);
				}

				// エフェクト発生
				MoveStarParticle particle = Instantiate(move_star_particle, this.gameObject.transform.position, move_star_particle.transform.rotation ) as MoveStarParticle;
				particle.Num = Pushname;

			}else {
				if( tag == "Star" ) {// 小
					player.StartPointInvoke20();
					AudioManager.Instance.SePlay(AudioManager.SE_INDEX.GET_STAR);
				}
				if( tag == "BigStar" ) {// 大
					player.StartPointInvoke200();
					AudioManager.Instance.SePlay(AudioManager.SE_INDEX.GET_STAR_BIG);
				}

				// エフェクト発生
				MoveStarParticle particle = Instantiate(move_star_particle_glass, this.gameObject.transform.position, move_star_particle_glass.transform.rotation ) as MoveStarParticle;
				particle.Num = Pushname;
			}
			
			// アイテム消滅
			Destroy(this.gameObject);
		}


		// プレイヤーマグネットエリア
		if( collider.gameObject.tag == "PlayerMagnetArea" ) {
			// OnTriggerExit clears MagnetFlg, so entering again builds a new curve from the star's
			// current position with t back at 0.
			if( MagnetFlg == false ) {
				MagnetFlg = true;
				player_magnet_area = collider.gameObject;
				t = 0.0f;
				myBezier = new Bezier(this.gameObject.transform.position, Vector2.zero, Vector2.zero, 
				                      player_magnet_area.transform.position);
			}
		}

		// 不思議ガラスエリア
		if( collider.gameObject.tag == "GlassArea" && GlassFlg==false ) {
			GlassFlg = true;

			// スケールアップ
			this.transform.localScale *= 2.0f;
		}
	}
	
	void	OnTriggerExit( Collider collider ) {
		if( collider.gameObject.tag == "PlayerMagnetArea" ) {
			MagnetFlg = false;
		}
	}
}
