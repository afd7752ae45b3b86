/*
 * Runs the result screen shown after a play. StartResult works out the score, the earned points
 * and, for endless play, the distance and total. It saves the new point balance and any high
 * score, starts the title tweens for the result type and picks one of four state methods.
 * FixedUpdate then writes the display values to both sets of text meshes each fixed step and calls
 * the chosen state method. That method counts mDelayTime down and, once it runs out, moves a
 * shared State through the title return, background fade-in, number-list slides and count-ups
 * toward the targets. StartResult reactivates the object that Start hides, and the button handlers
 * at the end either leave through a fade or open a share link.
 */
using UnityEngine;
using System.Collections;

public class Result : MonoBehaviour {
    /***************************/
    /*         定数            */
    /***************************/
    // ステート
    const int STATE_NONE = 0;
    /// <summary>
    /// Values for State. Which values are used, and in what order, depends on the result type: a
    /// clear starts at STATE_FADE_IN, the other types start at STATE_TITLE_SET, and only the
    /// endless flow visits STATE_ADVANCED_DISTANCE and STATE_TOTAL_SCORE.
    /// </summary>
    const int STATE_ANIMATION = 1;
    const int STATE_SCORE = 2;
    const int STATE_GET_POINT = 3;
    const int STATE_HAVE_POINT = 4;
    const int STATE_END = 5;
    const int STATE_FADE_IN = 6;
    const int STATE_TITLE_SET = 7;
    const int STATE_ADVANCED_DISTANCE = 8;
    const int STATE_TOTAL_SCORE = 9;

    /***************************/
    /*         列挙定義        */
    /***************************/
    public enum RESULT_TYPE
    {
        /// <summary>
        /// Each value gets its own title, anchors and state method in StartResult, and a GAME_OVER
        /// in AREA_7 is turned into ENDLESS there.
        /// </summary>
        GAME_CLEAR,
        GAME_OVER,
        ENDLESS,
        BOSS_LOSE
    }

    /***************************/
    /*        メンバ変数       */
    /***************************/
    // クラス
    int State;//与えられたステートスイッチ
    public Fade fade;//フェードの参照
    public TextMesh score_text;//スコア表記
    public TextMesh get_point_text;//取得ポイント表記
    public TextMesh have_point_text;//所有ポイント表記

    //エンドレスモード
    [SerializeField]
    private TextMesh endless_score_text;//スコア表記
    [SerializeField]
    private TextMesh endless_get_point_text;//取得ポイント表記
    [SerializeField]
    private TextMesh endless_have_point_text;//所有ポイント表記
    [SerializeField]
    private TextMesh endless_advanced_distance_text;//距離表記
    [SerializeField]
    private TextMesh endless_total_point_text;//○×所有ポイント表記

    // 浮動小数点変数
    float score_float;//獲得スコア
    float get_point_float;//獲得ポイント
    float have_point_float;//所有ポイント
    //エンドレスモード
    float advanced_dinstance_float;//進んだ距離
    float total_point_float;//トータルポイント

    /// <summary>
    /// Display values that the count-up steps raise toward the targets above. FixedUpdate prints
    /// them truncated to whole numbers.
    /// </summary>
    float disp_score_float;//獲得スコア
    float disp_get_point_float;//獲得ポイント
    float disp_have_point_float;//所有ポイント
    //エンドレスモード
    float disp_advanced_dinstance_float;//進んだ距離
    float disp_total_point_float;//トータルポイント

    /// <summary>
    /// Per-step increments, each set in StartResult to one thirtieth of its target.
    /// </summary>
    float disp_score_plus;//獲得スコア
    float disp_get_point_plus;//獲得ポイント
    float disp_have_point_plus;//所有ポイント
    //エンドレスモード
    float disp_advanced_dinstance_float_plus;//進んだ距離
    float disp_total_point_float_plus;//トータルポイント

    // 共有クラス
    public Player player;//Playerの参照

    [SerializeField]
    private GameObject mGameOverAnchor; // ゲームオーバーのアンカーオブジェクト
    [SerializeField]
    private GameObject mGameClearAnchor;//ゲームクリアのアンカーオブジェクト
    [SerializeField]
    private GameObject mGameClearBonusAnchor;//ボーナスエリアのゲームクリアのアンカーオブジェクト
    [SerializeField]
    private GameObject mNextButton;//次へボタン

    // ゲームオーバータイトル
    [SerializeField]
    private GameObject mGameOverTitle; // ゲームオーバータイトルのオブジェクト
    /// <summary>
    /// Resting world position of the game-over title, captured in Start before any tween moves it.
    /// The boss-lose title also returns to this y.
    /// </summary>
    private Vector3 mGameOverTitleDefPos;

    // ゲームクリアタイトル
    [SerializeField]
    private GameObject mGameClearTitle; // ゲームクリアタイトルのオブジェクト

    // ボス撃破失敗タイトル
    [SerializeField]
    private GameObject mBossLoseTitle;//ボス撃破失敗タイトルオブジェクト

    [SerializeField]
    private GameObject mNumListNormal; // 通常モードの数字リスト
    [SerializeField]
    private GameObject mNumListEndless; // エンドレスモードの数字リスト

    [SerializeField]
    private iTweenController mResultButtonAnimation; // リザルトボタンのアニメーション

    [SerializeField]
    private iTweenController[] mNumListAnimation; // 通常モードの数字リストのアニメーション

    [SerializeField]
    private iTweenController[] mEndlessNumListAnimation; // エンドレスモードの数字リストのアニメーション

    /// <summary>
    /// Set in the inspector. It is the pause in seconds between the last number-list slide and the
    /// first count-up.
    /// </summary>
    [SerializeField]
    private float COUNT_UP_DELAY;//カウントアップが開始するまでの待ち時間
    /// <summary>
    /// Countdown shared by all four state methods. Each fixed step subtracts the elapsed time, and
    /// nothing else runs while it stays positive, so assigning it pauses the sequence.
    /// </summary>
    float mDelayTime; // カウントアップが開始するまでの待ち時間
    /// <summary>
    /// Index of the next number-list element to slide in. StartResult resets it to 0.
    /// </summary>
    int mMoveAnimationCnt; // 数字リストを動かす数値

    //背景とボスSP
    [SerializeField]
    private tk2dSpriteController mResultBack;//背景
    [SerializeField]
    private tk2dSpriteController star1;//マウル・スターボス撃破時背景星１
    [SerializeField]
    private tk2dSpriteController star2;//マウル・スターボス撃破時背景星２
    [SerializeField]
    private tk2dSpriteController star3;//マウル・スターボス撃破時背景星３


    /// <summary>
    /// Besides the fade length, this is also the duration of the title-return tweens, so the title
    /// settles while the background fades in.
    /// </summary>
    [SerializeField]
    private float BACK_FADE_TIME;//背景のフェードにかける時間
    /// <summary>
    /// Elapsed fade time, which the fade-in steps divide by BACK_FADE_TIME to get the alpha.
    /// </summary>
    float mBackFadeTime;//背景がフェードする時間

    //エリアとステージ番号を保存する場所
    int area;
    int stage;

    Vector3 mCalcVector3;//計算用ベクトル3

    /// <summary>
    /// Signature of the per-step state methods that FixedUpdate calls through mResultState.
    /// </summary>
    delegate void ResultStateMethod();
    /// <summary>
    /// Assigned only in StartResult. FixedUpdate calls it on every fixed step once the object is
    /// active.
    /// </summary>
    ResultStateMethod mResultState;

    /// <summary>
    /// Looped during the endless pause after the score finishes, and set to stop looping once the
    /// total is reached.
    /// </summary>
    [SerializeField]
    private ParticleSystem[] mScoreEffect;//合計値エフェクト配列

    //ボーナスエリア用に表示するスプライト
    [SerializeField]
    private GameObject mBonusSprite;//ボーナスエリア用に表示するスプライト

    public ResultTips mResultTips;
    RESULT_TYPE mResultType;

    /// <summary>
    /// Read only by the boss-lose flow, as the extra wait between the title return and the
    /// background fade.
    /// </summary>
    float mFadeWait;

    [SerializeField]
    private FireworksEffectsManager mFireworksEffectsManager;//花火を表示するビヘイビア

    [SerializeField]
    private ParticleSystem mClearTitleEffect;//クリアタイトルのエフェクト

    /// <summary>
    /// Added to the player's score in StartResult, right after player.CheckStockScore runs.
    /// </summary>
    public int mStockScore; // ストックスコア
    [SerializeField]
    public GameObject mTwitterBt;//ツイッターボタンのビヘイビア
    [SerializeField]
    public GameObject mLineBt;//ラインボタンのビヘイビア
    [SerializeField]
    public ReviewDialog reviewDialog;

    [SerializeField]
    public HighScoreMark highScoreMark;
    [SerializeField]
    public HighScoreMark endlessHighScoreMark;
    /// <summary>
    /// Set by StartResult when a stored best is beaten. The clear and endless flows read it to show
    /// their high score marks.
    /// </summary>
    bool highScoreFlg;

    [SerializeField]
    ResultStar resultStar;

    [SerializeField]
    GameObject normalTitleScore;
    [SerializeField]
    GameObject normalGetPoint;
    [SerializeField]
    GameObject normalTitleHavePoint;

    /// <summary>
    /// 初期化
    /// </summary>
    // Use this for initialization
    void Start () {
        // 使用する値の初期化
        area = PlayerPrefs.GetInt("SELECT_AREA");
        stage = PlayerPrefs.GetInt("SELECT_STAGE");

        // 最終ステージなら次へボタン非表示
        if ( area == (int)Stage.AREA.AREA_6 && stage == (int)Stage.STAGE.STAGE_8 )
        {
            mNextButton.SetActive( false );
        }

        // Hides the whole screen until StartResult activates it again. While the object is
        // inactive FixedUpdate does not run, so mResultState is not called before it is assigned.
        this.gameObject.SetActive(false);
        // Stored after the next-button check, once, before any tween has moved the title.
        mGameOverTitleDefPos = mGameOverTitle.transform.position;
	}


    /// <summary>
    /// リザルト画面を開始(外部からの呼び出し用)
    /// </summary>
    public void StartResult(RESULT_TYPE _resultType = RESULT_TYPE.ENDLESS,float _fadeWait = 0.0f )
    {
        // Both arguments are optional. With no arguments the result is ENDLESS and there is no
        // extra boss-lose wait.
        resultStar.gameObject.SetActive( false );
        // Counts how many times the result screen has opened, under REVIEW_LATER_NUM, starting
        // from 0.
        int num = PlayerPrefs.GetInt("REVIEW_LATER_NUM", 0);
        num += 1;
        PlayerPrefs.SetInt("REVIEW_LATER_NUM", num);
        // 初期化
        this.gameObject.SetActive(true);

        // When the selected area is AREA_7, a GAME_OVER is handled as ENDLESS, so the endless
        // title, counters and flow are used instead.
        if (PlayerPrefs.GetInt("SELECT_AREA") == (int)Stage.AREA.AREA_7 && _resultType == RESULT_TYPE.GAME_OVER)
        {
            _resultType = RESULT_TYPE.ENDLESS;
        }

        // クリアかオーバーかモードを取得
        mResultType = _resultType;

        // Only StateBossLoseDirection reads this value.
        mFadeWait = _fadeWait;

        // 表示するスコアの初期化
        disp_score_float = 0.0f;
        disp_get_point_float = 0.0f;
        // The held-points counter starts from the balance saved before this play, so its count-up
        // shows only the newly earned points being added.
        disp_have_point_float = PlayerPrefs.GetInt("GAME_PLAY_POINT", 0);

        disp_advanced_dinstance_float = 0.0f;
        disp_total_point_float = 0.0f;


        // Runs before the score is read. mStockScore is added to the player's score on the next
        // line.
        player.CheckStockScore();

        // スコアを取得（計算したうえで保存）
        score_float = player.score.score + mStockScore;
        // Earned points are a tenth of the score; for example, a score of 3000 earns 300 points.
        get_point_float = score_float / 10.0f;

        advanced_dinstance_float = player.Distance;
        // The total is score plus distance. It is computed for every type but displayed only by
        // the endless flow.
        total_point_float = score_float + advanced_dinstance_float;
        if (_resultType == RESULT_TYPE.ENDLESS)
        {
            // Endless results earn a twentieth of the total instead. A score of 3000 and a
            // distance of 500 give a total of 3500 and 175 points.
            get_point_float = total_point_float / 20.0f;
        }

        // The balance is stored below as an int, so any fraction is dropped: 100 held plus 17.5
        // earned saves 117.
        have_point_float = PlayerPrefs.GetInt("GAME_PLAY_POINT", 0) + get_point_float;

        // アップのプラス値の初期化
        disp_score_plus = score_float / 30.0f;
        // Because each increment is a thirtieth of its target, every count-up takes about 30 fixed
        // steps whatever the size. A target of 0 gives an increment of 0, and that counter
        // finishes on its first step.
        disp_get_point_plus = get_point_float / 30.0f;
        // The held-points counter grows by the same amount as the earned counter, since the only
        // thing it has to add is the earned points.
        disp_have_point_plus = get_point_float / 30.0f;

        disp_advanced_dinstance_float_plus = advanced_dinstance_float / 30.0f;
        disp_total_point_float_plus = total_point_float / 30.0f;

        // 所有ポイントを保存
        PlayerPrefs.SetInt("GAME_PLAY_POINT", (int)have_point_float);

        // 音量を下げる
        AudioManager.Instance.ChangeBgmVolume(AudioManager.BGM_INDEX.AREA_1, 0.3f);
        // Every listed BGM track is set to 0.3, whichever one is playing.
        AudioManager.Instance.ChangeBgmVolume(AudioManager.BGM_INDEX.AREA_2, 0.3f);
        AudioManager.Instance.ChangeBgmVolume(AudioManager.BGM_INDEX.AREA_3, 0.3f);
        AudioManager.Instance.ChangeBgmVolume(AudioManager.BGM_INDEX.AREA_4, 0.3f);
        AudioManager.Instance.ChangeBgmVolume(AudioManager.BGM_INDEX.AREA_5, 0.3f);
        AudioManager.Instance.ChangeBgmVolume(AudioManager.BGM_INDEX.ENDLESS, 0.3f);
        AudioManager.Instance.ChangeBgmVolume(AudioManager.BGM_INDEX.BOSS, 0.3f);
        AudioManager.Instance.ChangeBgmVolume(AudioManager.BGM_INDEX.BONUS, 0.3f);

        switch ( _resultType )
        {
            // A clear starts straight at STATE_FADE_IN after a one-second wait. Its title is
            // tweened here, so its flow has no title-return step.
            case RESULT_TYPE.GAME_CLEAR:
            if (area == (int)Stage.AREA.AREA_8)
            {
                // In AREA_8 the star display stays hidden, and the three label rows are placed at
                // fixed local heights of 6, 3 and 0.
                normalTitleScore.transform.localPosition = new Vector3(normalTitleScore.transform.localPosition.x, 6, normalTitleScore.transform.localPosition.z);
                normalGetPoint.transform.localPosition = new Vector3(normalGetPoint.transform.localPosition.x, 3, normalGetPoint.transform.localPosition.z);
                normalTitleHavePoint.transform.localPosition = new Vector3(normalTitleHavePoint.transform.localPosition.x, 0, normalTitleHavePoint.transform.localPosition.z);
            }
            else
            {
                // 星を表示
                resultStar.gameObject.SetActive(true);
                // Passes the score truncated to an int, together with 4.7.
                resultStar.SetStarInvoke((int)score_float, 4.7f);
            }

            // タイトル拡大
            iTween.ScaleTo(mGameClearTitle, iTween.Hash(iTween.PARAM_LIST.X, 1.0f, iTween.PARAM_LIST.Y, 1.0f, iTween.PARAM_LIST.TIME, 1.0f, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBack));
            // タイトル回転
            iTween.RotateTo(mGameClearTitle, iTween.Hash(iTween.PARAM_LIST.Z, 720.0f, iTween.PARAM_LIST.TIME, 0.5f, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutQuad));
            // The title scales to normal size over one second and spins to 720 degrees on z in
            // half a second, with its effect playing alongside.
            mClearTitleEffect.Play();

            // ステートを設定
            mDelayTime = 1.0f;
            State = STATE_FADE_IN;
            mResultState = StateGameClearDirection;

            AudioManager.Instance.SePlay( AudioManager.SE_INDEX.RESULT_CLEAR, false, 0.0f, 1.0f, 1.0f );
            break;
         // GAME_OVER raises the title 30 units and bounces it down to this object's height over
         // one second. The shake starts 0.45 s in, and the title is snapped to 1.5 scale at once
         // so it appears enlarged.
         case RESULT_TYPE.GAME_OVER:

                // 星を表示
                resultStar.gameObject.SetActive(true);


            // 位置をずらしてTween開始
            mCalcVector3 = mGameOverTitle.transform.position;
            mCalcVector3.y += 30.0f;
            mGameOverTitle.transform.position = mCalcVector3;

            // ステートを設定
            mDelayTime = 1.0f;
            iTween.MoveTo(mGameOverTitle, iTween.Hash(iTween.PARAM_LIST.Y, transform.position.y, iTween.PARAM_LIST.TIME, mDelayTime, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBounce));
            iTween.ShakeRotation(mGameOverTitle, iTween.Hash(iTween.PARAM_LIST.Z, 5.0f, iTween.PARAM_LIST.TIME, 0.8f, iTween.PARAM_LIST.DELAY, mDelayTime * 0.45f));
            iTween.ScaleTo( mGameOverTitle, iTween.Hash(  iTween.PARAM_LIST.X, 1.5f, iTween.PARAM_LIST.Y , 1.5f , iTween.PARAM_LIST.TIME, 0.0f ) );// 拡大中に表示

            // The first state step waits 1.5 times the drop time, here 1.5 s, so the bounce and
            // shake finish before the title-return step.
            mDelayTime *= 1.5f;

            State = STATE_TITLE_SET;
            mResultBack.ColorA = 0.0f;
            star1.ColorA = 0.0f;
            star2.ColorA = 0.0f;
            star3.ColorA = 0.0f;
            mResultState = StateGameOverDirection;

            // The normal number list is moved to local x 30 before its elements are slid 130 units
            // left one by one.
            mNumListNormal.transform.localPosition = new Vector3( 30.0f, mNumListNormal.transform.localPosition.y, mNumListNormal.transform.localPosition.z );

                // Of all the result types, only GAME_OVER shows tips.
                mResultTips.Pop();
            break;
        // Same drop, bounce and enlarge of the game-over title as GAME_OVER, without stars or
        // tips, and driven by the endless flow.
        case RESULT_TYPE.ENDLESS:

                // 開始初期化
                mCalcVector3 = mGameOverTitle.transform.position;
            mCalcVector3.y += 30.0f;
            mGameOverTitle.transform.position = mCalcVector3;

            mDelayTime = 1.0f;
            iTween.MoveTo(mGameOverTitle, iTween.Hash(iTween.PARAM_LIST.Y, transform.position.y, iTween.PARAM_LIST.TIME, mDelayTime, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBounce));
            iTween.ShakeRotation(mGameOverTitle, iTween.Hash(iTween.PARAM_LIST.Z, 5.0f, iTween.PARAM_LIST.TIME, 0.8f, iTween.PARAM_LIST.DELAY, mDelayTime * 0.45f));
            iTween.ScaleTo(mGameOverTitle, iTween.Hash(iTween.PARAM_LIST.X, 1.5f, iTween.PARAM_LIST.Y, 1.5f, iTween.PARAM_LIST.TIME, 0.0f));// 拡大中に表示

            mDelayTime *= 1.5f;

            State = STATE_TITLE_SET;
            mResultBack.ColorA = 0.0f;
            star1.ColorA = 0.0f;
            star2.ColorA = 0.0f;
            star3.ColorA = 0.0f;
            mResultState = StateEndlessDirection;            
            break;
        // Uses its own title, enlarged to 1.25 rather than 1.5, with the same drop timing and the
        // 1.5 s first wait.
        case RESULT_TYPE.BOSS_LOSE:


                // 星を表示
                resultStar.gameObject.SetActive(true);

            
                // 位置をずらしてTween開始
                mCalcVector3 = mBossLoseTitle.transform.position;
            mCalcVector3.y += 30.0f;

            mBossLoseTitle.transform.position = mCalcVector3;

            mDelayTime = 1.0f;
            iTween.MoveTo(mBossLoseTitle, iTween.Hash(iTween.PARAM_LIST.Y, transform.position.y, iTween.PARAM_LIST.TIME, mDelayTime, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBounce));
            iTween.ShakeRotation(mBossLoseTitle, iTween.Hash(iTween.PARAM_LIST.Z, 5.0f, iTween.PARAM_LIST.TIME, 0.8f, iTween.PARAM_LIST.DELAY, mDelayTime * 0.45f ) );
            iTween.ScaleTo(mBossLoseTitle, iTween.Hash(iTween.PARAM_LIST.X, 1.25f, iTween.PARAM_LIST.Y, 1.25f, iTween.PARAM_LIST.TIME, 0.0f ) );// 拡大中に表示

            mDelayTime *= 1.5f;

            State = STATE_TITLE_SET;
            mResultState = StateBossLoseDirection;

            break;
        }

        // Applied for every result type, so each flow's fade-in starts from a transparent
        // background.
        mResultBack.ColorA = 0.0f;
        star1.ColorA = 0.0f;
        star2.ColorA = 0.0f;
        star3.ColorA = 0.0f;

        // クリアオブジェクトの表示非表示
        if (_resultType == RESULT_TYPE.GAME_CLEAR)
        {
            // Outside AREA_8 a clear shows the normal clear anchor; in AREA_8 it shows the bonus
            // clear anchor. Every other type hides both.
            if ( area != (int)Stage.AREA.AREA_8 )
            {
                mGameClearAnchor.SetActive(true);
                mGameClearBonusAnchor.SetActive(false);
            }
            else
            {
                mGameClearAnchor.SetActive(false);
                mGameClearBonusAnchor.SetActive(true);
            }
        }
        else
        {
            mGameClearAnchor.SetActive(false);
            mGameClearBonusAnchor.SetActive(false);
        }
        mGameClearTitle.SetActive(_resultType == RESULT_TYPE.GAME_CLEAR);
        // The game-over anchor is shown for every non-clear result, while each title appears only
        // for its own types.
        mGameOverAnchor.SetActive(_resultType != RESULT_TYPE.GAME_CLEAR);
        mGameOverTitle.SetActive(_resultType == RESULT_TYPE.GAME_OVER || _resultType == RESULT_TYPE.ENDLESS);
        mBossLoseTitle.SetActive(_resultType == RESULT_TYPE.BOSS_LOSE);


        // Reset so the number-list slides start from the first element.
        mMoveAnimationCnt = 0;
        int calcScore = (int)score_float;
        // Outside AREA_7, only a GAME_CLEAR that beats the stored score for this area and stage is
        // saved. In AREA_7 the total is compared with ENDLESS_HIGHSCORE whatever the result type.
        if (area != (int)Stage.AREA.AREA_7)
        {

            //今回のスコアのほうが大きいならスコアを置き換える
            if (_resultType == RESULT_TYPE.GAME_CLEAR && calcScore > PlayerPrefs.GetInt("DEFINE_SCORE_" + area + "_" + stage, 0))
            {
                //今プレイしてたエリアとステージのスコアを保存
                PlayerPrefs.SetInt("DEFINE_SCORE_" + area + "_" + stage, calcScore);
                // Shown later, when the score count-up finishes in the clear flow.
                highScoreFlg = true;
            }
        }
        else
        {
            // The endless flow shows its mark when the total count-up finishes, because the total
            // is the value compared here.
            if ((int)total_point_float > PlayerPrefs.GetInt("ENDLESS_HIGHSCORE", 0))
            {
                PlayerPrefs.SetInt("ENDLESS_HIGHSCORE", (int)total_point_float);
                highScoreFlg = true;
            }

            // The leaderboard receives the stored best, not this play's total. On Android it is
            // sent only when connected; on iPhone it is sent without that check.
            if (Application.platform == RuntimePlatform.Android && GameCenterManagerCustom.instance.IsConnect())
            {
                GameCenterManagerCustom.instance.SubmitLeaderBoard(
                    GameCenterManagerCustom.LEADERBOARD_TYPE.ENDLESS,
                    PlayerPrefs.GetInt("ENDLESS_HIGHSCORE", 0));
            }
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                GameCenterManagerCustom.instance.SubmitLeaderBoard(
                    GameCenterManagerCustom.LEADERBOARD_TYPE.ENDLESS,
                    PlayerPrefs.GetInt("ENDLESS_HIGHSCORE", 0));
            }
        }

    }

    /// <summary>
    /// リザルトのタイプを返す
    /// </summary>
    public RESULT_TYPE GetResultType()
    {
        return mResultType;
    }

    /// <summary>
    /// The normal and endless text meshes are all rewritten from the same display values, so the
    /// count-ups drive both layouts.
    /// </summary>
    void FixedUpdate()
    {
        // スコア表記
        score_text.text = "" + (int)disp_score_float;
        get_point_text.text = "" + (int)disp_get_point_float + "P";
        have_point_text.text = "" + (int)disp_have_point_float + "P";
        endless_score_text.text = "" + (int)disp_score_float;
        endless_get_point_text.text = "" + (int)disp_get_point_float + "P";
        endless_have_point_text.text = "" + (int)disp_have_point_float + "P";

        endless_advanced_distance_text.text = "" + (int)disp_advanced_dinstance_float + "m";
        endless_total_point_text.text = "" + (int)disp_total_point_float + "P";

        // Because this runs inside FixedUpdate, the Time.deltaTime read by the state methods is
        // the fixed step length.
        mResultState();
    }

    /// <summary>
    /// ゲームクリア演出
    /// </summary>
    void StateGameClearDirection() {
        // Counts the shared delay down. Nothing happens until it reaches zero or below, and each
        // state can pause the flow by setting mDelayTime.
        mDelayTime -= Time.deltaTime;
        if (mDelayTime > 0) return;
        switch (State)
        {
            case STATE_NONE:
                break;
            case STATE_FADE_IN:
                // 背景のフェードイン
                mBackFadeTime += Time.deltaTime;
                // The alpha is elapsed time over BACK_FADE_TIME; for example, it is 0.25 after 0.5
                // s of a 2 s fade. It is clamped to exactly 1 once the time is reached.
                mResultBack.ColorA = mBackFadeTime / BACK_FADE_TIME;
                star1.ColorA = mResultBack.ColorA;
                star2.ColorA = mResultBack.ColorA;
                star3.ColorA = mResultBack.ColorA;

                if (mBackFadeTime >= BACK_FADE_TIME)
                {
                    mResultBack.ColorA = 1.0f;
                    star1.ColorA = 1.0f;
                    star2.ColorA = 1.0f;
                    star3.ColorA = 1.0f;
                    // The fireworks and ads start only once, at the moment the fade completes,
                    // because the state moves on in the same step.
                    State = STATE_ANIMATION;

                    // 花火を表示する(スコアが花火なのでスコアの表示を変えたときは移動させる)
                    mFireworksEffectsManager.EffectStart();

                    // リザルトが表示したのでバナー表示してスキップを表示
                    AdManager.Instance.ShowiMobileBanner( true, AdManager.BANNER_POS.CENTER );

                    //リザルトレビューダイアログを表示してなかったら、インタースティシャル広告表示
                    if (!reviewDialog.Show())
                    {
                        AdManager.Instance.ShowiMobileSpotIn(AdManager.INTERSTITIAL_TYPE.RESULT);
                    }

                }
                break;
            case STATE_ANIMATION:
                // ボタンがスライドする替わりに数字がスライドする
                mResultButtonAnimation.enabled = true;
                // Each pass slides one list element 130 units left in world x over one second,
                // then waits 0.3 s, so the elements enter one after another. The array needs at
                // least one element, since it is indexed before its length is checked.
                iTween.MoveTo(mNumListAnimation[mMoveAnimationCnt].gameObject, iTween.Hash(iTween.PARAM_LIST.X, mNumListAnimation[mMoveAnimationCnt].transform.position.x - 130.0f, iTween.PARAM_LIST.TIME, 1.0f, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBack) );

                mDelayTime = 0.3f;

                mMoveAnimationCnt += 1;
                if (mMoveAnimationCnt >= mNumListAnimation.Length)
                {
                    // After the last element, COUNT_UP_DELAY leaves time for the slides before the
                    // counters start.
                    mDelayTime = COUNT_UP_DELAY;
                    State = STATE_SCORE;
                }
                break;
            case STATE_SCORE:
                /* スコア表記 */
                if (disp_score_float < score_float)
                {
                    // Adds the fixed increment while the value is below the target, so it may
                    // overshoot by less than one increment. The else branch then snaps it to the
                    // exact target and moves to the next counter.
                    disp_score_float += disp_score_plus;
                }
                else
                {
                    disp_score_float = score_float;
                    // The high score mark appears only after the score counter has finished.
                    State = STATE_GET_POINT;

                        // ハイスコア達成者の表記処理
                        if (highScoreFlg) highScoreMark.Show();
                    }
                break;
            case STATE_GET_POINT:
                /* 取得ポイント表記 */
                if (disp_get_point_float < get_point_float)
                {
                    disp_get_point_float += disp_get_point_plus;
                }
                else
                {
                    disp_get_point_float = get_point_float;
                    State = STATE_HAVE_POINT;
                }
                break;
            case STATE_HAVE_POINT:
                /* 所有ポイント表記 */
                if (disp_have_point_float < have_point_float)
                {
                    disp_have_point_float += disp_have_point_plus;
                }
                else
                {
                    disp_have_point_float = have_point_float;
                    // With the last counter done, the flow rests in STATE_END, which does nothing.
                    // The share buttons slide in to local x 0 and 13, the second one 0.2 s later.
                    State = STATE_END;
                    iTween.MoveTo(mTwitterBt, iTween.Hash("x",0,"time", 1f,"delay",0f,"islocal",true, "easetype", iTween.EaseType.easeOutBack));
                    iTween.MoveTo(mLineBt, iTween.Hash("x",13,"time", 1f,"delay",0.2f,"islocal",true, "easetype", iTween.EaseType.easeOutBack));
                }
                break;
            case STATE_END:

                    break;

        }

    }

    void StateGameOverDirection()
    {
        // Same delay gating as the clear flow. This flow begins at STATE_TITLE_SET after the 1.5 s
        // wait set in StartResult.
        mDelayTime -= Time.deltaTime;
        if (mDelayTime > 0) return;

        switch (State)
        {
            case STATE_NONE:
                break;
            case STATE_TITLE_SET:

                // タイトルの戻り
                iTween.MoveTo(mGameOverTitle, iTween.Hash(iTween.PARAM_LIST.Y, mGameOverTitleDefPos.y, iTween.PARAM_LIST.TIME, BACK_FADE_TIME, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutCubic));


                // The title rises back to the y stored in Start and shrinks to normal scale over
                // BACK_FADE_TIME. The fade-in begins on the next step while this tween is still
                // running.
                iTween.ScaleTo(mGameOverTitle, iTween.Hash(iTween.PARAM_LIST.X, 1.0f, iTween.PARAM_LIST.Y, 1.0f, iTween.PARAM_LIST.TIME, BACK_FADE_TIME, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutCubic));


                State = STATE_FADE_IN;
                break;
            case STATE_FADE_IN:

                // 背景のフェードイン
                mBackFadeTime += Time.deltaTime;
                // Same alpha ramp as the clear flow, but without fireworks.
                mResultBack.ColorA = mBackFadeTime / BACK_FADE_TIME;
                star1.ColorA = mResultBack.ColorA;
                star2.ColorA = mResultBack.ColorA;
                star3.ColorA = mResultBack.ColorA;

                if (mBackFadeTime >= BACK_FADE_TIME)
                {
                    mResultBack.ColorA = 1.0f;
                    star1.ColorA = 1.0f;
                    star2.ColorA = 1.0f;
                    star3.ColorA = 1.0f;
                    State = STATE_ANIMATION;

                    // リザルトが表示したのでバナー表示してスキップを表示
                    AdManager.Instance.ShowiMobileBanner( true, AdManager.BANNER_POS.CENTER );

                    //リザルトレビューダイアログを表示してなかったら、インタースティシャル広告表示
                    if (!reviewDialog.Show())
                    {
                        AdManager.Instance.ShowiMobileSpotIn(AdManager.INTERSTITIAL_TYPE.RESULT);
                    }

                }
                break;
            case STATE_ANIMATION:
                // ボタンがスライドする替わりに数字がスライドする
                mResultButtonAnimation.enabled = true;
                // Uses the normal number list, as the clear and boss-lose flows do.
                iTween.MoveTo(mNumListAnimation[mMoveAnimationCnt].gameObject, iTween.Hash(iTween.PARAM_LIST.X, mNumListAnimation[mMoveAnimationCnt].transform.position.x - 130.0f, iTween.PARAM_LIST.TIME, 1.0f, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBack) );

                mDelayTime = 0.3f;

                mMoveAnimationCnt += 1;
                if (mMoveAnimationCnt >= mNumListAnimation.Length)
                {
                    mDelayTime = COUNT_UP_DELAY;
                    State = STATE_SCORE;
                }
                break;
            case STATE_SCORE:
                /* スコア表記 */
                if (disp_score_float < score_float)
                {
                    disp_score_float += disp_score_plus;
                }
                else
                {
                    // No high score mark is shown here. A GAME_OVER never reaches AREA_7's high
                    // score branch, since that area turns it into ENDLESS, and elsewhere only a
                    // clear sets the flag.
                    disp_score_float = score_float;
                    State = STATE_GET_POINT;
                }
                break;
            case STATE_GET_POINT:
                /* 取得ポイント表記 */
                if (disp_get_point_float < get_point_float)
                {
                    disp_get_point_float += disp_get_point_plus;
                }
                else
                {
                    disp_get_point_float = get_point_float;
                    State = STATE_HAVE_POINT;
                }
                break;
            case STATE_HAVE_POINT:
                /* 所有ポイント表記 */
                if (disp_have_point_float < have_point_float)
                {
                    disp_have_point_float += disp_have_point_plus;
                }
                else
                {
                    disp_have_point_float = have_point_float;
                    State = STATE_END;
                    iTween.MoveTo(mTwitterBt, iTween.Hash("x", 0, "time", 1f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
                    iTween.MoveTo(mLineBt, iTween.Hash("x", 13, "time", 1f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
                }
                break;
            case STATE_END:

                break;
        }

    }

    void StateEndlessDirection()
    {
        // Endless order: title return, fade-in, list slides, distance, then score with a running
        // total, then the rest of the total, then earned points, then held points.
        mDelayTime -= Time.deltaTime;
        if (mDelayTime > 0) return;
        switch (State)
        {
            case STATE_NONE:
                break;
            case STATE_TITLE_SET:

                // タイトルの戻り
                iTween.MoveTo(mGameOverTitle, iTween.Hash(iTween.PARAM_LIST.Y, mGameOverTitleDefPos.y, iTween.PARAM_LIST.TIME, BACK_FADE_TIME, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutCubic));
                iTween.ScaleTo(mGameOverTitle, iTween.Hash(iTween.PARAM_LIST.X, 1.0f, iTween.PARAM_LIST.Y, 1.0f, iTween.PARAM_LIST.TIME, BACK_FADE_TIME, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutCubic) );

                State = STATE_FADE_IN;
                break;
            case STATE_FADE_IN:

                // 背景のフェードイン
                mBackFadeTime += Time.deltaTime;
                mResultBack.ColorA = mBackFadeTime / BACK_FADE_TIME;
                star1.ColorA = mResultBack.ColorA;
                star2.ColorA = mResultBack.ColorA;
                star3.ColorA = mResultBack.ColorA;

                if (mBackFadeTime >= BACK_FADE_TIME)
                {
                    mResultBack.ColorA = 1.0f;
                    star1.ColorA = 1.0f;
                    star2.ColorA = 1.0f;
                    star3.ColorA = 1.0f;
                    State = STATE_ANIMATION;

                    // リザルトが表示したのでバナー表示してスキップを表示
                    AdManager.Instance.ShowiMobileBanner( true, AdManager.BANNER_POS.CENTER );

                    //リザルトレビューダイアログを表示してなかったら、インタースティシャル広告表示
                    if (!reviewDialog.Show())
                    {
                        AdManager.Instance.ShowiMobileSpotIn(AdManager.INTERSTITIAL_TYPE.RESULT);
                    }

                }
                break;
            case STATE_ANIMATION:
                // ボタンがスライドする替わりに数字がスライドする
                mResultButtonAnimation.enabled = true;
                // Slides elements of the endless number list instead of the normal one.
                iTween.MoveTo(mEndlessNumListAnimation[mMoveAnimationCnt].gameObject, iTween.Hash(iTween.PARAM_LIST.X, mEndlessNumListAnimation[mMoveAnimationCnt].transform.position.x - 130.0f, iTween.PARAM_LIST.TIME, 1.0f, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBack) );

                mDelayTime = 0.3f;

                mMoveAnimationCnt += 1;
                if (mMoveAnimationCnt >= mEndlessNumListAnimation.Length)
                {
                    mDelayTime = COUNT_UP_DELAY;
                    State = STATE_ADVANCED_DISTANCE;
                }
                break;
            case STATE_ADVANCED_DISTANCE:
                /* 進んだ距離表記 */
                if (disp_advanced_dinstance_float < advanced_dinstance_float)
                {
                    disp_advanced_dinstance_float += disp_advanced_dinstance_float_plus;
                }
                else
                {
                    disp_advanced_dinstance_float = advanced_dinstance_float;
                    State = STATE_SCORE;
                }

                // The distance sound plays on every step of this state, including the final
                // snapping step, so it repeats through the whole count-up.
                AudioManager.Instance.SePlay( AudioManager.SE_INDEX.DISTANCE_BONUS, false, 0.0f, 1.0f, 1.0f );

                    break;
            case STATE_SCORE:
                /* スコアを足していく */
                if (disp_score_float < score_float)
                {
                    // The total climbs by its own increment alongside the score. A score of 3000
                    // and a distance of 500 give steps of 100 and about 116.7.
                    disp_score_float += disp_score_plus;

                    // トータルも加算
                    disp_total_point_float += disp_total_point_float_plus;
                }
                else
                {
                    disp_score_float = score_float;

                    // トータルもスコアにし、状態を更新
                    disp_total_point_float = score_float;
                    // The displayed total was reset to the score just before this line, not left
                    // where it had climbed. STATE_TOTAL_SCORE then counts it up to the full total:
                    // going from 3000 to 3500 takes about five steps of 116.7.
                    State = STATE_TOTAL_SCORE;
                    // A half-second pause before the total resumes, while the looping score
                    // effects start and the bonus sprite scales up to normal size.
                    mDelayTime = 0.5f;
                    for (int i = 0; i < mScoreEffect.Length;++i )
                    {
                        mScoreEffect[i].loop = true;
                        mScoreEffect[i].Play();
                    }
                    iTween.ScaleTo(mBonusSprite, iTween.Hash(iTween.PARAM_LIST.X, 1.0f, iTween.PARAM_LIST.Y, 1.0f, iTween.PARAM_LIST.TIME, 0.5f, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBack) );
                }
                break;
            case STATE_TOTAL_SCORE:
                /* 合計表記 */
                if (disp_total_point_float < total_point_float)
                {
                    disp_total_point_float += disp_total_point_float_plus;
                }
                else
                {
                    disp_total_point_float = total_point_float;
                    // Earned and held points count up only after the full total is shown, since
                    // the earned points derive from it.
                    State = STATE_GET_POINT;

                    // Turning loop off lets each effect finish its current cycle instead of being
                    // stopped at once.
                    for (int i = 0; i < mScoreEffect.Length; ++i)
                    {
                        // エフェクトを止める
                        mScoreEffect[i].loop = false;
                    }

                        // ハイスコア達成者の表記処理
                        if (highScoreFlg) endlessHighScoreMark.Show();
                }
                break;
            case STATE_GET_POINT:
                /* 取得ポイント表記 */
                if (disp_get_point_float < get_point_float)
                {
                    disp_get_point_float += disp_get_point_plus;
                }
                else
                {
                    disp_get_point_float = get_point_float;
                    State = STATE_HAVE_POINT;
                }
                break;
            case STATE_HAVE_POINT:
                /* 所有ポイント表記 */
                if (disp_have_point_float < have_point_float)
                {
                    disp_have_point_float += disp_have_point_plus;
                }
                else
                {
                    disp_have_point_float = have_point_float;
                    // Ends like the other flows, with the share buttons sliding in.
                    State = STATE_END;
                    iTween.MoveTo(mTwitterBt, iTween.Hash("x", 0, "time", 1f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
                    iTween.MoveTo(mLineBt, iTween.Hash("x", 13, "time", 1f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
                }
                break;
            case STATE_END:

                break;

        }

    }


    void StateBossLoseDirection()
    {
        // Same gating as the other flows. This one differs by tweening the boss-lose title back to
        // the game-over title's stored y and by waiting mFadeWait before the fade-in.
        mDelayTime -= Time.deltaTime;
        if (mDelayTime > 0) return;
        switch (State)
        {
            case STATE_NONE:
                break;
            case STATE_TITLE_SET:

                // タイトルの戻り
                iTween.MoveTo(mBossLoseTitle, iTween.Hash(iTween.PARAM_LIST.Y, mGameOverTitleDefPos.y, iTween.PARAM_LIST.TIME, BACK_FADE_TIME, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutCubic));
                iTween.ScaleTo(mBossLoseTitle, iTween.Hash(iTween.PARAM_LIST.X, 1.0f, iTween.PARAM_LIST.Y, 1.0f, iTween.PARAM_LIST.TIME, BACK_FADE_TIME, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutCubic) );

                // A caller-supplied pause between the title return and the background fade. With
                // the default of 0, the fade begins on the next step.
                mDelayTime = mFadeWait;

                State = STATE_FADE_IN;
                break;
            case STATE_FADE_IN:

                // 背景のフェードイン
                mBackFadeTime += Time.deltaTime;
                mResultBack.ColorA = mBackFadeTime / BACK_FADE_TIME;
                star1.ColorA = mResultBack.ColorA;
                star2.ColorA = mResultBack.ColorA;
                star3.ColorA = mResultBack.ColorA;

                if (mBackFadeTime >= BACK_FADE_TIME)
                {
                    mResultBack.ColorA = 1.0f;
                    star1.ColorA = 1.0f;
                    star2.ColorA = 1.0f;
                    star3.ColorA = 1.0f;
                    State = STATE_ANIMATION;

                    // リザルトが表示したのでバナー表示してスキップを表示
                    AdManager.Instance.ShowiMobileBanner( true, AdManager.BANNER_POS.CENTER );

                    //リザルトレビューダイアログを表示してなかったら、インタースティシャル広告表示
                    if (!reviewDialog.Show())
                    {
                        AdManager.Instance.ShowiMobileSpotIn(AdManager.INTERSTITIAL_TYPE.RESULT);
                    }

                }
                break;
            case STATE_ANIMATION:
                // ボタンがスライドする替わりに数字がスライドする
                mResultButtonAnimation.enabled = true;
                iTween.MoveTo(mNumListAnimation[mMoveAnimationCnt].gameObject, iTween.Hash(iTween.PARAM_LIST.X, mNumListAnimation[mMoveAnimationCnt].transform.position.x - 130.0f, iTween.PARAM_LIST.TIME, 1.0f, iTween.PARAM_LIST.EASE_TYPE, iTween.EaseType.easeOutBack) );

                mDelayTime = 0.3f;

                mMoveAnimationCnt += 1;
                if (mMoveAnimationCnt >= mNumListAnimation.Length)
                {
                    mDelayTime = COUNT_UP_DELAY;
                    State = STATE_SCORE;
                }
                break;
            case STATE_SCORE:
                /* スコア表記 */
                if (disp_score_float < score_float)
                {
                    disp_score_float += disp_score_plus;
                }
                else
                {
                    disp_score_float = score_float;
                    // No high score mark is shown in this flow, even when StartResult has set
                    // highScoreFlg.
                    State = STATE_GET_POINT;
                }
                break;
                    case STATE_GET_POINT:
                        

                        /* 取得ポイント表記 */
                if (disp_get_point_float < get_point_float)
                {
                    disp_get_point_float += disp_get_point_plus;
                }
                else
                {
                    disp_get_point_float = get_point_float;
                    State = STATE_HAVE_POINT;
                }
                break;
            case STATE_HAVE_POINT:
                /* 所有ポイント表記 */
                if (disp_have_point_float < have_point_float)
                {
                    disp_have_point_float += disp_have_point_plus;
                }
                else
                {
                    disp_have_point_float = have_point_float;
                    State = STATE_END;
                    iTween.MoveTo(mTwitterBt, iTween.Hash("x", 0, "time", 1f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
                    iTween.MoveTo(mLineBt, iTween.Hash("x", 13, "time", 1f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
                }
                break;
            case STATE_END:

                break;
        }

    }
    /// <summary>
    /// 数字リストのアニメーションを開始
    /// </summary>
    IEnumerator _StartAnimation(int _no, float _waitTime)
    {
        // Coroutine that waits _waitTime seconds and then enables the controller at index _no of
        // the normal number list. It runs only when started with StartCoroutine.
        yield return new WaitForSeconds(_waitTime);
        mNumListAnimation[_no].enabled = true;
    }

    /// <summary>
    /// キャラ選択ボタンが押された
    /// </summary>
    void ClickCharaSelectButton()
    {
        // Each leave handler plays the button sound, starts a fade to the named scene, stops the
        // player's sounds and hides the banner that the fade-in step showed.
        AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT, false, 0.0f, 1.0f, 1.0f );
        fade.StartFade("CharaSelect");
        player.SeStop();
        AdManager.Instance.ShowiMobileBanner( false, AdManager.BANNER_POS.CENTER );
    }

    /// <summary>
    /// ステージセレクトボタンが押された
    /// </summary>
    void ClickStageSelectButton()
    {
        AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT, false, 0.0f, 1.0f, 1.0f );
        fade.StartFade("StageSelect");
        player.SeStop();
          AdManager.Instance.ShowiMobileBanner( false, AdManager.BANNER_POS.CENTER );
      }

    /// <summary>
    /// やり直しボタンが押された
    /// </summary>
    void ClickRetryButton()
    {
        AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT, false, 0.0f, 1.0f, 1.0f );
        // Retry reloads GameScene with SELECT_AREA and SELECT_STAGE unchanged, so the same stage
        // is played again.
        fade.StartFade("GameScene");
        player.SeStop();
          AdManager.Instance.ShowiMobileBanner( false, AdManager.BANNER_POS.CENTER );
      }

    /// <summary>
    /// 次へボタンが押された
    /// </summary>
    void ClickNextButton()
    {
        AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT, false, 0.0f, 1.0f, 1.0f );
        player.SeStop();

        // クリアフラグを保存
        // ステージ5は次へボタンではないからクリアするのはステージ4
        if ( stage < 5 )
        {
            // For stages below 5, this saves a clear flag under a key built from the area, stage
            // and a _WORK suffix. It then advances SELECT_STAGE so the reloaded GameScene starts
            // the next stage: area 2, stage 3 flags 2_3 and selects stage 4. At stage 5 and above
            // it returns to StageSelect with no flag saved.
            PlayerPrefs.SetInt("DEFINE_CLEAR_" + area + "_" + stage + "_WORK", 1);

            // リザルトを抜けると次のステージを選択していることになるから格納
            PlayerPrefs.SetInt( "SELECT_STAGE", stage + 1 );
            fade.StartFade("GameScene");
        }
        else
        {
            fade.StartFade( "StageSelect" );
        }

          AdManager.Instance.ShowiMobileBanner( false, AdManager.BANNER_POS.CENTER );
      }

    /// <summary>
    /// Builds a share message from the result type and asks the platform to open the Twitter post
    /// link carrying it.
    /// </summary>
    void ClickTwitter() {
        AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT, false, 0.0f, 1.0f, 1.0f);
        // Twitterに送る文章
        string SendText = "";
        // リンク
        string ProductURL = "";
        // The store link depends on the platform. On any other platform, such as the editor, it
        // stays empty.
        if (Application.platform == RuntimePlatform.Android)
        {
            ProductURL = "https://play.google.com/store/apps/details?id=com.lormerio.pixeldash";//Android用URL
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ProductURL = "https://itunes.apple.com/jp/app/pikuserudasshu/id0000000000?l=ja&ls=1&mt=8";
        }

        // エリア名を取得
        string area_name = "";
        // Areas without a case, AREA_7 among them, leave the name empty. The endless message does
        // not use the name.
        switch ( area )
        {
            case (int)Stage.AREA.AREA_1:
            area_name = "森";
            break;
        case (int)Stage.AREA.AREA_3:
            area_name = "川";
            break;
        case (int)Stage.AREA.AREA_2:
            area_name = "雪";
            break;
        case (int)Stage.AREA.AREA_4:
            area_name = "洞窟";
            break;
        case (int)Stage.AREA.AREA_5:
            area_name = "砂漠";
            break;
        case (int)Stage.AREA.AREA_6:
            area_name = "街";
            break;
        case (int)Stage.AREA.AREA_8:
            area_name = "ボーナス";
            break;
        }
    // Clears quote the score truncated to an int, with no stage number in AREA_8. Both failure
    // types give the area and stage with no score. Endless quotes the total rather than the score.
    switch (mResultType) {
        case RESULT_TYPE.GAME_CLEAR:
                if ( area == (int)Stage.AREA.AREA_8 ) {
                    SendText = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！" + area_name +"エリアクリア！" + (int)score_float + "点！";
                }
                else
                {
                    SendText = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！ " + area_name + "エリア" + stage + "クリア！" + (int)score_float + "点！";
        }
        break;
    case RESULT_TYPE.GAME_OVER:
            SendText = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！ " + area_name + "エリア" + stage + "失敗…";
        break;
    case RESULT_TYPE.BOSS_LOSE:
            SendText = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！ " + area_name + "エリア" + stage + "失敗…";
        break;
    case RESULT_TYPE.ENDLESS:
            SendText = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！ エンドレスモード！" + (int)total_point_float + "点！";
        break;
    }
    string hastags = "文房具系アプリでおなじみのLORMERIO！ホームページもチェック！";
    string url = "http://lormerio.example";

    // The message, store link, tag line and site link are joined with spaces and URL-escaped
    // together as one query value.
    Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(SendText + " " + ProductURL + " " + hastags + " " + url));
}

    /// <summary>
    /// Writes the total to the log, then builds the same message as ClickTwitter and sends it
    /// through LINE's text link instead.
    /// </summary>
    void ClickLine()
    {
        Debug.Log((int)total_point_float + "点！");
        AudioManager.Instance.SePlay( AudioManager.SE_INDEX.BT, false, 0.0f, 1.0f, 1.0f );
        // LINEに送る文章
        string SendText = "";
        // リンク
        string ProductURL = "";
        if (Application.platform == RuntimePlatform.Android)
        {
            ProductURL = "https://play.google.com/store/apps/details?id=com.lormerio.pixeldash";//Android用URL
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ProductURL = "https://itunes.apple.com/jp/app/pikuserudasshu/id0000000000?l=ja&ls=1&mt=8";
        }

        // エリア名を取得
        string area_name = "";
        switch ( area )
        {
            case (int)Stage.AREA.AREA_1:
            area_name = "森";
            break;
        case (int)Stage.AREA.AREA_3:
            area_name = "川";
            break;
        case (int)Stage.AREA.AREA_2:
            area_name = "雪";
            break;
        case (int)Stage.AREA.AREA_4:
            area_name = "洞窟";
            break;
        case (int)Stage.AREA.AREA_5:
            area_name = "砂漠";
            break;
        case (int)Stage.AREA.AREA_6:
            area_name = "街";
            break;
        case (int)Stage.AREA.AREA_8:
            area_name = "ボーナス";
            break;
        }
        switch (mResultType) {
        case RESULT_TYPE.GAME_CLEAR:

                if ( area == (int)Stage.AREA.AREA_8 )
                {
                    SendText = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！ " + area_name + "エリアクリア！" + (int)score_float + "点！";
                }
                else
                {
                    SendText = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！ " + area_name + "エリア" + stage + "クリア！" + (int)score_float + "点！";
                }
                break;
    case RESULT_TYPE.GAME_OVER:
            SendText = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！ " + area_name + "エリア" + stage + "失敗…";
        break;
    case RESULT_TYPE.BOSS_LOSE:
            SendText = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！ " + area_name + "エリア" + stage + "失敗…";
        break;
    case RESULT_TYPE.ENDLESS:
            SendText = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！ エンドレスモード！" + (int)total_point_float + "点！";
        break;
    }
    string hastags = "文房具系アプリでおなじみのLORMERIO！ホームページもチェック！";
    string url = "http://lormerio.example";

    // Escapes with an explicit UTF-8 encoding for the Japanese text.
    Application.OpenURL("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL(SendText + " " + ProductURL + " " + hastags + " " + url, System.Text.Encoding.UTF8));
}


}
