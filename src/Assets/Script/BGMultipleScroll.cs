/*
 * Scrolls one background tile at a fraction of the camera's speed and moves it ahead once the
 * camera leaves it behind. Start stores the camera position and the Player. Each Update measures
 * how far the camera moved since the last frame and may jump the tile forward and refill its
 * apples. It then shifts the tile by that distance divided by Decele.
 */
using UnityEngine;

public class BGMultipleScroll : MonoBehaviour {

    private float Size_X = 133.35f;

    private Player player;                          // プレイヤー
    private Vector3 CriteriaPosition;               // 基準座標

    public AppleTree appleTree;

    public float Decele = 2.0f;
    public bool Scroll = true;

	// Use this for initialization
	void Start () {
        CriteriaPosition = Camera.main.transform.position;
        player = GameObject.FindWithTag("Player").GetComponent<Player>();
	}
	
	// Update is called once per frame
	void Update () {
        if (player == null) {
            return;
        }
        Vector3 NowCamPosition = Camera.main.transform.position;
        // Per-frame parallax: a camera step of 4 with Decele 2 moves the tile 2.
        float ShiftValue = (NowCamPosition.x - CriteriaPosition.x) / Decele;
        float Dif = 0;

        if (player.PlayerState == Player.STATE_RESULT) {
            return;
        }

        if (player.GetForwardFlg() && player.PlayerState == Player.STATE_NORMAL) {
            Dif = Camera.main.transform.position.x - this.gameObject.transform.position.x;
            // A tile more than one width behind the camera jumps four widths ahead.
            if (Dif > Size_X) {
                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x + Size_X * 4, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
                if (appleTree != null) {
                    appleTree.SetApple();
                }
            }
        }

        if (NowCamPosition.x > 130.0f && Scroll) {
            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x + ShiftValue, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
        }
        // Resetting the baseline keeps ShiftValue a one-frame distance.
        CriteriaPosition = Camera.main.transform.position;
	}
}
