/*
 * Shows a random subset of apples; Start reads the selected area and calls SetApple, which
 * BGMultipleScroll also calls each time it moves its tile forward.
 */
using UnityEngine;
public class AppleTree : MonoBehaviour {

    public GameObject[] appleList;

    private int area;

	// Use this for initialization
	void Start () {
        area = PlayerPrefs.GetInt("SELECT_AREA");
        SetApple();
	}

    public void SetApple() {
        // Count starts as 0, 1 or 2, and the increment turns that into 0, 2 or 3 apples.
        int Count = Random.Range(0, 3);

        if (Count != 0) {
            Count++;
        }

        for (int i = 0 ; i < appleList.Length ; i++) {
            appleList[i].SetActive(false);
        }
        // Areas below 4 keep every apple hidden.
        if (area < 4) {
            return;
        }

        while (Count > 0) {
            int num = Random.Range(0, 3);
            if (appleList[num].activeSelf == false) {
                appleList[num].SetActive(true);
                Count--;
            }
        }
        
    }

}
