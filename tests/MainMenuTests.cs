// The Main_Menu scene played through its buttons, as the example plays it.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
	// The menu of a returning player: welcome cash taken, daily bonus collected today.
	static void Menu(Action prepare = null)
	{
		Game.Start("Main_Menu", () =>
		{
			PlayerPrefs.SetInt("StartCashAwarded", 1);
			PlayerPrefs.SetInt("HasLogin", 0);
			PlayerPrefs.SetString("LoginDayTime", DateTime.Now.ToString());
			if (prepare != null)
				prepare();
		}, 1.5f);
	}

	static void Click(params string[] names)
	{
		foreach (string name in names)
			Assert.Equal("", Commands.Click(name));
	}

	static bool Shown(string name) { return Commands.Find(name) != null; }
	/// <summary>
	/// Unlike Shown, TextOf and Pressable throw when the object is not found, instead of returning
	/// false.
	/// </summary>
	static string TextOf(string name) { return Commands.Find(name).GetComponent<Text>().text; }
	static bool Pressable(string name) { return Commands.Find(name).GetComponent<Button>().interactable; }
	static bool Marked(string day) { return Commands.Find(day, false).transform.GetChild(0).gameObject.activeSelf; }

	[Fact]
	public void MenuFlowGoesForwardAndBackInOrder()
	{
		Menu();
		// Play, Level 1 and Next lead from the menu to Player Selection. Next then Back comes back
		// to the same screen.
		Click("Play", "Level 1", "Next");
		Assert.True(Shown("Player Selection"));
		Click("Next", "Back");
		Assert.True(Shown("Player Selection"));
		Click("Back");
		Assert.True(Shown("Level Selection"));
		// Press is used for the back steps and its result is not checked. From the Main Menu a
		// second back press replaces the menu with the Exit Screen.
		Commands.Press("Back");
		Assert.True(Shown("Main Menu"));
		Commands.Press("Back");
		Assert.True(Shown("Exit Screen") && !Shown("Main Menu"));
		// No dismisses the exit prompt. Sound mutes: the listener volume drops to 0 and the icon
		// sprite changes to "sound off".
		Click("No", "Settings", "Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("sound off", Commands.Find("Sound").GetComponent<Image>().sprite.name);
		Commands.Set("Sensitivity", "0.8");
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("Sensitivity"));
		Commands.Press("Back");
		Click("More Games");
		Assert.False(Shown("Main Menu"));
		Commands.Press("Back");
		// Backing out of More Games returns to the Main Menu with neither overlay screen left
		// open.
		Assert.True(Shown("Main Menu") && !Shown("More Games Screen") && !Shown("Exit Screen"));
		Click("Play", "Level 1", "Next", "Next", "Play");
		// A Loading screen is accepted as well, because the scene switch may not have finished
		// when this is checked.
		Assert.True(SceneManager.GetActiveScene().name == "Game_Play" || Shown("Loading"));
	}

	[Fact]
	public void WelcomeCashIsAddedAfterTheFlight()
	{
		// With no setup the prefs are fresh, so the Welcome popup appears. Its 200 is credited
		// only once Engine.Advance(1) has run, not when Collect is clicked.
		Game.Start("Main_Menu", null, 1f);
		Click("Collect");
		Assert.False(Shown("Welcome"));
		Engine.Advance(1);
		Assert.Equal(200, PlayerPrefs.GetInt("Dollars"));
		Assert.Equal("200", TextOf("Amount"));
	}

	[Fact]
	public void DailyBonusFirstStartCollectsDayOne()
	{
		// On a first start there is no LoginDayTime. The bonus panel covers the menu and only Day
		// 1 can be pressed; collecting it pays 100 and sets the counter to 1.
		Game.Start("Main_Menu", null, 1.2f);
		Assert.True(Shown("Daily Bonus") && !Shown("Main Menu"));
		Assert.True(Pressable("Day 1"));
		Assert.False(Pressable("Day 2"));
		Click("Day 1");
		Engine.Advance(1);
		Assert.Equal(100, PlayerPrefs.GetInt("Dollars"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentGiftCollected"));
		Assert.True(Marked("Day 1") && Shown("Main Menu"));
	}

	[Fact]
	public void DailyBonusWaitsADay()
	{
		Menu();
		Assert.False(Shown("Daily Bonus"));
	}

	[Fact]
	public void DailyBonusDaySevenWrapsToDayOne()
	{
		Menu(() =>
		{
			// 25 hours back is more than a day, so the bonus reopens. A counter of 6 means days 1
			// to 6 are marked and Day 7 is next.
			PlayerPrefs.SetString("LoginDayTime", DateTime.Now.AddHours(-25).ToString());
			PlayerPrefs.SetInt("CurrentGiftCollected", 6);
		});
		Assert.True(Pressable("Day 7") && Marked("Day 6") && !Marked("Day 7"));
		Click("Day 7");
		Engine.Advance(1);
		// Collecting Day 7 pays 500 on top of the 0 dollars a fresh start has, and the counter
		// wraps from 7 back to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentGiftCollected"));
		Assert.Equal(500, PlayerPrefs.GetInt("Dollars"));
	}

	[Fact]
	public void LevelsAndMissionsUnlockByLevelsCleared()
	{
		// Two cleared levels keep Missions locked.
		Menu(() => PlayerPrefs.SetInt("LevelsCleared", 2));
		Assert.False(Pressable("Missions"));
		// A lock is read again each time the menu opens, and an open lock makes the button pressable.
		PlayerPrefs.SetInt("LevelsCleared", 20);
		Click("Play", "Back");
		Assert.True(Pressable("Missions"));
		PlayerPrefs.SetInt("LevelsCleared", 2);
		Click("Play");
		// With 2 cleared, Level 3 (cleared count plus one) opens and Level 4 stays locked.
		Assert.True(Pressable("Level 3"));
		Assert.Equal("Level 4 is not interactable\n", Commands.Click("Level 4"));
		Click("Level 3");
		Assert.Equal(3, Globals.currentLevelNumber);
		// Choosing a level stores its number and moves the Next button under that level's button.
		Assert.Equal("Level 3", Commands.Find("Next").transform.parent.name);
	}

	[Fact]
	public void AllLevelsClearedPreselectsTheLastLevel()
	{
		Menu(() => PlayerPrefs.SetInt("LevelsCleared", 5));
		// With 5 cleared, the preselected level is 5, not 6.
		Assert.Equal(5, Globals.currentLevelNumber);
	}

	[Fact]
	public void PlayerSelectionGrantsBuysAndFallsBackToBilling()
	{
		Menu();
		Click("Play", "Level 1", "Next");
		// Player 0 is granted as soon as Player Selection opens, and Previous is disabled at the
		// first player.
		Assert.Equal(1, PlayerPrefs.GetInt("Player0Bought"));
		Assert.False(Pressable("Previous Player"));
		Click("Next Player", "Buy");
		Assert.True(Shown("No Cash"));
		Assert.Equal(0, PlayerPrefs.GetInt("Player1Bought"));
		PlayerPrefs.SetInt("Dollars", 1500);
		Click("Buy");
		// The second player costs 1000: 1500 minus 1000 leaves 500. The first Buy had no cash, so
		// it showed No Cash and left Player1Bought at 0.
		Assert.Equal(500, PlayerPrefs.GetInt("Dollars"));
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedPlayerIndex"));
		Click("Select");
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedPlayerIndex"));
	}

	[Fact]
	public void GunStoreBuysWithCashThenGoldAndSelects()
	{
		Menu();
		Click("Gun Store");
		// Each gun change is given 1.2 seconds before the screen is read.
		Engine.Advance(1.2f);
		Assert.Equal("Purchased", TextOf("Price"));
		Assert.True(Shown("AK47") && !Shown("Buy"));
		Click("Next");
		Engine.Advance(1.2f);
		Assert.True(Shown("MP5") && !Shown("AK47"));
		Click("Buy");
		Assert.True(Shown("Not Enough"));
		Click("OK");
		PlayerPrefs.SetInt("TotalGold", 20);
		Click("Buy", "Select");
		// MP5 costs 15 gold: 20 minus 15 leaves 5. Selecting it stores gun 3.
		Assert.Equal(5, PlayerPrefs.GetInt("TotalGold"));
		Assert.Equal(3, PlayerPrefs.GetInt("CurrentGun"));
		PlayerPrefs.SetInt("TotalCash", 5000);
		Click("Next", "Buy");
		// The next gun costs 3000 cash: 5000 minus 3000 shows 2000.
		Assert.Equal("2000", TextOf("Cash"));
		Click("Play");
		// Play stores 4 under Guns2 and swaps the Gun Store for the Missions screen.
		Assert.Equal(4, PlayerPrefs.GetInt("Guns2"));
		Assert.True(Shown("Missions Screen") && !Shown("Gun Store Screen"));
	}

	[Fact]
	public void MissionsOpenByUnlockAndPlayStoresTheMission()
	{
		Menu(() => PlayerPrefs.SetInt("UnlockedMission", 2));
		// On a device the canvas sits where the screen puts it, so positions are rarely whole numbers.
		Commands.Move("Canvas", new[] { 0.1f, 0.3f, 0 });
		Click("Gun Store", "Play");
		// With UnlockedMission at 2, Mission 3 is labelled Locked, and its popup shows LOCKED
		// without a Play button.
		Assert.Equal("Locked", Commands.Find("Mission 3").GetComponentInChildren<Text>().text);
		Click("Mission 3");
		Assert.True(Commands.Find("Mission Popup").GetComponentInChildren<Text>().text == "LOCKED" && !Shown("Play"));
		Click("Mission 2");
		// The popup for an open mission grows for 1.5 seconds and ends at unit scale on its
		// parent's origin.
		Engine.Advance(1.5f);
		Transform popup = Commands.Find("Mission Popup").transform;
		Assert.True(popup.localScale == Vector3.one && popup.localPosition == Vector3.zero);
		// The grow ends there: the popup is not moved again.
		Commands.Move("Mission Popup", new[] { 5f, 5f, 0 });
		Assert.Equal(5f, popup.position.x);
		Assert.Equal("10", TextOf("Gold"));
		Click("Play");
		// Play stores the chosen mission, 2, before loading the game scene.
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentMission"));
		Assert.True(SceneManager.GetActiveScene().name == "Game_Play" || Shown("Loading"));
	}

	[Fact]
	public void ShopPacksNeedAPaidPurchase()
	{
		Menu();
		int dollars = 0;
		foreach (int pack in new[] { 4000, 10000, 20000 })
		{
			// Packs map to products cp_4, cp_5 and cp_6. Each one is marked paid just before it is
			// bought.
			OnePF.OpenIAB.MarkPaidForTest("cp_" + (pack == 4000 ? 4 : pack == 10000 ? 5 : 6));
			Click("Shop", pack + " Cash");
			Engine.Advance(1);
			// The running total is checked after each pack: 4000, then 14000, then 34000.
			Assert.Equal(dollars += pack, PlayerPrefs.GetInt("Dollars"));
		}
		// After every purchase the store closes back to the Main Menu, which is why each loop pass
		// clicks Shop again.
		Assert.True(Shown("Main Menu") && !Shown("Store"));
		Click("Shop", "10000 Cash");
		Engine.Advance(1);
		// A pack that is not marked paid adds nothing. After cp_5 is marked paid, clicking again
		// on the still-open store adds 10000.
		Assert.Equal(dollars, PlayerPrefs.GetInt("Dollars"));
		OnePF.OpenIAB.MarkPaidForTest("cp_5");
		Click("10000 Cash");
		Engine.Advance(1);
		Assert.Equal(dollars + 10000, PlayerPrefs.GetInt("Dollars"));
		OnePF.OpenIAB.MarkPaidForTest(Globals.removeAds);
		Click("Shop", "Remove Ads");
		// RemoveAds is stored as the string "true", not as an int.
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));
	}

	[Fact]
	public void WatchingAVideoPaysCash()
	{
		Menu(() =>
		{
			// ads.json is written under Game.Data/server/AccountKey. ADMEDIATION_BASE_URL points
			// at the server folder as a file URI, so a video is available.
			string folder = Path.Combine(Game.Data, "server", Managers.AccountKey);
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "ads.json"), "{\"UserApp\":{\"UnityAddKey\":\"1234567\",\"TimeInterval\":48}}");
			Environment.SetEnvironmentVariable("ADMEDIATION_BASE_URL", new Uri(Path.Combine(Game.Data, "server")).AbsoluteUri);
		});
		Click("Watch Video");
		Engine.Advance(1);
		Assert.Equal(100, PlayerPrefs.GetInt("Dollars"));
		Click("Watch Video");
		Engine.Advance(1);
		// Each video pays 100, and a second video can be watched straight after the first.
		Assert.Equal(200, PlayerPrefs.GetInt("Dollars"));
	}

	[Fact]
	public void NoVideoShowsTheNoCashEffect()
	{
		Menu();
		Click("Watch Video");
		Assert.True(Shown("No Cash"));
		// Without the ad setup there is no video. The No Cash effect shows and is gone after 2.1
		// seconds.
		Engine.Advance(2.1f);
		Assert.False(Shown("No Cash"));
	}

	[Fact]
	public void StatsCountAndAchievementsTurnTheButtonGreen()
	{
		Menu();
		// The GameController is built by hand on the menu scene so its stats can be updated
		// without loading Game_Play.
		GameController game = Build.Object("Game", null, false).AddComponent<GameController>();
		game.UpdateStatsAndAchievements(10, true);
		game.UpdateStatsAndAchievements(3, true, false, true);
		game.UpdateStatsAndAchievements(2, false, false, false, true);
		game.UpdateStatsAndAchievements(1, false, false, false, false, false, true);
		// The kill count adds only the calls whose second argument is true: 10 + 3 = 13. Each
		// later flag position feeds its own counter: 3 headshots, 2 stars, 1 bomb.
		Assert.Equal(13, PlayerPrefs.GetInt("StatisticEnemyKill"));
		Assert.Equal(3, PlayerPrefs.GetInt("StatisticHeadShots"));
		Assert.Equal(2, PlayerPrefs.GetInt("StatisticStarsCollected"));
		Assert.Equal(1, PlayerPrefs.GetInt("StatisticBombsDefused"));
		// The login is backdated before the reload, so the reloaded menu opens behind the Daily
		// Bonus panel.
		PlayerPrefs.SetString("LoginDayTime", DateTime.Now.AddHours(-25).ToString());
		SceneManager.LoadScene("Main_Menu");
		Engine.Advance(2.5f);
		Assert.True(Shown("Daily Bonus") && !Shown("Main Menu"));
		Assert.Equal(Color.green, Commands.Find("Achievements", false).GetComponent<Image>().color);
		// The reached achievements turn the button green and label it with a count of 1.
		Assert.Equal("Achievements 1", Commands.Find("Achievements", false).GetComponentInChildren<Text>(true).text);
		// Close dismisses the bonus panel; Reset on the Statistics screen sets the kill count back
		// to 0.
		Click("Close", "Statistics", "Reset");
		Assert.Equal(0, PlayerPrefs.GetInt("StatisticEnemyKill"));
	}

	[Fact]
	public void PlayGamesSignsInPostsAndSignsOut()
	{
		Menu();
		// Game.Log collects the log text written while the callback runs, for the Contains checks
		// below.
		string log = Game.Log(() =>
		{
			Click("Leaderboard");
			LeaderBoardManager.Instance.PostScore(1500, GPGSIds.leaderboard_battle_royale_grand_mobile_pacific_fort_craft_v2);
			LeaderBoardManager.Instance.UnlockAchievement("first_blood", 100);
			LeaderBoardManager.Instance.IncrementAchievement("veteran", 3);
			// veteran is incremented twice, by 3 and then by 2.
			LeaderBoardManager.Instance.IncrementAchievement("veteran", 2);
			Click("Leaderboard", "Achievements", "Play Games");
			LeaderBoardManager.Instance.GetPlayerEmail();
		});
		Assert.Contains("YOUR_LEADERBOARD_ID: 1500", log);
		Assert.Contains("first_blood: unlocked", log);
		Assert.Contains("email is local.player@localhost", log);
		// SignOut is sent as a message, not called directly, and it leaves the local user
		// unauthenticated.
		LeaderBoardManager.Instance.SendMessage("SignOut");
		Assert.False(Social.localUser.authenticated);
	}
}
