/*
 * Links the pause-menu slider to camera sensitivity through a factor of 5. The slider shows
 * sensitivity / 5 and writes slider × 5 back, so a sensitivity of 2.5 shows as 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SelnoRel
{
    public class Paused : MonoBehaviour
    {

        public Slider sensitivitySlider;
        private float sliderScale = 5;

        void Start()
        {
            sensitivitySlider.value = GameController.Instance.uiAim.cameraRig.getSensitivity()/sliderScale;
        }

        public void OnSensitivityChange()
        {
            GameController.Instance.uiAim.cameraRig.SetSensitiviy(sensitivitySlider.value * sliderScale);
        }
    }

}
