/*
 * Moves a cannon back and forth along Bezier curves between its starting position and one or two
 * target objects, and pulses the sprite alpha while the cannon is in use. Each fixed step first
 * updates the tint, then counts down a reuse timer and a rotation-stop timer, then advances the
 * current leg. CheckUse and SetReuseTime gate reuse with a 0.8-second cooldown. SetStopRotateTime
 * freezes progress along the curve until its timer runs out. Start has to run first to record the
 * base position and build the first curve; if either target is missing, no curve is built and
 * movement is skipped.
 */
using UnityEngine;

public class CannonParent : MonoBehaviour
{
    private const int STATE_POS1_GO = 0;
    private const int STATE_POS1_RETURN = 1;
    private const int STATE_POS2_GO = 2;
    private const int STATE_POS2_RETURN = 3;

    private const int STATE_ALPHA_START = 0;
    private const int STATE_ALPHA_END = 1;
    
    /// <summary>
    /// Current leg of the path; the default 0 starts on the trip from the base toward
    /// MovePosition1.
    /// </summary>
    private int State;
    /// <summary>
    /// Direction of the alpha pulse: rising toward 1 or falling toward 0.5.
    /// </summary>
    private int StateAlpha = STATE_ALPHA_START;

    public float speed = 0.01f;
    public Color color;

    
    private Bezier myBezier;
    /// <summary>
    /// Progress along the current curve, reset to 0 at each leg change; at the default speed of
    /// 0.01 per fixed step, a leg takes about 100 steps.
    /// </summary>
    private float t;
    private Vector3 BasePosition;
    public GameObject MovePosition1;
    public GameObject MovePosition2;
    /// <summary>
    /// 0 parks the cannon, 1 cycles base and MovePosition1 only, and any other value alternates
    /// trips to MovePosition1 and MovePosition2.
    /// </summary>
    public int MovePoint;
    /// <summary>
    /// Seconds left before CheckUse reports the cannon usable again.
    /// </summary>
    private float ReuseTime;

    /// <summary>
    /// This class only returns it, through GetBarrelRotate.
    /// </summary>
    protected float barrel_rotate = 0f;
    /// <summary>
    /// While this is above zero, t is not advanced, so the cannon holds its place on the curve.
    /// </summary>
    protected float stop_rotate_time = 0f;
    
	public bool UseFlg = false;

    public tk2dSprite barrel_sprite;
    public tk2dSprite battery_sprite;

	// Use this for initialization
	public virtual void Start ()
    {
        // Every leg starts or ends at this point, so it is the position at the time Start runs.
        BasePosition = gameObject.transform.position;

        // The barrel tint becomes the shared color that FixedUpdate writes to both sprites, so the
        // battery sprite takes on the barrel's tint.
        if (barrel_sprite != null) color = barrel_sprite.color;

        if (MovePosition1 == null || MovePosition2 == null)
        {
            return;
        }
        
        // The first leg runs from the base to MovePosition1, which matches the default State.
        myBezier = new Bezier(
            BasePosition,
            Vector3.zero,
            Vector3.zero,
            MovePosition1.transform.position);
        
    }
	
	// Update is called once per frame
	public virtual void FixedUpdate ()
    {
		// While in use, alpha rises 0.03 per step until it reaches 1, then falls until it is at or
		// below 0.5, and repeats; e.g. from 0.5 it takes 17 steps to pass 1. When not in use,
		// alpha is held at 1.
		if(barrel_sprite!=null&&battery_sprite!=null)
		{
			//大砲が使用中かどうか
			if(UseFlg)
			{
				switch(StateAlpha)
				{
					case STATE_ALPHA_START:
					if(1>color.a)
					{
						color.a+=0.03f;
					}
					else
					{
						StateAlpha = STATE_ALPHA_END;
					}
					break;
					
					case STATE_ALPHA_END:
					if(0.5<color.a)
					{
						color.a-=0.03f;
					}
					else
					{
						StateAlpha = STATE_ALPHA_START;
					}
					break;
				}
			}
			else
			{
				color.a = 1.0f;
			}
			barrel_sprite.color = color;
			battery_sprite.color = color;
		}

        // Both timers are counted down before the movement guards below, so they keep running even
        // for a cannon with no path.
        if(0 < ReuseTime)
        {
            ReuseTime -= Time.deltaTime;
        }
        else
        {
            ReuseTime = 0;
        }

        if(0 < stop_rotate_time)
        {
            stop_rotate_time -= Time.deltaTime;
        }
        else
        {
            stop_rotate_time = 0;
        }

        if (MovePosition1 == null || MovePosition2 == null)
        {
            return;
        }
        // With MovePoint 0 the position is never written, so the cannon stays wherever it is.
        if (MovePoint == 0)
        {
            return;
        }
        switch (State)
        {
            //１にいく
            case STATE_POS1_GO:
                // A leg ends on the step after t reaches 1; that step resets t and builds the next
                // curve instead of advancing.
                if (t < 1.0f)
                {
                    if (stop_rotate_time <= 0.0f) t += speed;
                }
                else
                {
                    t = 0;
                    State = STATE_POS1_RETURN;
                    myBezier = new Bezier(
                        MovePosition1.transform.position,
                        Vector3.zero,
                        Vector3.zero,
                        BasePosition);
                }
                break;

            //ベースに戻る１
            case STATE_POS1_RETURN:
                if (t < 1.0f)
                {
                    if (stop_rotate_time <= 0.0f) t += speed;
                }
                else
                {
                    t = 0;
                    // After MovePosition1, a MovePoint of 1 heads back to MovePosition1 and any
                    // other non-zero value heads to MovePosition2.
                    if (MovePoint == 1)
                    {
                        State = STATE_POS1_GO;
                        myBezier = new Bezier(
                            BasePosition,
                            Vector3.zero,
                            Vector3.zero,
                            MovePosition1.transform.position);
                    }
                    else
                    {
                        State = STATE_POS2_GO;
                        myBezier = new Bezier(
                        BasePosition,
                        Vector3.zero,
                        Vector3.zero,
                        MovePosition2.transform.position);
                    }

                }
                break;

            //2に行く
            case STATE_POS2_GO:
                if (t < 1.0f)
                {
                    if (stop_rotate_time <= 0.0f) t += speed;
                }
                else
                {
                    t = 0;
                    State = STATE_POS2_RETURN;
                    myBezier = new Bezier(
                        MovePosition2.transform.position,
                        Vector3.zero,
                        Vector3.zero,
                        BasePosition);
                }
                break;

            //ベースにもどる2
            case STATE_POS2_RETURN:
                if (t < 1.0f)
                {
                    if (stop_rotate_time <= 0.0f) t += speed;
                }
                else
                {
                    t = 0;
                    // After the second target, the cycle restarts with MovePosition1.
                    State = STATE_POS1_GO;
                    myBezier = new Bezier(
                        BasePosition,
                        Vector3.zero,
                        Vector3.zero,
                        MovePosition1.transform.position);
                }
                break;
        }
        // The position is set on every step, even while stop_rotate_time holds t still.
        Vector3 nowPosition = myBezier.GetPointAtTime(t);
        transform.position = nowPosition;
    }

    public bool CheckUse()
    {
        bool ret = false;
        // FixedUpdate clamps ReuseTime to 0, so this becomes true once the 0.8-second countdown
        // has run out.
        if(ReuseTime <= 0.0f)
        {
            ret = true;
        }
        return ret;
    }

    public void SetReuseTime()
    {
        ReuseTime = 0.8f;
    }
    public float GetBarrelRotate()
    {
        return barrel_rotate;
    }

    public void SetStopRotateTime(float time)
    {
        stop_rotate_time = time;
    }
    
}
