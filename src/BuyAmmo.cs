/*
 * A shop entry that sells charges of one starting weapon. Start finds the child objects "Purchase"
 * and "Price", shows the price and routes the button click to PurchaseAmmo. A purchase spends
 * currency, makes this entry's AmmoID and BundleID the player's starting weapon and bundle, then
 * saves. Every frame CheckImage compares BundleID with the player's stored BundleID and swaps the
 * sprite and label between the equipped and normal looks.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyAmmo : MonoBehaviour {
    public int AmmoID;
    public int Price;
    public int Amount;
    public Text PriceTxt;
    /// <summary>
    /// Start never looks this up, unlike PriceTxt and PurchaseBtn, so it has to be assigned in the
    /// inspector.
    /// </summary>
    public Text PurchaseText;
    public Button PurchaseBtn;
    public Sprite SelectedSprite;
    public Sprite NormalSprite;
    public Image MyImage;
    public string BundleID;
	// Use this for initialization
	void Start () {
        PurchaseBtn = transform.Find("Purchase").GetComponent<Button>();
        PriceTxt = transform.Find("Price").GetComponent<Text>();
        MyImage = GetComponent<Image>();
        // Concatenating with "" turns the int into text, so a Price of 150 shows as "150".
        PriceTxt.text = "" + Price;
        PurchaseBtn.onClick.AddListener(PurchaseAmmo);
	}
	
	// Update is called once per frame
	void Update () {
        CheckImage();
	}

    public void PurchaseAmmo()
    {
        // When the player can't afford it, nothing changes and nothing is shown.
        if (PlayerStats._Instance.Currency >= Price)
        {
            PlayerStats._Instance.Currency -= Price;
            PlayerStats._Instance.CurrentStartingWeapon = AmmoID;
            PlayerStats._Instance.BundleID = BundleID;
            // AmmoID 0 only selects the basic weapon. IDs 1 to 3 overwrite the matching charge
            // count with Amount rather than adding to it, so 3 remaining charges followed by a
            // purchase of 5 leaves 5. Shoot spends these counts using the same IDs.
            switch (AmmoID)
            {
                case 0:
                    break;
                case 1:
                    PlayerStats._Instance.DoubleShots = Amount;
                    PlayerStats._Instance.save();
                    break;
                case 2:
                    PlayerStats._Instance.HeavyShots = Amount;
                    PlayerStats._Instance.save();
                    break;
                case 3:
                    PlayerStats._Instance.ExpansiveShots = Amount;
                    PlayerStats._Instance.save();
                    break;
            }

            PlayerStats._Instance.save();
            
        } 
    }

    public void CheckImage()
    {
        // Entries are told apart by BundleID, so two entries sharing a BundleID would both show
        // "Equipped".
        if(BundleID == PlayerStats._Instance.BundleID)
        {
            MyImage.sprite = SelectedSprite;
            PurchaseText.text = "Equipped";
        }
        else
        {
            MyImage.sprite = NormalSprite;
            PurchaseText.text = "Purchase";
        }
    }
}
