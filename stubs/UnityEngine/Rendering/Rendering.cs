// Stand-in for UnityEngine's Shader, Material, RenderSettings, LightmapSettings, LightmapData,
// DynamicGI and Gizmos: state only, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader s;
			// Unlike Unity, which returns null for a shader name it cannot find, any name yields a
			// shader here, one per distinct name.
			if (!known.TryGetValue(name, out s)) known[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;

		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { shader = source.shader; color = source.color; name = source.name; }

		public void Lerp(Material start, Material end, float t) { color = Color.Lerp(start.color, end.color, t); }
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapColor { get; set; }
	}

	public static class LightmapSettings
	{
		static LightmapData[] maps = new LightmapData[0];
		// Like Unity, reading and writing copy the array.
		public static LightmapData[] lightmaps
		{
			get { return (LightmapData[])maps.Clone(); }
			set { maps = value == null ? new LightmapData[0] : (LightmapData[])value.Clone(); }
		}
		internal static void Reset() { maps = new LightmapData[0]; RenderSettings.skybox = null; }
	}

	public static class DynamicGI
	{
		/// <summary>
		/// This does nothing here, while Unity schedules an update of the environment lighting.
		/// </summary>
		public static void UpdateEnvironment() {}
	}

	// Editor only: OnDrawGizmos* never runs here.
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawCube(Vector3 center, Vector3 size) {}
		public static void DrawWireCube(Vector3 center, Vector3 size) {}
	}
}
