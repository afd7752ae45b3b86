/*
 * Turns a scrolling text entry on or off by its distance outside a band between TopFade and
 * BottomFade. Inside the band Alpha is 1; beyond either edge it drops linearly, reaching 0 at 2
 * units out.
 */
using UnityEngine;

public class ScrollTextData : MonoBehaviour {

	public TextMesh[] text;

	public GameObject text_object;

	public GameObject TopFade;

	public GameObject BottomFade;

	private float Alpha = 1.0f;

	void Start () {
	
	}

	void Update () {
		if(gameObject.transform.position.y > TopFade.transform.position.y)
		{
			// Example: 1 unit above TopFade gives 1 - 1/2 = 0.5, so the text stays on; 2 units or
			// more gives 0 or less, and the text turns off.
			Alpha = 1.0f-(gameObject.transform.position.y - TopFade.transform.position.y)/2.0f;
			if(Alpha < 0.0f)
			{
				Alpha = 0.0f;
			}
			if(Alpha >= 1)
			{
				Alpha = 0.0f;
			}
		}
		else if(gameObject.transform.position.y < BottomFade.transform.position.y)
		{
			Alpha = 1.0f-(BottomFade.transform.position.y - gameObject.transform.position.y)/2.0f;
			if(Alpha < 0.0f)
			{
				Alpha = 0.0f;
			}
			if(Alpha >= 1)
			{
				Alpha = 0.0f;
			}
		}
		else
		{
			Alpha = 1;
		}

		// Alpha only decides whether text_object is active; no colour is written, so the text
		// never looks partly faded.
		if(Alpha <= 0.0f)
		{
			if(text_object.gameObject.activeSelf)
			{
				text_object.gameObject.SetActive(false);
			}
		}
		else
		{
			if(!text_object.gameObject.activeSelf)
			{
				text_object.gameObject.SetActive(true);
			}
		}
	}
}
