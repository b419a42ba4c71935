/*
 * Wraps Google Play Games sign-in, achievements, leaderboards and an email upload in one
 * persistent MonoBehaviour. Authenticate must run first, because it activates the platform that
 * the other methods reach through Social. Each reporting method checks Authenticated and only logs
 * a message when the player is signed out. The two UI methods start sign-in in that case instead.
 * The email upload runs at most once per device, guarded by a PlayerPrefs flag.
 */
using UnityEngine;

using UnityEngine.SocialPlatforms;

using GooglePlayGames;

using GooglePlayGames.BasicApi;

using System.Collections;

using System.Collections.Generic;



public class LeaderBoardManager : MonoBehaviour {

	/// <summary>
	/// True only between the start of Social.localUser.Authenticate and its callback, so a second
	/// call while sign-in is pending is ignored.
	/// </summary>
	bool mAuthenticating = false;

	

	public static LeaderBoardManager Instance;

	

	static System.Action<bool> OnAuthenticated;

	static System.Action<bool> OnUnlocked;

	static System.Action<bool> OnPosted;

	

	

	public bool Authenticated {

		get { return Social.Active.localUser.authenticated; }

	}

	bool isAuthenticated()

	{

		return Authenticated;

	}

	

	/// <summary>
	/// Keeps the first instance alive across scene loads; a later duplicate destroys only this
	/// component, not its GameObject.
	/// </summary>
	public void Awake() {

		if (Instance == null) {

			Instance = this;

			DontDestroyOnLoad(this);

		} else {

			Destroy(this);

		}

	}

	

	public void Restart()

	{

		Application.LoadLevel(Application.loadedLevel);

	}

	public void Authenticate()

	{

		if (Authenticated || mAuthenticating)

		{

			Debug.LogWarning("Ignoring repeated call to Authenticate().");

			return;

		}

		

		// Enable debugging output (recommended)

		PlayGamesPlatform.DebugLogEnabled = true;

		

		// Create client configuration

		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()

            .RequestEmail()

            .Build();

		

		// Initialize and activate the platform

		PlayGamesPlatform.InitializeInstance(config);

		// Activate makes Social.Active the PlayGamesPlatform, which the cast on the next line and
		// the PlayGamesLocalUser casts further down rely on.
		PlayGamesPlatform.Activate();

		((PlayGamesPlatform) Social.Active).SetDefaultLeaderboardForUI("YOUR_LEADERBOARD_ID");
		

		mAuthenticating = true;

		

		// Attempt Auth

		Social.localUser.Authenticate( (bool success) => {

			// Remember, this is our callback

			mAuthenticating = false;

			

			if(success) 

            {

				Debug.Log("Login successful!");


			}

            else 

            {

				Debug.LogWarning("Failed to sign in with Google Play Games.");

			}

			
		});

	}

	public void UnlockAchievement(string achievementID, double progress)

	{

		if (Authenticated)

		{

           

			Social.ReportProgress(achievementID, progress, (bool success) =>

			{

				if (success)

				{

				}

				else

				{

					Debug.Log("LB_ not  UnlockAchievement");

				}

			});

		}

		else

		{

			Debug.Log("Play Services not Authenticated");

		}


	}

	

	

	

	public void IncrementAchievement(string achievementID , int step)

	{

		if (Authenticated)

		{

			// This goes to PlayGamesPlatform directly and adds step to the achievement's count,
			// while UnlockAchievement reports a progress value through Social.
			PlayGamesPlatform.Instance.IncrementAchievement(achievementID, step , (bool success) =>

			{

				if (success)

				{

				}

				else

				{

					Debug.Log("LB_ not  IncrementAchievement");

				}

			});

		}

		else

		{

			Debug.Log("Play Services not Connected");

		}


	}

	public void PostScore(int score , string leaderBoardID)

	{

		if (Authenticated)

		{

		

			Social.ReportScore(score, leaderBoardID, (bool success) =>

			{

				if (success)

				{

					Debug.Log("LB_  PostScore");

				}

				else

				{

					Debug.Log("LB_ not  PostScore");

				}

			});

		}

		else

		{

			Debug.Log("Play Services not Authenticated");

		}


	

	}


	public void ShowAchievementsUI()

	{

		if (Authenticated)

		{

			Social.ShowAchievementsUI();

		}

		else {
			// When signed out, this only starts sign-in, so the caller must call again after it
			// succeeds to see the UI.
			Authenticate ();
			Debug.Log("Play Services not Authenticated");
		}

	}

	public void ShowLeaderboardUI()

	{

		if (Authenticated) {
			

			Social.ShowLeaderboardUI ();
		}

		else {
			Authenticate ();
			Debug.Log("Play Services not Authenticated");
		}

	}

	IEnumerator SaveEmail()
	{

		string getCountryCodeAPI = "http://ip-api.com/json/";
		
		WWW countryCodeResponse = new WWW (getCountryCodeAPI);
		
		yield return countryCodeResponse;
					
		string responseText = countryCodeResponse.text;
		
		// Splitting on the key name leaves the text after it in the token at index 1, and the next
		// line takes two characters from offset 3 of that token. A response without the key yields
		// fewer than two tokens, and GetValue(1) then throws.
		string[] tokens = responseText.Split(new string[] { "countryCode" }, System.StringSplitOptions.RemoveEmptyEntries );
		
		string   countryCode  =  tokens.GetValue(1).ToString().Substring(3,2);
		
		print("countryCode " + countryCode);
		
		WWW postEmailResponse = new WWW ("https://mediation1.studio.example/EmailApi/api/UserInfo/Post?AcName=" + WWW.EscapeURL(Application.companyName) + "&Email=" + WWW.EscapeURL(((PlayGamesLocalUser)Social.localUser).Email) + "&CCode=" + WWW.EscapeURL(countryCode));

		yield return postEmailResponse;
		
		print("postEmailResponse " + postEmailResponse.text);
		
		// Written once the post completes without checking its text, so GetPlayerEmail skips every
		// later upload.
		PlayerPrefs.SetString("EmailSaved","true");
	}
	
	public void GetPlayerEmail()
	{
		if (Authenticated)

		{
			Debug.Log("Local user's email is " + Social.localUser.userName);

			Debug.Log("Local user's email is " + ((PlayGamesLocalUser)Social.localUser).Email);

			
			// A missing key defaults to "false", so the first signed-in call starts the upload.
			if(PlayerPrefs.GetString("EmailSaved", "false") == "false")
			{
				StartCoroutine(SaveEmail());
			}
			else
			{
				Debug.Log("Email already saved");
			}
			
		}
		else {
			Debug.Log("Play Services not Authenticated");
		}

	}

	void SignOut()
	{
		PlayGamesPlatform.Instance.SignOut();
	}

}
