/*
 * One component per shop slot, identified by MyCharacterNumber (0 to 5). Update redraws the slot's
 * label and mark from the PlayerStats ownership flags and CurrentPlayer. ActivatePurchasePanel is
 * the button entry point: it opens the confirmation panel for an unowned character, or equips an
 * owned one through BuyCharacter. BuyCharacter spends Currency, sets the ownership flag, equips
 * and saves. Character 0 has no ownership flag and is treated as always owned; all state lives in
 * the PlayerStats singleton, and every change made here is followed by save().
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseCharacter : MonoBehaviour
{

    /// <summary>
    /// Price compared with and subtracted from PlayerStats.Currency; shown in PriceText at Start
    /// until Update overwrites it for owned characters.
    /// </summary>
    public float MyPrice;
    /// <summary>
    /// Selects the branch in Update, BuyCharacter and ActivatePurchasePanel; a value outside 0 to 5
    /// matches no case, so the slot never updates or acts.
    /// </summary>
    public int MyCharacterNumber;
    public Text PriceText;
    /// <summary>
    /// Enabled only while this slot's character is the equipped one.
    /// </summary>
    public GameObject mark;
    /// <summary>
    /// Opened by ActivatePurchasePanel for unowned characters; it must carry a ConfirmPurchase
    /// component, because a successful purchase calls Decline on it.
    /// </summary>
    public GameObject PurchasePanel;
    public string ShipName;


    // Start is called before the first frame update
    private void Start()
    {
        // Shown once; for owned characters Update replaces it with Equip or Equipped on the first
        // frame.
        PriceText.text = MyPrice.ToString();
    }

   
    private void Update()
    {
        // Runs every frame. For an unowned character (cases 1 to 5 with the flag false) nothing is
        // written, so the price set in Start stays and the mark keeps whatever state it had.
        switch(MyCharacterNumber)
        {
            case 0:
                    // Character 0 skips the ownership check because it has no ownership flag.
                    if (MyCharacterNumber != PlayerStats._Instance.CurrentPlayer)
                    {
                        PriceText.text = "Equip";
                        mark.SetActive(false);

                    }
                    else
                    {                        
                        PriceText.text = "Equipped";
                        mark.SetActive(true);
                    }
                break;

            case 1:
                    // Only an owned character switches from its price to the Equip or Equipped
                    // label.
                    if (PlayerStats._Instance.SecondCharacter)
                    {
                        
                        if(MyCharacterNumber != PlayerStats._Instance.CurrentPlayer)
                        {
                            PriceText.text = "Equip";
                            mark.SetActive(false);
                        }
                        else
                        {
                            PriceText.text = "Equipped";
                            mark.SetActive(true);
                        }
                    }
                break;

            case 2:
                    if (PlayerStats._Instance.ThirdCharacter)
                    {
                        if (MyCharacterNumber != PlayerStats._Instance.CurrentPlayer)
                        {
                            PriceText.text = "Equip";
                            mark.SetActive(false);
                        }
                        else
                        {
                            PriceText.text = "Equipped";
                            mark.SetActive(true);
                        }
                    }
                break;

            case 3:
                    if (PlayerStats._Instance.FourtCharacter)
                    {
                        if (MyCharacterNumber != PlayerStats._Instance.CurrentPlayer)
                        {
                            PriceText.text = "Equip";
                            mark.SetActive(false);
                        }
                        else
                        {
                            PriceText.text = "Equipped";
                            mark.SetActive(true);
                        }
                    }
                break;

            case 4:
                    if (PlayerStats._Instance.FifthChracter)
                    {
                        if (MyCharacterNumber != PlayerStats._Instance.CurrentPlayer)
                        {
                            PriceText.text = "Equip";
                            mark.SetActive(false);
                        }
                        else
                        {
                            PriceText.text = "Equipped";
                            mark.SetActive(true);
                        }
                    }
                break;

            case 5:
                if (PlayerStats._Instance.SixtCharacter)
                {
                    if (MyCharacterNumber != PlayerStats._Instance.CurrentPlayer)
                    {
                        PriceText.text = "Equip";
                        mark.SetActive(false);
                    }
                    else
                    {
                        PriceText.text = "Equipped";
                        mark.SetActive(true);
                        
                    }
                }
        
                break;
        
        }
    }

    /// <summary>
    /// Character 0 is only equipped. For 1 to 5 the character is bought when not owned and
    /// affordable, or equipped when already owned; an unowned character with too little currency
    /// produces no change at all.
    /// </summary>
    public void BuyCharacter()
    {

        switch(MyCharacterNumber)
        {
            case 0:
                // Equips only: the default character costs nothing and has no ownership flag to
                // set.
                PlayerStats._Instance.CurrentPlayer = 0;
                PlayerStats._Instance.save();
               break;


            case 1:
                    if(!PlayerStats._Instance.SecondCharacter)
                     {
                        // Example: with Currency 3000 and MyPrice 2500 the check passes and
                        // Currency becomes 500; with Currency 2000 nothing changes, no save
                        // happens and Decline is not reached.
                        if (PlayerStats._Instance.Currency >= MyPrice)
                        {
                            PlayerStats._Instance.Currency -= MyPrice;
                            PlayerStats._Instance.SecondCharacter = true;
                            // A purchase also equips the new character at once.
                            PlayerStats._Instance.CurrentPlayer = 1;
                        
                            // Reached only after a successful purchase, so a failed attempt leaves
                            // the panel as it was.
                            PurchasePanel.GetComponent<ConfirmPurchase>().Decline();
                            // Stores the spent currency, the ownership flag and the equipped
                            // character in one save.
                            PlayerStats._Instance.save();
                            Debug.Log("character" + MyCharacterNumber + " purchased");
                        }

                     }
                     else
                     {
                        // Already owned: the same call equips without charging.
                        PlayerStats._Instance.CurrentPlayer = 1;
                        PlayerStats._Instance.save();
                     }
                break;

            case 2:
                if(!PlayerStats._Instance.ThirdCharacter)
                {
                    if (PlayerStats._Instance.Currency >= MyPrice)
                    {
                        PlayerStats._Instance.Currency -= MyPrice;
                        PlayerStats._Instance.ThirdCharacter = true;
                        PlayerStats._Instance.CurrentPlayer = 2;

                        PurchasePanel.GetComponent<ConfirmPurchase>().Decline();
                        PlayerStats._Instance.save();
                        Debug.Log("character" + MyCharacterNumber + " purchased");
                    }
                }
                else
                {
                    PlayerStats._Instance.CurrentPlayer = 2;
                    PlayerStats._Instance.save();
                }
                break;

            case 3:
                if (!PlayerStats._Instance.FourtCharacter)
                {
                    if (PlayerStats._Instance.Currency >= MyPrice)
                    {
                        PlayerStats._Instance.Currency -= MyPrice;
                        PlayerStats._Instance.FourtCharacter = true;
                        PlayerStats._Instance.CurrentPlayer = 3;
                       
                        PurchasePanel.GetComponent<ConfirmPurchase>().Decline();
                        PlayerStats._Instance.save();
                        Debug.Log("character" + MyCharacterNumber + " purchased");
                    }
                }
                else
                {
                    PlayerStats._Instance.CurrentPlayer = 3;
                    PlayerStats._Instance.save();
                }
                break;

            case 4:
                if (!PlayerStats._Instance.FifthChracter)
                {
                    if (PlayerStats._Instance.Currency >= MyPrice)
                    {
                        PlayerStats._Instance.Currency -= MyPrice;
                        PlayerStats._Instance.FifthChracter = true;
                        PlayerStats._Instance.CurrentPlayer = 4;

                        PurchasePanel.GetComponent<ConfirmPurchase>().Decline();
                        PlayerStats._Instance.save();
                        Debug.Log("character" + MyCharacterNumber + " purchased");
                    }
                }
                else
                {
                    PlayerStats._Instance.CurrentPlayer = 4;
                    PlayerStats._Instance.save();
                }
                break;

            case 5:
                if (!PlayerStats._Instance.SixtCharacter)
                {
                    if (PlayerStats._Instance.Currency >= MyPrice)
                    {
                        PlayerStats._Instance.Currency -= MyPrice;
                        PlayerStats._Instance.SixtCharacter = true;
                        PlayerStats._Instance.CurrentPlayer = 5;

                        PurchasePanel.GetComponent<ConfirmPurchase>().Decline();
                        PlayerStats._Instance.save();
                        Debug.Log("character" + MyCharacterNumber + " purchased");
                    }
                }
                else
                {
                    PlayerStats._Instance.CurrentPlayer = 5;
                    PlayerStats._Instance.save();
                }
                break;
        }
    }

    /// <summary>
    /// Character 0 and owned characters go straight to BuyCharacter, which only equips them;
    /// unowned ones open the panel instead, so no currency is spent here.
    /// </summary>
    public void ActivatePurchasePanel()
    {
        switch(MyCharacterNumber)
        {
            case 0:
                BuyCharacter();
                break;

            case 1:
                if(!PlayerStats._Instance.SecondCharacter)
                {
                    // Opens the panel without charging; currency is taken only when BuyCharacter
                    // runs while this flag is still false.
                    PurchasePanel.SetActive(true);
                }
                else
                {
                    BuyCharacter();
                }
                    break;
            case 2:
                if (!PlayerStats._Instance.ThirdCharacter)
                {
                    PurchasePanel.SetActive(true);
                }
                else
                {
                    BuyCharacter();
                }
                break;

            case 3:
                if(!PlayerStats._Instance.FourtCharacter)
                {
                    PurchasePanel.SetActive(true);
                }
                else
                {
                    BuyCharacter();
                }
                break;

            case 4:
                if(!PlayerStats._Instance.FifthChracter)
                {
                    PurchasePanel.SetActive(true);
                }
                else
                {
                    BuyCharacter();
                }
                break;

            case 5:
                if(!PlayerStats._Instance.SixtCharacter)
                {
                    PurchasePanel.SetActive(true);
                }
                else
                {
                    BuyCharacter();
                }
                break;
        }
    }

}
