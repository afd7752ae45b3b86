/*
 * A river piece that stays in place and destroys itself once the player's x is 350 past it; it
 * needs SetPlayer before FixedUpdate.
 */
using UnityEngine;

public class RiverObject2 : MonoBehaviour {

    private const float WIDTH = 350f;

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
