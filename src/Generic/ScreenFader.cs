/*
 * Fades a full-screen Image from transparent to fadeColor, holds it for fadeDelay seconds, then
 * fades it back to transparent. A lazily found static instance gives other code access to it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace Generic
{
        public class ScreenFader : MonoBehaviour
    {
        //---------------------------------
        #region  Private Variables 

        private static ScreenFader _instance;
        
        private Image fadeImage;

        [SerializeField]private Color	fadeColor;
        [Range(.0f,3.0f)]
        [SerializeField]private float 	fadeDelay;
        [Range(10.0f,.0f)]
        [SerializeField]private float 	fadeSpeed	=	1.5f;
		#endregion

        //---------------------------------
		#region  Accessos
		public static  ScreenFader Instance
		{
			get
			{
				// Unity's bool conversion treats a destroyed object as false, so a destroyed
				// instance is searched for again.
				if(!_instance)
					 _instance	= FindObjectOfType<ScreenFader>();
				return _instance;
			}
		}
        #endregion

        //---------------------------------
		#region  Unity CallBack
        private void Awake()
        {
            fadeImage = GetComponent<Image>();            
        }
		#endregion
        //---------------------------------

		// Begin Screen fade into the fade color and return
        public void Fade()
        {
            //show the image so that user can not see the back ground
            fadeImage.gameObject.SetActive(true);
            // A coroutine stopped by string must have been started by string, so calling Fade
            // again restarts the fade from alpha 0.
            StopCoroutine("ScreenFade");
            StartCoroutine("ScreenFade");
        }
        //---------------------------------
		private IEnumerator  ScreenFade ()
		{
			// Alpha grows by deltaTime/fadeSpeed per frame, so each leg takes about fadeSpeed
			// seconds; with 1.5 that is roughly 1.5 seconds.
			for (float alpha = 0.0f; alpha <= 1.0f ; alpha += Time.deltaTime/fadeSpeed)
			{
				fadeImage.color = new Color (fadeColor.r, fadeColor.g, fadeColor.b, alpha);
				yield return null;
			}

            //wait for the fade delay
            yield return new WaitForSeconds(fadeDelay);
			
            //fade to transperant
			for (float alpha = 1.0f; alpha >= .0f ; alpha -= Time.deltaTime/fadeSpeed)
			{
				fadeImage.color = new Color (fadeColor.r, fadeColor.g, fadeColor.b, alpha);
				yield return null;
			}
            StopCoroutine(ScreenFade());            
		}
		//---------------------------------
    }
}
