/*
 * Awards zero to three stars for a finished stage and shows them with a pop-in animation. Start
 * hides every star and picks the threshold row for the area and stage saved in PlayerPrefs.
 * SetStarInvoke(score, delay) must be called after Start. It counts how many thresholds the score
 * reaches and keeps the best count per stage in PlayerPrefs. It then schedules the parameterless
 * overload, which reveals that many stars. The count passes between the two overloads through the
 * num field.
 */
using UnityEngine;

public class ResultStar : MonoBehaviour {

	[SerializeField]
	private GameObject[] starList;
	
	/// <summary>
	/// Number of stars earned (0–3), set by SetStarInvoke(score, delay) and read by the delayed
	/// overload.
	/// </summary>
	int num;
	/// <summary>
	/// Copy of one RESULT row: three rising thresholds for 1, 2 and 3 stars. Every row is in the
	/// ratio 2:3:4, for example 68, 102, 136.
	/// </summary>
	int[] resultScore;
	int area;
	int stage;
	
	//結果用
	public static int[] RESULT_1_1 = new int[]{ 68,102,136};
	public static int[] RESULT_1_2 = new int[]{176,264,352};
	public static int[] RESULT_1_3 = new int[]{172,258,344};
	public static int[] RESULT_1_4 = new int[]{600,900,1200};
	public static int[] RESULT_1_5 = new int[]{128,192,256};

	public static int[] RESULT_2_1 = new int[]{172,258,344};
	public static int[] RESULT_2_2 = new int[]{280,420,560};
	public static int[] RESULT_2_3 = new int[]{168,252,336};
	public static int[] RESULT_2_4 = new int[]{200,300,400};
	public static int[] RESULT_2_5 = new int[]{320,480,640};

	public static int[] RESULT_3_1 = new int[]{180,270,360};
	public static int[] RESULT_3_2 = new int[]{160,240,320};
	public static int[] RESULT_3_3 = new int[]{160,240,320};
	public static int[] RESULT_3_4 = new int[]{148,222,296};
	public static int[] RESULT_3_5 = new int[]{320,480,640};

	public static int[] RESULT_4_1 = new int[]{192,288,384};
	public static int[] RESULT_4_2 = new int[]{272,408,544};
	public static int[] RESULT_4_3 = new int[]{212,318,424};
	public static int[] RESULT_4_4 = new int[]{248,372,496};
	public static int[] RESULT_4_5 = new int[]{612,918,1224};

	public static int[] RESULT_5_1 = new int[]{340,510,680};
	public static int[] RESULT_5_2 = new int[]{280,420,560};
	public static int[] RESULT_5_3 = new int[]{400,600,800};
	public static int[] RESULT_5_4 = new int[]{296,444,592};
	public static int[] RESULT_5_5 = new int[]{100,150,200};

	public static int[] RESULT_6_1 = new int[]{252,378,504};
	public static int[] RESULT_6_2 = new int[]{360,540,720};
	public static int[] RESULT_6_3 = new int[]{252,378,504};
	public static int[] RESULT_6_4 = new int[]{180,270,360};
	public static int[] RESULT_6_5 = new int[]{240,360,480};
	
	// Use this for initialization
	void Start () {
		// Every star starts hidden, so only the delayed reveal turns on the earned ones.
		for(int i = 0;i < starList.Length;i++) {
			starList[i].SetActive (false);
		}
		
		// Start expects area 1–6 and stage 1–5. Any other pair matches no branch and leaves
		// resultScore null, so the indexing in SetStarInvoke would then throw.
		area = PlayerPrefs.GetInt ("SELECT_AREA");
		stage = PlayerPrefs.GetInt ("SELECT_STAGE");
		
		// The table prefix does not match the area number for every area: areas 2 and 3 use
		// RESULT_3 and RESULT_2, and areas 5 and 6 use RESULT_6 and RESULT_5. Only areas 1 and 4
		// match.
		if(area == 1) {
			if(stage == 1) {
				// Clone gives this instance its own array, so the public static table is not
				// changed through resultScore.
				resultScore = (int[])RESULT_1_1.Clone();
			} else if(stage == 2) {
				resultScore = (int[])RESULT_1_2.Clone();
			} else if(stage == 3) {
				resultScore = (int[])RESULT_1_3.Clone();
			} else if(stage == 4) {
				resultScore = (int[])RESULT_1_4.Clone();
			} else if(stage == 5) {
				resultScore = (int[])RESULT_1_5.Clone();
			}
		} else if(area == 3) {
			if(stage == 1) {
				resultScore = (int[])RESULT_2_1.Clone();
			} else if(stage == 2) {
				resultScore = (int[])RESULT_2_2.Clone();
			} else if(stage == 3) {
				resultScore = (int[])RESULT_2_3.Clone();
			} else if(stage == 4) {
				resultScore = (int[])RESULT_2_4.Clone();
			} else if(stage == 5) {
				resultScore = (int[])RESULT_2_5.Clone();
			}
		} else if(area == 2) {
			if(stage == 1) {
				resultScore = (int[])RESULT_3_1.Clone();
			} else if(stage == 2) {
				resultScore = (int[])RESULT_3_2.Clone();
			} else if(stage == 3) {
				resultScore = (int[])RESULT_3_3.Clone();
			} else if(stage == 4) {
				resultScore = (int[])RESULT_3_4.Clone();
			} else if(stage == 5) {
				resultScore = (int[])RESULT_3_5.Clone();
			}
		} else if(area == 4) {
			if(stage == 1) {
				resultScore = (int[])RESULT_4_1.Clone();
			} else if(stage == 2) {
				resultScore = (int[])RESULT_4_2.Clone();
			} else if(stage == 3) {
				resultScore = (int[])RESULT_4_3.Clone();
			} else if(stage == 4) {
				resultScore = (int[])RESULT_4_4.Clone();
			} else if(stage == 5) {
				resultScore = (int[])RESULT_4_5.Clone();
			}
		} else if(area == 6) {
			if(stage == 1) {
				resultScore = (int[])RESULT_5_1.Clone();
			} else if(stage == 2) {
				resultScore = (int[])RESULT_5_2.Clone();
			} else if(stage == 3) {
				resultScore = (int[])RESULT_5_3.Clone();
			} else if(stage == 4) {
				resultScore = (int[])RESULT_5_4.Clone();
			} else if(stage == 5) {
				resultScore = (int[])RESULT_5_5.Clone();
			}
		} else if(area == 5) {
			if(stage == 1) {
				resultScore = (int[])RESULT_6_1.Clone();
			} else if(stage == 2) {
				resultScore = (int[])RESULT_6_2.Clone();
			} else if(stage == 3) {
				resultScore = (int[])RESULT_6_3.Clone();
			} else if(stage == 4) {
				resultScore = (int[])RESULT_6_4.Clone();
			} else if(stage == 5) {
				resultScore = (int[])RESULT_6_5.Clone();
			}
		}
		
	}
	
	public void SetStarInvoke(int score, float delay=0)
	{
		// Checks from the highest threshold down, so the first match is the best grade. Example
		// with area 1, stage 2 (176, 264, 352): a score of 250 fails 352 and 264 but passes 176,
		// so num = 1.
		if(resultScore[2] <= score) {
			num = 3;
		} else if(resultScore[1] <= score) {
			num = 2;
		} else if(resultScore[0] <= score) {
			num = 1;
		} else {
			num = 0;
		}
		
		Debug.Log(num);
		
		// The saved value is the best star count for this area and stage, 0 if never saved. It is
		// only raised, so a worse replay never lowers it.
		int totalLastnum = PlayerPrefs.GetInt("DEFINE_STAR_" + area + "_" + stage,0);
		if(totalLastnum < num) {
			PlayerPrefs.SetInt("DEFINE_STAR_" + area + "_" + stage,num);
		}
		// Runs the parameterless SetStarInvoke by name after delay seconds. With the default delay
		// of 0 it runs on a later frame.
		Invoke("SetStarInvoke",delay);
	}
	
	void SetStarInvoke(){
		for(int i = 0; i < starList.Length;i++) {
			// Only the first num entries of starList are activated and scaled up from zero over
			// 0.5 s. The rest stay hidden from Start.
			if(i<num) {
				starList[i].SetActive (true);
				iTween.ScaleFrom(starList[i],iTween.Hash("x",0,"y",0,"time",0.5f,"islocal",true,"easetype",iTween.EaseType.easeOutBack));
			}
		}
	}
}
