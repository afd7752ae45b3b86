/*
 * A static table of per-character values, indexed by character number, that other scripts read
 * without an instance of the component. CharaFrame reads name, point and star, and
 * CharaFrameController reads speed, economical and weight. Each entry is built with the
 * 19-argument constructor in a fixed positional order, so adding a field means editing every
 * entry. The last entry is marked by its comment as being for counter collision, and it has an
 * empty name.
 */
using UnityEngine;

/// <summary>
/// StatusTable is a static field, so it is initialized when the type is first used, whether or not
/// this component exists in a scene.
/// </summary>
public class CharaStatus : MonoBehaviour
{
	
	/// <summary>
	/// Because CHARA_STATUS is a struct, copying StatusTable[i] into a local and changing the copy
	/// leaves the table unchanged. Assigning to StatusTable[i].field does change it.
	/// </summary>
	public struct CHARA_STATUS
	{
		public string name;
		public string animation;
		/// <summary>
		/// CharaFrame shows the cost in points when star is 0 or less, otherwise in stars. Every
		/// entry has star 0, so points are shown.
		/// </summary>
		public int point;
		public int star;
		/// <summary>
		/// These three values are small integers from 1 to 5 in the table and go to status bars 0,
		/// 1 and 2 in this order.
		/// </summary>
		public int speed;
		public int economical;
		public int weight;
		/// <summary>
		/// In some entries the small radius equals the normal one; in others it is larger, e.g.
		/// (5,5) against (7,7) in the third entry.
		/// </summary>
		public Vector2 hit_radius;
		public Vector2 hit_radius_small;
		/// <summary>
		/// All entries give a negative value, from -2.3 to -9.0.
		/// </summary>
		public float foot_offset_y;
		public Vector2 smoke_offset;
		public float shield_size;
		public Vector2 parachute_offset;
		public float balloon_size;
		/// <summary>
		/// Every entry uses y 0 for drill_offset, with x ranging from 8 to 15.
		/// </summary>
		public Vector2 drill_offset;
		public float drill_size;

		/// <summary>
		/// Every entry has ability_flg false.
		/// </summary>
		public bool ability_flg;
		public string ability_text_1;
		public string ability_text_2;

		/// <summary>
		/// A struct constructor must assign every field, so a field added to the struct also needs
		/// a parameter and an assignment here.
		/// </summary>
		public CHARA_STATUS (string name, string animation, int point, int star, int speed, int economical, int weight, Vector2 hit_radius, Vector2 hit_radius_small, float foot_offset_y, Vector2 smoke_offset, float shield_size, Vector2 parachute_offset, float balloon_size, Vector2 drill_offset, float drill_size, bool ability_flg, string ability_text_1, string ability_text_2)
		{
			this.name = name;	//キャラクター名
			this.animation = animation;
			this.point = point;	//必要ポイント
			this.star = star; //必要スター
			this.speed = speed; 	//速度
			this.economical = economical; //燃費
			this.weight = weight;	//耐久
			this.hit_radius = hit_radius;	//当たり判定用の数値
			this.hit_radius_small = hit_radius_small;	//当たり判定用の数値
			this.foot_offset_y = foot_offset_y;	//接地部分の距離
			this.smoke_offset = smoke_offset;	//煙の出る位置
			this.shield_size = shield_size;
			this.parachute_offset = parachute_offset;
			this.balloon_size = balloon_size;
			this.drill_offset = drill_offset;
			this.drill_size = drill_size;

			this.ability_flg = ability_flg;	//特形持っているかどうか

			this.ability_text_1 = ability_text_1;	//特性１
			this.ability_text_2 = ability_text_2;	//特性２
		}
	}


	/* パラメータ一覧
		   名前
		   ポイント
		   star(課金アイテム)
		   速度
		   燃費
		   重量
		   ヒットサイズ
		   足サイズ
		   スモークの位置
		   タマゴサイズ
		   傘の位置
		   穴掘りの位置とサイズ
		   特殊スキル
		   特殊文章１
		   特殊文章２
	   */
	//キャラクターのステータスデータ
	public static CHARA_STATUS[] StatusTable = {
		new CHARA_STATUS (
		           "ワギャン", "chara_wagan", 0, 0,
		           1, 4, 2,
		           new Vector2 (3.0f, 13.0f), new Vector2 (3.0f, 13.0f), -2.3f, new Vector2 (-1.7f, -5.5f), 1.0f, new Vector2 (0.0f, 6.5f), 0.8f, new Vector2 (11.0f, 0.0f),  1.0f,
		           false, "", ""
	           ),
		new CHARA_STATUS (
				   "ディグダグ", "chara_digdag", 500, 0,
		           2, 5, 4,
		           new Vector2 (4.5f, 14.0f), new Vector2 (4.5f, 14.0f), -3.9f, new Vector2 (-3.0f, -5.7f), 1.1f, new Vector2 (-0.5f, 7.0f), 1.0f, new Vector2 (11.0f, 0.0f),  1.0f,
		           false, "", ""
	           ),
		new CHARA_STATUS (
		           "パックマン", "chara_Pacman", 500, 0,
		           2, 4, 2,
		           new Vector2 (5.0f, 5.0f), new Vector2 (7.0f, 7.0f), -5.0f, new Vector2 (-4.7f, -6.7f), 1.3f, new Vector2 (-1.0f, 8.0f), 1.0f, new Vector2 (11.0f, 0.0f),  1.0f,
		           false, "", ""
	           ),
		new CHARA_STATUS (
		           "マッピー", "chara_Map", 500, 0,
		           1, 2, 1,
		           new Vector2 (4.0f, 15.0f), new Vector2 (4.0f, 15.0f), -3.8f, new Vector2 (-3.0f, -6.3f), 1.0f, new Vector2 (0.0f, 7.2f), 1.0f, new Vector2 (11.0f, 0.0f),  1.0f,
		           false, "", ""
	           ),
		new CHARA_STATUS (
		           "ワルキューレ", "chara_waru", 500, 0,
		           2, 4, 1,
		           new Vector2 (4.0f, 14.0f), new Vector2 (4.0f, 14.0f), -4.5f, new Vector2 (-2.6f, -6.1f), 1.1f, new Vector2 (-1.0f, 7.5f), 1.0f, new Vector2 (11.0f, 0.0f),  1.0f,
		           false, "", ""
	           ),
		new CHARA_STATUS (
		           "ギル", "chara_giru", 500, 0,
		           2, 4, 1,
		           new Vector2 (4.0f, 14.0f), new Vector2 (4.0f, 14.0f), -4.5f, new Vector2 (-2.6f, -6.1f), 1.1f, new Vector2 (-1.0f, 7.5f), 1.0f, new Vector2 (11.0f, 0.0f),  1.0f,
		           false, "", ""
	           ),
		new CHARA_STATUS (
		           "びっくのっこ", "chara_kinoko", 1000, 0,
		           3, 3, 1,
		           new Vector2 (4.8f, 13.0f), new Vector2 (4.8f, 13.0f), -6.0f, new Vector2 (-1.5f, -8.0f), 1.3f, new Vector2 (1.0f, 9.5f), 0.85f, new Vector2 (12.0f, 0.0f),  1.2f,
		           false, "", ""
	           ),
		new CHARA_STATUS (
		           "プーカァ", "chara_pooka", 1000, 0,
		           3, 4, 2,
		           new Vector2 (4.8f, 10.0f), new Vector2 (6.5f, 14.0f), -9.0f, new Vector2 (-1.5f, -10.5f), 1.7f, new Vector2 (-1.4f, 12.0f), 0.65f, new Vector2 (15.0f, 0.0f),  1.5f,
		           false, "", ""
	           ),
		new CHARA_STATUS (
		           "アカベイ", "chara_Akabe", 1000, 0,
		           3, 2, 3,
		           new Vector2 (5.5f, 5.5f), new Vector2 (7.0f, 7.0f), -5.0f, new Vector2 (-1.5f, -7.0f), 1.2f, new Vector2 (0.0f, 8.0f), 1.0f, new Vector2 (12.0f, 0.0f),  1.0f,
		           false, "", ""
	           ),
		new CHARA_STATUS (
		           "ニャームコ", "chara_Cat", 1000, 0,
		           3, 3, 2,
		           new Vector2 (18.0f, 5.8f), new Vector2 (16.0f, 7.0f), -6.2f, new Vector2 (-3.0f, -7.8f), 1.5f, new Vector2 (1.0f, 9.0f), 0.9f, new Vector2 (15.0f, 0.0f),  1.2f,
		           false, "", ""
	           ),
		new CHARA_STATUS (
		           "タッタ", "chara_tatuta", 1000, 0,
		           4, 5, 3,
		           new Vector2 (19.0f, 5.0f), new Vector2 (19.0f, 8.0f), -5.4f, new Vector2 (-6.0f, -6.5f), 1.5f, new Vector2 (1.8f, 7.5f), 0.8f, new Vector2 (14.0f, 0.0f),  1.2f,
		           false, "", ""
	           ),
		new CHARA_STATUS (
		           "ドルアーガ", "chara_doll", 1000, 0,
		           4, 3, 3,
		           new Vector2 (21.0f, 5.7f), new Vector2 (17.0f, 8.0f), -5.4f, new Vector2 (-9.0f, -7.7f), 1.6f, new Vector2 (1.8f, 7.5f), 0.8f, new Vector2 (15.0f, 0.0f),  1.2f,
		           false, "", "。"
	           ),

			/* カウンター類衝突判定用 */
		new CHARA_STATUS (
			"", 
			"player_dash",
			0, 0,
			1, 1, 1,
			new Vector2 (3.0f, 11.0f), new Vector2 (3.0f, 11.0f * 1.0f), -3.3f, new Vector2 (-1.5f, -5.0f), 1.0f, new Vector2 (0.0f, 6.5f), 1.0f, new Vector2 (8.0f, 0.0f),  1.0f,
			false, "", ""
	)
	};
}
