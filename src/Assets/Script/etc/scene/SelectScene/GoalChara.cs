/*
 * Shuffles the character textures, then shows up to seven of them on the charaobj sprites, leaving
 * out the player's and the rival's characters. Start runs the shuffle before Init, so the picks
 * come from the shuffled order.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class GoalChara : MonoBehaviour
{
	[SerializeField]
	public List<GameObject> charaobj = new List<GameObject>(); 
	[SerializeField]
	private List<Texture2D> charaList = new List<Texture2D>();
	const int goalCharaCount = 7;

	// Use this for initialization
	void Start ()
	{

		var bufferList = new List<Texture2D>();
		
		for (int i = 0; i < charaList.Count; i++)
		{
			bufferList.Add(charaList[i]);
		}
		
		// Each slot takes a random texture that remains in the copy, and that texture is then
		// removed, so each entry is used exactly once.
		for (int i = 0; i < charaList.Count; i++)
		{
			var idx = UnityEngine.Random.Range(0, bufferList.Count);
			charaList[i] = bufferList[idx];
            bufferList.Remove(bufferList[idx]);
        }

        Init();
    }
	
	// Update is called once per frame
	void Update ()
	{
	}

	private void Init()
	{
		// プレイヤーと対戦キャラは除く
		GameObject player = GameObject.FindWithTag("Player");
		string playerName = string.Empty;
		if (player != null)
		{
			playerName = player.GetComponent<Player>().playerspname;
		}

		string rivalName = string.Empty;
		// A rival is looked up everywhere except forest stage 1 and the bonus area, so only those
		// scenes can go without a Rival-tagged object.
		if (PlayerPrefs.GetInt("SELECT_AREA")!=Define.AREA_FOREST||PlayerPrefs.GetInt("SELECT_STAGE")!=Define.STAGE_1)
		{
            if (PlayerPrefs.GetInt("SELECT_AREA", 0) != Define.AREA_BONUS)
            {
				GameObject rival = GameObject.FindWithTag("Rival");
				rivalName = rival.GetComponent<Rival>().rivalspname;
			}
		}

		//プレーヤと対戦キャラ以外のキャラテクスチャ表示
		int count = 0;
		// Only the first Count minus 3 shuffled textures are candidates. charaobj needs one entry
		// per match found, up to seven.
		for (int i = 0; count<goalCharaCount && i < (charaList.Count-3); i++)
		{
			int charaLength = charaList[i].name.Length;
			// The character name is the texture name without its last character; e.g. a texture
			// named abc1 matches the name abc.
			string realCharaName = charaList[i].name.Substring(0,charaLength-1);
			if (playerName != realCharaName && rivalName != realCharaName)
			{
				charaobj[count].GetComponent<tk2dSprite> ().SetSprite (charaList[i].name);
				count++;
			}
		}

	}
}
