using UnityEngine;

/// <summary>
/// Menu and character state that the game reads. soundLevel and musicLevel run from 0 to 10.
/// </summary>
public class Menuu : MonoBehaviour {
	public static int curChar;
	public static string curName;
	public static int curAllegiance;
	public static int curProfession;
	public static int curClass;
	public static int curRace;
	public static int curVariant;
	public static int curUniform;
	public static int curAugment;
	public static int[] characterStat = new int[11];
	public static int[] unlockedRace = new int[36];
	public static int[] unlockedAugment = new int[24];
	public static int[] unlockedUniform = new int[24];
	public static int[] raceStat = new int[6];
	public static bool usingController;
	public static float soundLevel;
	public static float musicLevel;

	/// <summary>
	/// Reads the sound settings, what the chests have unlocked ("uR", "uU", "uA", as UnlockedMenu
	/// saves them) and the chosen character's keys, before the game scene starts.
	/// </summary>
	public static void LoadCharacter() {
		musicLevel = PreviewLabs.PlayerPrefs.GetInt("musicLevel");
		soundLevel = PreviewLabs.PlayerPrefs.GetInt("soundLevel");
		for (int i = 0; i < 36; i++) {
			unlockedRace[i] = PreviewLabs.PlayerPrefs.GetInt("uR" + i);
		}
		for (int i = 0; i < 24; i++) {
			unlockedUniform[i] = PreviewLabs.PlayerPrefs.GetInt("uU" + i);
			unlockedAugment[i] = PreviewLabs.PlayerPrefs.GetInt("uA" + i);
		}
		curName = PreviewLabs.PlayerPrefs.GetString(curChar + "name");
		curRace = PreviewLabs.PlayerPrefs.GetInt(curChar + "race");
		curVariant = PreviewLabs.PlayerPrefs.GetInt(curChar + "variant");
		curUniform = PreviewLabs.PlayerPrefs.GetInt(curChar + "uniform");
		curAugment = PreviewLabs.PlayerPrefs.GetInt(curChar + "augment");
		curClass = PreviewLabs.PlayerPrefs.GetInt(curChar + "class");
		curAllegiance = PreviewLabs.PlayerPrefs.GetInt(curChar + "allegiance");
	}
}
