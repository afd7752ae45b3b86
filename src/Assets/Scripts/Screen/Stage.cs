/// <summary>
/// エリアとステージの番号(SELECT_AREA、SELECT_STAGEと同じ1から)
/// </summary>
public class Stage {

	/// <summary>
	/// Both enums start at 1 and count up by one, so AREA_8 and STAGE_8 are 8.
	/// </summary>
	public enum AREA {
		AREA_1 = 1,
		AREA_2,
		AREA_3,
		AREA_4,
		AREA_5,
		AREA_6,
		AREA_7,		// エンドレス
		AREA_8,		// ボーナス
	}

	public enum STAGE {
		STAGE_1 = 1,
		STAGE_2,
		STAGE_3,
		STAGE_4,
		STAGE_5,
		STAGE_6,
		STAGE_7,
		STAGE_8,	// ライバル
	}
}
