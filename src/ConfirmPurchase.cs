/*
 * A yes/no dialog for buying the ship selected in ShopManager.currentShip. Each time the dialog is
 * enabled it looks up ShopManager again and writes the question using ShipNames at that index.
 * Each frame Update enables the Yes button only when currency covers prices at the same index.
 * BuyCharacter or Decline then hide the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConfirmPurchase : MonoBehaviour {

    public Button YesBtn;
    public Button NoBtn;
    public Text QuestionText;
    /// <summary>
    /// ShipNames and prices are indexed by currentShip, which BuyCharacter handles as 0 to 5, so
    /// both arrays need an entry for each ship index the shop can select.
    /// </summary>
    public string[] ShipNames;
    public int[] prices;
    public ShopManager _ShopInstance;
	// Use this for initialization
	void Start () {
		
	}

    void OnEnable()
    {
        // Done in OnEnable rather than Start, so the reference and question are refreshed on every
        // opening, not only the first.
        _ShopInstance = GameObject.Find("ShopManager").GetComponent<ShopManager>();
        Invoke("EnablePurchase", 0.01f);
        QuestionText.text = "Do you want to buy " + ShipNames[_ShopInstance.currentShip] + "?";
    }
	
	// Update is called once per frame
	void Update () {
		if(PlayerStats._Instance.Currency >= prices[_ShopInstance.currentShip])
        {
            YesBtn.interactable = true;
        }
        else
        {
            YesBtn.interactable = false;
        }
	}

    public void BuyCharacter()
    {
        // Affordability is checked again here because Update only disables the button visually.
        if (PlayerStats._Instance.Currency >= prices[_ShopInstance.currentShip])
        {
            // Currency is deducted before the switch. The ownership flags below only decide
            // whether a flag is set and saved, not whether the price is charged.
            PlayerStats._Instance.Currency -= prices[_ShopInstance.currentShip];
            // Each index maps to one unlock flag, e.g. currentShip 2 sets ThirdCharacter. Index 0
            // has no flag.
            switch (_ShopInstance.currentShip)
            {
                case 0://nothing
                    break;
                case 1://checkmate
                    if (!PlayerStats._Instance.SecondCharacter)
                    {
                        PlayerStats._Instance.SecondCharacter = true;
                        PlayerStats._Instance.save();
                    }
                    break;
                case 2://avenger
                    if (!PlayerStats._Instance.ThirdCharacter)
                    {
                        PlayerStats._Instance.ThirdCharacter = true;
                        PlayerStats._Instance.save();
                    }
                    break;
                case 3://hydra
                    if (!PlayerStats._Instance.FourtCharacter)
                    {
                        PlayerStats._Instance.FourtCharacter = true;
                        PlayerStats._Instance.save();
                    }
                    break;
                case 4://crazy horse
                    if (!PlayerStats._Instance.FifthChracter)
                    {
                        PlayerStats._Instance.FifthChracter = true;
                        PlayerStats._Instance.save();
                    }
                    break;
                case 5://zeke
                    if (!PlayerStats._Instance.SixtCharacter)
                    {
                        PlayerStats._Instance.SixtCharacter = true;
                        PlayerStats._Instance.save();
                    }
                    break;
            }


        }
        // The dialog closes whether or not the purchase went through.
        gameObject.SetActive(false);
    }
    public void Decline()
    {
        gameObject.SetActive(false);
    }
}
