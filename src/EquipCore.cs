/*
 * A shop entry for one core that can be equipped into slot A or slot B of
 * ShopManager.CurrentShipBuild. ShopManager.CurrentCore picks the slot being edited: 0 for A, 1
 * for B. Clicking the entry runs SetSlot. Purchase marks the core as owned. Every frame the entry
 * refreshes its equipped look from both slots and its owned state from
 * PlayerStats.PurchasedCores[CoreID].
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipCore : MonoBehaviour {
    /// <summary>
    /// Used directly as an index into PlayerStats.PurchasedCores, so it must be a valid index
    /// there.
    /// </summary>
    public int CoreID;
    public int Price;
    [TextArea(3, 3)]
    public string Description;
    public Text DescriptionText;
    public ShopManager _ShopManagerInstance;
    public GameObject EquipedText;
    public GameObject PurchaseBtn;
    public Button thisBtn;
    public Text PriceText;
    public Sprite NormalSprite;
    public Sprite EquipedSprite;
    public Image MyImage;
    public GameObject CoinIcon;

    // Use this for initialization
    void Start () {
        MyImage = GetComponent<Image>();
        _ShopManagerInstance = GameObject.Find("ShopManager").GetComponent<ShopManager>();
        DescriptionText.text = Description;
        // Clicking the entry itself equips it. Buying goes through Purchase, which has no listener
        // added here.
        gameObject.GetComponent<Button>().onClick.AddListener(SetSlot);
        thisBtn = GetComponent<Button>();
        
	}
	
	// Update is called once per frame
	void Update () {
        CheckIfEquiped();
        CheckIfPurchased();
	}

    public void SetSlot()
    {
        // A core is placed only when it is not already in the other slot and
        // PurchasedCores[CoreID] is non-zero. For example, a core sitting in slot B can't also be
        // put into slot A. After placing it, the slot sprite is refreshed and both the ship build
        // and the player stats are saved.
        if(_ShopManagerInstance.CurrentCore==0)
        {
            if (_ShopManagerInstance.CurrentShipBuild.slotB != CoreID)
            {
                if(PlayerStats._Instance.PurchasedCores[CoreID]!=0)
                {
                    _ShopManagerInstance.CurrentShipBuild.slotA = CoreID;
                    _ShopManagerInstance.CheckCoreASprite();
                    _ShopManagerInstance.SaveShip();
                    PlayerStats._Instance.save();
                }                
            }
        }
        else if (_ShopManagerInstance.CurrentCore == 1)
        {
            if (_ShopManagerInstance.CurrentShipBuild.slotA != CoreID)
            {
                if (PlayerStats._Instance.PurchasedCores[CoreID] != 0)
                {
                    _ShopManagerInstance.CurrentShipBuild.slotB = CoreID;
                    _ShopManagerInstance.CheckCoreBSprite();
                    _ShopManagerInstance.SaveShip();
                    PlayerStats._Instance.save();
                }
            }
        }
    }
    
    void CheckIfEquiped()
    {
        // The entry counts as equipped when either slot holds CoreID.
        if(CoreID==_ShopManagerInstance.CurrentShipBuild.slotA || CoreID == _ShopManagerInstance.CurrentShipBuild.slotB)
        {
            EquipedText.SetActive(true);
            MyImage.sprite = EquipedSprite;
        }
        else
        {
            MyImage.sprite = NormalSprite;
            EquipedText.SetActive(false);
        }
    }

    void CheckIfPurchased()
    {
        // 0 means not owned. The entry's own button is then disabled, so SetSlot can't be reached
        // by clicking until the core is bought.
        if(PlayerStats._Instance.PurchasedCores[CoreID]==0)
        {
            PurchaseBtn.SetActive(true);
            PriceText.text = ""+Price;
            thisBtn.interactable = false;
        }
        else
        {
            PurchaseBtn.SetActive(false);
            PriceText.text = "Owned";
            CoinIcon.SetActive(false);
            thisBtn.interactable = true;
        }
    }

    public void Purchase()
    {
        if(PlayerStats._Instance.Currency>=Price)
        {
            PlayerStats._Instance.Currency -= Price;
            // Ownership is stored as 1. Update picks the change up on the next frame and switches
            // the entry to "Owned".
            PlayerStats._Instance.PurchasedCores[CoreID] = 1;
            PlayerStats._Instance.save();
        }
    }
}
