/*
 * Drives the warning text from the LineGauge. While Point is above zero, the "few" sprite fades in
 * and pulses when Pop(true) is called and fades out after Pop(false). When Point drops to zero or
 * below, the "lost" sprite shows at full alpha. Both sprites share one color, so only the active
 * one's alpha matters.
 */
using UnityEngine;

public class FewChalk : MonoBehaviour {
	public tk2dSprite fewText;
	public tk2dSprite lostText;
	public LineGauge lineGauge;
	Color color;
	float pingpongTime;
	bool popFlg;
	
	// Use this for initialization
	void Start(){
		pingpongTime =0;
		color = fewText.color;
		// Both sprites start invisible, using the "few" sprite's color with alpha 0.
		color.a=0;
		fewText.color=color;
		lostText.color=color;
		popFlg=false;

	}
	
// Update is called once per frame
	void FixedUpdate () {
		if(lineGauge.Point>0f)
		{
			//popFlgがついている間は1に向かって加速、ピンポンさせる
			if(popFlg)
			{
				//１に向かって加速
				if(color.a<0.4f)
				{
					// Each step moves alpha 20% of the way toward 0.5. Starting from 0 it goes
					// 0.1, 0.18, 0.24 and so on, reaching 0.4 on the eighth step.
					color.a=Mathf.Lerp(color.a,0.5f,0.2f);
				}else{//ピンポンさせるよ!
					pingpongTime +=Time.deltaTime;
					// PingPong between 0 and 0.5 makes alpha swing between 1 and 0.5. A full cycle
					// takes about 1.33 seconds.
					color.a = 1-Mathf.PingPong(pingpongTime*1.5f,0.5f);
				}			
			}else{
				// Resetting here makes each new pulse start from full alpha.
				pingpongTime=0;
				//消すさいは加速しながら
				if(color.a>0)
				{
					// This approaches zero without reaching it exactly, shrinking by 20% each
					// step.
					color.a=Mathf.Lerp(color.a,0f,0.2f);
				}
			}
			fewText.color=color;
			lostText.color=color;
			if(!fewText.gameObject.activeSelf)
			{
				fewText.gameObject.SetActive(true);
			}
			if(lostText.gameObject.activeSelf)
			{
				lostText.gameObject.SetActive(false);
			}
		}else{
			if(fewText.gameObject.activeSelf)
			{
				fewText.gameObject.SetActive(false);
			}
			if(!lostText.gameObject.activeSelf)
			{
				lostText.gameObject.SetActive(true);
			}
			color.a=1;
			fewText.color=color;
			lostText.color=color;
		}
	}
	
	/// <summary>
	/// Sets the state that FixedUpdate reads on its next step.
	/// </summary>
	public void Pop(bool flg)
	{
		popFlg=flg;
	}
}
