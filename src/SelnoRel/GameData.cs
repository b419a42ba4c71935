/*
 * Asset, creatable from the asset menu, that stores one serialized flag exposed through IsKey.
 */
using UnityEngine;

namespace SelnoRel
{
    [CreateAssetMenu(menuName = "GameData", fileName = "GameData")]
    public class GameData : ScriptableObject
    {
        [SerializeField]
        bool isKey;

        public bool IsKey { get => isKey; set => isKey = value; }
    }
}
