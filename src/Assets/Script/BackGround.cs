/*
 * Wraps a background tile around the camera. While the player moves forward, a tile the camera has
 * passed by more than half a width jumps three widths ahead. While moving back, a tile more than
 * one and a half widths ahead jumps three widths back.
 */
using UnityEngine;

public class BackGround : MonoBehaviour {

    private float Size_X = 113.6f;

    public GameObject camera_object;
    public Player player;
    public Material normal_material;
    public Material ex_material;
    public Material white_material;

    private MeshRenderer mesh_renderer;

	// Use this for initialization
	void Start () {
        mesh_renderer = this.GetComponent<MeshRenderer>();
	}

    void Update() {
        float Dif = 0;

        if (player.PlayerState == Player.STATE_RESULT) {
            return;
        }

        if (player.GetForwardFlg()) {
            Dif = camera_object.transform.position.x - this.gameObject.transform.position.x;
            // With a width of 113.6, a tile passed by more than 56.8 moves +340.8.
            if (Dif > Size_X / 2) {
                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x + Size_X * 3, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
            }
        }
        else {
            Dif = this.gameObject.transform.position.x - camera_object.transform.position.x;
            // A tile ahead by more than 170.4 moves -340.8.
            if (Dif > Size_X + Size_X / 2) {
                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x - Size_X * 3, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
            }
        }
    }
}
