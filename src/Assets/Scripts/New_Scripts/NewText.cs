/*
 * Pulses the text's alpha up and down between about 0.3 and 1, at 0.08 per frame, and writes the
 * colour to the material each frame.
 */
using UnityEngine;

public class NewText : MonoBehaviour {

	private const int STATE_ALPHA_START = 0;
	private const int STATE_ALPHA_END = 1;

	private TextMesh text_mesh;
	public Color color;
	int State;

	void Start ()
	{
		this.text_mesh = gameObject.GetComponent<TextMesh>();
		this.text_mesh.renderer.material.color = color;
	}

	void Update ()
	{
		switch(State)
		{
			// State starts at 0, so the text first fades in from the alpha set in the inspector.
			case STATE_ALPHA_START:
				if(this.color.a < 1)
				{
					this.color.a += 0.08f;
				}
				else
				{
					State = STATE_ALPHA_END;
				}
				break;
			case STATE_ALPHA_END:
				if(this.color.a > 0.3f)
				{
					this.color.a -= 0.08f;
				}
				else
				{
					State = STATE_ALPHA_START;
				}
				break;
			default:
				break;
		}

		this.text_mesh.renderer.material.color = color;
	}
}
