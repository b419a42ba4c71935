/*
 * Serves sprites by name from one serialized SpriteAtlas through a singleton that is found lazily
 * on first use.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace Atlas
{
    public class AtlasManager : MonoBehaviour
    {
        [SerializeField] SpriteAtlas menuAtlas;

        static AtlasManager _instance;

        public static AtlasManager Instance {
            get {
                // This is also true when the cached instance was destroyed, which triggers a new
                // scene search.
                if (!_instance)
                {
                    _instance = FindObjectOfType<AtlasManager>();                    
                }
                return _instance;
            }
        }

        public Sprite GetSprite(string type)
        {
            return menuAtlas.GetSprite(type);
        }

        
    }

}
