/*
 * Runs the ship shop for six ships indexed 0 to 5. currentShip is the ship being viewed and
 * PlayerStats._Instance.CurrentPlayer is the equipped one. Start shows the equipped ship, resets a
 * starting weapon that has run out, and schedules the core icons. Update then rebuilds the name,
 * price, weapon icon, slot buttons and Equip/Buy label from PlayerStats every frame. Update also
 * assigns _ConfirmPurchaseInstance and CurrentShipBuild, which CheckPrice, the Edit methods and
 * the core-sprite methods read afterwards. Ship 0 always counts as owned. Ships 1 to 5 are owned
 * when their flag, SecondCharacter through SixtCharacter, is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{

    /// <summary>
    /// Build of the viewed ship. CheckShipBuild picks it from ship1–ship6 each frame, and SaveShip
    /// assigns it back.
    /// </summary>
    public CustomShip CurrentShipBuild;
    /// <summary>
    /// Index of the ship being viewed, 0–5. It selects entries in Ships, prices, ShipNames and
    /// ship1–ship6, and can differ from the equipped CurrentPlayer until EquipCharacter runs.
    /// </summary>
    public int currentShip;

    /// <summary>
    /// Preview objects, one per ship index. ChangeShip keeps only Ships[currentShip] active.
    /// </summary>
    public GameObject[] Ships;
    /// <summary>
    /// Holds the ConfirmPurchase component that supplies ShipNames and prices. OpenPurchasePanel
    /// activates it.
    /// </summary>
    public GameObject ConfirmPurchasePanel;
    public GameObject EquipButton;
    public Text EquipButtonText;
    /// <summary>
    /// Fetched from ConfirmPurchasePanel at the start of every Update. CheckPrice reads its prices
    /// array.
    /// </summary>
    ConfirmPurchase _ConfirmPurchaseInstance;

    public Text ShipName;

    public Text Price;

    /// <summary>
    /// Slot1Btn edits slot A and Slot2Btn edits slot B of the viewed ship.
    /// </summary>
    public Button Slot1Btn;
    public Button Slot2Btn;

    /// <summary>
    /// CommonSlot marks Common slots and RareSlot marks Unique ones.
    /// </summary>
    public Sprite CommonSlot;
    public Sprite RareSlot;


    /// <summary>
    /// Slot being edited: 0 for slot A, 1 for slot B, set by EditCore1 and EditCore2.
    /// </summary>
    public int CurrentCore;

    public GameObject CoresPanel;

    /// <summary>
    /// Slot class of the slot being edited. ShowCores reads it to choose which cores to list.
    /// </summary>
    public CustomShip.SlotType coreRarity;
    /// <summary>
    /// Indexed by a build's slotA or slotB value to give that core's icon.
    /// </summary>
    public Sprite[] CoresSprites;
    public Image CoreAUI;
    public Image CoreBUI;


    /// <summary>
    /// Indexed by CurrentStartingWeapon every frame, one icon per starting-weapon value.
    /// </summary>
    public Sprite[] weaponIcons;

    public Image CurrentWeapon;

    /// <summary>
    /// Hidden, with an empty price, for ship 0 and owned ships.
    /// </summary>
    public GameObject ShipPriceIcon;
    // Use this for initialization
    void Start()
    {
        // Starts the view on the equipped ship.
        currentShip = PlayerStats._Instance.CurrentPlayer;
        ChangeShip();
        // Replaces any Inspector value with the Text under EquipButton; Update writes the label
        // through it.
        EquipButtonText = EquipButton.GetComponentInChildren<Text>();
        // The core icons need CurrentShipBuild, which Update sets. Start runs before the first
        // Update in the same frame, and the invoke fires only after 0.05 s have passed, so at
        // least one Update has run by then.
        Invoke("DeleayedUpdate", 0.05f);
        // Resets a starting weapon whose stock is gone: 1 needs DoubleShots, 2 needs HeavyShots
        // and 3 needs ExpansiveShots. For example, CurrentStartingWeapon 2 with HeavyShots 0
        // becomes 0 and BundleID is cleared. Weapon 0 only clears BundleID and saves; other values
        // are left as they are.
        switch (PlayerStats._Instance.CurrentStartingWeapon)
        {
            case 0:
                PlayerStats._Instance.BundleID = string.Empty;
                PlayerStats._Instance.save();
                break;
            case 1:
                if (PlayerStats._Instance.DoubleShots == 0)
                {
                    PlayerStats._Instance.BundleID = string.Empty;
                    PlayerStats._Instance.CurrentStartingWeapon = 0;
                    PlayerStats._Instance.save();
                }
                break;
            case 2:
                if (PlayerStats._Instance.HeavyShots == 0)
                {
                    PlayerStats._Instance.BundleID = string.Empty;
                    PlayerStats._Instance.CurrentStartingWeapon = 0;
                    PlayerStats._Instance.save();
                }

                break;
            case 3:
                if (PlayerStats._Instance.ExpansiveShots == 0)
                {
                    PlayerStats._Instance.BundleID = string.Empty;
                    PlayerStats._Instance.CurrentStartingWeapon = 0;
                    PlayerStats._Instance.save();
                }
                break;

        }
    }

    // Update is called once per frame
    void Update()
    {

        // Picks up any change to CurrentStartingWeapon, including Start's reset.
        CurrentWeapon.sprite = weaponIcons[PlayerStats._Instance.CurrentStartingWeapon];
        // Must come before CheckPrice and the ShipName lookup, which both read this component.
        _ConfirmPurchaseInstance = ConfirmPurchasePanel.GetComponent<ConfirmPurchase>();
        // ShipNames is indexed by ship, like prices.
        ShipName.text = _ConfirmPurchaseInstance.ShipNames[currentShip];


        // CheckShipBuild refreshes CurrentShipBuild every frame, so the slot buttons and the Edit
        // methods see the viewed ship's build.
        CheckPrice();
        CheckShipBuild();


        // The label first checks whether the viewed ship is equipped, then whether it is owned.
        // For example, viewing ship 2 with ThirdCharacter false and ship 0 equipped gives Buy.
        if (PlayerStats._Instance.CurrentPlayer != currentShip)
        {
            // An index outside 0–5 matches no case and leaves the previous label.
            switch (currentShip)
            {
                // Ship 0 has no ownership flag and is always offered for equipping.
                case 0:
                    EquipButtonText.text = "Equip";
                    break;
                case 1:
                    if (PlayerStats._Instance.SecondCharacter)
                    {
                        EquipButtonText.text = "Equip";
                    }
                    else
                    {
                        EquipButtonText.text = "Buy";
                    }
                    break;
                case 2:
                    if (PlayerStats._Instance.ThirdCharacter)
                    {
                        EquipButtonText.text = "Equip";
                    }
                    else
                    {
                        EquipButtonText.text = "Buy";
                    }
                    break;
                case 3:
                    if (PlayerStats._Instance.FourtCharacter)
                    {
                        EquipButtonText.text = "Equip";
                    }
                    else
                    {
                        EquipButtonText.text = "Buy";
                    }
                    break;
                case 4:
                    if (PlayerStats._Instance.FifthChracter)
                    {
                        EquipButtonText.text = "Equip";
                    }
                    else
                    {
                        EquipButtonText.text = "Buy";
                    }
                    break;
                case 5:
                    if (PlayerStats._Instance.SixtCharacter)
                    {
                        EquipButtonText.text = "Equip";
                    }
                    else
                    {
                        EquipButtonText.text = "Buy";
                    }
                    break;


            }

        }
        //equiped
        else
        {
            // Shown whenever the viewed ship equals CurrentPlayer, whatever the ownership flags
            // say.
            EquipButtonText.text = "Equiped";
        }


    }

    /// <summary>
    /// Shows only the model at currentShip and hides the rest; an index outside the array hides
    /// them all. Call it after changing currentShip, because Update does not.
    /// </summary>
    public void ChangeShip()
    {
        for (int i = 0; i < Ships.Length; i++)
        {
            if (i == currentShip)
                Ships[i].SetActive(true);
            else
                Ships[i].SetActive(false);
        }
    }


    /// <summary>
    /// Makes the same owned/unowned decision as the Update label. Owned ships, ship 0 always, are
    /// equipped; others open the purchase panel. An index outside 0–5 does nothing.
    /// </summary>
    public void EquipOrPurchaseCharactrer()
    {
        switch (currentShip)
        {
            case 0:
                EquipCharacter();
                break;
            case 1:
                if (PlayerStats._Instance.SecondCharacter)
                {
                    EquipCharacter();
                }
                else
                {

                    OpenPurchasePanel();
                }
                break;
            case 2:
                if (PlayerStats._Instance.ThirdCharacter)
                {
                    EquipCharacter();
                }
                else
                {
                    OpenPurchasePanel();
                }
                break;
            case 3:
                if (PlayerStats._Instance.FourtCharacter)
                {
                    EquipCharacter();
                }
                else
                {
                    OpenPurchasePanel();
                }
                break;
            case 4:
                if (PlayerStats._Instance.FifthChracter)
                {
                    EquipCharacter();
                }
                else
                {
                    OpenPurchasePanel();
                }
                break;
            case 5:
                if (PlayerStats._Instance.SixtCharacter)
                {
                    EquipCharacter();
                }
                else
                {
                    OpenPurchasePanel();
                }
                break;
        }
    }


    /// <summary>
    /// Only activates the panel; no ownership or currency changes here.
    /// </summary>
    public void OpenPurchasePanel()
    {
        ConfirmPurchasePanel.SetActive(true);
    }

    /// <summary>
    /// Makes the viewed ship the equipped one and saves, so the next Update labels it Equiped.
    /// Ownership is not checked here; EquipOrPurchaseCharactrer checks it before calling.
    /// </summary>
    public void EquipCharacter()
    {
        PlayerStats._Instance.CurrentPlayer = currentShip;
        PlayerStats._Instance.save();
    }


    /// <summary>
    /// Shows the price and icon only for an unowned ship; ship 0 and owned ships get an empty price
    /// and a hidden icon. The price is prices[currentShip], so viewing unowned ship 3 shows
    /// prices[3]. It reads _ConfirmPurchaseInstance, which Update assigns just before calling this.
    /// </summary>
    public void CheckPrice()
    {
        switch (currentShip)
        {
            case 0:
                Price.text = string.Empty;
                ShipPriceIcon.SetActive(false);
                break;
            case 1:
                if (!PlayerStats._Instance.SecondCharacter)
                {
                    ShipPriceIcon.SetActive(true);
                    Price.text = _ConfirmPurchaseInstance.prices[currentShip].ToString();
                }
                else
                {
                    Price.text = string.Empty;
                    ShipPriceIcon.SetActive(false);
                }
                break;
            case 2:
                if (!PlayerStats._Instance.ThirdCharacter)
                {
                    ShipPriceIcon.SetActive(true);
                    Price.text = _ConfirmPurchaseInstance.prices[currentShip].ToString();
                }
                else
                {
                    Price.text = string.Empty;
                    ShipPriceIcon.SetActive(false);
                }
                break;
            case 3:
                if (!PlayerStats._Instance.FourtCharacter)
                {
                    ShipPriceIcon.SetActive(true);
                    Price.text = _ConfirmPurchaseInstance.prices[currentShip].ToString();
                }
                else
                {
                    Price.text = string.Empty;
                    ShipPriceIcon.SetActive(false);
                }
                break;
            case 4:
                if (!PlayerStats._Instance.FifthChracter)
                {
                    Price.text = _ConfirmPurchaseInstance.prices[currentShip].ToString();
                    ShipPriceIcon.SetActive(true);
                }
                else
                {
                    Price.text = string.Empty;
                    ShipPriceIcon.SetActive(false);
                }
                break;
            case 5:
                if (!PlayerStats._Instance.SixtCharacter)
                {
                    Price.text = _ConfirmPurchaseInstance.prices[currentShip].ToString();
                    ShipPriceIcon.SetActive(true);
                }
                else
                {
                    Price.text = string.Empty;
                    ShipPriceIcon.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Loads the viewed ship's build, then sets up both slot buttons from its slot classes.
    /// </summary>
    public void CheckShipBuild()
    {
        // Ship fields are numbered one above the index: index 0 reads ship1 and index 5 reads
        // ship6. An index outside 0–5 keeps the previous build.
        switch (currentShip)
        {
            case 0:
                CurrentShipBuild = PlayerStats._Instance.ship1;
                break;

            case 1:
                CurrentShipBuild = PlayerStats._Instance.ship2;
                break;
            case 2:
                CurrentShipBuild = PlayerStats._Instance.ship3;
                break;
            case 3:
                CurrentShipBuild = PlayerStats._Instance.ship4;
                break;
            case 4:
                CurrentShipBuild = PlayerStats._Instance.ship5;
                break;
            case 5:
                CurrentShipBuild = PlayerStats._Instance.ship6;
                break;

        }

        // A slot of type none hides the button. Common and Unique show it with CommonSlot or
        // RareSlot. A shown slot is interactable only when the viewed ship is owned, so slots on
        // an unowned ship are visible but locked.
        switch (CurrentShipBuild.slotClassA)
        {
            case CustomShip.SlotType.none:
                Slot1Btn.interactable = false;
                Slot1Btn.image.sprite = CommonSlot;
                Slot1Btn.gameObject.SetActive(false);
                break;
            case CustomShip.SlotType.Common:
                Slot1Btn.gameObject.SetActive(true);
                switch (currentShip)
                {

                    // Ship 0 needs no ownership flag, so its slot is always editable.
                    case 0:
                        Slot1Btn.interactable = true;
                        break;

                    case 1:
                        if (PlayerStats._Instance.SecondCharacter)
                        {
                            Slot1Btn.interactable = true;
                        }
                        else
                        {
                            Slot1Btn.interactable = false;
                        }
                        break;
                    case 2:
                        if (PlayerStats._Instance.ThirdCharacter)
                        {
                            Slot1Btn.interactable = true;
                        }
                        else
                        {
                            Slot1Btn.interactable = false;
                        }
                        break;
                    case 3:
                        if (PlayerStats._Instance.FourtCharacter)
                        {
                            Slot1Btn.interactable = true;
                        }
                        else
                        {
                            Slot1Btn.interactable = false;
                        }
                        break;
                    case 4:
                        if (PlayerStats._Instance.FifthChracter)
                        {
                            Slot1Btn.interactable = true;
                        }
                        else
                        {
                            Slot1Btn.interactable = false;
                        }
                        break;
                    case 5:
                        if (PlayerStats._Instance.SixtCharacter)
                        {
                            Slot1Btn.interactable = true;
                        }
                        else
                        {
                            Slot1Btn.interactable = false;
                        }
                        break;
                }
                Slot1Btn.image.sprite = CommonSlot;
                break;
            // Unique slots follow Common's ownership rule but use the RareSlot sprite.
            case CustomShip.SlotType.Unique:
                Slot1Btn.gameObject.SetActive(true);
                switch (currentShip)
                {

                    case 0:
                        Slot1Btn.interactable = true;
                        break;

                    case 1:
                        if (PlayerStats._Instance.SecondCharacter)
                        {
                            Slot1Btn.interactable = true;
                        }
                        else
                        {
                            Slot1Btn.interactable = false;
                        }
                        break;
                    case 2:
                        if (PlayerStats._Instance.ThirdCharacter)
                        {
                            Slot1Btn.interactable = true;
                        }
                        else
                        {
                            Slot1Btn.interactable = false;
                        }
                        break;
                    case 3:
                        if (PlayerStats._Instance.FourtCharacter)
                        {
                            Slot1Btn.interactable = true;
                        }
                        else
                        {
                            Slot1Btn.interactable = false;
                        }
                        break;
                    case 4:
                        if (PlayerStats._Instance.FifthChracter)
                        {
                            Slot1Btn.interactable = true;
                        }
                        else
                        {
                            Slot1Btn.interactable = false;
                        }
                        break;
                    case 5:
                        if (PlayerStats._Instance.SixtCharacter)
                        {
                            Slot1Btn.interactable = true;
                        }
                        else
                        {
                            Slot1Btn.interactable = false;
                        }
                        break;
                }
                Slot1Btn.image.sprite = RareSlot;
                break;


        }


        // Slot B follows the same rules as slot A, using slotClassB and Slot2Btn.
        switch (CurrentShipBuild.slotClassB)
        {

            // A slot class of none hides the button, so a ship can show one slot or none.
            case CustomShip.SlotType.none:
                Slot2Btn.interactable = false;
                Slot2Btn.gameObject.SetActive(false);
                Slot2Btn.image.sprite = CommonSlot;
                break;
            case CustomShip.SlotType.Common:
                Slot2Btn.gameObject.SetActive(true);
                switch (currentShip)
                {

                    case 0:
                        Slot2Btn.interactable = true;
                        break;

                    case 1:
                        if (PlayerStats._Instance.SecondCharacter)
                        {
                            Slot2Btn.interactable = true;
                        }
                        else
                        {
                            Slot2Btn.interactable = false;
                        }
                        break;
                    case 2:
                        if (PlayerStats._Instance.ThirdCharacter)
                        {
                            Slot2Btn.interactable = true;
                        }
                        else
                        {
                            Slot2Btn.interactable = false;
                        }
                        break;
                    case 3:
                        if (PlayerStats._Instance.FourtCharacter)
                        {
                            Slot2Btn.interactable = true;
                        }
                        else
                        {
                            Slot2Btn.interactable = false;
                        }
                        break;
                    case 4:
                        if (PlayerStats._Instance.FifthChracter)
                        {
                            Slot2Btn.interactable = true;
                        }
                        else
                        {
                            Slot2Btn.interactable = false;
                        }
                        break;
                    case 5:
                        if (PlayerStats._Instance.SixtCharacter)
                        {
                            Slot2Btn.interactable = true;
                        }
                        else
                        {
                            Slot2Btn.interactable = false;
                        }
                        break;
                }
                Slot2Btn.image.sprite = CommonSlot;
                break;
            case CustomShip.SlotType.Unique:
                Slot2Btn.gameObject.SetActive(true);
                switch (currentShip)
                {

                    case 0:
                        Slot2Btn.interactable = true;
                        break;
                    case 1:
                        if (PlayerStats._Instance.SecondCharacter)
                        {
                            Slot2Btn.interactable = true;
                        }
                        else
                        {
                            Slot2Btn.interactable = false;
                        }
                        break;
                    case 2:
                        if (PlayerStats._Instance.ThirdCharacter)
                        {
                            Slot2Btn.interactable = true;
                        }
                        else
                        {
                            Slot2Btn.interactable = false;
                        }
                        break;
                    case 3:
                        if (PlayerStats._Instance.FourtCharacter)
                        {
                            Slot2Btn.interactable = true;
                        }
                        else
                        {
                            Slot2Btn.interactable = false;
                        }
                        break;
                    case 4:
                        if (PlayerStats._Instance.FifthChracter)
                        {
                            Slot2Btn.interactable = true;
                        }
                        else
                        {
                            Slot2Btn.interactable = false;
                        }
                        break;
                    case 5:
                        if (PlayerStats._Instance.SixtCharacter)
                        {
                            Slot2Btn.interactable = true;
                        }
                        else
                        {
                            Slot2Btn.interactable = false;
                        }
                        break;
                }
                Slot2Btn.image.sprite = RareSlot;
                break;

        }
    }

    /// <summary>
    /// Opens the core picker for slot A. coreRarity is set before SetActive(true) because ShowCores
    /// filters in OnEnable using coreRarity.
    /// </summary>
    public void EditCore1()
    {
        CurrentCore = 0;
        coreRarity = CurrentShipBuild.slotClassA;
        CoresPanel.SetActive(true);
    }
    /// <summary>
    /// Same as EditCore1, but for slot B.
    /// </summary>
    public void EditCore2()
    {
        CurrentCore = 1;
        coreRarity = CurrentShipBuild.slotClassB;
        CoresPanel.SetActive(true);
    }

    /// <summary>
    /// Writes the edited build back to the ship field one above the index, so index 2 goes to
    /// ship3. Index 0 writes nothing back. This method only assigns the field; it does not call
    /// save().
    /// </summary>
    public void SaveShip()
    {
        switch (currentShip)
        {

            case 0:
                break;
            case 1:
                PlayerStats._Instance.ship2 = CurrentShipBuild;
                break;
            case 2:
                PlayerStats._Instance.ship3 = CurrentShipBuild;
                break;
            case 3:
                PlayerStats._Instance.ship4 = CurrentShipBuild;
                break;
            case 4:
                PlayerStats._Instance.ship5 = CurrentShipBuild;
                break;
            case 5:
                PlayerStats._Instance.ship6 = CurrentShipBuild;
                break;

        }
    }


    /// <summary>
    /// Uses the build's slotA value as an index into CoresSprites, so slotA 2 shows
    /// CoresSprites[2].
    /// </summary>
    public void CheckCoreASprite()
    {
        CoreAUI.sprite = CoresSprites[CurrentShipBuild.slotA];
    }

    public void CheckCoreBSprite()
    {
        CoreBUI.sprite = CoresSprites[CurrentShipBuild.slotB];

    }

    /// <summary>
    /// Start schedules this through Invoke by its exact name, so renaming the method breaks that
    /// call.
    /// </summary>
    public void DeleayedUpdate()
    {
        CheckCoreASprite();
        CheckCoreBSprite();
    }

}
