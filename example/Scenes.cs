// The scenes in build order, each built as its Unity scene holds it.
using UnityEngine;

public static class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("Main_Menu", MainMenuScene.Build);
		Engine.RegisterScene("Game_Play", GamePlayScene.Build);
		Engine.RegisterScene("Multiplayer", MultiplayerScene.Build);
		Engine.RegisterScene("Swimming", SwimmingScene.Build);
	}
}
