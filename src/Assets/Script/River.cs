/*
 * Runs an endless river. Start takes the player from the parent MapParts, passes it to the first
 * piece of each strip, detaches itself from the segment and sets player.RiverFlg. Each FixedUpdate
 * clones the newest piece of each strip one WIDTH further along once the player comes within 100
 * of it, and bobs river1 up and down.
 */
using UnityEngine;

public class River : MonoBehaviour {

    private const float WIDTH = 132.4f;
    private const float RIVER_Y_MIN = 15.7f;
    private const float RIVER_Y_MIN_COUNT = 0.1f;
    private const float RIVER_Y_MAX_COUNT = 0.05f;
    private const string EIVER_NAME = "river";

    private float RIVER_Y_MAX = 16.6f;

    private Player player;

    private bool riverFlg;

    public GameObject river1;
    public GameObject river2;
    public GameObject riverOb1;
    public GameObject riverOb2;

    // Use this for initialization
    void Start() {

        player = transform.parent.GetComponent<MapParts>().player.gameObject.GetComponent<Player>();

        riverOb1.GetComponent<RiverObject>().SetPlayer(player);
        riverOb2.GetComponent<RiverObject2>().SetPlayer(player);

        // Detaching keeps the river alive when the segment that spawned it is destroyed.
        this.transform.parent = null;
        player.RiverFlg = true;
        riverFlg = true;

    }

    void FixedUpdate() {
        // ------------------------------------------- 川オブジェの生成 -------------------------------------------
        if (player.transform.position.x >= riverOb1.transform.position.x - 100f) {
            // The position is read from the current newest piece before cloning, and the field
            // then points at the clone, so the next test measures from it. Example: a newest piece
            // at local x 10 puts the clone at 142.4, with y reset to 0.
            Vector3 Pos = new Vector3(riverOb1.transform.localPosition.x + WIDTH, 0, 0);
            riverOb1 = (GameObject)Instantiate(riverOb1);
            // The clone needs the player as well, because its FixedUpdate reads it.
            riverOb1.GetComponent<RiverObject>().SetPlayer(player);
            riverOb1.transform.parent = river1.transform;
            riverOb1.transform.localPosition = Pos;
            riverOb1.name = EIVER_NAME;
        }

        // ------------------------------------------- 川の上下処理 -------------------------------------------
        Vector3 RiverPos = river1.transform.position;
        // The strip rises 0.05 per step up to RIVER_Y_MAX and then falls 0.1 per step to 15.7, so
        // a rise of 0.9 takes 18 steps. Each turn at the bottom draws a new peak between 17.5 and
        // 18.6.
        if (riverFlg) {
            RiverPos.y += RIVER_Y_MAX_COUNT;
            river1.transform.position = RiverPos;
            if (RiverPos.y >= RIVER_Y_MAX) {
                riverFlg = false;
            }
        }
        else {
            RiverPos.y -= RIVER_Y_MIN_COUNT;
            river1.transform.position = RiverPos;
            if (RiverPos.y <= RIVER_Y_MIN) {
                RIVER_Y_MAX = Random.Range(17.5f, 18.6f);
                riverFlg = true;
            }
        }

        // ------------------------------------------- 川オブジェの生成 -------------------------------------------
        if (player.transform.position.x >= riverOb2.transform.position.x - 100f) {
            Vector3 Pos = new Vector3(riverOb2.transform.localPosition.x + WIDTH, riverOb2.transform.localPosition.y, 0);
            riverOb2 = (GameObject)Instantiate(riverOb2);
            riverOb2.GetComponent<RiverObject2>().SetPlayer(player);
            riverOb2.transform.parent = river2.transform;
            riverOb2.transform.localPosition = Pos;
            riverOb2.name = EIVER_NAME;
        }
    }
}
