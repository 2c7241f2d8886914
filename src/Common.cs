using UnityEngine;

public static class Common {
	public const string DYNAIMC_GAMEOBJECT_NAME = "DynamicGameObject";

	// Build switches: when set, Boot opens the missions up to each PLAYER_LEVEL_LIMIT entry.
	public static bool GAME_LEVLE_OPEND = false;
	public static int[] PLAYER_LEVEL_LIMIT = { 5, 10, 15, 20 };
	public static bool ENABLE_JOYSTIC = true;

	public const string TAG_FIRST_CHOOSE_1_GAME = "FirstChoose1Game";
	public const string TAG_FIRST_EDIT_NICKNAME = "FirstEditNickname";
	public const int TAG_FIRST_CHOOSE_VALUE = 1;

	public const int ANDROID_PAY_TYPE_A_GAME = 1;
	public const int ANDROID_PAY_TYPE_H_GAME = 2;
	public const int ANDROID_PAY_TYPE_BOTH_NET = 3;
	public const int ANDROID_PAY_TYPE_ORIGINAL = 4;
	public const int ANDROID_PAY_TYPE_HUAWEI_NET = 5;
	public static int ANDROID_PAY_TYPE = ANDROID_PAY_TYPE_HUAWEI_NET;

	// Product ids; MainMenu reads one per plane from index 3.
	public static string[] ANDROID_PAY_SDK_TABLE = { "000", "001", "002", "003", "004", "005", "006", "007", "008", "009" };
	public static string[] ANDROID_PAY_SDK_HGAME = { "000", "001", "002", "003", "004", "005", "006", "007", "008", "009" };

	private const string RESURRECTION_KEY = "ResurrectionNum";

	// Opens the missions from..to-1.
	public static void openMissionData(int from, int to) {
		for (int i = from; i < to; i++) {
			PlayerPrefs.SetInt(MissionData.Key(i, "open"), 1);
		}
	}

	public static int GetResurrectionNum() {
		return PlayerPrefs.GetInt(RESURRECTION_KEY, 0);
	}

	// Adds delta to the stored revival count.
	public static void SetResurrectionNum(int delta) {
		PlayerPrefs.SetInt(RESURRECTION_KEY, GetResurrectionNum() + delta);
	}
}
