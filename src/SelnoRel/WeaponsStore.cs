/*
 * Runs the weapon store. Each WeaponDetail holds one weapon's stats and prices, keeps its
 * purchased state in PlayerPrefs under its name followed by "Purchased", and refreshes its price
 * text and stat bars. WeaponsStore pages through the list with wrap-around and shows the current
 * weapon. It also tells MenuPlayer to equip gun number index + 2 and slides the new and old
 * weapons between three anchor transforms over several Update calls. Buying tries cash first, then
 * gold, through MainMenuController. Selecting stores the gun number under "CurrentGun".
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace SelnoRel
{
    public class WeaponDetail : MonoBehaviour
    {
        /// <summary>
        /// Appended to the weapon's name to form its PlayerPrefs key.
        /// </summary>
        public static string purchasedString = "Purchased";
        public static string selectedString = "Selected";
        public string name;
        public int price;
        public int goldPrice;
        [Range(0, 100)]
        public int damage;
        [Range(0, 100)]
        public int fireRate;
        [Range(0, 100)]
        public int accuracy;
        [Range(0, 100)]
        public int ammo;
        [Range(0, 100)]
        public int zoom;
        [Range(0, 100)]
        public int range;

        public Text nameText;
        public Text priceText;
        public Image damageFiller;
        public Image fireRateFiller;
        public Image accuracyFiller;
        public Image ammoFiller;
        public Image zoomFiller;
        public Image rangeFiller;

        public bool isPurchased;
        public bool isDefault;
        public bool isSelected;

        void Start()
        {
            if (isDefault) 
            {
                // Default weapons are written as purchased before the first refresh, so they never
                // show a price.
                PlayerPrefs.SetInt(name + purchasedString, 1); 
            }
            SetDetail();
        }

        public void SetDetail()
        {
            // The flag is read from PlayerPrefs on every refresh, so isPurchased always mirrors
            // the stored value afterwards.
            if (PlayerPrefs.GetInt(name + purchasedString, 0).Equals(1))
            {
                priceText.text = "Purchased";
                isPurchased = true;
            }
            else
            {
                isPurchased = false;
                priceText.text = price.ToString() + " $" + "   |   " + goldPrice.ToString() + "Gold";
            }
            // Dividing by 100f keeps the result fractional, so a damage of 75 fills 0.75 of the
            // bar.
            damageFiller.fillAmount = damage/100f;
            fireRateFiller.fillAmount = fireRate/100f;
            accuracyFiller.fillAmount = accuracy/100f;
            ammoFiller.fillAmount = ammo/100f;
            zoomFiller.fillAmount = zoom/100f;
            rangeFiller.fillAmount = range/100f;

            nameText.text = name;
        }

        public void Show()
        {
            SetDetail();
        }

        public void Hide()
        {
            
        }

        public void Purchased()
        {
            // Stores the purchase first, so the refresh that follows shows it as purchased.
            PlayerPrefs.SetInt(name + purchasedString , 1);
            SetDetail();
        }

        public void Selected()
        {
            // OnSelectButtonClick clears this flag on every weapon before calling here.
            isSelected = true;
            SetDetail();
        }
    }
    public class WeaponsStore : MonoBehaviour
    {
        /// <summary>
        /// Index of the weapon being shown; gun numbers elsewhere are this index + 2.
        /// </summary>
        public int currentIndex;
        public int previousIndex;

        public List<WeaponDetail> weapons;

        public MenuPlayer menuPlayer;

        public Transform mainPos;
        public Transform startPos;
        public Transform endPos;

        public float speed = 2.0f;

        /// <summary>
        /// Lerp factor for the slide animation; it is reset to 0 on each page change and when a
        /// slide ends.
        /// </summary>
        public float tempSpeed;

        /// <summary>
        /// Set by the page buttons and cleared by the animation once both weapons reach their
        /// targets; Update keeps running the slide while either flag is set.
        /// </summary>
        public bool isNextLerp;
        public bool isPrevLerp;

        public GameObject notEnoughPanel;
        public GameObject buyButton;

        void OnEnable()
        {

        }

        void OnDisable()
        {
        }

        void Start()
        {
            // Stored gun numbers start at 2, so subtracting 2 gives the store index; the default
            // of 2 marks weapon 0.
            int gunIndex = PlayerPrefs.GetInt("CurrentGun", 2) - 2;
            if (gunIndex >= 0) { weapons[gunIndex].isSelected = true; }

            // Starting at the last index lets OnNextButtonClick wrap to 0, so the store opens on
            // the first weapon with its slide-in. For example, with 4 weapons, 3 becomes 0 and
            // previousIndex becomes 3.
            currentIndex = weapons.Count-1;
            OnNextButtonClick();
        }

        void Update()
        {
            if (isNextLerp)
            {
                NextPlayAnimation();
            }
            if (isPrevLerp)
            {
                PrevPlayAnimation();
            }
        }

        public void OnNextButtonClick()
        {
            previousIndex = currentIndex;
            currentIndex++;
            if (currentIndex >= weapons.Count)
            {
                currentIndex = 0;
            }
            if (previousIndex >= 0) { weapons[previousIndex].Hide(); }
            weapons[currentIndex].Show();
            // Equips gun number store index + 2, so index 0 equips gun 2 on the menu player.
            menuPlayer.ActiveGun(currentIndex + 2);
            SetBuyAndSelectButton();
            isNextLerp = true;
            tempSpeed = 0.0f;
        }

        public void OnPrevButtonClick()
        {
            previousIndex = currentIndex;
            // Wraps below 0 to the last index; with 4 weapons, 0 becomes 4 and then the decrement
            // gives 3.
            if (currentIndex <= 0)
            {
                currentIndex = weapons.Count;
            }
            currentIndex--;
            weapons[previousIndex].Hide();
            weapons[currentIndex].Show();
            menuPlayer.ActiveGun(currentIndex + 2);
            isPrevLerp = true;
            SetBuyAndSelectButton();
            tempSpeed = 0.0f;
        }

        /// <summary>
        /// Runs from Update. It moves the new weapon from startPos to mainPos and the old one from
        /// mainPos to endPos. With a fixedDeltaTime of 0.02 and speed 2, t grows by 0.04 per call
        /// and reaches 1 after 25 calls. The slide stops, and tempSpeed resets, when both weapons
        /// sit exactly at their targets.
        /// </summary>
        public void NextPlayAnimation()
        {
            tempSpeed += Time.fixedDeltaTime * speed;
            weapons[currentIndex].transform.localPosition = Vector3.Lerp(startPos.localPosition, mainPos.localPosition, tempSpeed);
            weapons[previousIndex].transform.localPosition = Vector3.Lerp(mainPos.localPosition, endPos.localPosition, tempSpeed);
            if (weapons[currentIndex].transform.localPosition.Equals(mainPos.localPosition))
            {
                if (weapons[previousIndex].transform.localPosition.Equals(endPos.localPosition))
                {
                    
                    isNextLerp = false;
                    tempSpeed = 0.0f;
                }
            }
        }

        public void PrevPlayAnimation()
        {
            tempSpeed += Time.fixedDeltaTime * speed;
            weapons[currentIndex].transform.localPosition = Vector3.Lerp(endPos.localPosition, mainPos.localPosition, tempSpeed);
            // Lerps from the old weapon's current position, so each call covers a fraction of the
            // remaining distance to startPos.
            weapons[previousIndex].transform.localPosition = Vector3.Lerp(weapons[previousIndex].transform.localPosition, startPos.localPosition, tempSpeed);
            if (weapons[currentIndex].transform.localPosition.Equals(mainPos.localPosition))
            {
                if (weapons[previousIndex].transform.localPosition.Equals(startPos.localPosition))
                {
                    isPrevLerp = false;
                    tempSpeed = 0.0f;
                }
            }
        }

        public void OnBuyButtonClick()
        {

            // Cash is tried first, and gold only when cash falls short. For example, with price
            // 500 and cash 300, a goldPrice of 20 with 30 gold pays 20 gold.
            if (MainMenuController.Instance.GetTotalCash() >= weapons[currentIndex].price)
            {
                // SetTotalCash adds its argument, so passing the negated price subtracts it.
                MainMenuController.Instance.SetTotalCash(-weapons[currentIndex].price);
                weapons[currentIndex].Purchased();
                SetBuyAndSelectButton();
            }
            else if (MainMenuController.Instance.GetTotalGold() >= weapons[currentIndex].goldPrice)
            {
                MainMenuController.Instance.SetTotalGold(-weapons[currentIndex].goldPrice);
                weapons[currentIndex].Purchased();
                SetBuyAndSelectButton();
            }
            else
            {
                notEnoughPanel.SetActive(true);
            }
        }

        public void OnSelectButtonClick()
        {
            // Clears every selection so that only the current weapon ends up flagged.
            for(int i = 0; i < weapons.Count; i++)
            {
                if(weapons[i].isSelected) { weapons[i].isSelected = false; }
            }
            weapons[currentIndex].Selected();
            // Stored as index + 2, the form that MenuPlayer and this class's Start read back.
            PlayerPrefs.SetInt("CurrentGun", currentIndex + 2);
            SetBuyAndSelectButton();
        }

        void SetBuyAndSelectButton()
        {
            // The buy button is shown only for weapons that are not yet purchased.
            if(weapons[currentIndex].isPurchased)
            {
                buyButton.SetActive(false);
            }
            else
            {
                buyButton.SetActive(true);
            }
        }

        public void PlayButton()
        {
            // For each purchased weapon without an existing "Guns" key, stores its gun number
            // under "Guns" + index; keys that already exist are left unchanged. The missions
            // screen is opened afterwards.
            for (int i = 0; i < weapons.Count; i++)
            {
                if (weapons[i].isPurchased && !PlayerPrefs.HasKey("Guns" + i)) 
                { 
                    PlayerPrefs.SetInt("Guns" + i, i + 2); }
            }
            MainMenuController.Instance.OnMissionButtonClick();
        }
    }
}
