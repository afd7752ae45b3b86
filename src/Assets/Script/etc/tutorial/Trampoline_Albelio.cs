/*
 * Plays a short press animation when the player lands, then launches them. Entry sets Jump1 and
 * starts a timer that Update advances. After 0.1 seconds the sprite shows Jump2, and after 0.2
 * seconds Player.Trampoline fires at the pad's z angle plus 90 and the sprite returns to Jump0.
 * Leaving before then resets the timer and cancels the launch.
 */
using UnityEngine;

public class Trampoline_Albelio : MonoBehaviour
{
	const float TimeInterval = 0.2f;

    private tk2dSprite mysprite;

	private bool Hit = false;
	private float TimeCounter;
	private Collider hitobj; 

    // Use this for initialization
    void Start()
    {
        mysprite = GetComponent<tk2dSprite>();
    }

    void OnTriggerEnter(Collider col)
    {
        Debug.Log("当たったーーーーー");
        if (col.tag != "Player")
        {
			return;
		}
        if (col.name.Contains("Smoke"))
            return;

        Hit = true;
        // Only the most recent player collider to enter is kept and launched.
        hitobj = col;
        mysprite.SetSprite("Jump1");

    }

	private void OnTriggerExit(Collider col)
    {
        if (col.tag != "Player")
        {
            return;
        }
        if (col.name.Contains("Smoke"))
            return;

        Hit = false;
        TimeCounter = 0;
        mysprite.SetSprite("Jump0");
    }

    // Update is called once per frame
    void Update()
    {
		if (Hit)
		{
            TimeCounter += Time.deltaTime;
            // Jump2 is set again on every frame from 0.1 seconds until the launch.
            if (TimeCounter > 0.1f)
            {
                mysprite.SetSprite("Jump2");
                if (TimeCounter > TimeInterval)
                {
                    Hit = false;
                    TimeCounter = 0;
                    hitobj.gameObject.GetComponent<Player>().Trampoline(transform.eulerAngles.z + 90.0f,true);
                    mysprite.SetSprite("Jump0");
                }
                
            }
		}
    }
}
