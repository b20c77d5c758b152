/*
 * Checks what each tagged pickup does when it touches the player's ship. Coins pay by difficulty
 * and perks, Special1 to Special4 store an attack, ShieldUp repairs the mothership and PowerUp
 * changes the weapon. The constructor places the ship with its popups and coin bonus effect, and
 * Pickup drops a tagged collider at y -3.5, on the ship.
 */
using UnityEngine;
using Xunit;

public class PickupTests : Scene
{
    PlayerStats stats;
    HabilityManager perks;
    PlayerMovement movement;

    public PickupTests()
    {
        stats = Stats();
        perks = Perks();
        var ship = Ship();
        movement = ship.AddComponent<PlayerMovement>();
        movement.scoreCanvas = Effect("Popup");
        movement.ScoreCanvasNormal = Effect("PopupNormal");
        movement.ScoreCanvasHard = Effect("PopupHard");
        movement.CoinBonus = Effect("CoinBonus");
        Host.Step();
    }

    static GameObject Pickup(string tag) => At(new GameObject(tag) { tag = tag }, 0, -3.5f).AddComponent<Collider2D>().gameObject;

    [Fact]
    public void ACoinPaysByDifficultyAndPerk()
    {
        // Difficulty 1 with the basic perk pays 11 and shows the Normal popup; the coin bonus
        // follows within 0.5 s.
        stats.Difficulty = 1;
        perks.coinsUpBasic = true;
        var coin = Pickup("Coin");
        Host.Step();
        Assert.Equal(11, stats.Currency);
        // A coin also sets the cash panel's CashTime to 3.
        Assert.Equal(3, CashPanelController.CashTime);
        Assert.False(coin.activeSelf);
        Assert.NotNull(GameObject.Find("PopupNormal(Clone)"));
        Host.Run(0.5f);
        Assert.NotNull(GameObject.Find("CoinBonus(Clone)"));
    }

    [Theory]
    [InlineData(0, false, false, 5)]
    [InlineData(2, false, true, 20)]
    [InlineData(0, true, true, 11)]
    public void CoinValues(int difficulty, bool basic, bool rare, float currency)
    {
        stats.Difficulty = difficulty;
        perks.coinsUpBasic = basic;
        perks.coinsUpRare = rare;
        Pickup("Coin");
        Host.Step();
        Assert.Equal(currency, stats.Currency);
    }

    [Fact]
    public void SpecialPickupsStoreTheirAttack()
    {
        var shoot = Shooter(Bullet());
        var specials = new[] { Shoot.SpecialAttack.Super1, Shoot.SpecialAttack.Super2, Shoot.SpecialAttack.super3, Shoot.SpecialAttack.super4 };
        // Special1 to Special4 map in order to the four stored attacks.
        for (int i = 0; i < 4; i++)
        {
            var pickup = Pickup("Special" + (i + 1));
            Host.Step();
            Assert.Equal(specials[i], shoot.StoragedSpecialAttack);
            Assert.False(pickup.activeSelf);
        }
    }

    [Fact]
    public void AShieldPickupRepairsTheMothership()
    {
        MainCamera().AddComponent<CameraShake>();
        var ship = Mothership(5);
        Host.Step();
        ship.HP = 3;
        var pickup = Pickup("ShieldUp");
        Host.Step();
        // One pickup repairs 1 HP, 3 to 4; with ShieldRechager the next brings HP to 5, the
        // starting value.
        Assert.Equal(4, ship.HP);
        Assert.False(pickup);
        perks.ShieldRechager = true;
        Pickup("ShieldUp");
        Host.Step();
        Assert.Equal(5, ship.HP);
    }

    [Fact]
    public void AWeaponPickupChangesTheWeapon()
    {
        var shoot = Shooter(Bullet());
        var pickup = Pickup("PowerUp");
        pickup.AddComponent<ChangePowerUp>().powerUpToGive = Shoot.weapon.weapon2;
        Host.Step();
        Assert.Equal(Shoot.weapon.weapon2, shoot.currentWeapon);
        Assert.False(pickup);
    }
}
