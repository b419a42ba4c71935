using UnityEngine;

/// <summary>
/// This script is to control all operations related to Anti-Aircraft gun
/// </summary>
public class AntiAirCraftController : MonoBehaviour
{
    /// <summary>
    /// Use this variable to check if Player is playing Anti-Aircraft.
    /// </summary>
    public bool canControl;
    /// <summary>
    /// This script takes care of firing , reload weapons and zoom in and zoom out of turret camera.
    /// </summary>
    private WeaponController weaponController;

    /// <summary>
    /// Assign Turret MainCamera to this variable from inspector.
    /// </summary>
    public Camera mainCamera;

    /// <summary>
    /// Store Reference of Weapon Controller .
    /// </summary>
    private void Start()
    {
        weaponController = GetComponent<WeaponController>();
    }

    /// <summary>
    /// Makes CanControl True And Enable MainCamera And WeaponController Script
    /// </summary>
    public void ControlActive()
    {
        canControl = true;
        weaponController.enabled = true;
        mainCamera.gameObject.SetActive(true);
    }

    /// <summary>
    /// Makes CanControl False And Disable MainCamera And WeaponController Script
    /// </summary>
    public void ControlDeActive()
    {
        canControl = false;
        weaponController.enabled = false;
        mainCamera.gameObject.SetActive(false);
    }

    /// <summary>
    /// Called when the Player enters turret trigger.
    /// </summary>
    /// <param name="col">Col.</param>.
    private void OnTriggerEnter(Collider col)
    {
        // The turret registers itself with GameController when the player enters, so the
        // controller switch acts on whichever turret was entered most recently.
        if (!canControl && col.tag == "Player")
        {
            GameController.Instance.antiAirCraftController = this;
            GameController.Instance.uiController.ActivateAntiAirCraftButton();
        }
    }

    /// <summary>
    /// Called when the Player exits turret trigger.
    /// </summary>
    /// <param name="col">Col.</param>.
    private void OnTriggerExit(Collider col)
    {
        if (col.tag == "Player")
        {
            // Leaving the trigger clears canControl without disabling the camera or weapon
            // controller; ControlDeActive does that separately.
            canControl = false;
            GameController.Instance.uiController.DeActivateAntiAirCraftButton();
        }
    }

    /// <summary>
    /// Used to apply damage to the Player.
    /// </summary>
    public void ApplyDamage(float damage)
    {
        if (GameController.Instance.mainController)
        {
            GameController.Instance.mainController.GetComponent<Health>().Takedamage(damage);
        }
    }
}
