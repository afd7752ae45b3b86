/*
 * Shapes the smoke that a breaking block plays. It is flattened to zero unless TriangleFlg is set,
 * then sized from the block's sprite scale, faded with the block's alpha and started on request.
 */
using UnityEngine;

public class BrokenSmoke_CJ : MonoBehaviour {

	//*----------------------------------------------------------------------*
	//	変数
	//*----------------------------------------------------------------------*
	private ParticleSystem	particle;
	public bool	TriangleFlg;
	
	//*----------------------------------------------------------------------*
	//	コンポーネント関数
	//*----------------------------------------------------------------------*
	void Start () {
		particle = gameObject.GetComponent<ParticleSystem>();
		
		if( !TriangleFlg ) {
			transform.localScale = new Vector3( 0, 1, 0 );
		}
	}

	void Update () {
	}
	
	//*----------------------------------------------------------------------*
	//	パーティクルサイズ調整
	//*----------------------------------------------------------------------*
	public void ParticleSize( float x, float y ) {
		if( !TriangleFlg ) {
			// Each axis becomes scale*300-2, so a sprite scale of 0.1 gives 28.
			x = x*100*3 - 2;
			y = y*100*3 - 2;

			transform.localScale = new Vector3( x, 1, y );
		}
	}

	//*----------------------------------------------------------------------*
	//	パーティクルα値調整
	//*----------------------------------------------------------------------*
	public void ParticleAlpha( float a ) {
		// Nothing changes above 0.472; below that, the start alpha is set 0.05 lower, so 0.3 gives
		// 0.25.
		if( a <= 0.472f ) {
			
			particle.startColor = new Color( 1, 1, 1, a - 0.05f );
		}
	}
	
	//*----------------------------------------------------------------------*
	//	パーティクルのスタート
	//*----------------------------------------------------------------------*
	public void StartParticle( bool flg ) {
		
		// Because of the state checks, repeated calls leave a running or stopped system as it is.
		if( flg ) {
			if( !particle.isPlaying ) particle.Play();
		}else {
			if( !particle.isStopped ) particle.Stop();
		}
		
	}
}
