using UnityEngine;

/// <summary>
/// Holds one clear-message part's timing and animation state, which GameClear reads and advances.
/// goalTime and No come from the Inspector.
/// </summary>
public class GameClearDate : MonoBehaviour
{
    public ParticleSystem goalParticle;

    public float goalTime;                // ゴールメッセージを表示する間隔

    public int No;                        // 何番目に表示する勝利メッセージか

    public GameObject goalOb;             // ゴールメッセージ用のオブジェクト

    public tk2dSprite goalSprite;         // スケール変更用のスプライト

    public bool goalStartFlg;             // アニメーションを行うかどうか

    public bool goalFlg_1;                // スケール変更を行うかどうか 

    public bool goalFlg_2;                // ２段階目のアニメーションを行うかどうか

    /// <summary>
    /// Overwrites goalOb and goalSprite with this object and its own sprite, and hides it at alpha
    /// 0 and scale 0. This sets the starting point that GameClear's scaling counts up from.
    /// </summary>
    void Start()
    {
        // 初期化
        goalOb = this.gameObject;
        goalSprite = goalOb.GetComponent<tk2dSprite>();
        goalStartFlg = true;
        goalFlg_1 = true;
        goalFlg_2 = true;
        goalSprite.color = new Color(1, 1, 1, 0);
        goalOb.transform.localScale = new Vector3(0, 0, 1);
    }
}
