/*
 * Moves a tutorial arrow leftward in a sine wave and handles its hit or removal. Start records the
 * local start position, picks the wave direction from startCheck, and finds the player through the
 * first MapParts parent, destroying the arrow if there is none. FixedUpdate steps through waiting,
 * firing, wave movement and fading states. Because StopState starts at 1, the arrow fires at once
 * unless it is set to 0. Trigger flags set in OnTriggerEnter are handled on the next fixed step.
 */
using UnityEngine;

public class ArrowHae : MonoBehaviour
{
    private float SPEED = 5f;

    [SerializeField]
    private bool startCheck;
    private Vector3 Vec3Move;
    private GameObject PlayerOb;
    private int Count;
    private float Angle;
    private Vector3 defpos;
    /// <summary>
    /// Starting at 1 skips the proximity wait of state 0.
    /// </summary>
    public int StopState = 1;

    private int dirction;

    private bool playerDeadFlg = false;
    private bool arrowDeadFlg = false;
    // Use this for initialization
    void Start()
    {
        Vec3Move.x = 0;
        Vec3Move.y = -0.1f;
        Vec3Move.z = 0;
        Angle = 0;
        defpos = transform.localPosition;

        if (!startCheck)
        {
            // With startCheck false the wave starts upward; with startCheck true it starts
            // downward.
            dirction = 1;
        }
        else
        {
            dirction = -1;
        }
        GameObject tempOb = gameObject;
        int a = 0;
        while (tempOb.transform.parent != null)
        {
            tempOb = tempOb.transform.parent.gameObject;
            if (tempOb.GetComponent<MapParts>() != null)
            {
                PlayerOb = tempOb.GetComponent<MapParts>().player.gameObject;
                break;
            }
            a++;
        }

        if (PlayerOb == null)
        {
            // Destroy takes effect later, so the log line after it still runs.
            Destroy(gameObject);
            Debug.Log("プレイヤーの情報が参照できませんでした。このオブジェクトを消しておきます");
        }

    }

    void FixedUpdate()
    {
        switch (StopState)
        {
            case 0:
                // The arrow fires once it is within 120 units to the right of the player.
                if (transform.position.x < PlayerOb.transform.position.x + 120.0f)
                {
                    StopState = 1;
                }
                break;

            case 1:
                Vec3Move.y = 0;
                StopState = 2;
                AudioManager.Instance.SePlay(AudioManager.SE_INDEX.ARROW);
                rigidbody.AddForce(Vec3Move, ForceMode.VelocityChange);
                break;

            case 2:
                Angle += dirction * Time.deltaTime;
                // Height is the start height plus 10 times the sine of Angle, which changes by 1
                // per second; with direction 1, the arrow is 10 above its start after about 1.57
                // seconds. x keeps decreasing by 5 per second from its current value.
                Vector3 vec = new Vector3(defpos.x, defpos.y + Mathf.Sin(Angle) * 10, 0);
                vec.x = transform.localPosition.x - SPEED * Time.deltaTime;
                transform.localPosition = vec;
                break;
            case 3:
                GetComponent<tk2dSprite>().color *= 0.98f;
                break;
        }

        // Player contact is reported through Player.Arrow and the arrow is removed, unless a drill
        // or Line hit has already disabled it.
        if (playerDeadFlg && !arrowDeadFlg)
        {
            StopState = 3;
            PlayerOb.GetComponent<Player>().Arrow();
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        if (StopState != 3)
        {
            if (collider.gameObject.tag == "PlayerDrill")
            {

                // Velocity is cleared and the collider turned off, and the fade state takes over.
                StopState = 3;
                rigidbody.velocity = Vector3.zero;
                GetComponent<BoxCollider>().enabled = false;

                arrowDeadFlg = true;
            }
            else if (StopState == 2 && collider.gameObject.tag == "Line")
            {
                // Lines stop the arrow only while it is moving in state 2.
                StopState = 3;
                rigidbody.velocity = Vector3.zero;
                GetComponent<BoxCollider>().enabled = false;

                arrowDeadFlg = true;
            }
        }
            

        // This check also runs after the arrow is disabled, but the flag then has no effect
        // because arrowDeadFlg is already set.
        if (collider.gameObject.tag == "Player")
        {
            playerDeadFlg = true;
        }
    }
}
