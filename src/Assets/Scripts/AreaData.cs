/*
 * Shows one stage's saved star count, stage number and high score. SetData stores the area and
 * stage and reads the stars at once. Invoke then delays the text and sprite updates by delay
 * seconds.
 */
using UnityEngine;

public class AreaData : MonoBehaviour
{
	public GameObject clearText;
	public TextMesh stageNum;
	public TextMesh highScore;
	public tk2dSprite star;
	
	private int starAll = 0;
	
	private int areaWork = 0;
	
	private int stageWork = 0;

	private int indexWork = 0;

	// Use this for initialization
	void Start ()
	{	
	}
	
	public void SetData( int area, int stage, float delay = 0.0f )
	{
		areaWork = area;
		stageWork = stage;
		
		// A missing key gives 0, so the sprite name becomes star_0.
		starAll = PlayerPrefs.GetInt( "DEFINE_STAR_" + area + "_" + stage, 0 );

		indexWork = (area - 1) * 8 + (stage - 1);
		
		Invoke ( "SetDataInvoke", delay );
	}
	
	public void SetDataInvoke()
	{
		stageNum.text = string.Empty + stageWork;
		highScore.text = string.Empty + PlayerPrefs.GetInt( "DEFINE_SCORE_" + areaWork + "_" + stageWork, 0);
		
		star.SetSprite( "star_" + starAll );
	}

	public void EffectStart()
	{
		StartCoroutine( "EffectStartEnumerator" );
	}
}
