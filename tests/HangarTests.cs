/*
 * Builds the hangar by hand and checks buying and equipping ships, fitting cores into slots and
 * buying ammo bundles against coins and rank. Hangar wires one ShopManager to six ships and a
 * confirm panel whose names and prices share the ships' indices. It also adds the slot buttons,
 * the core images and a rank lock on the same manager. Core and Bundle add only what a single test
 * needs. Tests set stats before building, step so the components start with those values, then
 * clear fields and call Load to show what was saved.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The hangar as its scene holds it: ships, cores and ammo bundles.
public class HangarTests : Scene
{
    /// <summary>
    /// Set in the constructor, so each test has its own stats before anything is built.
    /// </summary>
    readonly PlayerStats stats;
    ShopManager shop;
    ConfirmPurchase confirm;
    LockShipByRank rankLock;

    public HangarTests() => stats = Stats();

    /// <summary>
    /// Named sprites let asserts tell entries apart; Same checks on CoresSprites rely on this.
    /// </summary>
    static Sprite[] Sprites(int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = "sprite" + i }).ToArray();

    /// <summary>
    /// A button with an Image and a Text child; tests read that Text for the button's label and its
    /// alpha.
    /// </summary>
    static Button Labelled(string name, GameObject parent = null)
    {
        var button = (parent ? Host.Child(parent, name) : new GameObject(name)).AddComponent<Button>();
        button.gameObject.AddComponent<Image>();
        Host.Child(button.gameObject, "Label").AddComponent<Text>();
        return button;
    }

    void Hangar()
    {
        var manager = new GameObject("ShopManager");
        shop = manager.AddComponent<ShopManager>();
        // Ships 0 to 5 line up with ShipNames and prices below.
        shop.Ships = Enumerable.Range(0, 6).Select(i => Make("Ship" + i)).ToArray();
        shop.ConfirmPurchasePanel = Make("ConfirmPurchase", false);
        confirm = shop.ConfirmPurchasePanel.AddComponent<ConfirmPurchase>();
        (confirm.YesBtn, confirm.NoBtn, confirm.QuestionText) = (Add<Button>("Yes"), Add<Button>("No"), Add<Text>("Question"));
        confirm.ShipNames = new[] { "Falcon", "Checkmate", "Avenger", "Hydra", "Crazy Horse", "Zeke" };
        // Avenger (index 2) costs 1000, so 1500 coins leave 500; Checkmate (index 1) costs 500,
        // more than the 100 coins of the refusal test.
        confirm.prices = new[] { 0, 500, 1000, 2000, 3000, 5000 };
        shop.EquipButton = Labelled("EquipButton").gameObject;
        (shop.ShipName, shop.Price, shop.ShipPriceIcon) = (Add<Text>("ShipName"), Add<Text>("Price"), Make("PriceIcon"));
        (shop.Slot1Btn, shop.Slot2Btn) = (Labelled("Slot1"), Labelled("Slot2"));
        (shop.CommonSlot, shop.RareSlot, shop.CoresSprites, shop.weaponIcons) = (new Sprite(), new Sprite(), Sprites(20), Sprites(4));
        (shop.CoreAUI, shop.CoreBUI, shop.CurrentWeapon) = (Add<Image>("CoreA"), Add<Image>("CoreB"), Add<Image>("Weapon"));
        shop.CoresPanel = Make("CoresPanel", false);
        shop.CoresPanel.AddComponent<ShowCores>();
        rankLock = manager.AddComponent<LockShipByRank>();
        // The rank lock drives the same equip button and label as the shop, so locking shows on
        // them.
        rankLock.PurchaseButton = shop.EquipButton.GetComponent<Button>();
        rankLock.LockedText = Add<Text>("Locked");
        rankLock.PurchaseCharactertext = shop.EquipButton.GetComponentInChildren<Text>();
    }

    /// <summary>
    /// The equip button's label, read for its text and for the half alpha of a locked ship.
    /// </summary>
    Text Label => shop.EquipButton.GetComponentInChildren<Text>();

    ChangePlayer ShipButton(int ship)
    {
        var button = Add<ChangePlayer>("ShipButton" + ship);
        button.MyCharacterNumber = ship;
        button.Border = Make("Border");
        return button;
    }

    [Fact]
    public void AShipIsPickedBoughtAndEquipped()
    {
        // Rank 2 keeps ship 2 from being rank-locked.
        stats.Currency = 1500;
        stats.PlayerRank = 2;
        Hangar();
        var avenger = ShipButton(2);
        Host.Run(0.1f);
        // Before any choice the shown ship is the equipped one.
        Assert.Equal("Equiped", Label.text);

        avenger.ChangeCharacter();
        Host.Step();
        // After the choice only ship 2 stays active.
        Assert.Equal(new[] { 2 }, shop.Ships.Select((s, i) => (s, i)).Where(p => p.s.activeSelf).Select(p => p.i));
        Assert.Equal(("Avenger", "1000", "Buy"), (shop.ShipName.text, shop.Price.text, Label.text));
        Assert.True(rankLock.PurchaseButton.interactable);

        shop.EquipOrPurchaseCharactrer();
        Host.Step();
        Assert.Equal("Do you want to buy Avenger?", confirm.QuestionText.text);
        Assert.True(confirm.YesBtn.interactable);
        // 1000 of 1500 coins are spent, ThirdCharacter is set and the panel closes.
        confirm.BuyCharacter();
        Assert.True(stats.ThirdCharacter);
        Assert.Equal(500, stats.Currency);
        Assert.False(shop.ConfirmPurchasePanel.activeSelf);

        shop.EquipOrPurchaseCharactrer();
        Host.Step();
        Assert.Equal("Equiped", Label.text);
        Assert.True(avenger.Border.activeSelf);
        (stats.CurrentPlayer, stats.ThirdCharacter, stats.Currency) = (0, false, 0);
        stats.Load();
        Assert.Equal((2, true, 500f), (stats.CurrentPlayer, stats.ThirdCharacter, stats.Currency));
    }

    [Fact]
    public void TooFewCoinsBuyNothing()
    {
        stats.Currency = 100;
        stats.PlayerRank = 5;
        Hangar();
        Host.Step();
        // Ship 1 costs 500, so with 100 coins Yes is disabled and BuyCharacter changes nothing.
        shop.currentShip = 1;
        shop.EquipOrPurchaseCharactrer();
        Host.Step();
        Assert.False(confirm.YesBtn.interactable);
        confirm.BuyCharacter();
        Assert.False(stats.SecondCharacter);
        Assert.Equal(100, stats.Currency);
    }

    [Fact]
    public void AShipAboveTheRankIsLocked()
    {
        // Rank 1 is below what ship 3 needs: the button is disabled, the lock names Captain and
        // the label fades to 0.5.
        stats.PlayerRank = 1;
        Hangar();
        Host.Step();
        shop.currentShip = 3;
        Host.Step();
        Assert.False(rankLock.PurchaseButton.interactable);
        Assert.Equal("Required rank: Captain", rankLock.LockedText.text);
        Assert.Equal(0.5f, Label.color.a);
    }

    [Fact]
    public void TheDefaultShipsSlotsStayEditableAfterAnUnownedShip()
    {
        // stats.ship1 holds ship 0's slots, as ship2 holds ship 1's in the core tests; ship 1 is
        // unowned, so its Slot1 is disabled, and going back to ship 0 must enable both slots
        // again.
        stats.ship1 = new CustomShip(2, 0, 0, CustomShip.SlotType.Common, CustomShip.SlotType.Unique);
        Hangar();
        Host.Step();
        shop.currentShip = 1;
        Host.Step();
        Assert.False(shop.Slot1Btn.interactable);
        shop.currentShip = 0;
        Host.Step();
        Assert.True(shop.Slot1Btn.interactable);
        Assert.True(shop.Slot2Btn.interactable);
    }

    [Fact]
    public void PurchaseCharacterBuysAndEquipsOrEquipsAnOwnedShip()
    {
        // 600 coins cover one 500 purchase and leave 100.
        stats.Currency = 600;
        PurchaseCharacter Character(int ship)
        {
            var character = Add<PurchaseCharacter>("Character" + ship);
            (character.MyCharacterNumber, character.MyPrice) = (ship, 500);
            (character.PriceText, character.mark) = (Add<Text>("Price"), Make("Mark"));
            character.PurchasePanel = Make("Panel", false);
            character.PurchasePanel.AddComponent<ConfirmPurchase>();
            return character;
        }
        var checkmate = Character(1);
        var falcon = Character(0);
        Host.Step();
        // For an unowned ship this opens the panel; BuyCharacter then buys, equips and closes it.
        checkmate.ActivatePurchasePanel();
        Assert.True(checkmate.PurchasePanel.activeSelf);
        checkmate.BuyCharacter();
        Assert.Equal((true, 1, 100f), (stats.SecondCharacter, stats.CurrentPlayer, stats.Currency));
        Assert.False(checkmate.PurchasePanel.activeSelf);

        // Ship 0 only switches CurrentPlayer; reopening Checkmate, now owned, equips it again
        // without taking coins, and each price text shows which is equipped.
        falcon.BuyCharacter();
        Assert.Equal(0, stats.CurrentPlayer);
        checkmate.ActivatePurchasePanel();
        Host.Step();
        Assert.Equal((1, 100f), (stats.CurrentPlayer, stats.Currency));
        Assert.Equal("Equipped", checkmate.PriceText.text);
        Assert.Equal("Equip", falcon.PriceText.text);
    }

    /// <summary>
    /// One core entry in the cores panel: its tag sets the slot list it appears in, it costs 300,
    /// and UnlockCoresByRank holds the rank it needs.
    /// </summary>
    EquipCore Core(int id, string tag, int rank = 0)
    {
        var item = Host.Child(shop.CoresPanel, "Core" + id);
        item.tag = tag;
        item.AddComponent<Image>();
        item.AddComponent<Button>();
        var core = item.AddComponent<EquipCore>();
        (core.CoreID, core.Price) = (id, 300);
        (core.DescriptionText, core.PriceText) = (Add<Text>("Description"), Add<Text>("Price"));
        (core.EquipedText, core.CoinIcon) = (Make("Equiped"), Make("Coin"));
        core.PurchaseBtn = Labelled("Purchase", item).gameObject;
        Host.Child(item, "Rank").AddComponent<Text>();
        Host.Child(item, "RequiresText").AddComponent<Text>();
        item.AddComponent<UnlockCoresByRank>().RankRequired = rank;
        return core;
    }

    [Fact]
    public void ACoreIsBoughtFittedAndGivesItsPerkInTheNextGame()
    {
        (stats.SecondCharacter, stats.CurrentPlayer, stats.Currency) = (true, 1, 1000);
        Hangar();
        var core = Core(4, "CommonCore");
        var rare = Core(10, "RareCore");
        // 0.1 s lets the shop and the cores start before a slot is edited.
        Host.Run(0.1f);

        // For ship 1's first slot only the CommonCore entry is listed.
        shop.EditCore1();
        Assert.True(core.gameObject.activeSelf);
        Assert.False(rare.gameObject.activeSelf);
        core.Purchase();
        Host.Step();
        Assert.Equal("Owned", core.PriceText.text);
        // 1000 less the core's 300.
        Assert.Equal(700, stats.Currency);

        // Clicking an owned core fits it into slot A of ship 1 (stats.ship2) and shows sprite 4 in
        // the slot image.
        core.GetComponent<Button>().onClick.Invoke();
        Assert.Equal(4, stats.ship2.slotA);
        Assert.Same(shop.CoresSprites[4], shop.CoreAUI.sprite);

        // The hook rebuilds stats and perks after each load; 0.04 s lets Main load, where owning
        // core 4 turns on SpecialsUpChance.
        SceneManager.sceneLoaded += scene => { Stats(); Perks(); };
        SceneManager.LoadScene("Main");
        Host.Run(0.04f);
        Assert.Equal(1, PlayerStats._Instance.PurchasedCores[4]);
        Assert.True(HabilityManager._Instance.SpecialsUpChance);
    }

    [Fact]
    public void ACoreInTheOtherSlotOrNotOwnedIsRefused()
    {
        (stats.ThirdCharacter, stats.CurrentPlayer, stats.ship3.slotB) = (true, 2, 4);
        stats.PurchasedCores[4] = 1;
        Hangar();
        var fitted = Core(4, "CommonCore");
        var unowned = Core(5, "CommonCore");
        Host.Run(0.1f);
        shop.EditCore1();
        Host.Step();
        fitted.SetSlot();
        unowned.SetSlot();
        Assert.Equal(0, stats.ship3.slotA);
    }

    [Fact]
    public void AUniqueSlotListsRareCoresAndARankLockNamesTheRank()
    {
        (stats.FourtCharacter, stats.CurrentPlayer, stats.PlayerRank) = (true, 3, 1);
        Hangar();
        var common = Core(4, "CommonCore");
        var rare = Core(10, "RareCore", 3);
        Host.Run(0.1f);
        // Ship 3's first slot lists the rare core and hides the common one.
        shop.EditCore1();
        Assert.False(common.gameObject.activeSelf);
        Assert.True(rare.gameObject.activeSelf);
        var purchase = rare.PurchaseBtn.GetComponent<Button>();
        Assert.False(purchase.interactable);
        Assert.Equal(0.5f, purchase.GetComponentInChildren<Text>().color.a);
        Assert.Equal("Captain", rare.transform.Find("Rank").GetComponent<Text>().text);

        // Closing the panel and editing again, now at rank 3, runs the rank check anew and enables
        // the button.
        shop.CoresPanel.SetActive(false);
        stats.PlayerRank = 3;
        shop.EditCore1();
        Assert.True(purchase.interactable);
        Assert.Equal(1, purchase.GetComponentInChildren<Text>().color.a);
    }

    /// <summary>
    /// A bundle of 10 shots of ammo type 2, with a Purchase button whose label shows its state.
    /// </summary>
    BuyAmmo Bundle(int price)
    {
        var bundle = Add<Image>("Bundle").gameObject.AddComponent<BuyAmmo>();
        (bundle.AmmoID, bundle.Amount, bundle.Price, bundle.BundleID) = (2, 10, price, "heavy10");
        bundle.PurchaseText = Labelled("Purchase", bundle.gameObject).GetComponentInChildren<Text>();
        Host.Child(bundle.gameObject, "Price").AddComponent<Text>();
        return bundle;
    }

    [Fact]
    public void AnAmmoBundleIsBoughtAndEquipped()
    {
        stats.Currency = 500;
        var bundle = Bundle(300);
        var ammo = Add<RemainingAmmoController>("Ammo");
        ammo.AmmoText = Add<Text>("AmmoText");
        Host.Step();
        // No bundle is equipped yet, so the counter shows ∞.
        Assert.Equal("∞", ammo.AmmoText.text);
        bundle.PurchaseBtn.onClick.Invoke();
        Host.Step();
        // 300 of 500 coins spent; Amount gives 10 heavy shots and AmmoID 2 becomes the starting
        // weapon.
        Assert.Equal((200f, 10, 2), (stats.Currency, stats.HeavyShots, stats.CurrentStartingWeapon));
        Assert.Equal("Equipped", bundle.PurchaseText.text);
        Assert.Equal("X10", ammo.AmmoText.text);
        (stats.HeavyShots, stats.BundleID) = (0, "");
        stats.Load();
        Assert.Equal((10, "heavy10"), (stats.HeavyShots, stats.BundleID));
    }

    [Fact]
    public void TooFewCoinsBuyNoAmmo()
    {
        stats.Currency = 100;
        var bundle = Bundle(300);
        Host.Step();
        // 100 coins are short of 300, so coins, shots and weapon stay put and the label stays
        // Purchase.
        bundle.PurchaseAmmo();
        Host.Step();
        Assert.Equal((100f, 0, 0), (stats.Currency, stats.HeavyShots, stats.CurrentStartingWeapon));
        Assert.Equal("Purchase", bundle.PurchaseText.text);
    }

    [Fact]
    public void TheHangarUnequipsABundleWithNoChargesLeft()
    {
        (stats.CurrentStartingWeapon, stats.HeavyShots, stats.BundleID) = (2, 0, "heavy10");
        stats.save();
        Hangar();
        Host.Step();
        stats.Load();
        Assert.Equal((0, ""), (stats.CurrentStartingWeapon, stats.BundleID));
    }
}
