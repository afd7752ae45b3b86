/*
 * Central store of game-wide constants: area and stage numbers, object tag names, string keys for
 * saved settings and progress, and a few static flags shared by all scripts. Every member is
 * static or const, so other scripts read them as Define.X without finding a component in the
 * scene. The only behaviour is IsEnglishLanguage, which fills the shared Language field from the
 * device setting while that field is still empty.
 */
using UnityEngine;

//-----------------------------
// 定義
//-----------------------------
public class Define:MonoBehaviour
{
    public static bool UnityProFlg=true;           //Unity Pro

    public const string UPDATE_VER103 = "UPDATE_VER103";


    public const int POINT_MOVIE_AD = 100;

    /// <summary>
    /// Area identifiers start at 1, not 0, and run without gaps to 8, so an array indexed by them
    /// needs an offset of one or an unused slot 0.
    /// </summary>
    public const int AREA_FOREST = 1;
    public const int AREA_SNOW = 2;
    public const int AREA_RIVER = 3;
    public const int AREA_CAVE = 4;
    public const int AREA_SAD = 5;
    public const int AREA_TOWN = 6;
    public const int AREA_ENDLESS = 7;
    public const int AREA_BONUS = 8;

    /// <summary>
    /// Stage numbers 1 to 8 line up with the second number in the DEFINE_CLEAR_a_s and
    /// DEFINE_STAR_a_s key names of DefineStageClear.
    /// </summary>
    public const int STAGE_1 = 1;
    public const int STAGE_2 = 2;
    public const int STAGE_3 = 3;
    public const int STAGE_4 = 4;
    public const int STAGE_5 = 5;
    public const int STAGE_6 = 6;
    public const int STAGE_7 = 7;
    public const int STAGE_8 = 8;

    //タグの指定
    public const string DEFINE_TAG_LINE = "Line";
    /// <summary>
    /// Tag strings must match the tag names set on objects in the editor, case included, because a
    /// tag check compares whole strings and a misspelled value simply never matches.
    /// </summary>
    public const string DEFINE_TAG_GOAL = "Goal";
    public const string DEFINE_TAG_BLOCK = "Block";
    public const string DEFINE_TAG_STAR = "Star";
    public const string DEFINE_TAG_SPEED_UP = "SpeedUp";
    public const string DEFINE_TAG_BREAK_POINT = "BreakPoint";
    public const string DEFINE_TAG_NEEDLE = "Needle";
    public const string DEFINE_TAG_CANNON = "Cannon";
    public const string DEFINE_TAG_JUMP_BOX = "JumpBox";
    public const string DEFINE_TAG_CHALK = "Chalk";
    public const string DEFINE_TAG_MAGNET = "Magnet";
    public const string DEFINE_TAG_BIGSTAR = "BigStar";
    public const string DEFINE_TAG_CANNON_BIG = "CannonBig";
    public const string DEFINE_TAG_ENEMY = "Enemy";
    public const string DEFINE_TAG_RED_LINE = "RedLine";
    public const string DEFINE_TAG_GREEN_LINE = "GreenLine";
    public const string DEFINE_TAG_BLUE_LINE = "BlueLine";
    public const string DEFINE_TAG_YELLOW_LINE = "YellowLine";
    public const string DEFINE_TAG_TRAMPOLINE = "Trampoline";
    public const string DEFINE_TAG_BUBBLE = "Bubble";
    public const string DEFINE_TAG_AIRPLANE = "Airplane";
    public const string DEFINE_TAG_SMALL = "Small";
    public const string DEFINE_TAG_GLASS = "Glass";
    public const string DEFINE_TAG_PARACHUTE = "Parachute";
    public const string DEFINE_TAG_ERASER = "Eraser";
    public const string DEFINE_TAG_ARROW = "Arrow";
    public const string DEFINE_TAG_DRILL = "Drill";
    public const string DEFINE_TAG_BIGROCK = "BigRock";
	public const string DEFINE_TAG_ICEBLOCK = "IceBlock";
	public const string DEFINE_TAG_ICICLE = "Icicle";
	public const string DEFINE_TAG_SNOWBALL = "SnowBall";


	public const string DEFINE_TAG_RIVAL = "Rival";
    public const string DEFINE_TAG_PLAYER = "Player";
	public const string DEFINE_TAG_PLAYER_MAGNET_AREA = "PlayerMagnetArea";
    /// <summary>
    /// The stored tag is GlassArea, without the Player prefix its identifier carries.
    /// </summary>
    public const string DEFINE_TAG_PLAYER_GLASS_AREA = "GlassArea";
    public const string DEFINE_TAG_CORN = "Corn";
    public const string DEFINE_TAG_PLAYER_DRILL = "PlayerDrill";
    
	public const string DEFINE_TAG_TUTORIAL = "Tutorial";
    public const string DEFINE_TAG_FLOOR = "Floor";



    //language
    //-----------------------------
    // 言語情報
    //-----------------------------
    public const bool LANGUAGE_TEST_FLG = false;
    /// <summary>
    /// Paired with LANGUAGE_TEST_FLG; both are const, so any branch on the flag is fixed when the
    /// code is compiled.
    /// </summary>
    public const string LANGUAGE_TEST = "English";
    /// <summary>
    /// Cached device language name; the empty string means it has not been read yet, and
    /// IsEnglishLanguage fills it on first use.
    /// </summary>
    public static string Language = string.Empty;
    public static string FirstPlay = "FirstPlay";
    /// <summary>
    /// Reads Application.systemLanguage only while Language is empty and keeps its enum name, for
    /// example English, in the shared field; later calls see a non-empty value and skip the read,
    /// and setting Language back to empty forces a fresh read.
    /// </summary>
    public static bool IsEnglishLanguage()
    {
        if (Language == string.Empty)
        {
            Language = Application.systemLanguage.ToString();
        }

        return false;
    }

    //-----------------------------
    // サウンド
    //-----------------------------
    public const int SOUND_ON = 0;
    public const int SOUND_OFF = 1;
    /// <summary>
    /// Key name for the sound setting; like most key strings here its value repeats its identifier,
    /// and changing a value leaves anything saved under the old string unread.
    /// </summary>
    public const string DEFINE_SOUND_SETTINGS = "DEFINE_SOUND_SETTINGS";
    //-----------------------------
    // プレイ回数
    //-----------------------------
    public const string DEFINE_PLAY_COUNT = "DEFINE_PLAY_COUNT";

    //-----------------------------
    // 最大距離
    //-----------------------------
    public const string DEFINE_LONGEST_RECORD = "DEFINE_LONGEST_RECORD";

    //-----------------------------
    // バウンユエリアプレイ回数
    //-----------------------------
    public const string DEFINE_BONUS_PLAY_TIME = "DEFINE_BONUS_PLAY_TIME";
    public const string DEFINE_BONUS_LAST = "DEFINE_BONUS_LAST";

    //-----------------------------
    // 選択されているキャラの状態
    //-----------------------------
    public const string SELECT_CHARA_DATA = "SELECT_CHARA_DATA";

    //-----------------------------
    // フェードを戻す情報
    //-----------------------------
    public const string FADE_BACK_DATA = "FADE_BACK_DATA";

    //-----------------------------
    // CHARA TYPE
    //-----------------------------
    public static bool DebugRivalView;

    //-----------------------------
    // デバック
    //-----------------------------
    public static bool DebugFlg;

    //-----------------------------
    // MAX　SCORE
    //-----------------------------
    public const int MAX_SCOARE = 999999;

    //-----------------------------
    // 広告を見た時に記録
    //-----------------------------
    public const string MOVIE_AD_FLG = "MOVIE_AD_FLG";
    //-----------------------------
    // 広告の最終時間保存
    //-----------------------------
    public const string MOVIE_AD_SAVE_TIME = "MOVIE_AD_SAVE_TIME";

    /// <summary>
    /// Declared as a double, so it can be handed to methods taking a double, such as
    /// TimeSpan.FromSeconds, without a cast.
    /// </summary>
    public const double MOVIE_TIME_SPAN = 60d;

    // キャラクター開放
    public const string CHARA_UNLOCK_1 = "CHARA_UNLOCK_1";
    /// <summary>
    /// The unlock keys run from CHARA_UNLOCK_1 to CHARA_UNLOCK_14 with no gaps, so a loop can build
    /// them as "CHARA_UNLOCK_" + n for n from 1 to 14.
    /// </summary>
    public const string CHARA_UNLOCK_2 = "CHARA_UNLOCK_2";
    public const string CHARA_UNLOCK_3 = "CHARA_UNLOCK_3";
    public const string CHARA_UNLOCK_4 = "CHARA_UNLOCK_4";
    public const string CHARA_UNLOCK_5 = "CHARA_UNLOCK_5";
    public const string CHARA_UNLOCK_6 = "CHARA_UNLOCK_6";
    public const string CHARA_UNLOCK_7 = "CHARA_UNLOCK_7";
    public const string CHARA_UNLOCK_8 = "CHARA_UNLOCK_8";
    public const string CHARA_UNLOCK_9 = "CHARA_UNLOCK_9";
    public const string CHARA_UNLOCK_10 = "CHARA_UNLOCK_10";
    public const string CHARA_UNLOCK_11 = "CHARA_UNLOCK_11";
    public const string CHARA_UNLOCK_12 = "CHARA_UNLOCK_12";
    public const string CHARA_UNLOCK_13 = "CHARA_UNLOCK_13";
    public const string CHARA_UNLOCK_14 = "CHARA_UNLOCK_14";

	/// <summary>
	/// Four extra unlock keys, EX1 to EX4, outside the numbered series, so a loop over 1 to 14 does
	/// not reach them.
	/// </summary>
	public const string CHARA_UNLOCK_EX1 = "CHARA_UNLOCK_EX1";
	public const string CHARA_UNLOCK_EX2 = "CHARA_UNLOCK_EX2";
	public const string CHARA_UNLOCK_EX3 = "CHARA_UNLOCK_EX3";
	public const string CHARA_UNLOCK_EX4 = "CHARA_UNLOCK_EX4";



    //-----------------------------
    // 選択されたエリア
    //-----------------------------
    public const string SELECT_AREA = "SELECT_AREA";

    //-----------------------------
   // 選択されたステージ
    //-----------------------------
    public const string SELECT_STAGE = "SELECT_STAGE";
    public const string SELECT_STAGE_WORLD_FLG = "SELECT_STAGE_WORLD_FLG";

	public const string APP_REVIEW = "APP_REVIEW";
	public const string REVIEW_LATER_NUM = "REVIEW_LATER_NUM";

    //-------------------------
    // 空の背景構成
    //-------------------------
    public const string BEFORE_CLOUD = "BEFORE_CLOUD";
    public const string SKY_KIND = "SKY_KIND";

    /// <summary>
    /// The stored string is GoalClear rather than the identifier's name, so a search of saved keys
    /// for GOAL_FLAGE finds nothing.
    /// </summary>
    public const string GOAL_FLAGE = "GoalClear";

    //-----------------------------
   // プレイで貯められるポイント
    //-----------------------------
    public const string GAME_PLAY_POINT = "GAME_PLAY_POINT";
    /// <summary>
    /// Three status keys; each value repeats its identifier exactly, STATUS_US_PPOW included, and
    /// must stay as spelled to keep reading existing data.
    /// </summary>
    public const string STATUS_US_SPEED = "STATUS_US_SPEED";
    public const string STATUS_US_PPOW="STATUS_US_PPOW";
    public const string STATUS_US_WEIGHT = "STATUS_US_WEIGHT";

    //-----------------------------
    //エンドレスハイスコア
    //-----------------------------
    public const string ENDLESS_HIGHSCORE = "ENDLESS_HIGHSCORE";

    //-----------------------------
    //Zucksのキー
	//-----------------------------
	public const string ZUCKS_PROGRAM_ID="YOUR_ZUCKS_PROGRAM_ID";
	public const string ZUCKS_SECURITY_KEY="YOUR_ZUCKS_SECURITY_KEY";

}
