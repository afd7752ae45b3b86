using UnityEngine;

/// <summary>
/// Places copies of Star on a circle of Radius around the world origin, one every AngleSpace
/// degrees starting at 0. This happens at start, and again from the StarGen context menu, which
/// also strips "(Clone)" from the names.
/// </summary>
public class CicleStar : MonoBehaviour
{
    private float Angle = new float();

    public GameObject Star;
    public float AngleSpace = 30f;
    public float Radius = 1f;

    // Use this for initialization
    void Start ()
    {
        Angle = 0;

        // With AngleSpace 30, angles 0 to 330 give 12 stars. AngleSpace must be above zero or the
        // loop never ends.
        while (Angle < 360)
        {
            Vector2 _temp = new Vector2(Mathf.Cos(Mathf.Deg2Rad * Angle), Mathf.Sin(Mathf.Deg2Rad * Angle));
            Debug.Log(_temp);
            // The position is in world space, not relative to this object.
            Instantiate(Star, _temp * Radius, Quaternion.identity);
            Angle += AngleSpace;

        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Runs from the component's context menu in the editor. The renamed copies keep the prefab's
    /// name.
    /// </summary>
    [ContextMenu("StarGen")]
    private void StarGenerate()
    {

        Angle = 0;
        while (Angle < 360)
        {
            Vector2 _temp = new Vector2(Mathf.Cos(Mathf.Deg2Rad * Angle), Mathf.Sin(Mathf.Deg2Rad * Angle));
            Debug.Log(_temp);
            var _ob = Instantiate(Star, _temp * Radius, Quaternion.identity)as GameObject;
            _ob.name=_ob.name.Replace("(Clone)", string.Empty);


            Angle += AngleSpace;
        }
    }


}
