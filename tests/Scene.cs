/*
 * Base class for all the test classes here. Its constructor resets the engine through Host, clears
 * the writable static fields of the game's assembly by reflection, and seeds Random. It also
 * empties the Spawned record, so no test sees state left by another. Dispose deletes the per-test
 * save folder. The protected factory helpers build GameObjects wired the way the game's scenes
 * hold them, so tests only set the values they check.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a reset world: the engine's state, the game's static state and its own save folder.
public abstract class Scene : IDisposable
{
    /// <summary>
    /// xUnit creates a new test class instance for each test, so every test gets its own GUID-named
    /// folder.
    /// </summary>
    readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());

    protected Scene()
    {
        // Every static field that is not const or readonly is set to its default: value types to
        // zero via Activator.CreateInstance, references to null. Static string fields are skipped
        // and keep their values between tests. Open generic types are skipped too, since their
        // statics only exist per constructed type.
        foreach (var type in typeof(PlayerStats).Assembly.GetTypes())
            foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly && f.FieldType != typeof(string) && !type.ContainsGenericParameters)
                    f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        // These names are the scenes the tests load through SceneManager.LoadScene, such as
        // "Menu", "Main" and "Tutorial".
        Host.SetBuildScenes("Menu", "Main", "Tutorial", "Intro", "Loading");
        Host.Reset(saveFolder);
        // A fixed seed makes random game choices repeat from run to run.
        UnityEngine.Random.InitState(1);
        // Points is readonly, so the reflection loop above would not reset it; it is cleared here
        // instead.
        Spawned.Points.Clear();
    }

    // Put on a prefab: records where each of its copies appeared.
    protected class Spawned : MonoBehaviour
    {
        /// <summary>
        /// Static and shared by every copy, so one list collects the positions of all clones of a
        /// prefab.
        /// </summary>
        public static readonly System.Collections.Generic.List<Vector3> Points = new System.Collections.Generic.List<Vector3>();
        /// <summary>
        /// Records the position at creation, before any movement.
        /// </summary>
        void Awake() => Points.Add(transform.position);
    }

    /// <summary>
    /// Deletes the folder with everything in it, including save files a test wrote.
    /// </summary>
    public void Dispose() => Directory.Delete(saveFolder, true);

    /// <summary>
    /// Each call creates a separate GameObject, so calling it twice makes two components on two
    /// objects.
    /// </summary>
    protected static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        var g = new GameObject(name) { tag = tag };
        return g.AddComponent<T>();
    }

    /// <summary>
    /// Pass active false for objects the game is expected to switch on later, such as explosions,
    /// taunts or notifications.
    /// </summary>
    protected static GameObject Make(string name, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Each call adds another PlayerStats; SaveTests shows a second one destroys itself.
    /// </summary>
    protected static PlayerStats Stats() => Add<PlayerStats>("PlayerStats");

    protected static HabilityManager Perks() => Add<HabilityManager>("HabilityManager");

    protected static GameObject At(GameObject g, float x, float y)
    {
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    protected static GameObject Prefab(string name, string tag = "Untagged")
    {
        var prefab = Host.Prefab(name);
        prefab.tag = tag;
        return prefab;
    }

    /// <summary>
    /// The effect removes itself after the given lifetime through DestroyAfterTime.
    /// </summary>
    protected static GameObject Effect(string name, float lifetime = 0.5f)
    {
        var effect = Prefab(name);
        effect.AddComponent<DestroyAfterTime>().DestroyTime = lifetime;
        return effect;
    }

    /// <summary>
    /// Speed 8 means 0.8 units per 0.1 s, which ShootTests checks. Spawned lets tests read where
    /// each bullet clone appeared.
    /// </summary>
    protected static GameObject Bullet(string tag = "PlayerBullet", float lifetime = 1)
    {
        var bullet = Prefab("Bullet", tag);
        bullet.AddComponent<Collider2D>().size = new Vector2(0.2f, 0.4f);
        var behaviour = bullet.AddComponent<BulletBehaviour>();
        behaviour.speed = 8;
        behaviour.DestroyTime = lifetime;
        behaviour.MiniExplosion = Effect("MiniExplosion");
        bullet.AddComponent<Spawned>();
        return bullet;
    }

    protected static GameObject MainCamera()
    {
        var camera = At(new GameObject("Main Camera") { tag = "MainCamera" }, 0, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        return camera;
    }

    // The "Main Camera" with Shoot as the game scene holds it.
    protected static Shoot Shooter(GameObject bullet)
    {
        var shoot = MainCamera().AddComponent<Shoot>();
        // All three bullet arrays hold the same prefab, so any weapon fires this bullet.
        shoot.NormalBullet = shoot.SlowBullet = shoot.ExpansiveBullet = new[] { bullet };
        // ShootTests expects shots 0.25 s apart while the finger is held.
        shoot.FireRate = 0.25f;
        shoot.ShootClip = new AudioClip { name = "shot" };
        // Four icons, indexed by weapon number 0 to 3 when shown in WeaponDisplay.
        shoot.WeaponIcons = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        shoot.WeaponDisplay = Add<Image>("WeaponDisplay");
        shoot.SpecialMoveBtn = Add<Image>("SpecialMoveBtn").gameObject;
        // An empty array means no drone fires until a test supplies points.
        shoot.DronePoints = new GameObject[0];
        return shoot;
    }

    protected static GameObject Ship(float x = 0, float y = -3.5f)
    {
        var ship = At(new GameObject("Player") { tag = "Player" }, x, y);
        ship.AddComponent<Rigidbody2D>();
        ship.AddComponent<Collider2D>();
        ship.AddComponent<AudioSource>();
        // ShootTests reads this ShotSpark child to see whether the ship is firing.
        Host.Child(ship, "ShotSpark");
        return ship;
    }

    // The mothership; its Start needs the "Main Camera" with CameraShake.
    protected static MotherShipController Mothership(float hp, float y = -4.5f)
    {
        var ship = At(new GameObject("MotherShip") { tag = "MotherShip" }, 0, y);
        // A wide, flat collider, 6 by 1.
        ship.AddComponent<Collider2D>().size = new Vector2(6, 1);
        ship.AddComponent<AudioSource>();
        ship.AddComponent<Animator>();
        ship.AddComponent<SpriteRenderer>();
        ship.AddComponent<AddScoreOnGameOver>();
        var controller = ship.AddComponent<MotherShipController>();
        controller.HP = hp;
        controller.Explosion = Effect("ShipExplosion");
        controller.MothershipExplosions = Make("MothershipExplosions", false);
        return controller;
    }

    /// <summary>
    /// Press and release are stepped separately so the game sees them in different frames.
    /// </summary>
    protected static void Tap()
    {
        Host.Press(new Vector2(540, 960));
        Host.Step();
        Host.Release();
        Host.Step();
    }

    protected static string ActiveScene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    /// <summary>
    /// World positions are converted to screen points so presses land where the test places
    /// objects.
    /// </summary>
    protected static void PressAt(float x, float y) => Host.Press(Host.ScreenPoint(new Vector3(x, y, 0)));
    protected static void MoveTo(float x, float y) => Host.Move(Host.ScreenPoint(new Vector3(x, y, 0)));
    /// <summary>
    /// Counts plays of the clip named "shot", which Shooter gives Shoot, so it equals the number of
    /// shots fired.
    /// </summary>
    protected static int Shots => Host.Sounds.Count(s => s == "shot");
}
