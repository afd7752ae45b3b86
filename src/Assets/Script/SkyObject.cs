/*
 * A sky tile that destroys itself once the player's x is 133.4 past it; it needs SetPlayer before
 * FixedUpdate.
 */
using UnityEngine;

public class SkyObject : MonoBehaviour {

    private const float WIDTH = 133.4f;
    private Player player;

    void FixedUpdate() {
        if (this.transform.position.x + WIDTH <= player.transform.localPosition.x) {
            Destroy(this.gameObject);
        }
    }

    public void SetPlayer(Player p) {
        player = p;
    }
}
