/*
 * Shows the player's gun in the menu. On enable it reads the stored gun number. ActiveGun hides
 * every gun, sets the animator's Blend value to that number, triggers Equip, and after equipTime
 * activates playerGuns at that index. Starting a new equip stops all coroutines first, so a
 * pending equip is cancelled and only the latest choice appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuPlayer : MonoBehaviour
{
    Animator anim;
    public List<GameObject> playerGuns;
    /// <summary>
    /// This number is used directly as an index into playerGuns; WeaponsStore passes its store
    /// index + 2.
    /// </summary>
    public int gunIndex = 2;
    [Range(0,5)]
    public float equipTime = 1;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void OnEnable()
    {
        gunIndex = PlayerPrefs.GetInt("CurrentGun", 2);
        ActiveGun(gunIndex);
    }

    public void ActiveGun(int index)
    {
        gunIndex = index;
        StopAllCoroutines();
        StartCoroutine(ActiveGun());
    }

    IEnumerator ActiveGun()
    {
        for (int i = 0; i < playerGuns.Count; i++)
        {
            if (playerGuns[i] && playerGuns[i].activeInHierarchy) { playerGuns[i].SetActive(false); }
        }

        // OnEnable can run before Start, so the animator is looked up here if Start has not set it
        // yet.
        if(!anim) { anim = GetComponent<Animator>(); }
        anim.SetFloat("Blend", gunIndex);
        anim.SetTrigger("Equip");
        yield return new WaitForSeconds(equipTime);
        playerGuns[gunIndex].SetActive(true);
    }

    #region ANIMATION_EVENTS

    public void RPGReloadAnimEvent()
    {
    }

    public void RPGFireAnimEvent()
    {
    }
    #endregion ANIMATION_EVENTS
}
