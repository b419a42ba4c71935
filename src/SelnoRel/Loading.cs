/*
 * Loads a scene asynchronously, by build index or by name, and while loading shows the progress
 * every frame as a percentage and as a bar fill.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace SelnoRel
{
    public class Loading : MonoBehaviour
    {

        public Text loadingText;
        public Image loadingBar;
        AsyncOperation asyn;
        bool isLoading;

        void Start()
        {
            
        }

        public void Level(int index)
        {
            isLoading = true;
            asyn = SceneManager.LoadSceneAsync(index);
        }

        public void Level(string levelName)
        {
            isLoading = true;
            asyn = SceneManager.LoadSceneAsync(levelName);
        }

        void Update()
        {
            // isLoading is set only by Level, which is also where asyn is assigned.
            if(loadingText && isLoading)
            {
                // Progress runs from 0 to 1, and "00" pads to two digits, so 0.05 shows "05 %" and
                // 0.45 shows "45 %".
                loadingText.text = (asyn.progress * 100).ToString("00") + " %";
                loadingBar.fillAmount = asyn.progress;
            }

        }
    }
}
