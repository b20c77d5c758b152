/*
 * Checks the mothership's hits, hull sprites, shield fade, reward video and the game-over chain.
 * The constructor gives each test stats, perks and a camera shake, and Enemy puts a tagged
 * collider at y -4.5, where it hits the ship. The game-over test follows one chain: hits lower HP,
 * reaching 0 counts a defeat and lights the explosions, MothershipDestruction.GameOver hides the
 * ship, and the panel opens after a delay with time stopped.
 */
using UnityEngine;
using Xunit;

public class MothershipTests : Scene
{
    PlayerStats stats;
    HabilityManager perks;
    CameraShake shake;

    public MothershipTests()
    {
        stats = Stats();
        perks = Perks();
        shake = MainCamera().AddComponent<CameraShake>();
    }

    static GameObject Enemy() => At(new GameObject("Enemy") { tag = "Enemy" }, 0, -4.5f).AddComponent<Collider2D>().gameObject;

    [Fact]
    public void EnemiesWearTheMothershipDownToGameOver()
    {
        stats.Vibrate = true;
        // A best of 7.4 is shown as "Best: 007".
        stats.MaxScore = 7.4f;
        var ship = Mothership(2);
        var destruction = ship.MothershipExplosions.AddComponent<MothershipDestruction>();
        destruction.MotherShip = ship.gameObject;
        var gameOver = Add<GameOverScript>("GameOver");
        gameOver.gameOverPanel = Make("GameOverPanel", false);
        gameOver.BestScoreText = Add<UnityEngine.UI.Text>("Best");
        gameOver.DefeatsUntilAdd = 3;
        Host.Step();

        var enemy = Enemy();
        Host.Step();
        // Each enemy takes 1 HP and is deactivated; the hit shakes the camera, vibrates since
        // Vibrate is on, and leaves an explosion.
        Assert.Equal(1, ship.HP);
        Assert.False(enemy.activeSelf);
        Assert.True(shake.shakeDuration > 0);
        Assert.True(Host.Vibrations > 0);
        Assert.NotNull(GameObject.Find("ShipExplosion(Clone)"));

        Enemy();
        Host.Run(0.1f);
        Assert.Equal(0, ship.HP);
        // HP 0 counts one defeat and one try.
        Assert.Equal(1, GameOverScript.NumberOfDefeats);
        Assert.Equal(1, ShowAddGameOver.NumberOfTries);
        Assert.True(ship.MothershipExplosions.activeSelf);

        destruction.GameOver();
        Assert.False(ship.gameObject.activeSelf);
        // The panel is still hidden at 0.36 s and shown by 0.42 s.
        Host.Run(0.36f);
        Assert.False(gameOver.gameOverPanel.activeSelf);
        Host.Run(0.06f);
        Assert.True(gameOver.gameOverPanel.activeSelf);
        Assert.Equal("Best: 007", gameOver.BestScoreText.text);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ReducedDamageHalvesAHit()
    {
        perks.ReducedDamage = true;
        var ship = Mothership(10);
        Host.Step();
        Enemy();
        Host.Step();
        // ReducedDamage halves the 1-point hit: 10 to 9.5.
        Assert.Equal(9.5f, ship.HP);
    }

    [Fact]
    public void TheHullShowsItsDamageAndNeverPassesItsStartingHP()
    {
        var ship = Mothership(12);
        var renderer = ship.GetComponent<SpriteRenderer>();
        ship.DamagedShip = new Sprite();
        ship.EvenMoreDamagedShip = new Sprite();
        Host.Step();
        // At the full 12 HP no damage sprite is set; 5 HP shows the first, 2 HP the second, and HP
        // set above 12 is cut back to 12.
        Assert.Null(renderer.sprite);
        ship.HP = 5;
        Host.Step();
        Assert.Same(ship.DamagedShip, renderer.sprite);
        ship.HP = 2;
        Host.Step();
        Assert.Same(ship.EvenMoreDamagedShip, renderer.sprite);
        ship.HP = 20;
        Host.Step();
        Assert.Equal(12, ship.HP);
    }

    [Fact]
    public void TheShieldFadesAtItsThresholds()
    {
        var ship = Mothership(10);
        var shield = Host.Child(ship.gameObject, "Shield");
        var sprite = shield.AddComponent<SpriteRenderer>();
        var status = shield.AddComponent<CheckShiedlStatus>();
        status.NormalStatus = 8;
        status.MediumStatus = 5;
        status.DeathStatus = 2;
        // Alpha for each HP against the thresholds: 1 above NormalStatus, 0.7 at 8, 0.2 at 5, 0 at
        // 2.
        foreach (var (hp, alpha) in new[] { (9f, 1f), (8f, 0.7f), (5f, 0.2f), (2f, 0f) })
        {
            ship.HP = hp;
            Host.Step();
            Assert.Equal(alpha, sprite.color.a);
        }
    }

    [Fact]
    public void TheRewardVideoShowsAfterEnoughDefeats()
    {
        var gameOver = Add<GameOverScript>("GameOver");
        gameOver.DefeatsUntilAdd = 3;
        gameOver.RewardVideo = Make("RewardVideo", false);
        // Two defeats are one short of DefeatsUntilAdd; at three the video shows and the count
        // resets to 0.
        GameOverScript.NumberOfDefeats = 2;
        Host.Step();
        Assert.False(gameOver.RewardVideo.activeSelf);
        GameOverScript.NumberOfDefeats = 3;
        Host.Step();
        Assert.True(gameOver.RewardVideo.activeSelf);
        Assert.Equal(0, GameOverScript.NumberOfDefeats);
    }
}
