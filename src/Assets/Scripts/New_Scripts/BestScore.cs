/*
 * Declares text, curve and home-position fields but defines no methods.
 */
using UnityEngine;

public class BestScore : MonoBehaviour
{
	public TextMesh best_title_text;
	public TextMesh best_score_text;
	Bezier myBezier;
	float t;
	public GameObject HomePosition;
	bool move_end;
	string language;
}
