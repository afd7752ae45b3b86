/*
 * Carries this sprite with the player and lets it wander around a fixed local point. Start finds
 * the player through the parent MapParts, moves this object under the player's centerAnchor and
 * registers it as the player's DarkAreaSprite. It picks the wider scale when CharaData is 15.
 * FixedUpdate drifts the sprite and, after GameClear, fades it out.
 */
using UnityEngine;

public class DarkArea : MonoBehaviour {

    private Vector3 StartPosition;
    private Vector3 Move;
    private int Count;
    private bool clearFlg;
    private GameObject PlayerOb;
    private Vector3 defaultScale;
    private Vector3 AbilityScale;

    private float RANDOM_NUM = 0.1f;
    private float DARK_AREA_TRANSPARENCY = 0.05f;

    public SpriteRenderer sprite;
    public Sprite bigSprite;

	// Use this for initialization
	void Start () {
        // This must run before the reparenting below, which replaces the MapParts parent.
        PlayerOb = this.transform.parent.GetComponent<MapParts>().player.gameObject;

        this.transform.parent = PlayerOb.GetComponent<Player>().centerAnchor.transform;

        PlayerOb.GetComponent<Player>().DarkAreaSprite = this;
        StartPosition.x = -30f;
        StartPosition.y = -5.5f;
        StartPosition.z = -45f;
        Move = Vector3.zero;
        Count = 0;

        defaultScale = new Vector3(27f, 23f, 1f);
        AbilityScale = new Vector3(40f, 23f, 1f);

        if (PlayerOb.GetComponent<Player>().CharaData == 15) {
            this.gameObject.transform.localScale = AbilityScale;
        }
        else {
            this.gameObject.transform.localScale = defaultScale;
        }
        
	}

	void FixedUpdate () {
        // Count starts at 0, so the first step resets it to 100; Move is then cleared every 101
        // steps, which keeps the drift from building up.
        Count --;
        if (Count < 0) {
            Move.x = 0;
            Move.y = 0;
            Count = 100;
        }
        
        Move.x += Random.Range(-RANDOM_NUM, RANDOM_NUM) * 0.1f;
        Move.y += Random.Range(-RANDOM_NUM, RANDOM_NUM) * 0.1f;

        // Spring pull toward StartPosition: an offset of 10 units adds 0.03 per step to Move.
        Move += ((StartPosition - this.transform.localPosition) * 0.003f);

        this.transform.localPosition += Move;

        if (clearFlg) {
            Color a = sprite.color;
            // Starting from alpha 1, the fade takes 20 steps.
            a.a -= DARK_AREA_TRANSPARENCY;
            sprite.color = a;
            if (sprite.color.a <= 0) {
                clearFlg = false;
            }
        }
	}
    public void GameClear() {
        clearFlg = true;
    }
}
