/*
 * Wraps the tk2dTextMesh on the same object, which is fetched on first use and cached. Setting
 * text turns the value into a string, with null becoming empty, and commits it so the mesh
 * updates.
 */
using UnityEngine;

public class TextMeshObject : MonoBehaviour {
	// ベースとなるオブジェクト
	protected tk2dTextMesh baseObject = null;
	// tk2dTextMeshの制御プロパティ
	public tk2dTextMesh textMesh
	{
		get
		{
			if ( null == baseObject )
			{
				baseObject = GetComponent<tk2dTextMesh>();
			}
			return baseObject;
		}
	}

	// ベースとなるオブジェクトのテキスト
	public string text
	{
		// text  の取得
		get
		{
			return textMesh.text;
		}
		// text の設定
		set
		{
			// 「殻」にくるみ、強制的に文字列化
			textMesh.text = value + "";
			// 設定を反映
			textMesh.Commit();
		}
	}

	// ベースとなるオブジェクトの色
	public Color Color{
		get{
			return textMesh.color;
		}
		set{
			textMesh.color = value;
		}
	}
}
