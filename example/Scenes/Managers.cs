// The persistent managers every scene holds: AdsManager (with its ServerManager, popup prefabs and
// SaveData), SoundController and LeaderBoardManager. Each scene's builder calls Build; the scripts
// keep the first instance across scenes and drop the copies.
using UnityEngine;
using B = Build;

public static class Managers
{
	public const string AccountKey = "shooter";

	public static void Build()
	{
		GameObject ads = B.Object("AdsManager", null, false);
		// Prefabs are assets in Unity: templates under an inactive holder, so they never run but
		// their copies start active.
		Transform prefabs = B.Object("Prefabs", ads.transform, false).transform;
		AdsManager am = ads.AddComponent<AdsManager>();
		am.privacyPolicyLink = "https://www.studio.example/privacy-policy";
		am.skus = new[] { Globals.removeAds, Globals.cashpack4, Globals.cashpack5, Globals.cashpack6, Globals.player1, Globals.player2 };
		am.DialogBox = Dialog("DialogBox", prefabs, "", "");
		am.consentDialog = Dialog("ConsentDialog", prefabs, "Consent", "Allow personalised ads?");
		am.saveData = ScriptableObject.CreateInstance<SaveData>();

		Loading loading = B.Panel("Loading", prefabs).AddComponent<Loading>();
		loading.LoadingPercentage = B.Text("Percentage", loading.transform, "0 %");
		loading.LoadingFiller = B.Image("Filler", loading.transform, "bar");
		am.Loading = loading.gameObject;

		CustomAd custom = B.Panel("CustomAd", prefabs).AddComponent<CustomAd>();
		custom.gameImage = B.Button("Game Image", custom.transform);
		custom.downloadButton = B.Button("Download", custom.transform);
		custom.closeButton = B.Button("Close", custom.transform);
		am.customAdDialog = custom;
		// The studio's own cross-promotion, loaded at start as the game's scripts would.
		am.LoadCustomAds(new[] { B.Sprite("other game") }, new[] { "https://play.google.com/store/apps/details?id=com.studio.othergame" });
		am.admobRewardBasedVideoAdId = "ca-app-pub-0000000000000000/0000000003";

		ServerManager server = ads.AddComponent<ServerManager>();
		server.accountKey = AccountKey;
		server.root_obj = new RootObject();
		server.ECPM = new AdsEcpm();

		SoundController sound = B.Add<SoundController>("SoundController", null, false);
		sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
		sound.soundSource = sound.gameObject.AddComponent<AudioSource>();
		sound.clips = new[] { B.Clip("menu music", 60), B.Clip("start fire officer"), B.Clip("level complete", 3), B.Clip("click", 0.2f) };

		GameObject leaderboard = B.Object("LeaderBoardManager", null, false);
		leaderboard.AddComponent<LeaderBoardManager>();

		ads.SetActive(true);
		sound.gameObject.SetActive(true);
		leaderboard.SetActive(true);
	}

	static DialogBox Dialog(string name, Transform parent, string heading, string instruction)
	{
		DialogBox d = B.Panel(name, parent).AddComponent<DialogBox>();
		d.headingText = B.Text("Heading", d.transform, heading);
		d.instructionText = B.Text("Instruction", d.transform, instruction);
		d.displayImage = B.Image("Picture", d.transform);
		d.positiveButton = B.Button("Yes", d.transform);
		B.Text("Label", d.positiveButton.transform, "Yes");
		d.negativeButton = B.Button("No", d.transform);
		B.Text("Label", d.negativeButton.transform, "No");
		d.bottomLineText = B.Text("Bottom Line", d.transform);
		return d;
	}
}
