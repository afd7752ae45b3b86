/*
 * A river piece that slides left 0.7 units each physics step and destroys itself once the player's
 * x is 350 past it; SetPlayer must be called before its first FixedUpdate.
 */
using UnityEngine;

public class RiverObject : MonoBehaviour {

    private const float WIDTH = 350f;
    private const float VEC_X = -0.7f;

    private Vector3 vec;

    private Player player;

    // Use this for initialization
    void Start() {
        vec = new Vector3(VEC_X, 0, 0);
    }

    void FixedUpdate() {
        if (this.transform.position.x + WIDTH <= player.transform.localPosition.x) {
            Destroy(this.gameObject);
        }

        vec = this.transform.position;
        vec.x = vec.x + VEC_X;

        this.transform.position = vec;
    }

    public void SetPlayer(Player p) {
        player = p;
    }
}
