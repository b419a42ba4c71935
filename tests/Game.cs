// Starts a scene as the example does, on a fresh data folder (empty PlayerPrefs, no cached files).
using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	static bool registered;

	// The data folder of the running test.
	public static string Data { get; private set; }

	// prepare runs on the fresh, empty PlayerPrefs before the scene is built.
	public static void Start(string scene, Action prepare = null, float seconds = 0.1f)
	{
		if (Data != null)
			Directory.Delete(Data, true);
		Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Data);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Data);
		Environment.SetEnvironmentVariable("ADMEDIATION_BASE_URL", null);
		Environment.SetEnvironmentVariable("WWW_OTHER_HOSTS", null);
		Engine.ExitOnQuit = false;
		Engine.Reset();
		if (!registered)
			Scenes.RegisterAll();
		registered = true;
		if (prepare != null)
			prepare();
		Engine.StartScene(scene);
		Engine.Advance(seconds);
	}

	// What the game printed while play ran.
	public static string Log(Action play)
	{
		TextWriter old = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { play(); }
		finally { Console.SetOut(old); }
		return log.ToString();
	}
}
