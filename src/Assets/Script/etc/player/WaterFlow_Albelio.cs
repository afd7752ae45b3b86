/*
 * Alternates two objects in Flow, switching which one is active every Interval seconds. Start
 * hides Flow[0] and shows Flow[1], so Flow needs at least two entries.
 */
using UnityEngine;

public class WaterFlow_Albelio : MonoBehaviour
{
	private float TimeCounter;
	private int Num;

    public GameObject[] Flow = new GameObject[2];
	[SerializeField]
	private float Interval = 1;

    void Start()
    {
        Flow[Num].SetActive(false);
		// Num toggles between 0 and 1; any value other than 0 becomes 0.
		Num = (Num==0)?Num=1:Num=0;
        Flow[Num].SetActive(true);
    }

    void FixedUpdate()
    {
        TimeCounter += Time.deltaTime;
        if (TimeCounter > Interval)
        {
            Flow[Num].SetActive(false);
			Num = (Num==0)?Num=1:Num=0;
            Flow[Num].SetActive(true);
            TimeCounter = 0;
        }
    }
}
