using UnityEngine;
public class TextColor : MonoBehaviour
{

	public Color color;
	private TextMesh text_mesh;

	// Use this for initialization
	private void Start ()
	{
		text_mesh = gameObject.GetComponent<TextMesh> ();
		// Applied once at Start; later changes to color are not shown.
		text_mesh.renderer.material.color = color;
	}

	// Update is called once per frame
	private void Update ()
	{
	
	}

}
