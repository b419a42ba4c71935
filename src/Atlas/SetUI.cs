/*
 * At Start, replaces this object's Image sprite with the AtlasManager sprite named after the
 * serialized enum value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Atlas
{
	public class SetUI : MonoBehaviour
	{

		[SerializeField]
		private SpriteType currentType;

		private void Start ()
		{
			GetComponent<Image> ().sprite = AtlasManager.Instance.GetSprite (currentType.ToString ());
		}
	}

}
