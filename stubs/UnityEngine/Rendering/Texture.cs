// Stand-in for UnityEngine's Texture, Texture2D, Sprite and UnityEngine.U2D.SpriteAtlas: named
// assets without pixels. Sprite.Create(name) and SpriteAtlas.Add are stand-in only.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object {}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) {}
	}

	public class Sprite : Object
	{
		public Rect rect { get; private set; }

		public static Sprite Create(string name, float width = 100, float height = 100)
		{
			return new Sprite { name = name, rect = new Rect(0, 0, width, height) };
		}
	}
}

namespace UnityEngine.U2D
{
	public class SpriteAtlas : Object
	{
		readonly List<Sprite> sprites = new List<Sprite>();

		public void Add(params Sprite[] add) { sprites.AddRange(add); }

		public Sprite GetSprite(string name)
		{
			return sprites.Find(s => s.name == name);
		}
	}
}
