/*
 * Runs the sky-dive screen's UI and passes player input to SkyDiver.Instance, with which it
 * registers in Awake. Buttons drive the jump, parachute, pause and fail flow, and the gravity
 * slider writes SkyDiver's vertical speed. ChangeUI switches buttons and input controls as
 * SkyDiver's state changes. Pause and fail stop time with Time.timeScale = 0, and restart and home
 * load scenes by name after notifying the ads manager, if one exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



namespace SkyDiver
{
    public class SkyDiverUI : MonoBehaviour
    {
        public GameObject HeliMain;
        public GameObject HeliCamera;
        public Camera SkyDiveCamera;

        public GameObject pausePanel;
        public GameObject levelStartPopup;
        public GameObject levelFailPopup;
        public GameObject levelStartBtn;



        /// <summary>
        /// Indexed by level number minus one in Start, so it needs an entry for every level that is
        /// played.
        /// </summary>
        public Transform[] dangerEffectTransforms;
        public GameObject dangerEffect;
        public GameObject hintEffect;

        public InputType inputType;
        /// <summary>
        /// Indexed by InputType's value: 0 joystick, 1 tilt, 2 touch.
        /// </summary>
        public List<GameObject> inputControls;
        public UIElements uiElements;

        public Slider gravitySlider;


        [System.Serializable]
        public class UIElements
        {
            public GameObject updownSlider;
            public GameObject jumpButton;
            public GameObject parachuteButton;
        }

        public enum InputType
        {
            Joystick = 0,
            Tilt = 1,
            Touch = 2,
        }

        private void Awake ( )
        {
            SkyDiver.Instance.uiController = this;
            // Sound defaults to 1 when the key was never saved, so audio stays on unless it was
            // turned off.
            if ( PlayerPrefs.GetInt("Sound", 1) == 0 )
            {
                this.GetComponent<AudioSource>().enabled = false;
            }



            // These level numbers get the colour effect on both cameras through ChangeSky.
            if ( Globals.currentLevelNumber == 3 || Globals.currentLevelNumber == 4 || Globals.currentLevelNumber == 7 || Globals.currentLevelNumber == 8 )
                ChangeSky();
        }

        public void ChangeSky()
        {
            HeliCamera.GetComponent<AmplifyColorEffect>().enabled = true;
            SkyDiveCamera.GetComponent<AmplifyColorEffect>().enabled = true;
        }

        void Start ( )
        {
            Invoke("MoveHeli", 0.2f);
            if ( gravitySlider )
            {
                // The slider's range and start value come from SkyDiver, so the slider and
                // OnSliderValueChange use the same units.
                gravitySlider.minValue = SkyDiver.Instance.verticalSpeedMin;
                gravitySlider.maxValue = SkyDiver.Instance.verticalSpeedMax;
                gravitySlider.value = SkyDiver.Instance.verticalSpeed;
            }

            int currentLevel = Globals.currentLevelNumber;
            // E.g. level 3 places the danger effect at dangerEffectTransforms[2].
            dangerEffect.transform.position = dangerEffectTransforms[currentLevel - 1].position;
        }

        void MoveHeli ( )
        {
        }

        public void OnPauseButtonClick ( )
        {
            pausePanel.SetActive(true);
            Time.timeScale = 0;
            // A kinematic body is not moved by physics while paused; OnResumeBtnOnClick undoes
            // this and restores the time scale.
            SkyDiver.Instance.GetComponent<Rigidbody>().isKinematic = true;
            if ( AdsManager.Instance != null )
                AdsManager.Instance.OnGamePause();
        }

        public void OnResumeBtnOnClick ( )
        {
            pausePanel.SetActive(false);
            Time.timeScale = 1;
            SkyDiver.Instance.GetComponent<Rigidbody>().isKinematic = false;

        }

        public void OnJumpButtonClick ( )
        {
            uiElements.jumpButton.SetActive(false);
            HeliCamera.SetActive(false);
            // Invoke counts scaled time, so the jump also waits out any pause during this second.
            Invoke("Jump", 1f);
        }

        void Jump ( )
        {
            SkyDiver.Instance.JumpButton();
            uiElements.parachuteButton.SetActive(true);
        }

        public void OnParachuteButtonClick ( )
        {
            hintEffect.SetActive(true);
            // The field of view is set to a fixed 60 when the parachute opens.
            SkyDiveCamera.fieldOfView = 60;
            SkyDiver.Instance.ParachuteButton();
        }

        public void OnSliderValueChange ( )
        {
            SkyDiver.Instance.verticalSpeed = gravitySlider.value;
        }

        public void OnSliderHandleClick ( )
        {
            print("i am here");
        }



        public void ChangeInputControls ( int Index )
        {
            inputType = ( InputType ) Index;
            DeactiveInputsControl();
            // For an enum, GetHashCode returns its underlying int, so Touch (2) activates
            // inputControls[2]; the call above first deactivates all the others.
            inputControls[inputType.GetHashCode()].SetActive(true);
        }

        void DeactiveInputsControl ( )
        {
            for ( int i = 0 ; i < inputControls.Count ; i++ )
            {
                // Null entries are skipped.
                if ( inputControls[i] && inputControls[i].activeInHierarchy )
                {
                    inputControls[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Maps each SkyDiver state to its UI change; states with an empty case leave the UI as it
        /// is.
        /// </summary>
        public void ChangeUI ( SkyDiver.States current )
        {
            switch ( current )
            {
                case SkyDiver.States.Idle:
                    break;

                case SkyDiver.States.GetHeli:
                    DeactiveInputsControl();
                    break;
                case SkyDiver.States.OnHeli:
                    break;
                case SkyDiver.States.Hang:
                    uiElements.jumpButton.SetActive(true);
                    break;
                case SkyDiver.States.Jump:
                    break;
                case SkyDiver.States.FreeFall:
                    break;
                case SkyDiver.States.Parachute:
                    // Shows again the control chosen by inputType, which the GetHeli case hid.
                    ChangeInputControls(inputType.GetHashCode());
                    break;
                case SkyDiver.States.ParachuteControl:
                    break;
                case SkyDiver.States.Land:
                    uiElements.updownSlider.SetActive(false);
                    uiElements.jumpButton.SetActive(false);
                    uiElements.parachuteButton.SetActive(false);
                    break;
            }
        }

        public void ShowLevel1StartPopup ( )
        {
            // The start button appears two seconds after the popup.
            Invoke("ShowStartBtn", 2f);
            HeliCamera.SetActive(true);
            levelStartPopup.SetActive(true);
        }

        void ShowStartBtn ( )
        {
            levelStartBtn.SetActive(true);
        }

        public void HideLevel1StartPopup ( )
        {
            levelStartPopup.SetActive(false);
        }

        public void levelFail ( )
        {
            if ( AdsManager.Instance != null )
                AdsManager.Instance.OnGameFail();
            // Freezes the game behind the fail popup.
            Time.timeScale = 0;
            levelFailPopup.SetActive(true);
        }

        public void RestartLevel ( )
        {
            if ( AdsManager.Instance != null )
                AdsManager.Instance.OnReplayButton();
            SceneManager.LoadScene("Game_Play");
        }

        public void OnHomeButton ( )
        {
            if ( AdsManager.Instance != null )
                AdsManager.Instance.OnHomeButton();
            SceneManager.LoadScene("Main_Menu");
        }

    }
}
