/*
 * Declares ranking fields and per-character arrays; it defines no methods.
 */
using UnityEngine;

public class Ranking : MonoBehaviour {
	
	public TitleBase title_base;
	public RankData[] rank_data_list;

	private string[] chara_name;

    private float[] chara_size;

    private int[] chara_data;

	private string language;
}
