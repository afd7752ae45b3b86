/*
 * Wraps the tk2dSprite on the same GameObject, fetched on first use and cached. It offers
 * shortcuts for single colour channels, scale axes, position axes, bounds size and swapping
 * sprites by name. Each per-channel or per-axis setter reads the whole value, changes one part and
 * writes it back, because Color, Vector2 and Vector3 are value types. On Start, when
 * ENGLISH_CHANGE_FLG is set and Define reports English, it switches to the sprite whose name ends
 * in "_english".
 */
using UnityEngine;

/// <summary>
/// GUIテクスチャコントローラー(継承してる)
/// </summary>
public class tk2dSpriteController : MonoBehaviour {
	
	// 英語に切り替える場合にフラグを立てておく
	public bool ENGLISH_CHANGE_FLG;

	/*======================================================================*/
	/*===== Member Value ===================================================*/
	/*======================================================================*/

	public tk2dSprite Sprite
	{
		get
		{
			// Unity's overloaded null check also treats a destroyed component as null, so the
			// lookup is retried in that case.
			if(null == mThisSprite){
				mThisSprite = gameObject.GetComponent<tk2dSprite>();
			}
			return mThisSprite;
		}
	}
	protected tk2dSprite mThisSprite;

	public float ColorR
	{
		get
		{
			return Sprite.color.r;
		}
		set
		{
			var c = Sprite.color;
			c.r = value;
			Sprite.color = c;
		}
	}

	public float ColorG
	{
		get
		{
			return Sprite.color.g;
		}
		set
		{
			var c = Sprite.color;
			c.g = value;
			Sprite.color = c;
		}
	}

	public float ColorB
	{
		get
		{
			return Sprite.color.b;
		}
		set
		{
			var c = Sprite.color;
			c.b = value;
			Sprite.color = c;
		}
	}

	public float ColorA
	{
		get
		{
			return Sprite.color.a;
		}
		set
		{
			var c = Sprite.color;
			c.a = value;
			Sprite.color = c;
		}
	}

	public Color SpriteColor
	{
		get
		{
			return Sprite.color;
		}
		set
		{
			Sprite.color = value;
		}
	}
	
	public string TextureName
	{
		get
		{
			// Cached after the first read, so later sprite changes made directly on the tk2dSprite
			// are not reflected in this name.
			if(null == mTextureName){
				mTextureName = Sprite.GetTextureName();
			}
			return mTextureName;
		}
		set
		{
			mTextureName = value;
			Sprite.spriteId = Sprite.GetSpriteIdByName(value);;
		}
	}
	protected string mTextureName;

	public Vector2 Scale
	{
		get
		{
			return Sprite.scale;
		}
		set
		{
			SetScale(value);
		}
	}

	public float ScaleX
	{
		get
		{
			return Sprite.scale.x;
		}
		set
		{
			var s = Sprite.scale;
			s.x = value;
			Sprite.scale = s;
		}
	}

	public float ScaleY
	{
		get
		{
			return Sprite.scale.y;
		}
		set
		{
			var s = Sprite.scale;
			s.y = value;
			Sprite.scale = s;
		}
	}

	public Vector3 Size
	{
		get
		{
			return Sprite.GetBounds().size;
		}
	}

	public Vector3 GetSize()
	{
		return Sprite.GetBounds().size;
	}

	public void SetPositionX( float x )
	{
		var p = Sprite.transform.position;
		p.x = x;
		Sprite.transform.position = p;
	}

	public void SetPositionY( float y )
	{
		var p = Sprite.transform.position;
		p.y = y;
		Sprite.transform.position = p;
	}

	public void SetPositionZ( float z )
	{
		var p = Sprite.transform.position;
		p.z = z;
		Sprite.transform.position = p;
	}

	public void SetScale( float scale )
	{
		var s = Sprite.scale;
		s.x = s.y = scale;
		Sprite.scale = s;
	}

	public void SetScale( float width, float height )
	{
		var s = Sprite.scale;
		s.x = width;
		s.y = height;
		Sprite.scale = s;
	}

	public void SetScale( Vector2 scale )
	{
		Sprite.scale = scale;
	}

	public void SetCollectionData( tk2dSpriteCollectionData newCollection )
	{
		Sprite.SetSprite( newCollection, 0 );
	}

	public void Start(){
		if( Define.IsEnglishLanguage() && ENGLISH_CHANGE_FLG ){
			// The getter caches the current name first, so a sprite named title becomes
			// title_english, and the setter looks up that sprite id.
			TextureName = TextureName + "_english";
			Debug.Log("TextureName = " + TextureName);
		}
	}

}
