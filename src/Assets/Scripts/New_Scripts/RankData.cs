/*
 * Fills one ranking row with the rank number, date and score texts. A non-empty texture name picks
 * the character sprite and scales it to size. An empty name leaves the sprite unchanged but makes
 * it fully transparent.
 */
using UnityEngine;

public class RankData : MonoBehaviour
{
	public TextMesh num_text;
	public TextMesh date_text;
	public TextMesh score_text;
	public tk2dSprite chara_sprite;

	Color color = new Color(1, 1, 1, 0);

	public void SetRankData(string num, string date, string score, string texture, float size)
	{
		this.num_text.text = num;
		this.date_text.text = date;
		this.score_text.text = score;

		if(texture != string.Empty)
		{
			this.chara_sprite.scale = new Vector3(size, size, 1);
			this.chara_sprite.spriteId = this.chara_sprite.GetSpriteIdByName(texture);
		}
		else
		{
			chara_sprite.color = color;
		}
	}
}
