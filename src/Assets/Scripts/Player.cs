/*
 * Runs the player character in a physics-driven side-scrolling stage. Start reads the selected
 * character's stats from CharaStatus.StatusTable and uses them to set up the colliders, the shield
 * size and a custom gravity. After that, FixedUpdate does the per-step work: it applies gravity,
 * measures speed from the change in x position, tilts the sprite along its velocity, times out
 * power-ups, runs the airplane and cannon gimmicks, and drives the walk and hops after a goal. The
 * trigger and collision handlers start power-ups and gimmicks, or call Dead. Dead and Clear both
 * check STATE_RESULT before setting it, so only the first of them to run takes effect.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Player : MonoBehaviour
{
    public const int    STATE_START = 0;
	public const int    STATE_NORMAL = 1;
	public const int    STATE_RESULT = 2;

    /// <summary>
    /// Compared against MagnetTime, which grows by deltaTime each step, so the magnet ends on the
    /// first step after more than 10 seconds have passed.
    /// </summary>
    private const int   MAGNET_TIME = 10;
    /// <summary>
    /// SetReDistance multiplies the map count by this value to get the goal distance; for example,
    /// 3 maps give 399.9 units.
    /// </summary>
    private const float MAP_WIDTH = 133.3f;
    /// <summary>
    /// SetReDistance uses this name as is, or with "_english" appended, to pick the distance label
    /// sprite.
    /// </summary>
    private const string DISTANCR_NAME_NORMAL       = "menu_distance";
    /// <summary>
    /// These are the two phases of the damage blink: in STATE_ALPHA_START the alpha rises, and in
    /// STATE_ALPHA_END it falls.
    /// </summary>
    private const int   STATE_ALPHA_START = 0;
    private const int   STATE_ALPHA_END = 1;
    private const   string ENEMY_DEFEAT = "EnemyDefeat";


	public MapManager   MapManagerSc;
	public tk2dSpriteAnimator spriteAnimator;

	/// <summary>
	/// Holds the position from the previous physics step, so Speed can be derived from the movement
	/// since then.
	/// </summary>
	private Vector3     OldPosition = Vector3.zero;
	/// <summary>
	/// Set each step to the x movement times 100; for example, moving 0.3 units right in one step
	/// gives 30.
	/// </summary>
	private float   	Speed;
	private bool        ForwardFlg = true;
	public int      	PlayerState = STATE_NORMAL;
    
	public GameOverMessage  gameover_message;
	public GameClear    gameclear_message;
    public MeshRenderer mesh;
	public SphereCollider hitSphereCollider;
	public CapsuleCollider hitCapsuleCollider;
    public Score        score;
    public Result       result;
	public GoalEffectManager GoalEffect;
	public Smoke        smoke;
	public TextMesh    distance_text;
    public tk2dSprite   distance_sprite;
    /// <summary>
    /// The x offset from PlayerObject this step; distance_max keeps the largest value seen, so the
    /// displayed distance never goes down when the player moves back.
    /// </summary>
    private float       distance;
    public  float       distance_max;
	public GameObject   PlayerObject;
    public DeadAnime    dead_anime;
    /// <summary>
    /// The value shown in meters: distance_max / 10 in endless mode, or the remaining distance to
    /// the goal otherwise.
    /// </summary>
    public BossLoseAnime bossLose_Anime;			public float 				Distance;
	public PlayerTracking   player_magnet_area;

    /// <summary>
    /// MagnetTime counts up from 0, while InvincibleTime counts down from the duration passed to
    /// Invincible or DamageFlash.
    /// </summary>
    private float       MagnetTime;
	private bool        MagnetFlg;
    private float       InvincibleTime;
    private bool        InvincibleFlg;

	/// <summary>
	/// Only the alpha of this colour changes; the blink writes it to the animated sprite each step
	/// while Damageflg is set.
	/// </summary>
	private Color 		color = new Color (1,1,1,1);
	/// <summary>
	/// Holds the highest forward Speed seen, truncated to an int; backward speeds are negative and
	/// never raise it.
	/// </summary>
	public int      	max_speed;
	/// <summary>
	/// An index into CharaStatus.StatusTable, loaded from PlayerPrefs in Start; every per-character
	/// lookup in this class uses it.
	/// </summary>
	public int      	CharaData;
	public TouchAndMouse touchiandmouse;
	public LineGauge    linegauge;
    private int         ColorState = STATE_ALPHA_START;
    private bool        Damageflg;
	/// <summary>
	/// FlowSpeed is Speed times this value; for example, a Speed of 50 gives -0.05.
	/// </summary>
	public float        FlowNum = -0.001f;
	private float       FlowSpeed;
    public 	LineDrawController linedraw;
    public bool SpeedUp;
    public bool SpeedDown;
	public float addSpeed;
    /// <summary>
    /// AirborneAlert clears this flag after its 0.6 second wait.
    /// </summary>
    public bool fallreturn;

    public FootCollider foot;

    /// <summary>
    /// Holds one of the GIMMICK_STATE_* values. While it is not NONE, the deaths from needles,
    /// enemies, rocks, icicles, erasers and arrows are skipped, and FixedUpdate pins the player to
    /// the gimmick object.
    /// </summary>
    public int GimmickState;
    /// <summary>
    /// Counts physics steps spent in the current gimmick, and is reset to 0 when the gimmick
    /// launches the player.
    /// </summary>
    public int GimmickCounter;

    private GameObject UseAirplane;
    private GameObject CannonOb;
    /// <summary>
    /// A scratch vector shared by the parachute clamp, the airplane ride and the cannon shot; each
    /// use sets the components it reads before using it.
    /// </summary>
    private Vector3 Vec3CalBox;
    public const int GIMMICK_STATE_NONE = 0;
    public const int GIMMICK_STATE_AIRPLANE = 1;
    public const int GIMMICK_STATE_CANNON = 2;
    private float SmallTime;
    private bool SmallFlg;
    /// <summary>
    /// NormalPlayerSize is captured in Start so the small power-up can restore it; SmallPlayerSize
    /// is a fixed 0.6 on every axis.
    /// </summary>
    private Vector3 NormalPlayerSize;
    private Vector3 SmallPlayerSize;

    private float GlassTime;
    public bool GlassFlg;
    public tk2dSprite GlassSprite;
    private float ParachuteTime;
    private bool ParachuteFlg;
    private Color ParachuteColor;
    public tk2dSprite ParachuteSprite;
    private float DrillTime;
    private bool DrillFlg;
    private Color DrillColor;
    public tk2dSprite DrillSprite;
    public tk2dSprite DrillRoboSprite;
    public tk2dSprite ShieldOb;
    public ParticleSystem ShieldPS;
    /// <summary>
    /// Moves 0.02 per physics step toward 1 while invincible and toward 0 otherwise, so a full fade
    /// takes 50 steps.
    /// </summary>
    private float ShieldAlfa = 1.0f;
    /// <summary>
    /// The base particle size, read in Start before the character's shield size is applied, so
    /// later resizes are computed from the unscaled value.
    /// </summary>
    private float ShieldEffSize;

    public bool RiverFlg;
    /// <summary>
    /// When set, this forces the small size every step and takes precedence over the timed SmallFlg
    /// power-up.
    /// </summary>
    public bool LoopSmallFlg;	public DarkArea DarkAreaSprite;
	public float ReDistance;
    /// <summary>
    /// Stays true until SetReDistance switches the distance display to counting down toward the
    /// goal.
    /// </summary>
    private bool EndLessFlg = true;
    private float IceBlockSpeedMax = 220f;
	public  GameObject  centerAnchor;

	private Vector3 		gravity;
	public  GameObject		itemChalkEffect;

	/// <summary>
	/// mCenterLength and mCharaVelocity are captured in Clear, and FixedUpdate uses them to slow
	/// the walk toward the result object.
	/// </summary>
	private Vector3			mCenterLength;
	private Vector3			mCharaVelocity;
	private Vector3			mCalcVector3;
	/// <summary>
	/// Set once the player has landed past the result object; it stops the velocity tilt and keeps
	/// the clear-jump coroutine from starting twice.
	/// </summary>
	private bool			mClearJumpFlg;
	/// <summary>
	/// Set at the end of the clear-jump coroutine; from then on, FixedUpdate pushes the player
	/// right on every step.
	/// </summary>
	private bool			mEndClearDirectionFlg;
	/// <summary>
	/// Holds points already promised by the StartPointInvoke methods but not yet added to Score;
	/// CheckStockScore hands this value to the result.
	/// </summary>
	public  int				mStockScore;
    public Tutorial         tutorial;
    public string           playerspname = "hoge";

	/// <summary>
	/// Grows by deltaTime each step and drives the PingPong blink of the parachute and drill
	/// sprites.
	/// </summary>
	private float pingpongTime;
    /// <summary>
    /// Counts down to 0 each step; the cannon shot sets it to 0.3.
    /// </summary>
    public float noDashTime;

    private void Start()
    {
        // The scale is captured before any shrinking, so the small power-up can restore the
        // original size later.
        NormalPlayerSize = transform.localScale;
        SmallPlayerSize = Vector3.one * 0.6f;
        // The particle size is read here, before it is multiplied by the character's shield size
        // below.
        ShieldEffSize = ShieldPS.startSize;        CharaData = PlayerPrefs.GetInt("SELECT_CHARA_DATA");

		PlayerPrefs.SetInt ("GoalClear", 0);
		spriteAnimator.Play(CharaStatus.StatusTable[CharaData].animation);

        ShieldOb.transform.localScale = Vector3.one * CharaStatus.StatusTable[CharaData].shield_size;
        ShieldPS.startSize *= CharaStatus.StatusTable[CharaData].shield_size;
        foot.PositionSpecified(CharaStatus.StatusTable[CharaData].smoke_offset);

        Debug.Log("これが今回のステージナンバー" + PlayerPrefs.GetInt("SELECT_AREA"));
		// In the town area, the small hit radii are used from the start.
		if (PlayerPrefs.GetInt ("SELECT_AREA") != Define.AREA_TOWN) {
			SetCollider (false);
		} else {
			SetCollider (true);
		}
		player_magnet_area.gameObject.SetActive(false);
        InitInvincible();
        // Seeding the old position here keeps the first Speed from being measured against the
        // origin.
        OldPosition = gameObject.transform.position;
		// The downward pull grows with weight; for example, a weight of 5 gives -100. FixedUpdate
		// applies it with ForceMode.Acceleration, so the pull does not depend on mass.
		gravity   = new Vector3(0.0f, -80.0f - CharaStatus.StatusTable[PlayerPrefs.GetInt ("SELECT_CHARA_DATA")].weight * 4, 0.0f);

        // The colours are copied so FixedUpdate can change their alpha and assign them back each
        // step.
        DrillColor   = DrillSprite.color;
        ParachuteColor = ParachuteSprite.color;
        
		pingpongTime = 0.0f;
		ParachuteSprite.gameObject.SetActive (false);
		DrillSprite.gameObject.SetActive     (false);
		DrillRoboSprite.gameObject.SetActive (false);
		GlassSprite.gameObject.SetActive     (false);

		string spriteId = GetComponent<tk2dSprite> ().CurrentSprite.name;
		Debug.Log (spriteId);
		// This drops the last character of the current sprite name; for example, "abc1" gives
		// "abc". A name with no characters would make Substring throw.
		playerspname = spriteId.Substring (0, spriteId.Length - 1);
	}

	/// <summary>
	/// Sizes the capsule from the normal or the small hit radii and moves the sphere by the foot
	/// offset. The sphere's radius is left unchanged.
	/// </summary>
	public void SetCollider(bool small_flg = false){
		float hitx     = 0.0f;
		float hity     = 0.0f;
		float offset_y = CharaStatus.StatusTable[CharaData].foot_offset_y;
		if (small_flg == false) {
			hitx = CharaStatus.StatusTable [CharaData].hit_radius.x;
			hity = CharaStatus.StatusTable [CharaData].hit_radius.y;
		} else {
			hitx = CharaStatus.StatusTable [CharaData].hit_radius_small.x;
			hity = CharaStatus.StatusTable [CharaData].hit_radius_small.y;
		}

		hitCapsuleCollider.enabled = true;
		// The capsule lies along the longer axis: the shorter extent becomes the radius and the
		// longer one the height. For example, radii (2, 1) give direction 0 (X), radius 1 and
		// height 2.
		if (hitx >= hity) {
			hitCapsuleCollider.direction = 0;
			hitCapsuleCollider.radius = hity;
			hitCapsuleCollider.height = hitx;
		} else {
			hitCapsuleCollider.direction = 1;
			hitCapsuleCollider.radius = hitx;
			hitCapsuleCollider.height = hity;
		}

		hitSphereCollider.center = new Vector3(0.0f, offset_y, 0.0f);
	}


    private void FixedUpdate()
    {
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so every timer in this method
		// advances in physics time.
		pingpongTime += Time.deltaTime;
		rigidbody.AddForce(gravity, ForceMode.Acceleration);

        SetDistance();
        Speed = (gameObject.transform.position.x - OldPosition.x) * 100.0f;
        if (Speed >= 0)
        {
            ForwardFlg = true;
        }
        else
        {
            ForwardFlg = false;
        }
        int move_speed = (int)Mathf.Abs(Speed);
        if (max_speed < Speed)
        {
            max_speed = (int)Speed;
        }
        // move_speed / 9 is integer division, so a speed of 45 plays at 8 fps, and a stopped
        // player still animates at 3 fps.
        spriteAnimator.ClipFps = (3 + move_speed/9);
        OldPosition = gameObject.transform.position;

		if (mClearJumpFlg == false) {
			PlayerPrefs.SetInt ("GoalClear", 1);
			float calc = 0;
			// The tilt is vy / (vx + |vy|) scaled by 80 when rising, or by 30 on the ground and 20
			// in the air when falling. For example, vx 30 and vy 10 give 0.25 × 80 = 20 degrees,
			// and vy -10 on the ground gives -7.5.
			if (rigidbody.velocity.x > 0.1f && rigidbody.velocity.y != 0.0f) {
				calc = rigidbody.velocity.y;
				if (calc > 0.0f) {
					calc  = rigidbody.velocity.x + calc;
					float per = rigidbody.velocity.y / calc;
					calc = 80.0f * per;
				} else {
					calc  = rigidbody.velocity.x + (calc * -1.0f);
					float per = rigidbody.velocity.y / calc;
					if (foot.GetLandFlg() == true) {
						calc = 30.0f * per;
					} else {
						calc = 20.0f * per;
					}
				}
				float angleZ = calc;
				transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (0f, 0f, angleZ), 40.0f * Time.deltaTime);
			} else {
				// When moving forward with no vertical speed, the player levels out slowly at a 1×
				// lerp rate.
				if (rigidbody.velocity.x > 0.1f) {
					transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler (0f, 0f, 0f), 1.0f * Time.deltaTime);
				}
			}
		}

        // Falling below y = -10 records the pitfall reason, then kills the player.
        if (gameObject.transform.position.y < -10)
        {
            result.mResultTips.State = ResultTips.DEAD_PITFALL;
            Dead();
        }
        if (MagnetFlg == true)
        {
            MagnetTime += Time.deltaTime;
            if (MagnetTime > MAGNET_TIME)
            {
                MagnetFlg = false;
                MagnetTime = 0.0f;
                player_magnet_area.gameObject.SetActive(false);
                AudioManager.Instance.SeStop(AudioManager.SE_INDEX.USE_MAGNET);
            }
        }
        // The shield particles follow the player's x scale, so the shield shrinks along with the
        // character.
        if (LoopSmallFlg == true) {
			transform.localScale = SmallPlayerSize;
			ShieldPS.startSize = ShieldEffSize * CharaStatus.StatusTable[CharaData].shield_size * SmallPlayerSize.x;
		} else if (SmallFlg == true) {
			SmallTime += Time.deltaTime;

			// The shrink happens in three stages: 30% of the way before 0.3 s, 60% before 0.6 s,
			// and the full small size before 1 s. With a normal scale of 1, the stages are 0.88,
			// 0.76 and 0.6. The small collider is applied only once, on the step that reaches the
			// full small size.
			if (transform.localScale != SmallPlayerSize) {
				Vector3 s_data = NormalPlayerSize - SmallPlayerSize;

				if (SmallTime < 0.3f) {
					Vector3 s_size = NormalPlayerSize - (s_data * 0.3f);
					transform.localScale = s_size;
					ShieldPS.startSize = ShieldEffSize * CharaStatus.StatusTable[CharaData].shield_size * (NormalPlayerSize.x - (s_data.x * 0.3f));
				} else if (SmallTime < 0.6f) {
					Vector3 s_size = NormalPlayerSize - (s_data * 0.6f);
					transform.localScale = s_size;
					ShieldPS.startSize = ShieldEffSize * CharaStatus.StatusTable[CharaData].shield_size * (NormalPlayerSize.x - (s_data.x * 0.6f));
				} else if (SmallTime < 1.0f) {
					Vector3 s_size = SmallPlayerSize;
					if (transform.localScale != SmallPlayerSize) {
                        SetCollider (true);	
                    }
					transform.localScale = s_size;
					ShieldPS.startSize = ShieldEffSize * CharaStatus.StatusTable[CharaData].shield_size * SmallPlayerSize.x;
				}						
			}

			// After 5 seconds, the normal size, the large collider and the shield are restored.
			// Picking up another Small item resets SmallTime, which restarts this 5-second window.
			if (SmallTime > 5) {
				SmallFlg = false;
				SetCollider();
				SmallTime = 0.0f;
				transform.localScale = NormalPlayerSize;
				ShieldOb.transform.localScale = Vector3.one * CharaStatus.StatusTable[CharaData].shield_size;
			    ShieldPS.startSize = ShieldEffSize * CharaStatus.StatusTable[CharaData].shield_size;

            }
		} else {
			// This branch runs only when neither small flag is set.
			if (gameObject.transform.position.y < -10) {
				rigidbody.constraints = RigidbodyConstraints.FreezePosition;         //落ちたら止まる
			}
		}

        if (GlassFlg == true)
        {
            GlassTime += Time.deltaTime;
            if (GlassTime > 8)
            {
                GlassFlg = false;
                GlassTime = 0.0f;
                GlassSprite.gameObject.SetActive(false);
                AudioManager.Instance.SeStop(AudioManager.SE_INDEX.USE_LENS);
            }
        }

        // The parachute caps the fall speed at -15 while keeping the current x velocity. It lasts
        // 5 seconds and blinks after 3.
        if (ParachuteFlg == true)
        {
			
            ParachuteTime += Time.deltaTime;
            Vec3CalBox.x =   rigidbody.velocity.x;
            Vec3CalBox.z = 0.0f;
            Vec3CalBox.y = -15.0f;
	        if(rigidbody.velocity.y < Vec3CalBox.y)
	        {
		        rigidbody.velocity = Vec3CalBox;
	        }
            if (ParachuteTime > 5.0f)
            {
                ParachuteFlg = false;
                ParachuteTime = 0.0f;
                ParachuteSprite.gameObject.SetActive(false);
            }

            if(ParachuteTime > 3.0f)
            {
                // PingPong moves between 0 and 0.8, so the alpha swings between 1 and 0.2.
                ParachuteColor.a = 1.0f - Mathf.PingPong(pingpongTime * 3.0f, 0.8f);
            }
            else
            {
                ParachuteColor.a = 1.0f;
            }
        }
        // The colour is assigned even when the parachute is inactive, so the last alpha set stays
        // on the sprite.
        ParachuteSprite.color = ParachuteColor;


        if (DrillFlg == true)
        {
            // The drill timer pauses while a tutorial is shown; the drill lasts 10 seconds of play
            // and blinks after 7.
            if( tutorial.showFlg == false )
            {
             DrillTime += Time.deltaTime;
            }
            if (DrillTime > 10.0f)
            {
                DrillFlg = false;
                DrillTime = 0.0f;
                DrillSprite.gameObject.SetActive(false);
            }

            if(DrillTime > 7.0f)
            {
                DrillColor.a = 1.0f - Mathf.PingPong(pingpongTime * 3.0f, 0.8f);
            }
            else
            {
                DrillColor.a = 1.0f;
            }
        }
        DrillSprite.color = DrillColor;
		
		// When the countdown runs out, the damage blink also ends, so DamageFlash lasts exactly as
		// long as its invincibility.
		if (InvincibleFlg == true) {
			InvincibleTime -= Time.deltaTime;
			if (InvincibleTime <= 0.0f) {
				InitInvincible();
				DamageStop();
			}
		}
			
        if (InvincibleFlg == true)
        {
            ShieldAlfa += 0.02f;
            if(ShieldAlfa > 1.0f)
            {
                ShieldAlfa = 1.0f;
            }
            ShieldOb.color = new Color((1.0f / 255.0f) * 255.0f, (1.0f / 255.0f) * 255.0f, (1.0f / 255.0f) * 255.0f, ShieldAlfa);
            ShieldPS.startColor = new Color((1.0f / 255.0f) * 255.0f, (1.0f / 255.0f) * 255.0f, (1.0f / 255.0f) * 255.0f, ShieldAlfa);
        }
        else
        {
            ShieldAlfa -= 0.02f;
            if(ShieldAlfa < 0.0f)
            {
                ShieldAlfa = 0.0f;
            }
            ShieldOb.color = new Color((1.0f / 255.0f) * 255.0f, (1.0f / 255.0f) * 255.0f, (1.0f / 255.0f) * 255.0f, ShieldAlfa);
            ShieldPS.startColor = new Color((1.0f / 255.0f) * 255.0f, (1.0f / 255.0f) * 255.0f, (1.0f / 255.0f) * 255.0f, ShieldAlfa);
        }

        noDashTime -= Time.deltaTime;
        if(noDashTime < 0)
        {
            noDashTime = 0;
        }
        switch (GimmickState)
        {
            case GIMMICK_STATE_NONE:
                break;
            case GIMMICK_STATE_AIRPLANE:
                // If the airplane object has been destroyed, the player is released from the
                // gimmick.
                if(UseAirplane == null)
                {
                    GimmickState = GIMMICK_STATE_NONE;
                    break;
                }

                transform.localRotation = new Quaternion(0, 0, 0, 0);
                GimmickCounter++;
                // Each step, the player is placed 5 units above the plane at the player's own z,
                // and the velocity is zeroed so gravity does not build up while riding.
                Vec3CalBox = UseAirplane.transform.position;
                Vec3CalBox.y += 5;
                Vec3CalBox.z = gameObject.transform.position.z;
                rigidbody.velocity = Vector3.zero;
                gameObject.transform.position = Vec3CalBox;

                // After 81 steps, the player is launched at (150, 15) with 2 seconds of
                // invincibility, and the plane is destroyed.
                if (GimmickCounter > 80)
                {
                    Invincible(2.0f);
                    GimmickCounter = 0;
                    GimmickState = GIMMICK_STATE_NONE;

                    Vec3CalBox.y = 15;
                    Vec3CalBox.x = 150.0f;
                    Vec3CalBox.z = 0.0f;
                    rigidbody.velocity = Vec3CalBox;

                    Destroy(UseAirplane.gameObject);
                    UseAirplane = null;
                }
                break;
            case GIMMICK_STATE_CANNON:
                // The player is held at the barrel's position and angle; the mesh was hidden on
                // entry.
                GimmickCounter++;
                transform.position = CannonOb.transform.position;
                rigidbody.velocity = Vector3.zero;
                rigidbody.angularVelocity = Vector3.zero;
                transform.eulerAngles = CannonOb.transform.eulerAngles;
                // After 21 steps, the player is shot along the barrel's z angle at 150; for
                // example, 45 degrees gives about (106.1, 106.1). The velocity was zeroed this
                // step, so the VelocityChange becomes the whole velocity.
                if (GimmickCounter > 20)
                {
                    Invincible(2.0f);
                    GimmickCounter = 0;
                    GimmickState = GIMMICK_STATE_NONE;

                    Vec3CalBox.x = Mathf.Cos((CannonOb.transform.eulerAngles.z * Mathf.PI) / 180.0f);
                    Vec3CalBox.y = Mathf.Sin((CannonOb.transform.eulerAngles.z * Mathf.PI) / 180.0f);
                    Vec3CalBox *= 150.0f;
                    Vec3CalBox.z = 0.0f;
                    mesh.enabled = true;
                    PlayerMove(Vec3CalBox, ForceMode.VelocityChange);
                    Invincible(3.0f);
                    AudioManager.Instance.SePlay(AudioManager.SE_INDEX.CANNON);
                    noDashTime = 0.3f;
                }
                break;
        }

		// ダメージを受けたらキャラが点滅する
        if (Damageflg == true)
        {
            // The alpha rises by 0.4 until it reaches 1, then falls by 0.4 until it is at or below
            // 0.3. Starting from 1.0, the values run 0.6, 0.2, then rise back through 0.6 to 1.0.
            switch (ColorState)
            {
                case STATE_ALPHA_START:
                    if (color.a < 1)
                    {
                        color.a += 0.4f;
                    }
                    else
                    {
                        ColorState = STATE_ALPHA_END;
                    }
                    break;

                case STATE_ALPHA_END:
                    if (color.a > 0.3f)
                    {
                        color.a -= 0.4f;
                    }
                    else
                    {
                        ColorState = STATE_ALPHA_START;
                    }
                    break;

            }
            spriteAnimator.Sprite.color = color;
        }
        FlowSpeed = Speed * FlowNum;

		// After a goal clear, the drill and parachute are removed and the player levels out.
		if (PlayerState == STATE_RESULT && result.GetResultType() == Result.RESULT_TYPE.GAME_CLEAR) {
			PlayerPrefs.SetInt ("GoalClear", 1);
			transform.rotation = Quaternion.Lerp (transform.rotation, Quaternion.Euler(0f,0f,0f), 20.0f * Time.deltaTime);
			{
				DrillTime = 0.0f;
				DrillFlg = false;
				DrillSprite.gameObject.SetActive(false);

				ParachuteTime = 0.0f;
				ParachuteFlg = false;
				ParachuteSprite.gameObject.SetActive(false);
			}
			// Until the player reaches the result object, the x velocity is 10 plus the captured
			// vx scaled by the fraction of distance left, so it slows linearly. For example, with
			// vx 40 and half the distance left, it is 30.
			if (transform.position.x < result.transform.position.x) {
				mCalcVector3   = mCharaVelocity;
				mCalcVector3.y = rigidbody.velocity.y;
				mCalcVector3.x = 10.0f + (mCalcVector3.x * ((result.transform.position.x - transform.position.x) / mCenterLength.x));
				rigidbody.velocity = mCalcVector3;
			} else {
				// Once past the result object and grounded, the player stops and the two-hop
				// coroutine starts; mClearJumpFlg keeps it from restarting.
				if (mClearJumpFlg == false) {
					if (foot.GetLandFlg () == true) {
						rigidbody.velocity = mCharaVelocity = Vector3.zero;
						mClearJumpFlg = true;
						StartCoroutine(_CharacterClearJump());
					}
				}
			}
		}

		if (mEndClearDirectionFlg == true) {
			// After the hops, the player is pushed right with an acceleration of 100 plus three
			// times the character's speed stat.
			PlayerMove (Vector3.right * (100.0f + (CharaStatus.StatusTable[PlayerPrefs.GetInt ("SELECT_CHARA_DATA", 0)].speed * 3.0f)), ForceMode.Acceleration);
		}
    }

	/// <summary>
	/// Makes two hops, each launched upward at half the gravity strength (gravity -100 gives 50).
	/// Each hop waits for the foot to leave the ground and then land. The gauge effect plays during
	/// the first hop, and the gauge result comes on its landing. The result screen opens 1 second
	/// after the second landing. If the foot never reports a change, the coroutine keeps waiting.
	/// </summary>
	private IEnumerator _CharacterClearJump(){
		mCalcVector3 = Vector3.zero;
		mCalcVector3.y = 0.5f * -gravity.y;
		rigidbody.velocity = mCalcVector3;
		do {
			yield return new WaitForEndOfFrame ();
		} while(foot.GetLandFlg () == true);
		linegauge.PlayGaugeScoreEffect ();
		do {
			yield return new WaitForEndOfFrame ();
		} while(foot.GetLandFlg () == false);
		linegauge.Result ();
		mCalcVector3 = Vector3.zero;
		mCalcVector3.y = 0.5f * -gravity.y;
		rigidbody.velocity = mCalcVector3;
		do {
			yield return new WaitForEndOfFrame ();
		} while(foot.GetLandFlg () == true);
		do {
			yield return new WaitForEndOfFrame ();
		} while(foot.GetLandFlg () == false);
		mEndClearDirectionFlg = true;
		yield return new WaitForSeconds (1.0f);
		result.StartResult (Result.RESULT_TYPE.GAME_CLEAR, 0.0f);
        SeStop();
	}


	private IEnumerator AirborneAlert(){
		// 滑り台の出口が下向きで落ちているときはキャラが反射しないように猶予を持たせる
		yield return new WaitForSeconds (0.6f);
		{
			fallreturn = false;
		}
			// After the grace period, the player gets a (30, 40) velocity change.
			PlayerMove (new Vector3 (30, 40, 0), ForceMode.VelocityChange);
	}

    /// <summary>
    /// Launches the player with a (30, 60) velocity change and enables line drawing.
    /// </summary>
    public void PlayerStart()
    {
        PlayerState = STATE_NORMAL;
        PlayerMove(new Vector3(30, 60, 0), ForceMode.VelocityChange);
        linedraw.DrawStart();
    }

    public void PlayerMove(Vector3 speed, ForceMode force_mode)
    {
		rigidbody.AddForce(new Vector3(speed.x, speed.y, speed.z), force_mode);
    }

    public bool GetForwardFlg()
    {
        return ForwardFlg;
    }

    public float GetSpeed()
    {
        return Speed;
    }

    public float GetFlowSpeed()
    {
        return FlowSpeed;
    }

	/// <summary>
	/// The boost is applied along the player's own up and right axes, so it follows the current
	/// tilt.
	/// </summary>
	public void Acceleration()
    {
        PlayerMove(transform.up * 20.0f, ForceMode.VelocityChange);
        PlayerMove(transform.right * 70.0f, ForceMode.VelocityChange);
    }

    public void IceBlockSpeedUP()
    {
        // The ice boost is given only at or below IceBlockSpeedMax, which keeps repeated blocks
        // from pushing speed far beyond 220.
        if (Speed <= IceBlockSpeedMax)
        {
            PlayerMove(new Vector3(transform.up.x + 20.0f, transform.up.y, transform.up.z), ForceMode.VelocityChange);
        }
    }

    /// <summary>
    /// Hiding the player also moves it to the "NoHit" layer, and showing it moves it back to
    /// "Default".
    /// </summary>
    public void MeshRender(bool flg)
    {
        mesh.enabled = flg;

        if (flg == true)
        {
            gameObject.layer = LayerMask.NameToLayer("Default");
        }
        else
        {
            gameObject.layer = LayerMask.NameToLayer("NoHit");
        }
    }

    /// <summary>
    /// Callers set result.mResultTips.State before calling. SeStop runs before the guard, so
    /// looping sounds stop even on a repeated call. Deactivating the object ends FixedUpdate and
    /// the collision callbacks.
    /// </summary>
    public void Dead(bool _bossLose = false, float _waitTime = 0.0f)
    {
        SeStop();

        if (PlayerState == STATE_RESULT)
        {
            return;
        }

        if (_bossLose == true)
        {
            BossLoseAnime boss = (BossLoseAnime)Instantiate(bossLose_Anime, gameObject.transform.position, new Quaternion());

            boss.SetSize(transform.localScale);
            // The defeat animation takes over the player's current velocity, so it keeps moving
            // the same way.
            boss.rigidbody.velocity = rigidbody.velocity;
        }
        else
        {
            DeadAnime dead = (DeadAnime)Instantiate(dead_anime, gameObject.transform.position, new Quaternion());

            dead.SetSize(transform.localScale);
        }

        if (DarkAreaSprite != null)
        {
            DarkAreaSprite.GameClear();
        }

        linedraw.DrawStop();
        PlayerState = STATE_RESULT;
        gameover_message.StartMessage(_bossLose, _waitTime);
        rigidbody.velocity = Vector3.zero;
        gameObject.SetActive(false);
        player_magnet_area.gameObject.SetActive(false);
        AudioManager.Instance.SePlay(AudioManager.SE_INDEX.GAMEOVER);
    }

	/// <summary>
	/// Ends the run as a clear and captures the velocity and the offset to the result object, which
	/// FixedUpdate uses for the walk. Unlike Dead, it leaves the player active.
	/// </summary>
	public void Clear() {

        if (PlayerState == STATE_RESULT)
        {
            return;
        }

        if (DarkAreaSprite != null)
        {
            DarkAreaSprite.GameClear();
        }

        linedraw.DrawStop();
        PlayerState = STATE_RESULT;

		// The camera is snapped to the map centre: PushNumber × 133.4 + 64. For example, a
		// PushNumber of 2 gives 330.8.
		float mapCenterX = (MapManagerSc.PushNumber () * 133.4f) + 64.0f;
		Camera.main.transform.position = new Vector3 (mapCenterX, Camera.main.transform.position.y, Camera.main.transform.position.z);

        gameclear_message.StartMessage();

        mCharaVelocity = rigidbody.velocity;
	
		GoalEffect.animationStart = true;
		player_magnet_area.gameObject.SetActive(false);
        linedraw.AllDelete();
		mCenterLength = result.transform.position - transform.position;
    }

    public void InitInvincible()
    {
        InvincibleFlg = false;
        InvincibleTime = 0.0f;
    }

    /// <summary>
    /// Starting invincibility also cancels any damage blink.
    /// </summary>
    public void Invincible(float time)
    {
        InvincibleFlg = true;
        InvincibleTime = time;
        DamageStop();
    }

    /// <summary>
    /// The blink stops when InvincibleTime runs out in FixedUpdate.
    /// </summary>
    public void DamageFlash(float time)
    {
        InvincibleFlg = true;
        InvincibleTime = time;
        Damageflg = true;
    }

    public void DamageStop()
    {
        Damageflg = false;
        color.a = 1.0f;
        ColorState = STATE_ALPHA_START;
        spriteAnimator.Sprite.color = color;
    }

    /// <summary>
    /// This runs on both enter and stay, so contact that begins during invincibility or a gimmick
    /// kills the player once that protection ends.
    /// </summary>
    private void OnCollisionNeedle(Collision collision)
    {
        if ((collision.gameObject.tag == "Needle") && (InvincibleFlg == false))
        {
        		if(GimmickState == GIMMICK_STATE_NONE)
        		{
	                result.mResultTips.State = ResultTips.DEAD_NEEDLE;
	                Dead();
	            }
        }
        if ((collision.gameObject.tag == "Enemy") && (InvincibleFlg == false))
        {
        		if(GimmickState == GIMMICK_STATE_NONE)
        		{
	                result.mResultTips.State = ResultTips.DEAD_ENEMY;
	                Dead();
	            }	
        }
    }

    private void OnTriggerStayStorm(Collider collider)
    {
        if (collider.tag != "Storm")
        {
            return;
        }

        // This local variable shadows the inherited rigidbody property, and the velocity is
        // overwritten on every stay step.
        Rigidbody rigidbody = GetComponent<Rigidbody>();

        rigidbody.velocity = new Vector3(-10.0f, 10.0f, 0);
    }

    /// <summary>
    /// In the sand area, a falling player touching a Floor trigger in STATE_NORMAL has its downward
    /// speed set to -0.2, which makes the player sink slowly.
    /// </summary>
    private void OnTriggerStayDesertSand(Collider collider)
    {
        int area = PlayerPrefs.GetInt("SELECT_AREA");

        if (area != Define.AREA_SAD)
        {
            return;
        }

        /* プレイヤー状態がどろっぷ及びどろっぷ完了の場合反応しないようにする */
        if (PlayerState != STATE_NORMAL)
        {
            return;
        }

        if (collider.tag != "Floor")
        {
            return;
        }

        Rigidbody rigidbody = GetComponent<Rigidbody>();
        Vector3 velocity = rigidbody.velocity;

        if (velocity.y < 0)
        {
            velocity.y = -0.2f;
            rigidbody.velocity = velocity;
        }
    }

    private void OnTriggerStay(Collider collider)
    {
        OnTriggerStayDesertSand(collider);
    }


    private void OnCollisionEnter(Collision collision)
    {
        OnCollisionNeedle(collision);
    }

    private void OnCollisionStay(Collision collision)
    {
        OnCollisionNeedle(collision);
    }

    private void OnTriggerEnter(Collider collider)
    {
        // The tutorial trigger is deactivated first, so each tutorial point shows only once.
        if( collider.gameObject.tag == "Tutorial" )
        {
            collider.gameObject.SetActive( false );
            ShowTutorial(collider.GetComponent<TutorialPoint>().kind);
        }

        if (collider.gameObject.tag == "BigRock")
        {
            if (InvincibleFlg == false)
            {
				if(GimmickState == GIMMICK_STATE_NONE)
				{
	                result.mResultTips.State = ResultTips.DEAD_BIGROCK;
	                Dead();
	        	}
            }
        }
        else if (collider.gameObject.tag == "Icicle")
        {
            if (InvincibleFlg == false)
            {
        		if(GimmickState == GIMMICK_STATE_NONE)
        		{
					result.mResultTips.State = ResultTips.DEAD_ICICLE;
					Dead();
				}
            }
        }
        else if (collider.gameObject.tag == "Eraser")
        {
            if (InvincibleFlg == false)
            {
				if(GimmickState == GIMMICK_STATE_NONE)
				{
	                // The eraser is ended and its sound stopped before death.
	                collider.GetComponent<Eraser>().End(0);
	                result.mResultTips.State = ResultTips.DEAD_ERASER;
	                AudioManager.Instance.SeStop(AudioManager.SE_INDEX.ERASER);
	                Dead();
				}
            }
        }
        else if (collider.gameObject.tag == "Airplane")
        {
			if(GimmickState == GIMMICK_STATE_NONE)
			{
                GimmickState = GIMMICK_STATE_AIRPLANE;
				UseAirplane = collider.gameObject;
                // The plane is moved 0.01 in front of the player in z and reparented to its
                // grandparent, which detaches it from its container before the ride.
                UseAirplane.transform.position = new Vector3(UseAirplane.transform.position.x, UseAirplane.transform.position.y, gameObject.transform.position.z + 0.01f);
				collider.gameObject.transform.parent = collider.gameObject.transform.parent.transform.parent;
                AudioManager.Instance.SePlay(AudioManager.SE_INDEX.USE_PLANE);
			}
        }
        else if (collider.gameObject.tag == "Cannon")
        {
			if(GimmickState == GIMMICK_STATE_NONE)
			{
	            GimmickState = GIMMICK_STATE_CANNON;
	            // The player snaps to the cannon and is hidden, and the drawn lines are cleared.
	            // FixedUpdate then counts down to the shot.
	            transform.position = collider.transform.position;
	            mesh.enabled = false;
	            CannonOb = collider.gameObject;
	            linedraw.AllDelete();
	            linedraw.DrawWait(0.1f);
	        }
        }
        else if (collider.gameObject.tag == "SpeedUp")
        {
			Acceleration();
			Invincible(2.0f);
		    AudioManager.Instance.SePlay(AudioManager.SE_INDEX.GET_SPEEDUP);
        }
		else if (collider.gameObject.tag == "Magnet") 
		{
			MagnetFlg = true;
			player_magnet_area.gameObject.SetActive (true);
			// Picking up the magnet again restarts its 10-second timer; the USE_MAGNET sound loops
			// until expiry or SeStop.
			MagnetTime = 0.0f;
		    AudioManager.Instance.SePlay(AudioManager.SE_INDEX.GET_MAGNET);
			AudioManager.Instance.SePlay((AudioManager.SE_INDEX.USE_MAGNET), true);
		}
		else if (collider.gameObject.tag == "Small") 
		{
			// Resetting SmallTime on every pickup extends the small state from this moment.
			SmallTime = 0.0f;
			Object.Destroy(collider.gameObject);
			if (SmallFlg == false) 
			{		
				SmallFlg = true;
			}
            AudioManager.Instance.SePlay(AudioManager.SE_INDEX.GET_SMALL);
		}
        else if(collider.gameObject.tag == "Glass")
        {
            // Picking up the lens again restarts its 8-second timer.
            GlassTime = 0.0f;
            GlassFlg = true;
            GlassSprite.gameObject.SetActive(true);
            Object.Destroy(collider.gameObject);
            AudioManager.Instance.SePlay(AudioManager.SE_INDEX.GET_LENS);
		    AudioManager.Instance.SePlay(AudioManager.SE_INDEX.USE_LENS, true);
        }
        else if (collider.gameObject.tag == "Parachute")
        {
            ParachuteTime = 0.0f;
            ParachuteFlg = true;
            ParachuteSprite.gameObject.SetActive(true);
            Object.Destroy(collider.gameObject);
            AudioManager.Instance.SePlay(AudioManager.SE_INDEX.GET_PARACHUTE);
        }
        else if (collider.gameObject.tag == "Drill")
        {
            DrillTime = 0.0f;
            DrillFlg = true;
            DrillSprite.gameObject.SetActive(true);
            Object.Destroy(collider.gameObject);
            AudioManager.Instance.SePlay(AudioManager.SE_INDEX.GET_DRILL);
        }
        else if (collider.gameObject.tag == "IceBlock")
        {
            IceBlockSpeedUP();
        }
    }

	/// <summary>
	/// Velocity components that oppose the pad's direction are reflected, then jumpPower is added
	/// along the pad. For example, at 90 degrees with velocity (20, -15), vy flips to 15 and the
	/// result is (20, 50). Setting InvincibleTime to 0 ends any invincibility on the next step.
	/// </summary>
	public void Trampoline(float angle, bool wagyan)
	{
		InvincibleTime = 0;
		float jumpPower = 35.0f;
		if (wagyan == true) {
			jumpPower = 80.0f;
		}

		Vector3 JumpVelocity = rigidbody.velocity;
		if (angle < 0.0f) {
			// A single 360 is added, so -30 becomes 330; Cos and Sin give the same values either
			// way.
			angle += 360.0f;
		}
		float jumpAngle = angle * Mathf.Deg2Rad;
		Vector2 deg2v   = new Vector2(Mathf.Cos(jumpAngle), Mathf.Sin(jumpAngle));
		if (((deg2v.x < -0.1f) && (JumpVelocity.x > 0.1f)) || ((deg2v.x > 0.1f) && (JumpVelocity.x < -0.1f))) {
			JumpVelocity.x = -1 * JumpVelocity.x;
		}
		if (((deg2v.y < -0.1f) && (JumpVelocity.y > 0.1f)) || ((deg2v.y > 0.1f) && (JumpVelocity.y < -0.1f))) {
			JumpVelocity.y = -1 * JumpVelocity.y;
		}
		if (((deg2v.y > 0.1f) && (-0.1f > JumpVelocity.y))) {
			JumpVelocity.y = -1 * JumpVelocity.y;
		}
		JumpVelocity.x += deg2v.x * jumpPower;
		JumpVelocity.y += deg2v.y * jumpPower;
		rigidbody.velocity = JumpVelocity;
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.TRAMPOLINE);
	}

	public void Trampoline_Map(float angle)
	{
		InvincibleTime = 0;

		float jumpPower = 70.0f;
		Vector3 JumpVelocity = rigidbody.velocity;

		// Only the vertical speed is replaced, set to 70; the horizontal speed is kept.
		JumpVelocity.y = jumpPower;
        rigidbody.velocity = JumpVelocity;
        Debug.Log(rigidbody.velocity);
		AudioManager.Instance.SePlay(AudioManager.SE_INDEX.TRAMPOLINE);
	}

	public void Arrow()
	{        
        // The drill protects against arrows in addition to invincibility.
        if ((InvincibleFlg == false) && (DrillFlg == false))
        {
			if(GimmickState == GIMMICK_STATE_NONE)
			{
	            result.mResultTips.State = ResultTips.DEAD_ARROW;
	            Dead();
            }
        }
    }

    public void PlayerSmallApply()
    {
        transform.localScale = SmallPlayerSize;
    }

    /// <summary>
    /// The points are counted in mStockScore at once but added to Score 1 second later, so
    /// CheckStockScore can report points still pending.
    /// </summary>
    public void StartPointInvoke10()
    {
        Invoke("StartPoint10", 1.0f );
        mStockScore += 10; 
    }

    public void StartPointInvoke20()
    {
        Invoke("StartPoint20", 1.0f );
        mStockScore += 20; 
    }

    public void StartPointInvoke100()
    {
        Invoke("StartPoint100", 1.0f );
        mStockScore += 100; 
    }

    public void StartPointInvoke200()
    {
        Invoke("StartPoint200", 1.0f );
        mStockScore += 200; 
    }

    /// <summary>
    /// When the delayed call runs, the points move from the pending count into Score.
    /// </summary>
    private void StartPoint10()
    {
        score.AddScore(10);
        mStockScore -= 10; 
    }

    private void StartPoint20()
    {
        score.AddScore(20);
        mStockScore -= 20; 
    }

    private void StartPoint100()
    {
        score.AddScore(100);
        mStockScore -= 100; 
    }

    private void StartPoint200()
    {
        score.AddScore(200);
        mStockScore -= 200; 
    }

    public void CheckStockScore()
    {
        result.mStockScore = mStockScore;
    }

    private void SetDistance()
    {
        // The distance is frozen once the result state begins.
        if (PlayerState != STATE_RESULT)
        {          
            distance = gameObject.transform.position.x - PlayerObject.transform.position.x;

            if (distance_max <= distance)
            {
                distance_max = distance;
            }

            // Endless example: a distance_max of 1234 shows "123m".
            if (EndLessFlg == true)
            {
                Distance = distance_max / 10;
            }
            else
            {
                // Goal example: with a ReDistance of 399.9 and a distance_max of 100, 29.99 - 3 =
                // 26.99 shows as "26m". The value never goes below 0.
                Distance = (ReDistance - distance_max) / 10 - 3.0f;
                if (Distance < 0.0f)
                {
                    Distance = 0f;
                }
            }

            // The display is capped at 999999.
            if ((int)Distance > 999999)
            {
                distance_text.text = 999999 + "m";
            }
            else
            {
                distance_text.text = (int)Distance + "m";
            }
        }
    }

    /// <summary>
    /// Switches the distance label sprite to the English or default version, and counts down toward
    /// the goal from then on.
    /// </summary>
    public void SetReDistance(int i)
    {
        if (Define.IsEnglishLanguage())
        {
            distance_sprite.spriteId = distance_sprite.GetSpriteIdByName(DISTANCR_NAME_NORMAL + "_english");
        }
        else
        {
            distance_sprite.spriteId = distance_sprite.GetSpriteIdByName(DISTANCR_NAME_NORMAL);
        }

        EndLessFlg = false;
        ReDistance = i * MAP_WIDTH;
    }

	/// <summary>
	/// Stops the looping magnet and lens sounds and the plane and eraser sounds.
	/// </summary>
	public void SeStop(){
		AudioManager.Instance.SeStop(AudioManager.SE_INDEX.USE_MAGNET);
		AudioManager.Instance.SeStop(AudioManager.SE_INDEX.USE_PLANE);
		AudioManager.Instance.SeStop(AudioManager.SE_INDEX.USE_LENS);
		AudioManager.Instance.SeStop(AudioManager.SE_INDEX.ERASER);
	}

    public void ShowTutorial(int kind = 0)
    {
        // Making the body kinematic freezes physics while the tutorial is shown; the drill timer
        // also pauses. HideTutorial undoes this.
        rigidbody.isKinematic = true;
        tutorial.ShowTutorial( kind );
    }
    public void HideTutorial()
    {
        rigidbody.isKinematic = false;
        tutorial.HideTutorial();
    }
}
