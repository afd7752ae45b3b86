/*
 * Chains sky tiles. Start passes the player from the parent MapParts to the first tile and
 * detaches from the segment. FixedUpdate clones the newest tile 133.37 further along, as a child
 * of this object, once the player comes within 100 of it.
 */
using UnityEngine;

public class SkyControl : MonoBehaviour {

    private const float WIDTH = 133.37f;
    private const string EIVER_NAME = "river";

    private Player player;

    public GameObject skyOb;

    // Use this for initialization
    void Start() {
        player = this.transform.parent.GetComponent<MapParts>().player.gameObject.GetComponent<Player>();

        skyOb.GetComponent<SkyObject>().SetPlayer(player);
        this.transform.parent = null;
    }

    void FixedUpdate() {
        // ------------------------------------------- 空オブジェの生成 -------------------------------------------
        if (player.transform.position.x >= skyOb.transform.position.x - 100f) {
            // Example: a newest tile at local x 0 puts the next one at 133.37, at the same y.
            Vector3 Pos = new Vector3(skyOb.transform.localPosition.x + WIDTH, skyOb.transform.localPosition.y, 0);
            skyOb = (GameObject)Instantiate(skyOb);
            skyOb.GetComponent<SkyObject>().SetPlayer(player);
            skyOb.transform.parent = this.gameObject.transform;
            skyOb.transform.localPosition = Pos;
            skyOb.name = EIVER_NAME;
        }
    }
}
