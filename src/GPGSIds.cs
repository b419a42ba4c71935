/// <summary>
/// Constants for all resources in the Play Games achievement and leaderboard
/// description, as well as some value constants for maximum character count,
/// etc.
/// </summary>
public static class GPGSIds {
	/// <summary>
	/// Being const, this value is compiled into every referencing assembly; rebuild them after
	/// changing it.
	/// </summary>
	public const string leaderboard_battle_royale_grand_mobile_pacific_fort_craft_v2 = "YOUR_LEADERBOARD_ID";
}
