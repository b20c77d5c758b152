/*
 * Each frame writes the ammo of the player's current starting weapon into AmmoText: weapon 0 shows
 * an infinity sign, and weapons 1 to 3 show "X" followed by their count from PlayerStats. Any
 * other weapon value leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class RemainingAmmoController : MonoBehaviour
{

    public Text AmmoText;

    // Update is called once per frame
    private void Update()
    {
        CheckAmmo();

    }

    public void CheckAmmo()
    {

        switch (PlayerStats._Instance.CurrentStartingWeapon)
        {
            case 0:
                AmmoText.text = "∞";
                break;

            case 1:
                AmmoText.text = "X" + PlayerStats._Instance.DoubleShots;
                break;

            case 2:
                AmmoText.text = "X" + PlayerStats._Instance.HeavyShots;
                break;

            case 3:
                AmmoText.text = "X" + PlayerStats._Instance.ExpansiveShots;
                break;

        }
    }
}
