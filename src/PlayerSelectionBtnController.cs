/*
 * Drives one character card: on enable it shows the buy, select or selected state stored in
 * PlayerPrefs. Each time the carousel index changes, it shows the 3D model only on the centred
 * card and fades the card's Image alpha to 0.9 when centred or 0.5 otherwise.
 * PlayerSelectionController calls setUpNewIndex on every card and also toggles these child objects
 * directly after purchases and selections.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelectionBtnController : MonoBehaviour
{
    public string playerName;
    public int playerIndex;
    public int playerPrice;
    public GameObject selectButton,selectedText,buyObj, player3D;
    
    void OnEnable ()
    {
        // A missing "Player<index>Bought" key reads as 0, so cards never bought show the buy
        // object.
        if(PlayerPrefs.GetInt ("Player" + playerIndex + "Bought", 0) == 0)
        {
            buyObj.SetActive(true);
            selectButton.SetActive(false);
            selectedText.SetActive(false);
        }
        else
        {
            buyObj.SetActive(false);
            // The -1 default means no stored selection, so no owned card shows as selected until
            // one is chosen.
            if(PlayerPrefs.GetInt ("SelectedPlayerIndex", -1) == playerIndex)
            {
                selectedText.SetActive(true);
                buyObj.SetActive(false);
                selectButton.SetActive(false);
            }
            else
            {
                selectedText.SetActive(false);
                buyObj.SetActive(false);
                selectButton.SetActive(true);
            }
        }
    }

    void OnDisable ()
    {
        // The model stays hidden while the screen is closed until setUpNewIndex shows it again.
        player3D.SetActive(false);
    }

    public void setUpNewIndex (int index)
    {
        if(index == playerIndex){
            player3D.SetActive(true);
        }
        else{
            player3D.SetActive(false);
        }

        // Stopping the running fade first keeps two coroutines from pulling the alpha in opposite
        // directions.
        StopAllCoroutines();
        if(index != playerIndex)
            StartCoroutine(fadeOutButton());
        else
            StartCoroutine(fadeInButton());


    }

    IEnumerator fadeOutButton()
    {
        float alpha =  GetComponent<Image>().color.a;

        // MoveTowards lands exactly on 0.5, so the equality check ends the loop; at 1 alpha per
        // second this takes about 0.4 seconds from 0.9.
        while (alpha != 0.5f)
        {
            alpha = Mathf.MoveTowards (alpha, 0.5f, 1 * Time.deltaTime);
            Color col = GetComponent<Image>().color;
            col.a = alpha;
            GetComponent<Image>().color = col;

            yield return null;
        }
    }

    IEnumerator fadeInButton()
    {
        float alpha =  GetComponent<Image>().color.a;

        while (alpha != 0.9f)
        {
            alpha = Mathf.MoveTowards (alpha, 0.9f, 1 * Time.deltaTime);
            Color col = GetComponent<Image>().color;
            col.a = alpha;
            GetComponent<Image>().color = col;
            yield return null;
        }
    }

    
}
