// Stand-in for UnityEngine's LayerMask: a bit mask of layers, with layer names from a fixed table
// (Unity's built-ins, then the project's layers from 8 on).
namespace UnityEngine
{
	[System.Serializable]
	public struct LayerMask
	{
		static readonly string[] names = new string[32];
		static LayerMask () {
			names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
			names[8] = "Enemy"; names[9] = "Player"; names[10] = "Ground"; names[11] = "Target"; names[12] = "HeliStairs";
		}

		int m;
		public int value => m;
		public static implicit operator int (LayerMask mask) => mask.m;
		public static implicit operator LayerMask (int v) => new LayerMask { m = v };

		public static int NameToLayer (string name) => System.Array.IndexOf (names, name);
	}
}
