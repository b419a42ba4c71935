/*
 * Freezes game time when the failure screen starts; the restart and home buttons set timeScale
 * back to 1.
 */
using UnityEngine;

namespace SelnoRel
{
    public class MissionFailed : MonoBehaviour
    {
        void Start()
        {
            Time.timeScale = 0;
        }

        public void OnRestartButtonClick()
        {
            Time.timeScale = 1;
        }

        public void OnHomeButtonClick()
        {
            Time.timeScale = 1;
        }
    }
}
