/*
 * Wraps a background tile like BackGround, but in FixedUpdate. With ComMove set, it also drifts
 * the tile forward each physics step by the player's flow speed. Dif is taken before the drift, so
 * the wrap test uses the tile's position from the start of the step.
 */
using UnityEngine;

public class BackGroundMove : MonoBehaviour {

    private float Size_X = 113.6f;

    public GameObject camera_object;
    public Player player;
    public bool ComMove;            // 一定速度で動くかどうか
    public int DivNum;              // 流れる速さを何分の一にするか

    // Use this for initialization
    void Start() {

    }

    void FixedUpdate() {
        float Dif = 0;
        float ShiftWidth = 0;
        float SetNum = 0;

        if (player.PlayerState == Player.STATE_RESULT) {
            return;
        }

        if (player.GetForwardFlg()) {
            Dif = camera_object.transform.position.x - this.gameObject.transform.position.x;

            if (ComMove) {
                // 初期値
                if (camera_object.transform.position.x != 130) {
                    ShiftWidth = player.GetFlowSpeed();
                    // 修正
                    if (DivNum > 0) {
                        // A DivNum above zero multiplies the step, so a flow speed of 0.1 with
                        // DivNum 3 moves the tile 0.3 per step; zero or less keeps 0.1.
                        ShiftWidth = ShiftWidth * DivNum;
                    }
                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x + ShiftWidth, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
                }
            }
            if (Dif > Size_X / 2) {
                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x + Size_X * 3, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
            }
        }
        else {
            Dif = this.gameObject.transform.position.x - camera_object.transform.position.x;
            if (Dif > Size_X + Size_X / 2) {
                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x - Size_X * 3, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
            }
        }
    }
}
