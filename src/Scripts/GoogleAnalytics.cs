/*
 * Fixed category, action and label strings for analytics events, from broad to narrow; the values
 * are Japanese text used as they stand, so changing one yields a different event name.
 */
using UnityEngine;

public class GoogleAnalytics:MonoBehaviour
{
    //カテゴリー：ゲーム内で起こりうるイベントを大まかに分類したものです。
    public const string CATEGORY_APP = "アプリ";
    public const string CATEGORY_EVENT = "アクティブ";

    //アクション：カテゴリーの分類の中で、より詳細な流れを表します。
    public const string ACTION_BEHAVIOR = "動作";
    public const string ACITON_BUTTON = "ボタン";
    public const string ACITON_SCORE = "スコア";

    //ラベル：さらに詳細な内容を表します。
    public const string LABEL_START_UP = "起動";
    public const string LABEL_RETRY_PAUSE = "リトライ（ポーズ）";
    public const string LABEL_RETRY_GAMEOVER = "リトライ（ゲームオーバー）";
    public const string LABEL_WORLD_RANKING = "ワールドランキング";
    public const string LABEL_HELP = "ヘルプ";
    public const string LABEL_MAIN_GAME = "メインゲーム";
}
