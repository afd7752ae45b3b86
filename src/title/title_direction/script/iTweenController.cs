/*
 * Starts one iTween animation on its own GameObject after START_DELAY seconds, using the
 * inspector's type (move, scale or rotate, each To or From), time, ease and loop type.
 * ITWEEN_VALUE is an offset added to the object's position, local scale or Euler rotation as they
 * are when the delay ends, so the target is relative to that moment. The coroutine is launched
 * from Start, which runs once per component, so enabling the component is what schedules the
 * tween.
 */
using UnityEngine;
using System.Collections;

public class iTweenController : MonoBehaviour
{
	[SerializeField]private iTween.EaseType EASE_TYPE;
	[SerializeField]private float START_DELAY;
	[SerializeField]private float ITWEEN_TIME;
	[SerializeField]private Vector3 ITWEEN_VALUE;
	/// <summary>
	/// The default 0 is MOVE_TO, the first enum member.
	/// </summary>
	[SerializeField]private eITWEEN_TYPE ITWEEN_TYPE = 0;
	[SerializeField]private iTween.LoopType ROOP;

	/// <summary>
	/// Holds the Euler angles read just before a rotate tween.
	/// </summary>
	private Vector3 mCalcVector3;
	private enum eITWEEN_TYPE{
		MOVE_TO,
		MOVE_FROM,
		SCALE_TO,
		SCALE_FROM,
		ROTATE_TO,
		ROTATE_FROM
	}

	void Start()
	{
		StartCoroutine (_iTweenStart());
	}
	
	IEnumerator _iTweenStart()
	{
		yield return new WaitForSeconds(START_DELAY);
			// The tween is skipped if the object's own active flag is off when the delay ends.
			if(gameObject.activeSelf)
			{
				// A value matching no case starts no tween.
				switch(ITWEEN_TYPE)
				{
					case eITWEEN_TYPE.MOVE_TO:
						// Targets the current world position plus the offset; for example,
						// position (0,2,0) and value (5,0,0) target (5,2,0).
						iTween.MoveTo(gameObject,
				              iTween.Hash(
					              iTween.PARAM_LIST	.TIME,ITWEEN_TIME,
					              iTween.PARAM_LIST	.X,gameObject.transform.position.x + ITWEEN_VALUE.x,
					              iTween.PARAM_LIST	.Y,gameObject.transform.position.y + ITWEEN_VALUE.y,
					              iTween.PARAM_LIST	.Z,gameObject.transform.position.z + ITWEEN_VALUE.z,
					              iTween.PARAM_LIST	.EASE_TYPE,EASE_TYPE,
					              iTween.PARAM_LIST	.ROOP_TYPE,ROOP)
				              );
						break;
					case eITWEEN_TYPE.MOVE_FROM:
						// iTween's From variants place the object at the given values and animate
						// back, so here it starts offset by ITWEEN_VALUE and returns to its
						// current position.
						iTween.MoveFrom(gameObject,
				              iTween.Hash(
					              iTween.PARAM_LIST	.TIME,ITWEEN_TIME,
						              iTween.PARAM_LIST.X,gameObject.transform.position.x + ITWEEN_VALUE.x,
						              iTween.PARAM_LIST.Y,gameObject.transform.position.y + ITWEEN_VALUE.y,
						              iTween.PARAM_LIST.Z,gameObject.transform.position.z + ITWEEN_VALUE.z,
						              iTween.PARAM_LIST.EASE_TYPE,EASE_TYPE,
				              		  iTween.PARAM_LIST.ROOP_TYPE,ROOP)
				              );
						break;
					case eITWEEN_TYPE.SCALE_TO:
						// The offset is added per axis, not multiplied; for example, scale 1 with
						// value 0.5 grows to 1.5.
						iTween.ScaleTo(gameObject,
				              iTween.Hash(
					              iTween.PARAM_LIST	.TIME,ITWEEN_TIME,
						              iTween.PARAM_LIST.X,gameObject.transform.localScale.x + ITWEEN_VALUE.x,
						              iTween.PARAM_LIST.Y,gameObject.transform.localScale.y + ITWEEN_VALUE.y,
						              iTween.PARAM_LIST.Z,gameObject.transform.localScale.z + ITWEEN_VALUE.z,
						              iTween.PARAM_LIST.EASE_TYPE,EASE_TYPE,
				              		  iTween.PARAM_LIST.ROOP_TYPE,ROOP)
				              );
						break;
					case eITWEEN_TYPE.SCALE_FROM:
						// Starts at the offset scale and animates back to the current local scale.
						iTween.ScaleFrom(gameObject,
				              iTween.Hash(
					              iTween.PARAM_LIST	.TIME,ITWEEN_TIME,
					              iTween.PARAM_LIST	.X,gameObject.transform.localScale.x + ITWEEN_VALUE.x,
					              iTween.PARAM_LIST.Y,gameObject.transform.localScale.y + ITWEEN_VALUE.y,
					              iTween.PARAM_LIST.Z,gameObject.transform.localScale.z + ITWEEN_VALUE.z,
					              iTween.PARAM_LIST.EASE_TYPE,EASE_TYPE,
				              		  iTween.PARAM_LIST.ROOP_TYPE,ROOP)
				              );
						break;
					case eITWEEN_TYPE.ROTATE_TO:
						// eulerAngles reports angles from 0 to 360 degrees, and the target is that
						// reading plus the offset; for example, z 350 with offset 20 gives 370.
						mCalcVector3 = gameObject.transform.rotation.eulerAngles;
						iTween.RotateTo(gameObject,
						                iTween.Hash(
					                            iTween.PARAM_LIST	.TIME,ITWEEN_TIME,
					                            iTween.PARAM_LIST	.X,mCalcVector3.x + ITWEEN_VALUE.x,
					                            iTween.PARAM_LIST.Y,mCalcVector3.y + ITWEEN_VALUE.y,
					                            iTween.PARAM_LIST.Z,mCalcVector3.z + ITWEEN_VALUE.z,
					                            iTween.PARAM_LIST.EASE_TYPE,EASE_TYPE,
					                            iTween.PARAM_LIST.ROOP_TYPE,ROOP)
						                );
						break;
					case eITWEEN_TYPE.ROTATE_FROM:
						// Same reading as ROTATE_TO, but the object starts at the offset angles
						// and turns back to the current ones.
						mCalcVector3 = gameObject.transform.rotation.eulerAngles;
						iTween.RotateFrom(gameObject,
						                  iTween.Hash(
					                            iTween.PARAM_LIST	.TIME,ITWEEN_TIME,
					                            iTween.PARAM_LIST	.X,mCalcVector3.x + ITWEEN_VALUE.x,
					                            iTween.PARAM_LIST.Y,mCalcVector3.y + ITWEEN_VALUE.y,
					                            iTween.PARAM_LIST.Z,mCalcVector3.z + ITWEEN_VALUE.z,
					                            iTween.PARAM_LIST.EASE_TYPE,EASE_TYPE,
					                            iTween.PARAM_LIST.ROOP_TYPE,ROOP)
						                  );
						break;
				}
			}
	}
}
