// Stand-in helper: puts the UI/audio/render/input/ads/social statics back for Engine.Reset.
namespace UnityEngine
{
	internal static class MiscReset
	{
		internal static void Reset()
		{
			GUI.Drawn.Clear();
			GUI.color = Color.white;
			AudioListener.volume = 1;
			LightmapSettings.Reset();
			Social.Active = new SocialPlatforms.Local();
			Advertisements.Advertisement.Reset();
			UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.Reset();
		}
	}
}
