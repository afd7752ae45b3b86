/*
 * At start, switches the attached tk2dSprite to the sprite named with an _english suffix when
 * IsEnglishLanguage returns true.
 */
using UnityEngine;

public class LocalizationTexture : MonoBehaviour
{
    tk2dSprite sprite;
	// Use this for initialization
	void Start ()
	{
        sprite = this.gameObject.GetComponent<tk2dSprite>();
        if (Define.IsEnglishLanguage())
        {
            sprite.SetSprite(sprite.GetTextureName() + "_english");
        }
	}
}
