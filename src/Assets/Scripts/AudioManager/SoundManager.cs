/*
 * Routes integer sound ids to SeManager components. PlayOneShot(num) calls Play_One on
 * se_manager[num], so the inspector array needs an element at each id used.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static int SE_CANNON_SHOT = 1;
	public static int SE_CHALK_GAUGE = 2;
	public static int SE_GAMEOVER = 3;
	public static int SE_LINE = 4;
	public static int SE_PUSH = 5;
	public static int SE_SCORE = 6;
	public static int SE_SPEEDUP = 7;
	public static int SE_STAR = 8;
	public static int SE_START_COUNT = 9;
	public static int SE_TIPS = 10;
	public static int SE_NEEDLE = 11;
	public static int SE_MAGNET = 12;
	public static int SE_MAGNET_TIME = 13;
	public static int SE_CHALK = 14;
	/// <summary>
	/// Has no initializer, so its value is 0 and it maps to element 0.
	/// </summary>
	public static int SE_CANNON_RIDE;
	public static int SE_STAR_BIG = 15;
	public static int SE_CANNON_CHARGE = 16;
	public static int SE_CANNON_SHOT_BIG = 17;
	public static int SE_CANCEL = 18;

	public SeManager[] se_manager;
	void Start ()
	{
	}

	void Update ()
	{
	}

	public void  PlayOneShot ( int num )
	{
		se_manager[num].Play_One();
	}
}
