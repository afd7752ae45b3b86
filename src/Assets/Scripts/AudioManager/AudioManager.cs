/*
 * Central sound player that stays alive across scene loads and is reached through the static
 * Instance property. Each BGM_INDEX or SE_INDEX value owns at most one child GameObject with one
 * AudioSource, created on first play and fed the clip at the same position in mBgmResources or
 * mSeResources. Play, stop, pitch and volume calls act directly on that source. Update also drains
 * a fixed array of delayed requests, firing each once its wait time runs out. Two saved on/off
 * flags, read from PlayerPrefs in Awake, gate every new Play call.
 */
using UnityEngine;

/// <summary>
/// オーディオマネージャ
/// </summary>
public class AudioManager : MonoBehaviour
{

	/// <summary>
	/// 定義
	/// </summary>
	public enum AUDIO_TYPE : int
	{
		SE,
		BGM,
		NONE,
		
		MAX
	};

	/// <summary>
	/// MAX_NUM (10) doubles as the array length and as the "no BGM / all BGM" sentinel.
	/// </summary>
	public enum BGM_INDEX : int
	{
		TITLE  = 0,
		AREA_1,
		AREA_2,
		AREA_3,
		AREA_4,
		AREA_5,
		AREA_6,
		ENDLESS,
		BOSS,
		BONUS,
		
		MAX_NUM
	}
	;
	
	/// <summary>
	/// MAX_NUM (39) sizes mSeObjs. The inspector's mSeResources must list clips in exactly this
	/// order, because the clip is picked by the enum's integer value.
	/// </summary>
	public enum SE_INDEX : int
	{
		ARROW  = 0,
		BALLOON_BREAK ,
		BALLOON_TOUCH ,
		BLOCK_BREAK ,
		BT ,
		BT_CANCEL ,
		CANNON ,
		CHARA_OPEN ,
		CHARA_SELECT ,
		DRAW_CHALK ,
		ERASER ,
		GAMEOVER ,
		GET_CHALK ,
		GET_DRILL ,
		GET_LENS ,
		GET_MAGNET ,
		GET_PARACHUTE ,
		GET_SMALL ,
		GET_SPEEDUP ,
		GET_STAR ,
		GET_STAR_BIG ,
		GOAL ,
		RESULT_CLEAR ,
		STAGE_OPEN ,
		START_COUNT ,
		START_COUNT_END ,
		TRAMPOLINE ,
		USE_DRILL ,
		USE_LENS ,
		USE_MAGNET ,
		USE_PARACHUTE ,
		USE_PLANE ,
		WARP ,
		BIG_ROCK ,
		HIGH_SCORE ,
		DISTANCE_BONUS ,
		CHALK_BONUS ,
		ICICLE ,
		FIREWORKS ,

		MAX_NUM ,
	}
	;

	// オーディオ用リストの登録範囲
	int  AUDIO_LIST_NUM = 100;

	/// <summary>
	/// One delayed play or stop request. Because it is a struct, the set methods below only take
	/// effect when called on the array element itself; calling them on a copy changes nothing that
	/// Update reads.
	/// </summary>
	struct tagPlayList
	{
		public AUDIO_TYPE mType;
		public SE_INDEX   mSeIndex;
		public BGM_INDEX  mBgmIndex;
		public bool       mActive;
		public float      mWaitTime;
		public bool       mLoopFlg;
		public float      mSetTime;
		public float      mVolume;
		
		/// <summary>
		/// Produces an empty slot: type NONE and both indices at their MAX_NUM sentinels.
		/// </summary>
		public tagPlayList (AUDIO_TYPE _type)
		{
			mType      = AUDIO_TYPE.NONE;
			mSeIndex   = SE_INDEX.MAX_NUM;
			mBgmIndex  = BGM_INDEX.MAX_NUM;
			mActive    = true;
			mWaitTime  = 0.0f;
			mLoopFlg   = false;
			mSetTime   = 0.0f;
			mVolume    = 0.0f;
		}

		/// <summary>
		/// Turns the slot into an SE request. mActive false makes Update stop the sound instead of
		/// playing it. mBgmIndex is left untouched.
		/// </summary>
		public void tagSePlayList( SE_INDEX _index               ,
		                          bool  _active   = true        ,      // 再生不可→可能 , オンを繰り返さない為にbool
		                          float _waitTime = 0.0f        ,      // 再生待機時間
		                          bool  _loop     = false       ,      // ループ再生可
		                          float _setTime  = 0.0f        ,      // 再生位置を変更
		                          float _volume   = 1.0f        )      // SEの音量を設定
		{
			mType      = AUDIO_TYPE.SE;
			mSeIndex   = _index;
			mActive    = _active;
			mWaitTime  = _waitTime;
			mLoopFlg   = _loop;
			mSetTime   = _setTime;
			mVolume    = _volume;
		}
		
		public void tagBgmPlayList( BGM_INDEX _index               ,
		                           bool  _active   = true         ,
		                           float _waitTime = 0f          ,
		                           bool  _loop     = false        ,
		                           float _setTime  = 0.0f        ,
		                           float _volume   = 1.0f        )
		{
			mType      = AUDIO_TYPE.BGM;
			mBgmIndex  = _index;
			mActive    = _active;
			mWaitTime  = _waitTime;
			mLoopFlg   = _loop;
			mSetTime   = _setTime;
			mVolume    = _volume;
		}
	};
	
	/// <summary>
	/// Cached on first access or in Awake; later lookups reuse it without searching the scene.
	/// </summary>
	private static AudioManager instance;
	public static AudioManager Instance
	{
		get
		{
			if ( instance == null )
			{
				// Lazy fallback for callers that arrive before Awake has run; logs an error and
				// returns null if no AudioManager exists.
				instance = (AudioManager)FindObjectOfType ( typeof( AudioManager )   ) ;
				
				if ( instance == null )
				{
					Debug.LogError ( typeof( AudioManager ) + "is nothing");
				}
			}


			return instance;
		}
	}
	
	/// <summary>
	/// Keeps only the registered instance: a second AudioManager, such as one in a reloaded scene,
	/// has its whole GameObject destroyed.
	/// </summary>
	protected bool CheckInstance()
	{
		if ( this == Instance )
		{
			return true;
		}
		Destroy ( this.gameObject );
		return false;
	}
	
	public const string PREF_BGM_FLG = "PREF_BGM_FLG";
	public const string PREF_SE_FLG = "PREF_SE_FLG";

	/// <summary>
	/// Stored as 0 or 1 so they match the ints saved in PlayerPrefs; 0 blocks new plays.
	/// </summary>
	private int  mBgmFlg;
	private int  mSeFlg;

	private GameObject[] mBgmObjs;
	private GameObject[] mSeObjs;

	/// <summary>
	///  リソース
	/// </summary>
	[SerializeField]
	private AudioClip[] mBgmResources;
	
	[SerializeField]
	private AudioClip[] mSeResources;

	/// <summary>
	/// Requests waiting to fire; AUDIO_LIST_NUM (100) slots are scanned every frame.
	/// </summary>
	tagPlayList[] mTagPlayLists;

	
	public void OnEnable ()
	{
	}
	
	public void OnDestroy ()
	{
		
	}
	
	public void Awake ()
	{
		if ( null == instance )
		{
			instance = this;
		}
		CheckInstance ();
		// Keeps the manager, and the child audio objects parented to it, alive across scene
		// changes, so music can continue between scenes.
		DontDestroyOnLoad (  this.gameObject );
		
		// A missing key reads as 1, so sound is on for a fresh install.
		this.mSeFlg  = PlayerPrefs.GetInt ( PREF_SE_FLG  , 1 );
		this.mBgmFlg = PlayerPrefs.GetInt ( PREF_BGM_FLG , 1 );
		
		this.mTagPlayLists = new tagPlayList[AUDIO_LIST_NUM];
		
		for(int ii = 0; ii < AUDIO_LIST_NUM; ii++)
		{
			this.mTagPlayLists[ii] = new tagPlayList ( AUDIO_TYPE.NONE );
		}
		
		// mBgmObjs and mSeObjs must exist before any play, stop or query call indexes them, so
		// those calls rely on Awake having run.
		this.mBgmObjs = new GameObject[(int)BGM_INDEX.MAX_NUM];
		this.mSeObjs  = new GameObject[(int)SE_INDEX.MAX_NUM];
	}
	
	/// <summary>
	/// Update is called once per frame
	/// </summary>
	public void Update ()
	{
		for ( int ii = 0 ; ii < AUDIO_LIST_NUM ; ii++ )
		{
			if ( this.mTagPlayLists[ii].mType != AUDIO_TYPE.NONE )
			{
				// Example: a slot with mWaitTime 0.5 at 60 fps loses about 0.0167 each frame and
				// fires after roughly 30 frames.
				this.mTagPlayLists[ii].mWaitTime -= Time.deltaTime;
				if ( this.mTagPlayLists[ii].mWaitTime <= 0.0f )
				{
					
					switch ( this.mTagPlayLists[ii].mType )
					{
					case AUDIO_TYPE.SE:
						if ( this.mTagPlayLists[ii].mActive )
						{
							this.SePlay ( this.mTagPlayLists[ii].mSeIndex   ,
							             this.mTagPlayLists[ii].mLoopFlg    ,
							             this.mTagPlayLists[ii].mSetTime    ,
							             this.mTagPlayLists[ii].mVolume     );
						} else
						{
							this.SeStop ( this.mTagPlayLists[ii].mSeIndex );
						}
						break;
						
					case AUDIO_TYPE.BGM:
						if ( this.mTagPlayLists[ii].mActive )
						{
							this.BgmPlay ( this.mTagPlayLists[ii].mBgmIndex ,
							              this.mTagPlayLists[ii].mLoopFlg   ,
							              this.mTagPlayLists[ii].mSetTime   ,
							              this.mTagPlayLists[ii].mVolume    );
						} else
						{
							this.BgmStop ( this.mTagPlayLists[ii].mBgmIndex );
						}
						break;
						
					default:
						break;
					}
					
					// 再生不可にセット
					this.mTagPlayLists[ii].mWaitTime = 0.0f;
					// Resetting the type frees the slot, so each request fires exactly once.
					this.mTagPlayLists[ii].mType     = AUDIO_TYPE.NONE;
				}
			}
		}
	}

	public void BgmPlay( BGM_INDEX  _bgmIndex                     ,
	                    bool        _loop       = false           ,
	                    float       _setTime    = 0.0f            ,
	                    float       _volume     = 1.0f            ,
	                    float       _pitch      = 1.0f            )
	{
		if ( this.mBgmFlg == 0 )
		{
			return;
		}
		
		// Unity's bool conversion treats a destroyed GameObject as false, so a missing or
		// destroyed source is rebuilt here.
		if ( this.mBgmObjs[(int)_bgmIndex] == false )
		{
			this.mBgmObjs[(int)_bgmIndex] = new GameObject ( _bgmIndex.ToString () );
			this.mBgmObjs[(int)_bgmIndex].transform.parent = this.transform;
			this.mBgmObjs[(int)_bgmIndex].AddComponent<AudioSource> ();
			
			this.mBgmObjs[(int)_bgmIndex].audio.clip = this.mBgmResources[(int)_bgmIndex];
		}
		
		if( (int)_bgmIndex < (int)BGM_INDEX.MAX_NUM )
		{
			this.mBgmObjs[(int)_bgmIndex].audio.volume = _volume;
			// _setTime is passed as a delay in seconds before playback starts, not as a seek
			// position.
			this.mBgmObjs[(int)_bgmIndex].audio.PlayDelayed ( _setTime );
			this.mBgmObjs[(int)_bgmIndex].audio.loop = _loop;
		} else
		{
			Debug.Log ( "Over Index" );
		}
	}

	public void SePlay( SE_INDEX         _seIndex                ,
	                   bool              _loop       = false     ,
	                   float             _setTime    = 0.0f      ,
	                   float             _volume     = 1.0f      ,
	                   float             _pitch      = 1.0f      )
	{
		// Turning the flag off only blocks new calls; sources already playing keep going until
		// stopped.
		if ( this.mSeFlg == 0 )
		{
			return;
		}
		
		if ( this.mSeObjs[(int)_seIndex] == false )
		{
			this.mSeObjs[(int)_seIndex] = new GameObject ( _seIndex.ToString () );
			this.mSeObjs[(int)_seIndex].transform.parent = this.transform;
			this.mSeObjs[(int)_seIndex].AddComponent<AudioSource>();
			
			this.mSeObjs[(int)_seIndex].audio.clip = this.mSeResources[(int)_seIndex];
		}
		
		if( (int)_seIndex < (int)SE_INDEX.MAX_NUM )
		{
			this.mSeObjs[(int)_seIndex].audio.volume = _volume;
			this.mSeObjs[(int)_seIndex].audio.pitch = _pitch;
			
			this.mSeObjs[(int)_seIndex].audio.loop = _loop;
			// A looping SE starts at once and ignores _setTime; a one-shot SE waits _setTime
			// seconds first.
			if(_loop)
			{
				this.mSeObjs[(int)_seIndex].audio.Play ();
			} else
			{
				this.mSeObjs[(int)_seIndex].audio.PlayDelayed ( _setTime );
			}
		} else
		{
			Debug.Log ( "Over Index" );
		}
	}
	
	/// <summary>
	/// Called with no argument, or with MAX_NUM, it stops every BGM source created so far.
	/// </summary>
	public void BgmStop(BGM_INDEX _bgmIndex = BGM_INDEX.MAX_NUM)
	{
		if ( _bgmIndex == BGM_INDEX.MAX_NUM )
		{
			for ( int ii = 0; ii < this.mBgmObjs.Length; ii++ )
			{
				if ( this.mBgmObjs[ii] )
				{
					this.mBgmObjs[ii].audio.Stop ();
				}
			}
			return;
		}

		if ( (int)_bgmIndex < (int)BGM_INDEX.MAX_NUM )
		{
			if ( this.mBgmObjs[(int)_bgmIndex] )
			{
				this.mBgmObjs[(int)_bgmIndex].audio.Stop ();
			}
		} else
		{
			Debug.Log ( "Over Index" );
		}
	}
	
	public void SeStop(SE_INDEX _seIndex)
	{
		if ( (int)_seIndex < (int)SE_INDEX.MAX_NUM )
		{
			if ( this.mSeObjs[(int)_seIndex] )
			{
				this.mSeObjs[(int)_seIndex].audio.Stop ();
			}
		} else
		{
			Debug.Log ( "Over Index" );
		}
	}
	public bool IsBgmPlaying(BGM_INDEX _bgmIndex)
	{
		if ( (int)_bgmIndex < (int)BGM_INDEX.MAX_NUM )
		{
			// An index that has never been played has no source yet and reports false instead of
			// throwing.
			if ( this.mBgmObjs[(int)_bgmIndex] == false )
			{
				return false;
			}

			return this.mBgmObjs[(int)_bgmIndex].audio.isPlaying;
		} else
		{
			Debug.Log ( "Over Index" );
		}

		return false;
	}

	public bool IsSePlaying(SE_INDEX _seIndex)
	{
		if ( (int)_seIndex < (int)SE_INDEX.MAX_NUM )
		{
			if ( this.mSeObjs[(int)_seIndex] == false )
			{
				return false;
			}
			
			return this.mSeObjs[(int)_seIndex].audio.isPlaying;
		} else
		{
			Debug.Log ( "Over Index" );
		}
		
		return false;
	}

	public void SetBgmFlg( bool _flg )
	{
		mBgmFlg = _flg ? 1 : 0;
		PlayerPrefs.SetInt ( PREF_BGM_FLG , mBgmFlg );
		PlayerPrefs.Save ();
	}

	public void SetSeFlg( bool _flg )
	{
		mSeFlg = _flg ? 1 : 0;
		PlayerPrefs.SetInt ( PREF_SE_FLG , mSeFlg );
		PlayerPrefs.Save ();
	}

	public bool GetBgmFlg()
	{
		// Only exactly 1 counts as on.
		return 1 == mBgmFlg ? true : false;
	}
	
	public bool GetSeFlg()
	{
		return 1 == mSeFlg ? true : false;
	}

	public void ReverseBgmFlg()
	{
		// Flips 0 and 1 and saves immediately, so the choice survives a restart.
		mBgmFlg = mBgmFlg == 0 ? 1 : 0;
		PlayerPrefs.SetInt ( PREF_BGM_FLG , mBgmFlg );
		PlayerPrefs.Save ();
	}

	public void ReverseSeFlg()
	{
		mSeFlg = mSeFlg == 0 ? 1 : 0;
		PlayerPrefs.SetInt ( PREF_SE_FLG , mSeFlg );
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// BGMのピッチ変更
	/// </summary>
	public void ChangeBgmPitch(BGM_INDEX _bgmIndex , float _pitch)
	{
		if ( (int)_bgmIndex < (int)BGM_INDEX.MAX_NUM )
		{
			if ( this.mBgmObjs[(int)_bgmIndex] )
			{
				this.mBgmObjs[(int)_bgmIndex].audio.pitch = _pitch;
			}
		} else
		{
			Debug.Log ( "Over Index" );
		}
	}
	
	/// <summary>
	/// SEのピッチ変更
	/// </summary>
	public void ChangeSePitch(SE_INDEX _seIndex , float _pitch)
	{
		if ( (int)_seIndex < (int)SE_INDEX.MAX_NUM )
		{
			if ( this.mSeObjs[(int)_seIndex] )
			{
				this.mSeObjs[(int)_seIndex].audio.pitch = _pitch;
			}
		} else
		{
			Debug.Log ( "Over Index" );
		}
	}
	
	/// <summary>
	/// BGMの音量変更
	/// </summary>
	public void ChangeBgmVolume(BGM_INDEX _bgmIndex , float _volume = 1.0f )
	{
		if ( (int)_bgmIndex < (int)BGM_INDEX.MAX_NUM )
		{
			if ( this.mBgmObjs[(int)_bgmIndex] )
			{
				this.mBgmObjs[(int)_bgmIndex].audio.volume = _volume;
			}
		} else
		{
			Debug.Log ( "Over Index" );
		}
	}
}
