/*
 * Holds static state shared between scenes: the selected level number, purchase product ID strings
 * and gameplay flags. These values last only for the running session. currentPlayer instead reads
 * SelectedPlayerIndex from PlayerPrefs on every access and defaults to 0.
 */
using UnityEngine;

public class Globals : MonoBehaviour {
    
	public static int currentLevelNumber = 1;

	public static string removeAds = "remove_ads";

	public static string cashpack4 = "cp_4";
	public static string cashpack5 = "cp_5";
	public static string cashpack6 = "cp_6";

	public static string pistol_pack = "pistol_pack";
	public static string smg_pack = "smg_pack";
	public static string ak47_pack = "ak47_pack";
	public static string m4_pack = "m4_pack";
	public static string sniper_pack = "sniper_pack";
	public static string rpg_pack = "rpg_pack";

	public static string player1 = "p1_pack";
	public static string player2 = "p2_pack";
	public static bool isFlashSelected;
	public static int levelsFailedOnTrot;
	public static bool canShoot;

	internal static int currentPlayer { get { return PlayerPrefs.GetInt ("SelectedPlayerIndex", 0); } }
}
