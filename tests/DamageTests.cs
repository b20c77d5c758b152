/*
 * Tests how an enemy takes damage. Each test builds an enemy with a collider, an animator and one
 * "Life" child per hit point, and steps one frame. It then adds a tagged hit object through At
 * with the same 0, 2 arguments as the enemy, and steps again so the hit is handled. The assertions
 * read the enemy's hit points, which Life children stay active, the score and experience totals,
 * and whether the shot still exists. xUnit builds a new instance for each test, so the
 * constructor's stats, perks, PowerUps and Specials prefabs and PowerUpsHolder are set up afresh
 * every time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DamageTests : Scene
{
    HabilityManager perks;

    public DamageTests()
    {
        Stats();
        perks = Perks();
        Host.RegisterPrefabs("PowerUps", Prefab("PowerUp", "PowerUp"));
        Host.RegisterPrefabs("Specials", Prefab("Special1", "Special1"));
        Add<PowerUpsHolder>("PowerUpsHolder");
    }

    static EnemyHealth Enemy(int hitPoints, GameObject parent = null)
    {
        var enemy = At(new GameObject("Enemy") { tag = "Enemy" }, 0, 2);
        enemy.AddComponent<PolygonCollider2D>();
        enemy.AddComponent<Animator>();
        var health = enemy.AddComponent<EnemyHealth>();
        health.HitPoints = hitPoints;
        health.Coin = Prefab("Coin", "Coin");
        health.Explosion = Effect("Explosion");
        // There is one Life child per hit point, so after one hit on 3 points the expected pattern
        // is true, true, false.
        health.LivedCounter = Enumerable.Range(0, hitPoints).Select(i => Host.Child(enemy, "Life")).ToArray();
        return health;
    }

    static GameObject Hit(string tag) => At(new GameObject(tag) { tag = tag }, 0, 2).AddComponent<Collider2D>().gameObject;

    [Fact]
    public void BulletsTakeHitPointsUntilTheEnemyExplodesAndPays()
    {
        var enemy = Enemy(3);
        Host.Step();
        var bullet = Hit("PlayerBullet");
        Host.Step();
        Assert.Equal(2, enemy.HitPoints);
        Assert.False(bullet);
        Assert.True(enemy._MyAnimator.GetBool("Hit"));
        Assert.Equal(new[] { true, true, false }, enemy.LivedCounter.Select(l => l.activeSelf));
        // Run(0.2f) is round(0.2 / 0.02) = 10 steps, and the Hit flag must be cleared within that
        // time.
        Host.Run(0.2f);
        Assert.False(enemy._MyAnimator.GetBool("Hit"));

        Hit("PlayerBullet");
        Host.Step();
        Hit("PlayerBullet");
        Host.Step();
        Assert.False(enemy.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        // Three bullets take the enemy from 3 hit points to 0, which should give 10 score and 2
        // experience.
        Assert.Equal(10, ScoreScript.CurrretScore);
        Assert.Equal(2, LevelUpController.GainedExp);
    }

    [Theory]
    [InlineData("CommonBullet", 2, false)]
    [InlineData("CannonBullet", 4, true)]
    [InlineData("SlowBullet", 3, false)]
    public void EachShotCostsItsDamageWithThePerks(string tag, int damage, bool survives)
    {
        // These perks stay set for all three cases. From 10 hit points, the expected damage of 2,
        // 4 and 3 leaves 8, 6 and 7, and only the cannon shot outlives its hit.
        perks.BasicUp = perks.ArkDamageIncrease = perks.ArkDamageIncreasePlus = true;
        var enemy = Enemy(10);
        Host.Step();
        var shot = Hit(tag);
        Host.Step();
        Assert.Equal(10 - damage, enemy.HitPoints);
        Assert.Equal(survives, (bool)shot);
    }

    [Fact]
    public void TheLaserBurnsOnEntryThenEveryFourTenthsInside()
    {
        var enemy = Enemy(30);
        Host.Step();
        var laser = Hit("SuperLaser");
        Host.Step();
        // Entry costs 10 (30 to 20). The next step costs 4 more, giving 16. Run(0.42f) is 21
        // steps, which should cost exactly one more 4, giving 12.
        Assert.Equal(20, enemy.HitPoints);
        Host.Step();
        Assert.Equal(16, enemy.HitPoints);
        Host.Run(0.42f);
        Assert.Equal(12, enemy.HitPoints);
        laser.SetActive(false);
        // With the laser inactive, 50 more steps must leave the 12 unchanged.
        Host.Run(1);
        Assert.Equal(12, enemy.HitPoints);
    }

    [Fact]
    public void IncreaseExpDoublesTheExperience()
    {
        perks.IncreaseExp = true;
        var enemy = Enemy(3);
        Host.Step();
        enemy.HitPoints = 0;
        Host.Step();
        // This is twice the 2 that the same 3-point enemy gives in the first test. Setting
        // HitPoints to 0 directly is enough for the kill to be counted.
        Assert.Equal(4, LevelUpController.GainedExp);
    }

    static EnemyShieldController Shield(EnemyHealth enemy, int hp)
    {
        var shield = Host.Child(enemy.gameObject, "Shield");
        shield.tag = "Shield";
        shield.AddComponent<Collider2D>();
        var controller = shield.AddComponent<EnemyShieldController>();
        controller.HP = hp;
        controller.LivedCounter = Enumerable.Range(0, hp).Select(i => Host.Child(shield, "Life")).ToArray();
        return controller;
    }

    [Fact]
    public void AShieldKeepsTheEnemyOffUntilItBreaks()
    {
        var enemy = Enemy(3);
        var shield = Shield(enemy, 2);
        Host.Step();
        // While the shield exists, both the enemy component and its collider are expected to be
        // disabled.
        Assert.False(enemy.enabled);
        Assert.False(enemy.GetComponent<PolygonCollider2D>().enabled);

        Hit("PlayerBullet");
        Host.Step();
        Hit("PlayerBullet");
        Host.Step();
        Assert.False(shield);
        Assert.True(enemy.enabled);
        Assert.True(enemy.GetComponent<PolygonCollider2D>().enabled);
        // Two bullets use up the shield's 2 HP, and none of that damage reaches the enemy's 3 hit
        // points.
        Assert.Equal(3, enemy.HitPoints);
    }

    [Theory]
    [InlineData(false, 4)]
    [InlineData(true, 4.5f)]
    public void AShieldRammingTheMothershipDamagesItAndKillsTheEnemy(bool reducedDamage, float hp)
    {
        perks.ReducedDamage = reducedDamage;
        MainCamera().AddComponent<CameraShake>();
        var mothership = Mothership(5, 0.4f);
        var enemy = Enemy(3);
        Shield(enemy, 2).GetComponent<Collider2D>().size = new Vector2(3, 3);
        // Run(0.04f) is 2 steps. The mothership drops from 5 to 4, or to 4.5 when ReducedDamage is
        // on.
        Host.Run(0.04f);
        Assert.Equal(hp, mothership.HP);
        Assert.False(enemy.gameObject.activeSelf);
    }
}
