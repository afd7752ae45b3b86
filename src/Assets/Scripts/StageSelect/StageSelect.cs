/*
 * Runs the stage-select scene with two screens, world and area. Each screen slides in while the
 * other slides out, and PlayerPrefs remembers which one to reopen. On start it plays the unlock
 * animation for any stage or area cleared since the last visit. noResponseTime counts down each
 * frame and blocks back input while slides and reveals play. load_flg stops a second scene fade
 * once one has begun.
 */
using UnityEngine;


public class StageSelect : MonoBehaviour
{
	public const int STATE_WORLD = 0;
	public const int STATE_AREA = 1;

	public int State = STATE_WORLD;
    public Fade fade;
	public bool load_flg = false;
	public SelectWorld selectWorld;
	public GameObject areaObject;
	public AreaData areaData;

	public StageOpenEffect stageOpenEffect;

	public GameObject selectScene;

	private float noResponseTime;

	public EndlessHighScore endlessHighScore;

	void Start()
	{
		DefineStageClear.CheckStarScore();

		if(!AudioManager.Instance.IsBgmPlaying(AudioManager.BGM_INDEX.TITLE))
			AudioManager.Instance.BgmPlay(AudioManager.BGM_INDEX.TITLE, true);

		iTween.MoveFrom(this.selectScene, iTween.Hash("x", 200f, "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));

		this.selectWorld.Init();

		// A missing key counts as 1, so a first visit opens the world screen.
		if(PlayerPrefs.GetInt("SELECT_STAGE_WORLD_FLG", 1) != 0)
		{
			this.State = STATE_WORLD;
			this.selectWorld.gameObject.SetActive(true);
			for(int i = 0; i < this.selectWorld.areaList.Length; ++i)
			{
				this.selectWorld.areaList[i].gameObject.SetActive(false);
			}
			this.areaData.gameObject.SetActive(false);
		}
		else
		{
			this.State = STATE_AREA;
			this.selectWorld.gameObject.SetActive(false);
			// SELECT_AREA is stored 1-based, so 1 is subtracted to index areaList.
			this.selectWorld.areaList[PlayerPrefs.GetInt("SELECT_AREA", 1) - 1].gameObject.SetActive(true);
			this.areaData.gameObject.SetActive(true);
			this.areaData.SetData(PlayerPrefs.GetInt("SELECT_AREA", 1), PlayerPrefs.GetInt("SELECT_STAGE", 0), 0);
		}


		ClearDirection();
		AdManager.Instance.ShowiMobileBanner(true, AdManager.BANNER_POS.RIGHT);
	}

	/// <summary>
	/// Compares each stage's clear flag with its _WORK copy to find clears that have not been
	/// animated yet. Areas run 6 down to 1, and stages 5 down to 1.
	/// </summary>
	private void ClearDirection()
	{
		for(int area = 6; area > 0; area--)
		{
			for(int stage = 5; stage > 0; stage--)
			{
				int clearFlg = PlayerPrefs.GetInt("DEFINE_CLEAR_" + area + "_" + stage, 0);
				int workFlg = PlayerPrefs.GetInt("DEFINE_CLEAR_" + area + "_" + stage + "_WORK", 0);
				// Writing clearFlg into _WORK afterwards makes each reveal play only once. The
				// break leaves the stage loop only, so other areas are still checked.
				if(clearFlg > workFlg)
				{
					//クリア演出
					if(stage != 5)
					{
						// stageCheck is 0-based, so index stage is the stage after the cleared
						// one. Example: clearing area 2 stage 3 reveals stageCheck[3], the fourth
						// button.
						this.selectWorld.areaList[area - 1].stageCheck[stage].Direction();
						PlayerPrefs.SetInt("DEFINE_CLEAR_" + area + "_" + stage + "_WORK", clearFlg);
						break;
					}
					else
					{
						// Clearing stage 5 of area 6 has no next area to open, so the method
						// returns at once and no lower area is checked on that run.
						if(area == 6) return;

						this.selectWorld.gameObject.SetActive(true);
						this.selectWorld.Init();
						this.State = STATE_WORLD;
						this.areaData.gameObject.SetActive(false);

						// AreaPath and the new-area dialog are indexed by the cleared area number,
						// which as a 0-based index points at the next area.
						this.selectWorld.AreaPath[area].Direction();
						this.selectWorld.newAreaDialog.Pop(area);

						PlayerPrefs.SetInt("DEFINE_CLEAR_" + area + "_" + stage + "_WORK", clearFlg);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// The timer counts down by real frame time and is clamped at 0. Set adds a fixed delay and Add
	/// extends a running one.
	/// </summary>
	private void Update()
	{
		if(this.noResponseTime > 0)
		{
			this.noResponseTime -= Time.deltaTime;
		}
		else
		{
			this.noResponseTime = 0;
		}

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(!this.load_flg)
			{
				AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT_CANCEL);

				// The cancel sound plays before this check, so a press during a blocked period
				// still sounds but does nothing else.
				if(GetNoResponseTime() > 0) return;

                if (State == STATE_WORLD)
                {
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        AdManager.Instance.ShowBead();

                    }
                }
                else
                {
                    if (Application.platform == RuntimePlatform.Android)
                    {
                        AdManager.Instance.ShowBead();

                    }
                }
			}
		}
	}

	/// <summary>
	/// load_flg is never cleared here, so once a fade starts every later click does nothing until a
	/// new scene loads.
	/// </summary>
	public void ClickStage()
	{
		if(!this.load_flg)
		{
			iTween.MoveTo(this.selectScene, iTween.Hash("x", -200f, "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
			this.fade.StartFade("GameScene");
			this.load_flg = true;
			AdManager.Instance.ShowiMobileBanner(false, AdManager.BANNER_POS.CENTER);
		}
	}

	/// <summary>
	/// From the world screen this leaves for the character select scene; from an area screen it
	/// only returns to the world screen and saves that choice.
	/// </summary>
	public void ClickReturn()
	{
		if(GetNoResponseTime() > 0) return;

		if(!this.load_flg)
		{
			if(State == STATE_WORLD)
			{
				AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT);
				iTween.MoveTo(this.selectScene, iTween.Hash("x", -200f, "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
				this.fade.StartFade("CharaSelect");
				this.load_flg = true;
				AdManager.Instance.ShowiMobileBanner(false, AdManager.BANNER_POS.CENTER);
			}
			else
			{
				AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT);
				for(int i = 0; i < this.selectWorld.areaList.Length; ++i)
				{
					this.selectWorld.areaList[i].gameObject.SetActive(false);
				}
				this.areaData.gameObject.SetActive(false);

				State = STATE_WORLD;
				this.selectWorld.gameObject.SetActive(true);
				PlayerPrefs.SetInt("SELECT_STAGE_WORLD_FLG", 1);
			}
		}
	}

	public void ChangeWorld()
	{
		this.State = STATE_WORLD;
		this.selectWorld.selectChara.Init();
		PlayerPrefs.SetInt("SELECT_STAGE_WORLD_FLG", 1);

		this.selectWorld.gameObject.SetActive(true);
		this.areaData.gameObject.SetActive(false);

		//ワールド画面
		this.selectWorld.transform.localPosition = new Vector3(133.4f, 0, 0);
		// The world screen is placed at +133.4 and slides to 0 while the area screen slides to
		// -133.4, both over 0.55 s. Input is blocked for 0.65 s, a little longer than the slide.
		iTween.MoveTo(this.selectWorld.gameObject, iTween.Hash("x", 0, "time", 0.55f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));

		//エリア画面
		iTween.MoveTo(this.areaObject.gameObject, iTween.Hash("x", -133.4, "time", 0.55f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));

		SetNoResponseTime(0.65f);

		Invoke("ChangeWorldInvoke", 0.6f);
	}
	/// <summary>
	/// index is 0-based for areaList but is passed to SetData as index + 1.
	/// </summary>
	public void ChangeArea(int index)
	{
		this.State = STATE_AREA;
		PlayerPrefs.SetInt("SELECT_STAGE_WORLD_FLG", 0);

		this.areaData.gameObject.SetActive(true);
		this.areaData.SetData(index + 1, PlayerPrefs.GetInt("SELECT_STAGE", 1), 0);
		this.selectWorld.areaList[index].gameObject.SetActive(true);
		this.selectWorld.areaList[index].Init();
		this.selectWorld.SkipMove();

		//エリア画面
		this.areaObject.transform.localPosition = new Vector3(133.4f, 0, 0);
		// Same as ChangeWorld, in the other direction: the area screen comes in from the right and
		// the world screen leaves to the left.
		iTween.MoveTo(this.areaObject.gameObject, iTween.Hash("x", 0, "time", 0.55f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));

		//ワールド画面
		iTween.MoveTo(this.selectWorld.gameObject, iTween.Hash("x", -133.4, "time", 0.55f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));

		SetNoResponseTime(0.65f);
		// Runs at 0.6 s, just after the 0.55 s slide ends, so the screen that left is reset and
		// turned off only once it is out of view.
		Invoke("ChangeAreaInvoke", 0.6f);
	}

	/// <summary>
	/// Puts the area container back at x 0 for the next slide-in, and turns off every area map.
	/// </summary>
	public void ChangeWorldInvoke()
	{
		this.areaObject.transform.localPosition = new Vector3(0, 0, 0);
		for(int i = 0; i < this.selectWorld.areaList.Length; ++i)
		{
			this.selectWorld.areaList[i].gameObject.SetActive(false);
		}
	}
	public void ChangeAreaInvoke()
	{
		this.selectWorld.transform.localPosition = new Vector3(0, 0, 0);
		this.selectWorld.gameObject.SetActive(false);
	}

	public void ClickUpdate()
	{
		if(!this.load_flg)
		{
			AudioManager.Instance.SePlay(AudioManager.SE_INDEX.BT);
			iTween.MoveTo(this.selectScene, iTween.Hash("x", -200f, "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeOutQuad));
			this.fade.StartFade("StageSelect");
			this.load_flg = true;
			AdManager.Instance.ShowiMobileBanner(false, AdManager.BANNER_POS.CENTER);
		}
	}

	/// <summary>
	/// Overwrites any time still left, unlike AddNoResponseTime, which extends it.
	/// </summary>
	public void SetNoResponseTime(float time)
	{
		this.noResponseTime = time;
	}
	public void AddNoResponseTime(float time)
	{
		this.noResponseTime += time;
	}
	public float GetNoResponseTime()
	{
		return this.noResponseTime;
	}
}
