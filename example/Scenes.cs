// The scenes in build order, each built as its Unity scene holds it.
using UnityEngine;

public static class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("Main_Menu", MainMenuScene.Build);
	}
}
