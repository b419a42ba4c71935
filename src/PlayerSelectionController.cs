/*
 * Runs the character selection screen. It scrolls a column of cards and keeps the previous and
 * next buttons in range. It handles selecting a card, buying one with the PlayerPrefs "Dollars"
 * balance, and buying card 1 through AdsManager's in-app purchase. Selection and ownership are
 * stored in PlayerPrefs keys that the cards read on enable. After each change, this class flips
 * the cards' objects itself so the screen updates at once. The purchase callback is subscribed on
 * enable and removed on disable.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelectionController : MonoBehaviour
{
    /// <summary>
    /// This is the index of the centred card, starting at 0. updateButtonsInfo keeps it in range by
    /// disabling the button at each end.
    /// </summary>
    int currentPlayerIndex;
    public Button nextPlayerBtn, previosPlayerBtn;
    public RectTransform buttonsParent;
    public PlayerSelectionBtnController [] players;
    public GameObject gunParent;
	public MenuController mainMenu;
	public Text p1PriceText,p2PriceText;
	public static PlayerSelectionController instance;
	public GameObject LessCashEffect;

    private void OnEnable()
    {
		// Only the first enabled instance becomes the static instance that PlayerInApped forwards
		// purchases to.
		if (instance == null) {
			instance = this;
		}
        updateButtonsInfo();

        if (!PlayerPrefs.HasKey ("UserFirstTime"))

        {
            // On first run this gives card 0 if its price fits the balance, e.g. a price of 0.
            // Otherwise the low-cash effect shows instead.
            PlayerPrefs.SetInt("UserFirstTime", 0); purchasePlayer(0);
        }
		SetPrices ();

		if (AdsManager.Instance) {
			AdsManager.Instance.OnItemPurchased += PlayerInApped;
		}
    }

	/// <summary>
	/// These are the Dollars prices of the first two cards, so players needs at least two entries.
	/// </summary>
	void SetPrices ()
	{
		p1PriceText.text = "" + players [0].playerPrice;
		p2PriceText.text = "" + players [1].playerPrice;
	}

	private void OnDisable ()
	{
		if (AdsManager.Instance){
			AdsManager.Instance.OnItemPurchased -= PlayerInApped;
		}
	}

    public void nextPlayerOnClick ()
    {
		mainMenu.btnClick.Play ();
        currentPlayerIndex++;
        Debug.Log(currentPlayerIndex);
        // The parent moves to y = index × 600 with x fixed at 440, e.g. index 2 puts it at y 1200.
        LeanTween.move(buttonsParent, new Vector3(440, currentPlayerIndex * 600, 0), 0.4f).setEase(LeanTweenType.easeOutBack);
        updateButtonsInfo();
    }

    public void previosPlayerOnClick ()
    {
		mainMenu.btnClick.Play ();
        Debug.Log("clicked");
        currentPlayerIndex--;
        LeanTween.move(buttonsParent, new Vector3(440, currentPlayerIndex * 600, 0), 0.4f).setEase(LeanTweenType.easeOutBack);
        updateButtonsInfo();
    }

    void updateButtonsInfo ()
    {
        if (currentPlayerIndex == 0)
        {
            previosPlayerBtn.interactable = false;
        }
        else
        {
            previosPlayerBtn.interactable = true;
        }

        if (currentPlayerIndex == players.Length  - 1)
        {
            nextPlayerBtn.interactable = false;
        }
        else
        {
            nextPlayerBtn.interactable = true;
        }

        // Each card compares its own playerIndex with this index to choose its fade and model
        // visibility.
        for (int i = 0; i < players.Length; i++)
        {
            players [i].setUpNewIndex (currentPlayerIndex);
        }
    }

    public void doneSelection ()
    {
		mainMenu.btnClick.Play ();
        gameObject.SetActive(false);
        gunParent.SetActive(true);
    }

    public void selectPlayer (int index)
    {
		mainMenu.btnClick.Play ();
        PlayerPrefs.SetInt("SelectedPlayerIndex", index);
        players[index].selectButton.SetActive(false);
        players[index].selectedText.SetActive(true);

        for (int i = 0; i < players.Length; i++)
        {
            // An active buy object marks a card as unowned, so only owned cards get their select
            // button back.
            if(i != index && !players[i].buyObj.activeSelf)
            {
                players[i].selectButton.SetActive(true);
                players[i].selectedText.SetActive(false);

            }
        }
		
    }

	void OffEffect(){
		LessCashEffect.SetActive (false);
	}

    public void purchasePlayer (int index)
    {
        int dollars = PlayerPrefs.GetInt("Dollars", 0);

		// When the balance is short, the in-app purchase is tried (it acts only for index 1), and
		// the low-cash effect shows for 2 seconds.
		if (dollars < players [index].playerPrice) {
			Debug.LogError ("nai khareed sakty");
			PurchasePlayer (index);
			LessCashEffect.SetActive (true);
			Invoke ("OffEffect", 2f);
			return;
		}
			
		mainMenu.btnClick.Play ();
		
		PlayerPrefs.SetInt ("SelectedPlayerIndex", index);
		PlayerPrefs.SetInt ("Player" + index + "Bought", 1);
		// This deducts the price, e.g. a balance of 500 and a price of 300 leave 200.
		PlayerPrefs.SetInt ("Dollars", dollars - players [index].playerPrice);
		mainMenu.updateDollarsText ();
		mainMenu.showSpendCurrencyParticles ();
		players [index].selectButton.SetActive (false);
		players [index].selectedText.SetActive (true);
		players [index].buyObj.SetActive (false);

		for (int i = 0; i < players.Length; i++) {
			if (i != index && !players [i].buyObj.activeSelf) {
				players [i].selectButton.SetActive (true);
				players [i].selectedText.SetActive (false);
			}
		}
    }

	void GetLocalizePrice ()
	{
		if (AdsManager.Instance) {
			p1PriceText.text = "" + AdsManager.Instance.GetLocalizedPrice (Globals.player1);
			p2PriceText.text = "" + AdsManager.Instance.GetLocalizedPrice (Globals.player2);
		}
	}

	public void PurchasePlayer (int index)
	{
		if (AdsManager.Instance && index == 1) {
			AdsManager.Instance.PurchaseProduct (Globals.player2);
		}
	}

	void PlayerInApped (bool _result, string skuName)
	{
		// Only a successful purchase of the Globals.player2 product unlocks card 1. Failures and
		// other products are ignored.
		if (skuName.Equals (Globals.player2) && _result) {
			if (instance) {
				instance.PlayerPurchased (1);
			}
			if (AdsManager.Instance) {
				AdsManager.Instance.SetEvent ("Player purchased");
			}
		}
	}

    /// <summary>
    /// This mirrors the success path of purchasePlayer but charges no Dollars, since payment came
    /// through the in-app purchase.
    /// </summary>
    public void PlayerPurchased (int index)
    {
        mainMenu.btnClick.Play ();
        PlayerPrefs.SetInt("SelectedPlayerIndex", index);
        PlayerPrefs.SetInt("Player"+index + "Bought", 1);
        mainMenu.updateDollarsText();
        mainMenu.showSpendCurrencyParticles();
        players[index].selectButton.SetActive(false);
        players[index].selectedText.SetActive(true);
        players[index].buyObj.SetActive(false);

        for (int i = 0; i < players.Length; i++) {
            if(i != index && !players[i].buyObj.activeSelf)
            {
                players[i].selectButton.SetActive(true);
                players[i].selectedText.SetActive(false);
            }
        }
    }
}
