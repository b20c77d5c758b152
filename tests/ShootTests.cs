/*
 * Tests Shoot: firing while a finger is held in the shoot area at the fire rate, spending
 * double-shot charges, falling back to the basic weapon, and blocking fire while paused or after
 * game over. The Scene helper builds stats, perks, the ship and its ShotSpark, a 6 by 4 shoot area
 * at the origin, and the shooter. Shots are counted by the "shot" sounds played.
 */
using UnityEngine;
using Xunit;

public class ShootTests : Scene
{
    GameObject spark;

    /// <summary>
    /// Pass stats only when the test made them already; making a second PlayerStats would destroy
    /// itself.
    /// </summary>
    Shoot Scene(PlayerStats stats = null)
    {
        if (stats == null) Stats();
        Perks();
        spark = Ship().transform.Find("ShotSpark").gameObject;
        At(new GameObject("ShootArea") { tag = "ShootArea" }, 0, 0).AddComponent<Collider2D>().size = new Vector2(6, 4);
        var shoot = Shooter(Bullet());
        // A step lets Shoot run its Start before the test reads weapons or presses.
        Host.Step();
        return shoot;
    }

    [Fact]
    public void HoldingTheShootAreaFiresAtTheFireRateUntilTheFingerLifts()
    {
        Scene();
        // The origin lies inside the shoot area, so the press counts as aiming there.
        PressAt(0, 0);
        // Stepping 0.01 s at a time: no shot by 0.08 s, one by 0.11 s.
        Host.Run(0.08f, 0.01f);
        Assert.False(spark.activeSelf);
        Host.Run(0.03f, 0.01f);
        Assert.True(spark.activeSelf);
        Assert.Equal(1, Shots);
        var first = GameObject.Find("Bullet(Clone)");
        // The bullet appears at the ship's height, -3.5.
        Assert.Equal(-3.5f, first.transform.position.y, 3);
        Host.Run(0.1f, 0.01f);
        // After 0.1 s at speed 8 it has moved 0.8.
        Assert.Equal(-3.5f + 0.8f, first.transform.position.y, 1);

        // Later shots come every 0.25 s: the second and third follow in turn.
        Host.Run(0.25f, 0.01f);
        Assert.Equal(2, Shots);
        Host.Run(0.26f, 0.01f);
        Assert.Equal(3, Shots);

        Host.Release();
        Host.Step(0.01f);
        Assert.False(spark.activeSelf);
        // No shots after release. The first bullet is about 1.1 s old by now, past its 1 s
        // lifetime, so it is gone.
        Host.Run(0.5f, 0.01f);
        Assert.Equal(3, Shots);
        Assert.False(first);
    }

    [Fact]
    public void ADoubleShotChargeFiresTwoBulletsAndIsSpent()
    {
        var stats = Stats();
        stats.CurrentStartingWeapon = 1;
        // Weapon 1 with two charges; starting the run must spend one, and loading shows 1 was
        // saved.
        stats.DoubleShots = 2;
        var shoot = Scene(stats);
        Assert.Equal(Shoot.weapon.weapon1, shoot.currentWeapon);
        Assert.Same(shoot.WeaponIcons[1], shoot.WeaponDisplay.sprite);
        stats.DoubleShots = 0;
        stats.Load();
        Assert.Equal(1, stats.DoubleShots);

        PressAt(0, 0);
        Host.Run(0.11f, 0.01f);
        // The second shot comes 0.05 s after the first, well under the 0.25 s fire rate, because
        // the double shot fires two bullets.
        Assert.Equal(1, Shots);
        Host.Run(0.05f, 0.01f);
        Assert.Equal(2, Shots);
    }

    [Fact]
    public void WithNoChargesLeftTheRunUsesTheBasicWeapon()
    {
        var stats = Stats();
        // Weapon 2 with no charges left: the run uses weapon 0, and the starting weapon and bundle
        // id are cleared.
        stats.CurrentStartingWeapon = 2;
        stats.BundleID = "heavy";
        var shoot = Scene(stats);
        Assert.Equal(Shoot.weapon.weapon0, shoot.currentWeapon);
        Assert.Equal(0, stats.CurrentStartingWeapon);
        Assert.Equal("", stats.BundleID);

        // Changing the weapon updates the icon on the next step.
        shoot.currentWeapon = Shoot.weapon.weapon3;
        Host.Step();
        Assert.Same(shoot.WeaponIcons[3], shoot.WeaponDisplay.sprite);
    }

    [Fact]
    public void NothingFiresWhilePausedOrAfterGameOver()
    {
        Scene();
        // These static flags are cleared by Scene's constructor, so each test starts unpaused and
        // not over.
        PauseScript.GameIsPaused = true;
        PressAt(0, 0);
        Host.Run(0.5f, 0.01f);
        Assert.Equal(0, Shots);

        Host.Release();
        Host.Step();
        PauseScript.GameIsPaused = false;
        GameOverScript.GameIsOver = true;
        PressAt(0, 0);
        Host.Run(0.5f, 0.01f);
        Assert.Equal(0, Shots);
    }
}
