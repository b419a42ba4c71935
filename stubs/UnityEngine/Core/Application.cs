// Stand-in for UnityEngine.Application: data folder from UNITY_PERSISTENT_DATA_PATH, OpenURL prints, Quit ends the program.
using System;
using System.IO;

namespace UnityEngine
{
	public class Application
	{
		internal static string dataFolder;

		public static string persistentDataPath {
			get {
				if (dataFolder == null) {
					string p = Environment.GetEnvironmentVariable ("UNITY_PERSISTENT_DATA_PATH");
					if (string.IsNullOrEmpty (p))
						p = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".local", "share", "unity-shooter");
					Directory.CreateDirectory (p);
					dataFolder = p;
				}
				return dataFolder;
			}
		}
		public static string identifier => "com.example.shooter";
		public static string companyName => "Example Studio";
		public static int loadedLevel => Engine.activeScene;
		public static void LoadLevel (int index) => SceneManagement.SceneManager.LoadScene (index);
		/// <summary>
		/// Only prints the link; Unity opens it.
		/// </summary>
		public static void OpenURL (string url) => Console.WriteLine ("OpenURL: " + url);
		/// <summary>
		/// Ends the process only when Engine.ExitOnQuit is set.
		/// </summary>
		public static void Quit () {
			Console.WriteLine ("Application.Quit");
			if (Engine.ExitOnQuit) Environment.Exit (0);
		}
	}
}
