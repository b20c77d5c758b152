// Unity's part for the game scene "Main", and no more: builds the scene's objects from the game's own
// classes with their fields set as the editor would, holds a finger on the shoot area, steps frames,
// calls the animation event GameOver once the mothership's explosions show, and prints what the game
// computed. It holds no game logic.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Prefab, Effect and EnemyGroup build the template objects that the game copies. Main hands these
/// templates to the game's scripts through fields, or registers them by name with
/// Host.RegisterPrefabs. It then builds and wires the scene's own objects, so every field a script
/// reads is set before the first Host.Step. The frame loop advances 0.02 s per step while a finger
/// stays on the shoot area. It collects each enemy the spawner shows, so kills can be counted. It
/// stops early once the game-over panel turns active.
/// </summary>
static class Program
{
    /// <summary>
    /// A tagged template with a collider, moved by MoveUpScript at speed, with lifetime as its
    /// DestroyTime; the pickups below all pass -1.5, the same speed as the enemies.
    /// </summary>
    static GameObject Prefab(string name, string tag, float speed, float lifetime)
    {
        var prefab = Host.Prefab(name);
        prefab.tag = tag;
        prefab.AddComponent<Collider2D>();
        var move = prefab.AddComponent<MoveUpScript>();
        move.speed = speed;
        move.DestroyTime = lifetime;
        return prefab;
    }

    /// <summary>
    /// A template whose DestroyAfterTime gets lifetime as its DestroyTime.
    /// </summary>
    static GameObject Effect(string name, float lifetime)
    {
        var effect = Host.Prefab(name);
        effect.AddComponent<DestroyAfterTime>().DestroyTime = lifetime;
        return effect;
    }

    /// <summary>
    /// Each call makes a new object; this program later reads back the texts of the widgets the
    /// game writes to.
    /// </summary>
    static T Widget<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Three enemies at x = -1.5, 0 and 1.5. Each has hitPoints "Life" children listed in
    /// LivedCounter, so for "Hard" that is 8 children and 8 hit points per enemy.
    /// </summary>
    static GameObject EnemyGroup(string name, int hitPoints, GameObject coin)
    {
        var group = Host.Prefab(name);
        group.AddComponent<Animator>();
        var childs = new List<GameObject>();
        foreach (float x in new[] { -1.5f, 0f, 1.5f })
        {
            var enemy = Host.Child(group, "Enemy");
            enemy.tag = "Enemy";
            enemy.transform.localPosition = new Vector3(x, 0, 0);
            enemy.AddComponent<Collider2D>();
            enemy.AddComponent<Animator>();
            var move = enemy.AddComponent<MoveUpScript>();
            move.speed = -1.5f;
            move.DestroyTime = 60;
            var health = enemy.AddComponent<EnemyHealth>();
            health.HitPoints = hitPoints;
            health.Coin = coin;
            // Each enemy gets its own explosion template, so one group makes three.
            health.Explosion = Effect("EnemyExplosion", 0.5f);
            health.LivedCounter = Enumerable.Range(0, hitPoints).Select(i => Host.Child(enemy, "Life")).ToArray();
            childs.Add(enemy);
        }
        // Main reads this same childs array to find the EnemyHealth of each group the spawner
        // shows.
        var destroyWithChilds = group.AddComponent<DestroyWithChilds>();
        destroyWithChilds.childs = childs.ToArray();
        return group;
    }

    static void Main()
    {
        Host.Reset(Directory.CreateTempSubdirectory("game-example").FullName);
        // A fixed seed, so the game's UnityEngine.Random draws repeat from run to run.
        UnityEngine.Random.InitState(7);

        var coin = Prefab("Coin", "Coin", 0, 5);
        // MoveUpScript is turned off on the coin, and CoinBehaviour is given the -1.5 speed.
        coin.GetComponent<MoveUpScript>().enabled = false;
        coin.AddComponent<CoinBehaviour>().speed = -1.5f;
        var weapon = Prefab("HeavyShot", "PowerUp", -1.5f, 10);
        weapon.AddComponent<ChangePowerUp>().powerUpToGive = Shoot.weapon.weapon2;
        Host.RegisterPrefabs("PowerUps", weapon, Prefab("ShieldUp", "ShieldUp", -1.5f, 10));
        // Four specials, "Special1" to "Special4", each tagged with its own name.
        Host.RegisterPrefabs("Specials", Enumerable.Range(1, 4).Select(i => Prefab("Special" + i, "Special" + i, -1.5f, 10)).ToArray());
        Host.RegisterPrefabs("EnemyGrupsEasy", EnemyGroup("Easy", 3, coin));
        Host.RegisterPrefabs("EnemyGrups", EnemyGroup("Normal", 5, coin));
        Host.RegisterPrefabs("EnemyGrupsHard", EnemyGroup("Hard", 8, coin));

        new GameObject("PlayerStats").AddComponent<PlayerStats>();
        new GameObject("HabilityManager").AddComponent<HabilityManager>();
        new GameObject("PowerUpsHolder").AddComponent<PowerUpsHolder>();

        var bullet = Host.Prefab("Bullet");
        bullet.tag = "PlayerBullet";
        bullet.AddComponent<Collider2D>().size = new Vector2(0.2f, 0.4f);
        var bulletBehaviour = bullet.AddComponent<BulletBehaviour>();
        bulletBehaviour.speed = 8;
        bulletBehaviour.DestroyTime = 2;
        bulletBehaviour.MiniExplosion = Effect("MiniExplosion", 0.3f);

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        var shoot = camera.AddComponent<Shoot>();
        // All three bullet kinds share the one Bullet template.
        shoot.NormalBullet = shoot.SlowBullet = shoot.ExpansiveBullet = new[] { bullet };
        shoot.FireRate = 0.25f;
        shoot.WeaponIcons = Enumerable.Range(0, 4).Select(i => new Sprite { name = "weapon" + i }).ToArray();
        shoot.WeaponDisplay = Widget<Image>("WeaponDisplay");
        shoot.SpecialMoveBtn = Widget<Image>("SpecialMoveBtn").gameObject;
        shoot.DronePoints = new GameObject[0];
        camera.AddComponent<CameraShake>();
        camera.AddComponent<SuperNova>();

        var player = Host.Prefab("Player");
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        player.AddComponent<AudioSource>();
        Host.Child(player, "ShotSpark");
        var movement = player.AddComponent<PlayerMovement>();
        movement.movementSpeed = 5;
        // One CoinPopup template fills all four popup fields.
        movement.scoreCanvas = movement.ScoreCanvasNormal = movement.ScoreCanvasHard = movement.CoinBonus = Effect("CoinPopup", 1);
        var start = new GameObject("StartPosition");
        start.transform.localPosition = new Vector3(0, -3.5f, 0);
        var spawnPlayer = new GameObject("InstantiatePlayer").AddComponent<InstantiatePlayer>();
        spawnPlayer.Players = new[] { player };
        spawnPlayer.startPosition = start.transform;

        var mothership = new GameObject("MotherShip") { tag = "MotherShip" };
        mothership.transform.localPosition = new Vector3(0, -4.5f, 0);
        // A 6 by 1 box centred at y = -4.5, so it spans x from -3 to 3 and y from -5 to -4.
        mothership.AddComponent<Collider2D>().size = new Vector2(6, 1);
        mothership.AddComponent<AudioSource>();
        mothership.AddComponent<Animator>();
        mothership.AddComponent<SpriteRenderer>();
        mothership.AddComponent<AddScoreOnGameOver>();
        var ship = mothership.AddComponent<MotherShipController>();
        ship.HP = 10;
        ship.Explosion = Effect("ShipExplosion", 0.5f);
        ship.MothershipExplosions = new GameObject("MothershipExplosions");
        // The explosions start inactive; the frame loop watches for the game to turn them on.
        ship.MothershipExplosions.SetActive(false);
        var destruction = ship.MothershipExplosions.AddComponent<MothershipDestruction>();
        destruction.MotherShip = mothership;

        var spawnPoint = new GameObject("SpawnPoint");
        spawnPoint.transform.localPosition = new Vector3(0, 6, 0);
        var spawner = new GameObject("EnemySpawner").AddComponent<EnemySpawner>();
        spawner.SpawnPoint = spawnPoint.transform;
        spawner.SpawnTime = 1;

        var shootArea = new GameObject("ShootArea") { tag = "ShootArea" };
        shootArea.transform.localPosition = new Vector3(0, -1, 0);
        // The box spans y from -4 to 2. Under the strict overlap test it touches the mothership's
        // box at y = -4 without overlapping it.
        shootArea.AddComponent<Collider2D>().size = new Vector2(6, 6);

        var score = new GameObject("Score").AddComponent<ScoreScript>();
        score.ScoreText = Widget<Text>("ScoreText");
        var gameOver = new GameObject("GameOver").AddComponent<GameOverScript>();
        gameOver.gameOverPanel = new GameObject("GameOverPanel");
        gameOver.gameOverPanel.SetActive(false);
        gameOver.BestScoreText = Widget<Text>("BestScoreText");
        gameOver.DefeatsUntilAdd = 3;
        gameOver.RewardVideo = new GameObject("RewardVideo");
        new GameObject("Pause").AddComponent<PauseScript>().PausePanel = new GameObject("PausePanel");

        Host.Step();
        // World point (0, -1) is the shoot area's centre. The finger stays down through the whole
        // loop until Release.
        Host.Press(Host.ScreenPoint(new Vector3(0, -1, 0)));
        var enemies = new HashSet<EnemyHealth>();
        float explosionsShownAt = -1;
        // At most 50 × 300 = 15000 frames, which is 300 s at 0.02 s each.
        for (int frame = 1; frame <= 50 * 300 && !gameOver.gameOverPanel.activeSelf; frame++)
        {
            Host.Step(0.02f);
            // A set, so an enemy seen on many frames counts once. It keeps destroyed enemies too,
            // and the print counts those whose HitPoints fell to 0 or below.
            if (spawner.CurrentEnemy) enemies.UnionWith(spawner.CurrentEnemy.GetComponent<DestroyWithChilds>().childs.Select(e => e.GetComponent<EnemyHealth>()));
            // frame starts at 1, so a recorded value is always positive and -1 means "not yet".
            if (explosionsShownAt < 0 && ship.MothershipExplosions.activeSelf) explosionsShownAt = frame;
            // The GameOver animation event comes 50 steps (1 s of step time) after the explosions
            // show; for example, shown at frame 4000, it is called at 4050.
            if (explosionsShownAt > 0 && frame == explosionsShownAt + 50) destruction.GameOver();
            // Once every 50 frames, that is once per simulated second, as the whole-second count
            // in the first column.
            if (frame % 50 == 0)
                Console.WriteLine($"{frame / 50,3} s  score {score.ScoreText.text,4}  currency {PlayerStats._Instance.Currency,4}  mothership HP {ship.HP,4}  enemies destroyed {enemies.Count(e => e.HitPoints <= 0),3}");
        }
        Host.Release();
        // Prints the game's final best-score text and the time scale it left set.
        Console.WriteLine(gameOver.BestScoreText.text + " (time scale " + Time.timeScale + ")");
    }
}
