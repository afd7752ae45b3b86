/*
 * Walks an enemy left and right within LimitDistance of its starting x and makes it jump at a
 * fixed interval. Each fixed step sets the horizontal velocity, advances the jump timers, and then
 * turns the enemy around if it has passed a bound, so it overshoots slightly before turning.
 */
using UnityEngine;

public class EnemyMove : MonoBehaviour
{
    /// <summary>
    /// A jump sets vertical velocity straight to this value rather than adding force.
    /// </summary>
    private const float JumpPower = 50;

    [SerializeField]
    [Range(0, 1)]
    private float jumpWaitingTime;
    private float JumpTimer = 0;

    [SerializeField]
    private MoveDirection moveDir;
    private float startPosition;

    [SerializeField]
    private float Speed = 10;
    [SerializeField]
    private float LimitDistance = 5;

    [SerializeField]
    private float JumpInterval = 3;


    [SerializeField]
    public enum MoveDirection
    {
        Right,
        Left,
        Stop
    }

    void Start()
    {
        startPosition = transform.position.x;
        // Applies the facing for the serialized direction; every direction except Right, Stop
        // included, gets a mirrored scale.
        DirectionChange(moveDir);
    }

    void FixedUpdate()
    {
        Move();
        Jump();
        JudgLimit();
    }

    private void Move()
    {
        // Stop leaves velocity untouched, so physics alone moves a stopped enemy.
        if (moveDir == MoveDirection.Left)
        {
            rigidbody.velocity = new Vector3(-Speed, rigidbody.velocity.y, rigidbody.velocity.z);
        }
        else if (moveDir == MoveDirection.Right)
        {
            rigidbody.velocity = new Vector3(Speed, rigidbody.velocity.y, rigidbody.velocity.z);
        }
    }

    private void Jump()
    {
        if (jumpWaitingTime > 0)
        {
            jumpWaitingTime -= Time.deltaTime;
        }
        else
        {
            // An interval of exactly -1 turns jumping off.
            if (JumpInterval == -1) return;
            JumpTimer += Time.deltaTime;
            if (JumpTimer > JumpInterval)
            {
                rigidbody.velocity = new Vector3(rigidbody.velocity.x, JumpPower, rigidbody.velocity.z);
                JumpTimer = 0;
            }
        }
    }

    private void JudgLimit()
    {
        if (moveDir == MoveDirection.Stop) return;

        // With a start x of 10 and LimitDistance 5, the enemy turns right below x 5 and left above
        // x 15.
        if (startPosition - LimitDistance > transform.position.x)
        {
            DirectionChange(MoveDirection.Right);
        }
        else if (startPosition + LimitDistance < transform.position.x)
        {
            DirectionChange(MoveDirection.Left);
        }
    }

    private void DirectionChange(MoveDirection direction)
    {
        transform.localScale = (direction == MoveDirection.Right) ? Vector3.one : new Vector3(-1, 1, 1);
        moveDir = direction;
    }
}
