using System.Collections.Generic;
using UnityEngine;

namespace Belderix.Achievements
{
	public enum Type {
		Assault, ShockTrooper, ProfessionalKiller, LoneWolf,
		GlassEye, SharpShooter, MarksMan, HeadHunter,
		DinoHunter, Butcher, Hardcore, Predator,
		Raider, Conqueror, GuardianAngel, Champion
	}
}

namespace Belderix.Statistics
{
	public enum Type {
		EnemyKill, HeadShots, DinoKill, StarsCollected, AirCraftDestroyed, BombsDefused
	}
}

/// <summary>
/// Achievements and statistics, kept in PlayerPrefs under "Achievement" / "Statistic" plus the
/// type's name; an achievement's reward flag under its key plus "Rewarded".
/// </summary>
[CreateAssetMenu(menuName = "SaveData", fileName = "SaveData")]
public class SaveData : ScriptableObject {

	public class Achievement {
		public bool isCompleted;
		public bool isRewadCollect;
	}

	// The achievement list: how much of its count each Achievements.Type needs, in the enum's order.
	static readonly int[] targets = {
		10, 50, 100, 250,	// enemy kills
		5, 25, 50, 100,		// headshots
		5, 20, 50, 100,		// dino kills
		10, 30, 60, 100		// stars
	};

	public List<Achievement> gameAchievements {
		get {
			List<Achievement> list = new List<Achievement> ();
			for (int i = 0; i < targets.Length; i++) {
				string key = Key ((Belderix.Achievements.Type)i);
				Achievement achievement = new Achievement ();
				achievement.isCompleted = PlayerPrefs.GetInt (key, 0) >= targets[i];
				achievement.isRewadCollect = PlayerPrefs.GetInt (key + "Rewarded", 0) == 1;
				list.Add (achievement);
			}
			return list;
		}
	}

	static string Key (Belderix.Achievements.Type type) {
		return "Achievement" + type;
	}

	static string Key (Belderix.Statistics.Type type) {
		return "Statistic" + type;
	}

	public void UpdateAchievements (Belderix.Achievements.Type type, int value) {
		PlayerPrefs.SetInt (Key (type), PlayerPrefs.GetInt (Key (type), 0) + value);
	}

	public void UpdateStatistics (Belderix.Statistics.Type type, int value) {
		PlayerPrefs.SetInt (Key (type), PlayerPrefs.GetInt (Key (type), 0) + value);
	}

	public void ResetAchievements () {
		for (int i = 0; i < targets.Length; i++) {
			PlayerPrefs.SetInt (Key ((Belderix.Achievements.Type)i), 0);
			PlayerPrefs.SetInt (Key ((Belderix.Achievements.Type)i) + "Rewarded", 0);
		}
	}

	public void ResetStatistics () {
		foreach (Belderix.Statistics.Type type in System.Enum.GetValues (typeof(Belderix.Statistics.Type))) {
			PlayerPrefs.SetInt (Key (type), 0);
		}
	}
}
