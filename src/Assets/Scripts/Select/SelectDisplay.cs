/*
 * Pulses this sprite's alpha between 0.3 and 1.0 in steps of 0.03 per frame, using a two-state
 * toggle in Update. Teleportation moves the sprite and fills its name and description texts in
 * Japanese or English, according to the system language.
 */
using UnityEngine;

public class SelectDisplay : MonoBehaviour {

    private const int STATE_ALPHA_START = 0;
    private const int STATE_ALPHA_END = 1;
	public TextMesh text_name;
	public TextMesh text_Description;
	public string[] NameJapanese;
	public string[] NameEnglish;
	public string[] DescriptionJapanese;
	public string[] DescriptionEnglish;
	/// <summary>
	/// Starts at the 0.3 floor, so the first phase fades in.
	/// </summary>
	private Color color = new Color(1, 1, 1, 0.3f);
    private int State = 0;
    private tk2dSprite sprite;

    void Start()
    {
        sprite = GetComponent<tk2dSprite>();
        sprite.color = color;
	}

	// Update is called once per frame
	void Update () {
        switch (State)
        {
            case STATE_ALPHA_START:

                // The change is per frame, not per second, so speed depends on frame rate. Going
                // from 0.3 to 1.0 takes about 24 frames, and alpha can end slightly above 1 before
                // the state flips.
                if (color.a < 1.0f)
                {
                    color.a += 0.03f;
                }
                else
                {
                    State = STATE_ALPHA_END;
                }

                break;

            case STATE_ALPHA_END:
                if (color.a > 0.3f)
                {
                    color.a -= 0.03f;
                }
                else
                {
                    State = STATE_ALPHA_START;
                }

                break;
        }
        this.sprite.color = color;
	}

	/// <summary>
	/// n indexes all four text arrays, so each must have an entry for it. Only a system language of
	/// Japanese selects the Japanese arrays; any other language gets English. z is fixed at -5.
	/// </summary>
	public void Teleportation(float x, float y, int n)
	{
		string tmpLanguage = Application.systemLanguage.ToString();

		//日本語
		if(tmpLanguage == "Japanese"){
		text_name.text = NameJapanese[n];
		text_Description.text = DescriptionJapanese[n];
		}else{
		text_name.text = NameEnglish[n];
		text_Description.text = DescriptionEnglish[n];
		}

		transform.localPosition = new Vector3(x, y, -5.0f);
	}
}
