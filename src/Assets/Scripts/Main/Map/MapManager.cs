/*
 * Builds a side-scrolling course out of MapParts prefabs loaded from Resources, placing each new
 * segment MAP_WIDTH units further along x under EndlessMap. Start reads the chosen area and stage
 * from PlayerPrefs and picks one of three modes. Endless mode draws easy, hard, chalk and combo
 * segments at random with no end; bonus mode places an opener, nine random pieces that avoid
 * repeats and a fixed closer; a normal stage lays out its StageMapList entries in order. Update
 * turns the player's and rival's x positions into segment indices. When either reaches the newest
 * segment, it creates the next one through CreateEndlessMap, plus any combo follow-ups.
 * CreateEndlessMap also gives each segment the player, the rival, its edge state and its
 * background, and it relies on the arrays Start fills.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * MapManagerクラス
 * 
 * Stage間の座標移動
 * 次のStageの生成
 * 
 */
public class MapManager : MonoBehaviour {
	
	/// <summary>
	/// Start overwrites this for normal stages as (area-1)*5 + (stage-1), so the Inspector value
	/// only stays in effect in endless and bonus modes; PushNumber and the S-key log also read it.
	/// </summary>
	[SerializeField]
	private int StageNum;//#GMが設定したステージ番号（０スタート）
	
	/// <summary>
	///  エリア間の距離
	/// </summary>
	private const float MAP_WIDTH = 133.35f;

	/// <summary>
	/// マップファイルの名前　※もし差し替えするなら↓も見てね
	/// </summary>
	private const string GOOLE_G = "StageMapG";
	/// <summary>
	/// Last entry of the area-three stage arrays, as StageMapG is for the other areas.
	/// </summary>
	private const string GOOLE_GR = "StageMapGr";
	/// <summary>
	/// Matches the final entry of BonusMapList, which bonus mode places at slot 10.
	/// </summary>
	private const string GOOLE_GB = "StageMapGb";
	
	/// <summary>
	/// Resources folder prefix joined to every name in the lists below before Resources.Load.
	/// </summary>
	private const string STAGE_NORMAL_NAME = "StageMapParts/";

	/// <summary>
	/// Holds easy segments in endless mode; in a normal stage it holds that stage's segments in
	/// play order instead, so its length is the stage length.
	/// </summary>
	private MapParts[] MapeasyParsList;

	/// <summary>
	/// Hard segments, drawn with a 40% chance on slots that are not multiples of five.
	/// </summary>
	private MapParts[] MaphardParsList;

	/// <summary>
	/// Chalk segments, used whenever the slot about to be created is a multiple of five.
	/// </summary>
	private MapParts[] MapParsList_Chalk;

	//連続ステージ用
	private MapParts[] MapPartsList_Combo;

	/// <summary>
	/// Filled only in bonus mode: index 0 is the opener, the last index is the closer, and random
	/// picks come from between them.
	/// </summary>
	private MapParts[] BonusPartsList;

	private MapParts[] GaltanoStageList;

	/// <summary>
	/// Bonus pieces already placed, checked so the random draw can avoid repeating one.
	/// </summary>
	private List<MapParts> usedmap;

	//エッジ用
	private bool[] EdgeRightCheak;
	private bool[] EdgeLeftCheak;
		
	// プレイヤー
	public Player player;

	// ライバル
	public Rival rival;
	
	// プレイヤーが現在いるIndex
	public int PlayerIndexPosition;
	
	//ライバルが現在いるIndex
	public int RivalIndexPosition;

	/// <summary>
	/// Parent of all segments; its world position is the x origin of slot 0.
	/// </summary>
	public GameObject EndlessMap;

	/// <summary>
	/// Count of segments created so far, which is also the slot the next segment takes; it only
	/// grows.
	/// </summary>
	private int EndlessMapIndex;

    /// <summary>
    /// Area value used for backgrounds: the endless or bonus constant in those modes, otherwise the
    /// selected area.
    /// </summary>
    private int MapWordNo;
    
    private int SelectAreaNo;

	/// <summary>
	/// 背景の色の情報
	/// </summary>
	public List< tk2dSpriteCollectionData > collectionData;

	/// <summary>
	/// Most recently instantiated segment, shared by CreateEndlessMap and SetBackGroundMap.
	/// </summary>
	private MapParts map_parts;

	/// <summary>
	/// Stage用のマップ
	/// </summary>
	private string[] EndlessEasyMapList =
	{
		"StageMap0e","StageMap85","StageMap86","StageMap91","StageMap96","StageMap97","StageMap98","StageMap234","StageMap233","StageMap231","StageMap230",
		"StageMap226","StageMap225","StageMap218","StageMap215","StageMap209","StageMap191","StageMap189","StageMap186","StageMap185",
		"StageMap183","StageMap182","StageMap181","StageMap180","StageMap178","StageMap177","StageMap176","StageMap175","StageMap174",
		"StageMap172","StageMap171","StageMap170","StageMap169","StageMap164","StageMap163","StageMap161","StageMap160","StageMap159",
		"StageMap155","StageMap153","StageMap151","StageMap148","StageMap146","StageMap144","StageMap138","StageMap136","StageMap134",
		"StageMap133","StageMap132","StageMap131","StageMap130","StageMap125","StageMap124","StageMap122","StageMap120","StageMap110",
		"StageMap98","StageMapN_1","StageMapN_2","StageMapN_3","StageMapN_4","StageMapN_5","StageMapN_6","StageMapN_7"
	};

	/// <summary>
	/// Each name list is loaded in order into the array of the same index in Start, so a name's
	/// position here is the kind passed to CreateEndlessMap.
	/// </summary>
	private string[] EndlessHardMapList =
	{
		"StageMap24","StageMap25","StageMap32","StageMap33","StageMap36","StageMap65","StageMap70","StageMap72","StageMap87","StageMap93",
		"StageMap219","StageMap220","StageMap214","StageMap213","StageMap195","StageMap187","StageMap184","StageMap179","StageMap168",
		"StageMap167","StageMap165","StageMap158","StageMap156","StageMap154","StageMap152","StageMap150","StageMap149","StageMap147",
		"StageMap129","StageMap128","StageMap127","StageMap126","StageMap119","StageMap111"
	};

	private string[] EndlessChilkMapList =
	{
		"StageMap9","StageMap18","StageMap22","StageMap53","StageMap56","StageMap65","StageMap72","StageMap73","StageMap78","StageMap82",
		"StageMap86","StageMap91","StageMap93","StageMap110","StageMap132","StageMap134","StageMap144","StageMap155"
	};

	/// <summary>
	/// Follow-up pieces placed right after their head piece: entries 0 and 1 after StageMap233,
	/// entry 2 after StageMap234, by the ranges Update passes to ComboStage.
	/// </summary>
	private string[] EndlessComboMapList =
	{
		"StageMap233_1","StageMap233_2","StageMap234_1"
	};
		
	/// <summary>
	/// 30 names: the first and last are fixed, and the 28 between them are the random candidates.
	/// </summary>
	private string[] BonusMapList =
	{
		"StageMap0b","StageMapEvent1","StageMapEvent2","StageMapEvent3","StageMapEvent4","StageMapEvent5","StageMapEvent6","StageMapEvent7",
		"StageMapEvent8","StageMapEvent9","StageMapEvent10","StageMapEvent11","StageMapEvent13","StageMapEvent14","StageMapEvent15",
		"StageMapEvent16","StageMapEvent17","StageMapEvent18","StageMapEvent19","StageMapEvent20","StageMapEvent21","StageMapEvent23",
		"StageMapEvent24","StageMapEvent25","StageMapEvent26","StageMapEvent27","StageMapEvent28","StageMapEvent29","StageMapEvent30","StageMapGb"
	};

	/// <summary>
	/// Thirty arrays, five stages for each of six areas, indexed by (area-1)*5 + (stage-1); area 3
	/// stage 2 gives 2*5 + 1 = 11, the second array under エリア３. Each begins with a start piece and
	/// ends with StageMapG or StageMapGr, and segments are placed in array order.
	/// </summary>
	private string[][] StageMapList = {
		
		//エリア１
		//ステージ１（チュートリアル）
		new string[] {
			"StageMap0", "StageMapTuto1", "StageMapTuto2", "StageMapTuto2_1", "StageMapTuto3", "StageMapTuto4", "StageMapTuto5",
			"StageMapTuto6", "StageMapTuto7", "StageMapTuto8", "StageMapG"
		},
		//ステージ２
		new string[] {
			"StageMap0", "GaltanoStage1_2_1", "GaltanoStage1_2_2", "GaltanoStage1_2_3", "GaltanoStage1_2_4", "GaltanoStage1_2_5",
			"GaltanoStage1_2_6", "GaltanoStage1_2_7", "StageMapG"
		},
		//ステージ３
		new string[] {
			"StageMap0", "GaltanoStage1_3_1", "GaltanoStage1_3_2", "GaltanoStage1_3_3", "GaltanoStage1_3_4", "GaltanoStage1_3_5",
			"GaltanoStage1_3_6", "GaltanoStage1_3_7", "GaltanoStage1_3_8", "StageMapG"
		},
		//ステージ４
		new string[] {
			"StageMap0", "GaltanoStage1_4_1", "GaltanoStage1_4_2", "GaltanoStage1_4_3", "GaltanoStage1_4_4", "GaltanoStage1_4_5",
			"GaltanoStage1_4_6", "GaltanoStage1_4_7", "GaltanoStage1_4_8", "GaltanoStage1_4_9", "StageMapG"
		},
		//ステージ５
		new string[] {
			"StageMap0", "GaltanoStage1_5_1", "GaltanoStage1_5_2", "GaltanoStage1_5_3", "GaltanoStage1_5_4", "GaltanoStage1_5_5",
			"GaltanoStage1_5_6", "GaltanoStage1_5_7", "GaltanoStage1_5_8", "GaltanoStage1_5_9", "GaltanoStage1_5_10", "StageMapG"
		},
		
		
		//エリア２
		//ステージ１
		new string[] {
			"StageMap0s", "GaltanoStage3_1_1", "GaltanoStage3_1_2", "GaltanoStage3_1_3", "GaltanoStage3_1_4", "GaltanoStage3_1_5",
			"GaltanoStage3_1_6", "GaltanoStage3_1_7", "GaltanoStage3_1_8", "StageMapG"
		},
		//ステージ２
		new string[] {
			"StageMap0s", "GaltanoStage3_2_1", "GaltanoStage3_2_2", "GaltanoStage3_2_3", "GaltanoStage3_2_4", "GaltanoStage3_2_5", "GaltanoStage3_2_6",
			"GaltanoStage3_2_7", "GaltanoStage3_2_8", "GaltanoStage3_2_9", "StageMapG"
		},
		//ステージ３
		new string[] {
			"StageMap0s", "GaltanoStage3_3_1", "GaltanoStage3_3_2", "GaltanoStage3_3_3", "GaltanoStage3_3_4", "GaltanoStage3_3_5",
			"GaltanoStage3_3_6", "GaltanoStage3_3_7", "GaltanoStage3_3_8", "GaltanoStage3_3_9", "GaltanoStage3_3_10", "StageMapG"
		},
		//ステージ４
		new string[] {
			"StageMap0s", "GaltanoStage3_4_1", "GaltanoStage3_4_2", "GaltanoStage3_4_3", "GaltanoStage3_4_4", "GaltanoStage3_4_5",
			"GaltanoStage3_4_6", "GaltanoStage3_4_7", "GaltanoStage3_4_8", "GaltanoStage3_4_9", "GaltanoStage3_4_10", "GaltanoStage3_4_11", "StageMapG"
		},
		//ステージ５
		new string[] {
			"StageMap0s", "GaltanoStage3_5_1", "GaltanoStage3_5_2", "GaltanoStage3_5_3", "GaltanoStage3_5_4", "GaltanoStage3_5_5",
			"GaltanoStage3_5_6", "GaltanoStage3_5_7", "GaltanoStage3_5_8", "GaltanoStage3_5_9", "GaltanoStage3_5_10", "StageMapG"
		},
		
		
		//エリア３
		//ステージ１
		new string[] {
			"StageMap0r", "GaltanoStage2_1_1", "GaltanoStage2_1_2", "GaltanoStage2_1_3", "GaltanoStage2_1_4", "GaltanoStage2_1_5",
			"GaltanoStage2_1_6", "GaltanoStage2_1_7", "GaltanoStage2_1_8", "GaltanoStage2_1_9", "StageMapGr"
		},
		//ステージ２
		new string[] {
			"StageMap0r", "GaltanoStage2_2_1", "GaltanoStage2_2_2", "GaltanoStage2_2_3", "GaltanoStage2_2_4", "GaltanoStage2_2_5", "GaltanoStage2_2_6",
			"GaltanoStage2_2_7", "GaltanoStage2_2_8", "GaltanoStage2_2_9", "GaltanoStage2_2_10", "StageMapGr"
		},
		//ステージ３
		new string[] {
			"StageMap0r", "GaltanoStage2_3_1", "GaltanoStage2_3_2", "GaltanoStage2_3_3", "GaltanoStage2_3_4", "GaltanoStage2_3_5",
			"GaltanoStage2_3_6", "GaltanoStage2_3_7", "GaltanoStage2_3_8", "GaltanoStage2_3_9", "GaltanoStage2_3_10", "StageMapGr"
		},
		//ステージ４
		new string[] {
			"StageMap0r", "GaltanoStage2_4_1", "GaltanoStage2_4_2", "GaltanoStage2_4_3", "GaltanoStage2_4_4", "GaltanoStage2_4_5",
			"GaltanoStage2_4_6", "GaltanoStage2_4_7", "GaltanoStage2_4_8", "GaltanoStage2_4_9", "GaltanoStage2_4_10", "GaltanoStage2_4_11", "StageMapGr"
		},
		//ステージ５
		new string[] {
			"StageMap0r", "GaltanoStage2_5_1", "GaltanoStage2_5_2", "GaltanoStage2_5_3", "GaltanoStage2_5_4", "GaltanoStage2_5_5",
			"GaltanoStage2_5_6", "GaltanoStage2_5_7", "GaltanoStage2_5_8", "GaltanoStage2_5_9", "GaltanoStage2_5_10", "GaltanoStage2_5_11",
			"GaltanoStage2_5_12", "StageMapGr"
		},
		
		
		//エリア４
		//ステージ１
		new string[] {
			"StageMap0d", "GaltanoStage4_1_1", "GaltanoStage4_1_2", "GaltanoStage4_1_3", "GaltanoStage4_1_4", "GaltanoStage4_1_5",
			"GaltanoStage4_1_6", "GaltanoStage4_1_7", "GaltanoStage4_1_8", "StageMapG"
		},
		//ステージ２
		new string[] {
			"StageMap0d", "GaltanoStage4_2_1", "GaltanoStage4_2_2", "GaltanoStage4_2_3", "GaltanoStage4_2_4", "GaltanoStage4_2_5",
			"GaltanoStage4_2_6", "GaltanoStage4_2_7", "GaltanoStage4_2_8", "GaltanoStage4_2_9", "StageMapG"
		},
		//ステージ３
		new string[] {
			"StageMap0d", "GaltanoStage4_3_1", "GaltanoStage4_3_2", "GaltanoStage4_3_3", "GaltanoStage4_3_4", "GaltanoStage4_3_5",
			"GaltanoStage4_3_6", "GaltanoStage4_3_7", "GaltanoStage4_3_8", "GaltanoStage4_3_9", "StageMapG"
		},
		//ステージ４
		new string[] {
			"StageMap0d", "GaltanoStage4_4_1", "GaltanoStage4_4_2", "GaltanoStage4_4_3", "GaltanoStage4_4_4", "GaltanoStage4_4_5",
			"GaltanoStage4_4_6", "GaltanoStage4_4_7", "GaltanoStage4_4_8", "GaltanoStage4_4_9", "GaltanoStage4_4_10", "StageMapG"
		},
		//ステージ５
		new string[] {
			"StageMap0d", "GaltanoStage4_5_1", "GaltanoStage4_5_2", "GaltanoStage4_5_3", "GaltanoStage4_5_4", "GaltanoStage4_5_5",
			"GaltanoStage4_5_6", "GaltanoStage4_5_7", "GaltanoStage4_5_8", "GaltanoStage4_5_9", "GaltanoStage4_5_10", "GaltanoStage4_5_11", "StageMapG"
		},
		
		
		//エリア５
		//ステージ１
		new string[] {
			"StageMap0", "GaltanoStage5_1_1", "GaltanoStage5_1_2", "GaltanoStage5_1_3", "GaltanoStage5_1_4", "GaltanoStage5_1_5",
			"GaltanoStage5_1_6", "GaltanoStage5_1_7", "GaltanoStage5_1_8", "GaltanoStage5_1_9", "GaltanoStage5_1_10", "GaltanoStage5_1_11", "StageMapG"
		},
		//ステージ２
		new string[] {
			"StageMap0", "GaltanoStage5_2_1", "GaltanoStage5_2_2", "GaltanoStage5_2_3", "GaltanoStage5_2_4", "GaltanoStage5_2_5",
			"GaltanoStage5_2_6", "GaltanoStage5_2_7", "GaltanoStage5_2_8", "GaltanoStage5_2_9", "GaltanoStage5_2_10", "GaltanoStage5_2_11", "StageMapG"
		},
		//ステージ３
		new string[] {
			"StageMap0", "GaltanoStage5_3_1", "GaltanoStage5_3_2", "GaltanoStage5_3_3", "GaltanoStage5_3_4", "GaltanoStage5_3_5",
			"GaltanoStage5_3_6", "GaltanoStage5_3_7", "GaltanoStage5_3_8", "GaltanoStage5_3_9", "GaltanoStage5_3_10", "GaltanoStage5_3_11",
			"GaltanoStage5_3_12", "StageMapG"
		},
		//ステージ４
		new string[] {
			"StageMap0", "GaltanoStage5_4_1", "GaltanoStage5_4_2", "GaltanoStage5_4_3", "GaltanoStage5_4_4", "GaltanoStage5_4_5",
			"GaltanoStage5_4_6", "GaltanoStage5_4_7", "GaltanoStage5_4_8", "GaltanoStage5_4_9", "GaltanoStage5_4_10", "GaltanoStage5_4_11", "StageMapG"
		},
		//ステージ５
		new string[] {
			"StageMap0", "GaltanoStage5_5_1", "GaltanoStage5_5_2", "GaltanoStage5_5_3", "GaltanoStage5_5_4", "GaltanoStage5_5_5",
			"GaltanoStage5_5_6", "GaltanoStage5_5_7", "GaltanoStage5_5_8", "GaltanoStage5_5_9", "GaltanoStage5_5_10", "GaltanoStage5_5_11", "StageMapG"
		},
		
		
		//エリア６
		//ステージ１
		new string[] {
			"StageMap0c", "GaltanoStage6_1_1", "GaltanoStage6_1_2", "GaltanoStage6_1_3", "GaltanoStage6_1_4", "GaltanoStage6_1_5",
			"GaltanoStage6_1_6", "GaltanoStage6_1_7", "GaltanoStage6_1_8", "GaltanoStage6_1_9", "StageMapG"
		},
		//ステージ２
		new string[] {
			"StageMap0c", "GaltanoStage6_2_1", "GaltanoStage6_2_2", "GaltanoStage6_2_3", "GaltanoStage6_2_4", "GaltanoStage6_2_5",
			"GaltanoStage6_2_6", "GaltanoStage6_2_7", "GaltanoStage6_2_8", "GaltanoStage6_2_9", "StageMapG"
		},
		//ステージ３
		new string[] {
			"StageMap0c", "GaltanoStage6_3_1", "GaltanoStage6_3_2", "GaltanoStage6_3_3", "GaltanoStage6_3_4", "GaltanoStage6_3_5",
			"GaltanoStage6_3_6", "GaltanoStage6_3_7", "GaltanoStage6_3_8", "GaltanoStage6_3_9", "StageMapG"
		},
		//ステージ４
		new string[] {
			"StageMap0c", "GaltanoStage6_4_1", "GaltanoStage6_4_2", "GaltanoStage6_4_3", "GaltanoStage6_4_4", "GaltanoStage6_4_5",
			"GaltanoStage6_4_6", "GaltanoStage6_4_7", "GaltanoStage6_4_8", "GaltanoStage6_4_9", "GaltanoStage6_4_10", "StageMapG"
		},
		//ステージ５
		new string[] {
			"StageMap0c", "GaltanoStage6_5_1", "GaltanoStage6_5_2", "GaltanoStage6_5_3", "GaltanoStage6_5_4", "GaltanoStage6_5_5",
			"GaltanoStage6_5_6", "GaltanoStage6_5_7", "GaltanoStage6_5_8", "GaltanoStage6_5_9", "GaltanoStage6_5_10", "StageMapG"
		}
	};

	//エンドレス
	private bool endlessFlg = false;
	/// <summary>
	/// Makes the first endless segment the fixed easy entry 0 instead of a random draw.
	/// </summary>
	private bool endlessStartFlg = true;

	//ボーナスステージ
	private bool bonusFlg = false;
	/// <summary>
	/// Makes the first bonus segment the fixed entry 0.
	/// </summary>
	private bool bonusStartFlg = true;
	private int bonusIndex;

	/// <summary>
	/// Edge state carried from one segment to the next through SetEdge and GetEdge; the first
	/// segment receives true.
	/// </summary>
	private bool edgeFlg = true;
	/// <summary>
	/// Raised whenever a segment is created and lowered at the top of the next Update, so it stays
	/// true from a creation until the following frame.
	/// </summary>
	private bool setFlg = false;
	/// <summary>
	/// Decides whether new segments receive the rival; it stays false in endless and bonus modes
	/// and in forest stage 1.
	/// </summary>
	private bool rivalFlg = false;

	/// <summary>
	/// Reads SELECT_AREA (default 0) once to choose the mode, then loads that mode's prefabs into
	/// arrays whose slots match the positions of the names.
	/// </summary>
	void Start () {

		string StageLocation = STAGE_NORMAL_NAME;	//ステージのあるところを設定

		SelectAreaNo = PlayerPrefs.GetInt("SELECT_AREA", 0);

		if( SelectAreaNo == Define.AREA_ENDLESS ){	//エンドレスステージかどうか

			endlessFlg = true; //エンドレスのフラグｏｎ

		} else if( SelectAreaNo == Define.AREA_BONUS ){

			bonusFlg = true; //ボーナスステージのフラグｏｎ

		}

		// エンドレスの場合
		if (endlessFlg)
		{
			int i = 0; //最初は０

			MapWordNo = Define.AREA_ENDLESS;								//親で決めたマップをロードする

			//リストの数決め
			MapeasyParsList = new MapParts[EndlessEasyMapList.Length];
			MaphardParsList = new MapParts[EndlessHardMapList.Length];
			MapParsList_Chalk = new MapParts[EndlessChilkMapList.Length];
			MapPartsList_Combo = new MapParts[EndlessComboMapList.Length];

			//ライバルは消して初めておくか。
			rival.gameObject.SetActive(false);
			
			// リストの数入れ
			for (i = 0; i < MapeasyParsList.Length; i++)
			{
				// Resources.Load returns null for a missing path, and the cast keeps that null in
				// the slot.
				MapeasyParsList[i] = (MapParts)Resources.Load(StageLocation + EndlessEasyMapList[i],typeof(MapParts));
			}

			for (i = 0; i < MaphardParsList.Length; i++)
			{
				MaphardParsList[i] = (MapParts)Resources.Load(StageLocation + EndlessHardMapList[i],typeof(MapParts));
			}

			for (i = 0; i < MapParsList_Chalk.Length; i++)
			{
				MapParsList_Chalk[i] = (MapParts)Resources.Load(StageLocation + EndlessChilkMapList[i],typeof(MapParts));
			}

			for (i = 0; i < MapPartsList_Combo.Length; i++)		//連続ステージ
			{
				MapPartsList_Combo[i] = (MapParts)Resources.Load(StageLocation + EndlessComboMapList[i],typeof(MapParts));
			}
			
		} else if( bonusFlg ){//ボーナス

			int i = 0; //最初は０
			
			MapWordNo = Define.AREA_BONUS;								//親で決めたマぷをロードする
			
			//リストの数決め
			BonusPartsList = new MapParts[BonusMapList.Length];
			
			for (i = 0; i < BonusPartsList.Length; i++)
			{
				BonusPartsList[i] = (MapParts)Resources.Load(StageLocation + BonusMapList[i],typeof(MapParts));
			}

			//ライバルは消して初めておくか。ボーナスでは使わない
			rival.gameObject.SetActive(false);

			// Created only in bonus mode, where Update's bonus branch fills it.
			usedmap = new List<MapParts>();

			
			// Eleven segments: the opener, nine random picks at slots 1 to 9 and the closer at
			// slot 10.
			player.SetReDistance (11);					//指定したマップの数
			
		} else {

			MapWordNo = PlayerPrefs.GetInt("SELECT_AREA", 0);

			//PlayerPrefsによるステージの番号振りをStageNumに移行（７エリアまで）２ステージはデフォは無いので関係なし
			StageNum = ((PlayerPrefs.GetInt("SELECT_AREA", 0) - 1) * 5) + (PlayerPrefs.GetInt("SELECT_STAGE", 0) - 1);

			// StageNum has to land in 0 to 29; a missing SELECT_STAGE (0) with area 1, for
			// example, gives -1.
			MapeasyParsList = new MapParts[StageMapList[StageNum].Length];
			
			// j stays 0, so this loads every name of the stage in order.
			for (int i = 0, j = 0; i + j < MapeasyParsList.Length; i++)
			{
				MapeasyParsList[i] = (MapParts)Resources.Load(StageLocation + StageMapList[StageNum][i + j],typeof(MapParts));
			}
			
            // The same count PushNumber returns for a normal stage.
            player.SetReDistance (MapeasyParsList.Length);

			// Forest stage 1 runs without the rival; every other normal stage activates it and
			// lets new segments receive it.
			if( MapWordNo == Define.AREA_FOREST && PlayerPrefs.GetInt("SELECT_STAGE", 0) == Define.STAGE_1 ){
				rival.gameObject.SetActive(false);
				rivalFlg = false;
			} else {
				rival.gameObject.SetActive(true);
				rivalFlg = true;
			}
		}
	}


	/// <summary>
	/// Handles the speed toggle, recomputes both segment indices and creates the next segment for
	/// the current mode when a runner has entered the newest one.
	/// </summary>
	void Update () {

		// S switches between normal speed and five times speed, and logs the map and stage numbers
		// when speeding up.
		if( Input.GetKeyDown(KeyCode.S) ){
			if( Time.timeScale > 1.0f ){
				Time.timeScale = 1.0f;
			} else {

				Time.timeScale = 5.0f;
				Debug.Log( MapWordNo + "これがマップのナンバー" );
				Debug.Log( StageNum + "これがドノエリアを選んだか" );
			}
		}

		//作成はしたので、次のフレームで呼ばれて欲しい
		if (setFlg) {
			setFlg = false;
		}

		// 現在のマップを計算
		PlayerIndexPosition = (int)(player.transform.localPosition.x / MAP_WIDTH);

		// The int cast truncates: x = 300 gives 300 / 133.35 = 2.25, so index 2. The rival's
		// transform is read even while it is inactive. Creation starts once either index reaches
		// EndlessMapIndex - 1. With index 0 the first frame makes slot 0 and the next frame makes
		// slot 1. After that nothing is made until a runner reaches slot 1, so one segment always
		// waits ahead.
		RivalIndexPosition = (int)(rival.transform.localPosition.x / MAP_WIDTH);


		// プレイヤーが現在のIndex位置の２つ前に来た時
		if (EndlessMapIndex - 1 <= PlayerIndexPosition || EndlessMapIndex - 1 <= RivalIndexPosition)
		{
			//フラグがエンドレスなら
			if( endlessFlg){

				if( endlessStartFlg ){	//エンドレススタートフラグならば
					endlessStartFlg = false;	//そのフラグを折る
					// Endless mode always opens with easy entry 0.
					CreateEndlessMap (0,2);		//１つ目のマップを生成してヨシ！
				} else {

					int mapKind = 0;

					int judge = 0;

					// Gives 0 to 99, so values below 40 are the 40% hard chance.
					int randomNum = Random.Range(0,100);	//エンドレスのランダムのためのランダム

					//5の倍数で実行
					if ((EndlessMapIndex % 5) == 0)
					{
						// The multiple-of-five check comes before the random roll, so slots 5, 10,
						// 15 and so on always get chalk.
						mapKind = Random.Range(0, MapParsList_Chalk.Length);
						judge = 0;
					} else if (randomNum < 40) { //40%の割合で実行

						mapKind = Random.Range (0, MaphardParsList.Length);
						judge = 1;

					} else {
						// The draw skips entry 0, the start piece, and turns 2 or 3 into 1, so
						// entry 1 gets three chances while 2 and 3 are never drawn here.
						mapKind = Random.Range(1,MapeasyParsList.Length);
						mapKind = (mapKind == 2 || mapKind == 3) ? 1 : mapKind;
						judge = 2;
					}

					// Holding Space overrides the roll and places easy entry 2.
					if( Input.GetKey(KeyCode.Space) ){
						mapKind = 2;
						judge = 2;
					}

					// The name comes back without the (Clone) suffix, so it can be compared with
					// prefab names.
					string mapStringName = CreateEndlessMap (mapKind, judge);

					//連続ステージ
					if( mapStringName == "StageMap233" ){

						// StageMap233 is followed in the same frame by combo entries 0 and 1, and
						// StageMap234 by entry 2; each takes the next slot.
						ComboStage(0,2);

					} else if( mapStringName == "StageMap234" ){

						ComboStage(2,1);

					}


				}


				
			} else if(bonusFlg){	//フラグがボーナスなら

				if( bonusStartFlg ){	//ボーナススタートフラグならば
					bonusStartFlg = false;	//そのフラグを折る
					// Bonus mode opens with entry 0.
					CreateEndlessMap (0,3);		//１つ目のマップを生成してヨシ！
				} else {

					// After the opener and nine random picks the index is 10, so the last list
					// entry goes there; from 11 on, the bonus branch creates nothing.
					if( EndlessMapIndex == 10 ){	//１０回目、つまりゴールの１つ前
						
						CreateEndlessMap(BonusPartsList.Length-1, 3);	//必ずゴールシーンを生成
						
					} else if( EndlessMapIndex < 10 ){
						
						int randomNum;

						int judge = 0;

						do{
							// The range excludes both the first and the last entry: with 30 names
							// it returns 1 to 28.
							randomNum = Random.Range(1, BonusPartsList.Length - 1);	//最初と最後以外をランダムで選んで
							// The loop gives up after 100 draws, and then a piece already in
							// usedmap can be placed again.
							judge ++;												//永遠にループが怖いから１００で抜ける
						}while( usedmap.Contains( BonusPartsList[randomNum] ) && judge < 100); //重複ステージを除く処理
						
						usedmap.Add(BonusPartsList[randomNum]);					//使われたマップのリストに格納
						
						CreateEndlessMap(randomNum, 3); //ランダムでボーナスステージ１～３０を選んで
						
					}

				}

			} else if (EndlessMapIndex < MapeasyParsList.Length) {

				// Normal stages place the stage's entries one slot each, in order, and stop after
				// the last.
				CreateEndlessMap (EndlessMapIndex,2);	//コース生成
				
			}
			
				

			}
		}
	
	/// <summary>
	/// endless用マップを作成する
	/// </summary>
	/// <returns>作成したマップの名前</returns>
	string CreateEndlessMap(int kind, int num = 2)
	{
		// Slot n sits n * MAP_WIDTH from EndlessMap along x, so slot 3 is 400.05 units over.
		Vector3 position = EndlessMap.transform.position;
		position.x += MAP_WIDTH * EndlessMapIndex;

		// マップを作成
		if (num == 3) {		//ボーナスなら

			// num selects the source array: 3 bonus, 2 easy (the stage list in normal mode), 1
			// hard, 0 chalk, any other value combo; kind indexes that array.
			map_parts = (MapParts)Instantiate(BonusPartsList[kind], position, new Quaternion());
		
		} else if(num == 2){
		
			map_parts = (MapParts)Instantiate(MapeasyParsList[kind], position, new Quaternion());
		
		} else if(num == 1){
		
			map_parts = (MapParts)Instantiate(MaphardParsList[kind], position, new Quaternion());
		
		} else if(num == 0){
			
			map_parts = (MapParts)Instantiate(MapParsList_Chalk[kind], position, new Quaternion());
			
		} else {
			
			map_parts = (MapParts)Instantiate(MapPartsList_Combo[kind], position, new Quaternion());
			
		}


		// Each segment gets the player reference and becomes a child of EndlessMap.
		map_parts.player = player;
		map_parts.transform.parent = EndlessMap.transform;

		if( rivalFlg ){
			map_parts.rival = rival;

		}



		// 背景を設定
		SetBackGroundMap(EndlessMapIndex);

		// Incremented after the background step, so SetBackGroundMap runs while the index still
		// names the slot just filled.
		EndlessMapIndex ++;

		// 信号機を設定
		setFlg = true;

		// Unity appends (Clone) to an instantiated object's name; removing it yields the prefab
		// name that Update checks for combo heads.
		return map_parts.name.Replace("(Clone)", string.Empty);
	}
	
	
	/// <summary>
	/// マップの背景を設定する
	/// </summary>
	/// <param name="kind">Kind.</param>
	void SetBackGroundMap(int kind) {

		// Passes in the previous segment's edge state and stores what this segment reports,
		// chaining the value along the course.
		map_parts.SetEdge(edgeFlg);
		edgeFlg = map_parts.GetEdge();
		Debug.Log (MapWordNo);
		// The background collection is taken at MapWordNo - 1, so MapWordNo must be at least 1 and
		// collectionData needs an entry for every area value reached here, including the endless
		// and bonus ones.
		map_parts.SetBackGround(MapWordNo, collectionData[MapWordNo - 1]);
	}

	/// <summary>
	/// 連続ステージ生成
	/// </summary>
	/// <param name="head">Head.</param>
	/// <param name="count">Count.</param>
	void ComboStage(int head, int count){

		// Creates count segments from combo index head onward, each in the next slot, all in the
		// current frame.
		for( int i = head; i < count + head; i++ ){
			CreateEndlessMap (i, -1);		//-1で連続ステージ
		}

	}

    /// <summary>
    /// Segment count for the run: 11 in bonus mode, matching the opener, nine picks and closer;
    /// otherwise the length of StageMapList[StageNum], the value Start gave SetReDistance for a
    /// normal stage.
    /// </summary>
    public int PushNumber(){

        int num = 0; 

        if (MapWordNo == Define.AREA_BONUS){
            num = 11;
        } else {
            num = StageMapList[StageNum].Length;
        }
     

        return num;
    }

}
