/*
 * Each frame, reads the ship index selected in the ShopManager on the same GameObject and unlocks
 * or locks the purchase button by the player's rank from the shared PlayerStats singleton. Ship 0
 * is always open, and ship n (1 to 5) needs a PlayerRank of at least n. A locked ship gets a
 * disabled button, a required-rank label and purchase text faded to half opacity. Start must run
 * before Update so the original text color is captured; a ship index outside 0 to 5 leaves the UI
 * as the last frame set it.
 */
using UnityEngine;
using UnityEngine.UI;


public class LockShipByRank : MonoBehaviour
{

    public Button PurchaseButton;
    public ShopManager _ShopManagerInstance;
    public Text LockedText;
    public Text PurchaseCharactertext;

    /// <summary>
    /// Color of PurchaseCharactertext as set in the scene, captured once in Start; unlocked states
    /// restore it and locked states reuse its RGB with alpha 0.5.
    /// </summary>
    private Color originalTextColor;


    // Start is called before the first frame update
    private void Start()
    {
        // Replaces any Inspector-assigned reference with the ShopManager on this same GameObject,
        // so Update relies on that component being attached here.
        _ShopManagerInstance = GetComponent<ShopManager>();
        originalTextColor = PurchaseCharactertext.color;
    }

    // Update is called once per frame
    private void Update()
    {
        // Re-evaluated every frame, so a change of selected ship or of rank shows on the next
        // frame without any event wiring.
        switch (_ShopManagerInstance.currentShip)
        {
            case 0:
                PurchaseButton.interactable = true;
                PurchaseCharactertext.color = originalTextColor;
                LockedText.text = string.Empty;
                break;

            case 1:
                // Example: with PlayerRank 0 and ship 1 selected this fails, the button is
                // disabled and the Officer requirement is shown; once rank reaches 1 the next
                // frame clears the label and restores the button.
                if (PlayerStats._Instance.PlayerRank >= 1)
                {
                    PurchaseButton.interactable = true;
                    PurchaseCharactertext.color = originalTextColor;
                    LockedText.text = string.Empty;
                }
                else
                {
                    PurchaseButton.interactable = false;
                    LockedText.text = "Required rank: Officer";
                    // Keeps the original hue and lowers only alpha to 0.5, so the text looks faded
                    // while locked and returns exactly to its scene color when unlocked.
                    PurchaseCharactertext.color = new Color(originalTextColor.r, originalTextColor.g, originalTextColor.b, 0.5f);
                }
                break;

            case 2:
                if (PlayerStats._Instance.PlayerRank >= 2)
                {
                    PurchaseButton.interactable = true;
                    PurchaseCharactertext.color = originalTextColor;
                    LockedText.text = string.Empty;
                }
                else
                {
                    PurchaseButton.interactable = false;
                    LockedText.text = "Required rank: Lieutenant";
                    PurchaseCharactertext.color = new Color(originalTextColor.r, originalTextColor.g, originalTextColor.b, 0.5f);
                }
                break;
            // Same pattern as ship 1, with the threshold raised to rank 3.
            case 3:
                if (PlayerStats._Instance.PlayerRank >= 3)
                {
                    PurchaseButton.interactable = true;
                    PurchaseCharactertext.color = originalTextColor;
                    LockedText.text = string.Empty;
                }
                else
                {
                    PurchaseButton.interactable = false;
                    LockedText.text = "Required rank: Captain";
                    PurchaseCharactertext.color = new Color(originalTextColor.r, originalTextColor.g, originalTextColor.b, 0.5f);
                }
                break;
            case 4:
                if (PlayerStats._Instance.PlayerRank >= 4)
                {
                    PurchaseButton.interactable = true;
                    PurchaseCharactertext.color = originalTextColor;
                    LockedText.text = string.Empty;
                }
                else
                {
                    PurchaseButton.interactable = false;
                    LockedText.text = "Required rank: Marshal";
                    PurchaseCharactertext.color = new Color(originalTextColor.r, originalTextColor.g, originalTextColor.b, 0.5f);
                }
                break;
            case 5:
                if (PlayerStats._Instance.PlayerRank >= 5)
                {
                    PurchaseButton.interactable = true;
                    PurchaseCharactertext.color = originalTextColor;
                    LockedText.text = string.Empty;
                }
                else
                {
                    PurchaseButton.interactable = false;
                    LockedText.text = "Required rank: Commander";
                    PurchaseCharactertext.color = new Color(originalTextColor.r, originalTextColor.g, originalTextColor.b, 0.5f);
                }
                break;
        }

    }


}
