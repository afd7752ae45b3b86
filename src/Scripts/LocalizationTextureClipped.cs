/*
 * Same as LocalizationTexture but for a tk2dClippedSprite: at start, the variant named with an
 * _english suffix replaces the current sprite.
 */
using UnityEngine;

public class LocalizationTextureClipped : MonoBehaviour
{
    tk2dClippedSprite sprite;
	// Use this for initialization
	void Start ()
	{
        sprite = this.gameObject.GetComponent<tk2dClippedSprite>();
        if (Define.IsEnglishLanguage())
        {
            sprite.SetSprite(sprite.GetTextureName() + "_english");
        }
	}
}
