/*
 * Shows a random tip on the title screen and replaces it every 10 seconds. Each row of tips_text
 * is one tip: a heading and body text, one column for each TextMesh. At start and after every
 * wait, a random row is picked and its columns are copied into text_text.
 */
using UnityEngine;
using System.Collections;

//tipsをランダム表示
public class Tips : MonoBehaviour {
	
	public TextMesh[] text_text;

	public int random;

	public SoundManager sound_manager;

	public TitleBase title_base;

	/// <summary>
	/// Must equal the number of rows in tips_text. Random.Range with ints excludes the upper bound,
	/// so 11 gives rows 0 to 10.
	/// </summary>
	private int TipsNum = 11;

	//ここに表示したいtipsを追加
	private string[,] tips_text = new string[,]
	{{"Tips その1",
		"チョークは使いすぎるとなく" + System.Environment.NewLine
		+ "なっちゃうぞ。" + System.Environment.NewLine
		+ "慎重に使おう！"}
	,{"Tips その2",
		"スコアは入手ポイントに" + System.Environment.NewLine
		+ "影響するぞ！" + System.Environment.NewLine
		+ ""}
	,{"Tips その3",
		"キャラ毎に能力が違うぞ！" + System.Environment.NewLine
		+ "お気に入りのキャラを見つ" + System.Environment.NewLine
		+ "けよう！"}
	,{"Tips その4",
		"大砲を使うと一気に距離" + System.Environment.NewLine
		+ "を稼げるぞ。見つけたら入" + System.Environment.NewLine
		+ "ってみよう！"}
	,{"Tips その5",
		"大砲か羽根を使った後は" + System.Environment.NewLine
		+ "少しの時間だけ無敵にな" + System.Environment.NewLine
		+ "るぞ！駆け抜けろ！"}
	,{"Tips その6",
		"マグネットを使うと取れな" + System.Environment.NewLine
		+ "い位置の野菜も集められる" + System.Environment.NewLine
		+ "ぞ！活用しよう！"}
	,{"Tips その7",
		"エンドレスモードにチャレン" + System.Environment.NewLine
		+ "ジしてみよう！" + System.Environment.NewLine
		+ "ポイントも入るぞ！"}
	,{"Tips その8",
		"上のサウンドボタンから" + System.Environment.NewLine
		+ "オン/オフを切り替えられ" + System.Environment.NewLine
		+ "るぞ！"}
	,{"Tips その9",
		"わからない事はヘルプを" + System.Environment.NewLine
		+ "確認しよう！" + System.Environment.NewLine
		+ "ヘルプボタンから確認！"}
	,{"Tips その10",
		"チョークゲージはスコアに" + System.Environment.NewLine
		+ "影響するぞ" + System.Environment.NewLine
		+ "できるだけ節約しよう！"}
	,{"Tips その11",
		"ワールドランキングが見ら" + System.Environment.NewLine
		+ "れるぞ！チョークを極めて" + System.Environment.NewLine
		+ "世界の頂点を目指せ！"}
	};

	void Start ()
	{
		//ランダム取得
		random = Random.Range(0, TipsNum);

		// GetLength(1) is the column count, 3 here, so text_text needs at least three entries.
		for(int i = 0; i < this.tips_text.GetLength(1); i++)
		{
			this.text_text[i].text = this.tips_text[random, i];
		}

		StartCoroutine(_UpdateTips());
	}

	/// <summary>
	/// After each wait the coroutine starts a new copy of itself, so a new tip appears every 10 s
	/// for as long as the object lives. The same tip can be picked twice in a row.
	/// </summary>
	private IEnumerator _UpdateTips()
	{
		yield return new WaitForSeconds(10f); //待ち時間

		//ランダム取得
		random = Random.Range(0, TipsNum);

		for(int i = 0; i < this.tips_text.GetLength(1); i++)
		{
			this.text_text[i].text = this.tips_text[random, i];
		}

		StartCoroutine(_UpdateTips());
	}
}
