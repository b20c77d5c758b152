/*
 * Tests the four special attacks started through Shoot: the laser, the drones, the cannons and the
 * nova missile. It also checks the perks that lengthen the laser and the drones, and the rules for
 * starting a special. The constructor builds the shared stats, perks, ship, shoot area and
 * shooter. Each test then plugs in its own intro prefab and calls the intro's methods in the order
 * its animation would. Start<T> stores the attack, activates it and returns the intro clone.
 */
using UnityEngine;
using Xunit;

public class SpecialTests : Scene
{
    HabilityManager perks;
    GameObject ship;
    Shoot shoot;

    public SpecialTests()
    {
        Stats();
        perks = Perks();
        ship = Ship();
        At(new GameObject("ShootArea") { tag = "ShootArea" }, 0, 0).AddComponent<Collider2D>().size = new Vector2(6, 4);
        shoot = Shooter(Bullet());
    }

    /// <summary>
    /// An intro prefab with the AudioSource it needs, returning the given controller.
    /// </summary>
    static T Intro<T>(string name) where T : Component, new()
    {
        var intro = Prefab(name);
        intro.AddComponent<AudioSource>();
        return intro.AddComponent<T>();
    }

    /// <summary>
    /// The beam child starts off; SuperLaserController lasts 10 s and turns the beam on after 0.5
    /// s.
    /// </summary>
    static GameObject Laser()
    {
        var laser = Prefab("SuperLaser");
        var controller = laser.AddComponent<SuperLaserController>();
        controller.MaxTime = 10;
        controller.LaserActivationTime = 0.5f;
        controller.Laser = Host.Child(laser, "Beam");
        controller.Laser.SetActive(false);
        return laser;
    }

    /// <summary>
    /// Starts inactive with two drones at x -1 and 1; 10 s is the base duration.
    /// </summary>
    static FollowPlayer Drones()
    {
        var drones = Make("Drones", false);
        var follow = drones.AddComponent<FollowPlayer>();
        follow.MaxTime = 10;
        follow.Drones = new[] { At(Host.Child(drones, "Drone"), -1, 0), At(Host.Child(drones, "Drone"), 1, 0) };
        return follow;
    }

    T Start<T>(Shoot.SpecialAttack special, string intro) where T : Component
    {
        // The step lets Start methods run before the special is stored and activated.
        Host.Step();
        shoot.StoragedSpecialAttack = special;
        shoot.ActivateSpecialMove();
        return GameObject.Find(intro + "(Clone)").GetComponent<T>();
    }

    [Fact]
    public void TheLaserRunsFromItsIntroToItsEnd()
    {
        shoot.SpecialMove1Intro = Intro<SpecialAttackController>("LaserIntro").gameObject;
        shoot.SpecialMove1Intro.GetComponent<SpecialAttackController>().SuperLaser = Laser();
        var panel = Add<SpecialPanelController>("SpecialPanel");
        panel.gameObject.AddComponent<Animator>();
        Host.Step();
        // Storing a special is expected to show the special panel on the next step.
        shoot.StoragedSpecialAttack = Shoot.SpecialAttack.Super1;
        Host.Step();
        Assert.True(panel._MyAnimator.GetBool("show"));

        var intro = Start<SpecialAttackController>(Shoot.SpecialAttack.Super1, "LaserIntro");
        // Activation moves the stored attack to the current one and clears the stored one.
        Assert.Equal(Shoot.SpecialAttack.Super1, shoot.CurrentSpecialMove);
        Assert.Equal(Shoot.SpecialAttack.none, shoot.StoragedSpecialAttack);
        // The intro slows time to 0.3 and puts it back to 1 after enabling the laser.
        intro.ModifieTimeScale(0.3f);
        Assert.Equal(0.3f, Time.timeScale);
        intro.EnableLaser();
        intro.ReturnScaleToNormal();
        Assert.Equal(1, Time.timeScale);
        Host.Step();
        // The intro is gone one step later, and the panel gets its hide trigger.
        Assert.False(intro);
        Assert.True(panel._MyAnimator.GetBool("hide"));

        var laser = GameObject.Find("SuperLaser(Clone)").GetComponent<SuperLaserController>();
        ship.transform.position = new Vector3(1, -3.5f, 0);
        Host.Run(0.5f);
        // After moving the ship to x 1, the laser follows it and the beam is on after 0.5 s.
        Assert.Equal(1, laser.transform.position.x);
        Assert.True(laser.Laser.activeSelf);
        // Within its 10 s the laser lives at 9.9 s and is gone by 10.1 s, which also clears the
        // current special.
        Host.Run(9.4f);
        Assert.True(laser);
        Assert.Equal(Shoot.SpecialAttack.Super1, shoot.CurrentSpecialMove);
        Host.Run(0.2f);
        Assert.False(laser);
        Assert.Equal(Shoot.SpecialAttack.none, shoot.CurrentSpecialMove);
    }

    [Fact]
    public void DronesFireFromEveryActivePointWhileTheFingerIsHeld()
    {
        var drones = Drones();
        shoot.DroneParent = drones.gameObject;
        shoot.DronePoints = drones.Drones;
        shoot.SpecialMove2Intro = Intro<SpecialAttackController2>("DroneIntro").gameObject;
        // The drone intro turns on the drone parent; the test also switches the drones on.
        var intro = Start<SpecialAttackController2>(Shoot.SpecialAttack.Super2, "DroneIntro");
        intro.ModifieTimeScale(0.5f);
        intro.EnableDrones();
        Assert.True(drones.gameObject.activeSelf);
        foreach (var drone in drones.Drones) drone.SetActive(true);
        intro.ReturnScaleToNormal();
        Assert.Equal(1, Time.timeScale);
        Host.Step();

        PressAt(0, 0);
        Host.Run(0.04f);
        // One volley is three bullets: the ship at x 0 and the two drones at -1 and 1, all at the
        // ship's height -3.5.
        Assert.Equal(new[] { new Vector3(0, -3.5f, 0), new Vector3(-1, -3.5f, 0), new Vector3(1, -3.5f, 0) }, Spawned.Points);
        Host.Run(0.32f);
        // By 0.36 s a second volley makes 6 points; after release no more come.
        Assert.Equal(6, Spawned.Points.Count);
        Host.Release();
        Host.Run(1);
        Assert.Equal(6, Spawned.Points.Count);

        // About 10 s after activation the drones switch off and the special ends.
        Host.Run(9);
        Assert.False(drones.gameObject.activeSelf);
        Assert.Equal(Shoot.SpecialAttack.none, shoot.CurrentSpecialMove);
    }

    [Fact]
    public void CannonShotsSpeedUpAlongTheirUp()
    {
        var shot = Prefab("CannonShot", "CannonBullet");
        shot.AddComponent<Rigidbody2D>();
        // The cannon shot's prefab; the cannons start inactive at x -1 and 1.
        shot.AddComponent<CannonBullet>().MovementSpeed = 100;
        shoot.cannon1 = At(Make("Cannon", false), -1, -3);
        shoot.cannon2 = At(Make("Cannon", false), 1, -3);
        var cannon = shoot.cannon1.AddComponent<CannonController>();
        cannon.Projectile = shot;
        shoot.cannon1.AddComponent<AudioSource>();
        shoot.SpecialMove3Intro = Intro<CannonActivation>("CannonIntro").gameObject;

        var intro = Start<CannonActivation>(Shoot.SpecialAttack.super3, "CannonIntro");
        intro.EnableCannons();
        Assert.True(shoot.cannon1.activeSelf && shoot.cannon2.activeSelf);
        intro.ReturnScaleToNormal();
        Host.Step();
        cannon.FireBullet();
        var bullet = GameObject.Find("CannonShot(Clone)").GetComponent<Rigidbody2D>();
        Host.Run(0.2f);
        float speed = bullet.velocity.y, y = bullet.transform.position.y;
        Host.Run(0.2f);
        // Speed goes from 0.4 at 0.2 s to 0.8 at 0.4 s, so the shot speeds up rather than moving
        // at a fixed speed. x stays at the cannon's -1.
        Assert.Equal(0.4, speed, 3);
        Assert.Equal(0.8, bullet.velocity.y, 3);
        Assert.Equal(-2.964, y, 3);
        Assert.Equal(-2.848, bullet.transform.position.y, 3);
        Assert.Equal(-1, bullet.transform.position.x);

        // Disabling the cannon turns it off and ends the special.
        cannon.Disable();
        Assert.False(shoot.cannon1.activeSelf);
        Assert.Equal(Shoot.SpecialAttack.none, shoot.CurrentSpecialMove);
    }

    [Fact]
    public void TheNovaMissileBurstsAtTheTopAndSpawnsItsBlast()
    {
        var nova = Prefab("Nova");
        var spawn = nova.AddComponent<SpawnNova>();
        // The nova spawns its blast 0.3 s after it appears.
        spawn.Time = 0.3f;
        spawn.SuperNova = Prefab("NovaBlast");
        var missile = Prefab("NovaMissile", "NovaMissile");
        var move = missile.AddComponent<MoveUpScript>();
        move.speed = 8;
        move.DestroyTime = 5;
        missile.AddComponent<CreateSuperNova>().SuperNova = nova;
        shoot.gameObject.AddComponent<SuperNova>().SuperNovaAmmo = missile;
        shoot.SpecialMove4Intro = Intro<NukeIntroController>("NovaIntro").gameObject;

        var intro = Start<NukeIntroController>(Shoot.SpecialAttack.super4, "NovaIntro");
        intro.ModifieTimeScale(0.2f);
        intro.ReturnScaleToNormal();
        // The special is still running at 0.7 s; by 0.8 s the missile has become a nova at y 2.5
        // or above.
        Host.Run(0.7f);
        Assert.Equal(Shoot.SpecialAttack.super4, shoot.CurrentSpecialMove);
        Host.Run(0.1f);
        Assert.True(GameObject.Find("Nova(Clone)").transform.position.y >= 2.5f);
        Assert.Null(GameObject.Find("NovaMissile(Clone)"));
        Assert.Equal(Shoot.SpecialAttack.none, shoot.CurrentSpecialMove);
        // 0.32 s later, past the 0.3 s spawn time, the blast exists.
        Host.Run(0.32f);
        Assert.NotNull(GameObject.Find("NovaBlast(Clone)"));
    }

    /// <summary>
    /// Each row sets both perk kinds together. Base time is 10 for each: extended gives 12 and 15,
    /// plus gives 14 and 17, both give 17 and 20.
    /// </summary>
    [Theory]
    [InlineData(true, false, 12, 15)]
    [InlineData(false, true, 14, 17)]
    [InlineData(true, true, 17, 20)]
    public void PerksLengthenTheLaserAndTheDrones(bool extended, bool plus, float laserTime, float droneTime)
    {
        perks.LaserExtended = perks.DronesExtended = extended;
        perks.LaserEctenderPlus = perks.DronesExtendedPlus = plus;
        var drones = Drones();
        Host.Step();
        // The laser is copied after the perks are set, and the drones are switched on, so each
        // reads the perks then.
        var laser = Object.Instantiate(Laser(), Vector3.zero, Quaternion.identity).GetComponent<SuperLaserController>();
        drones.gameObject.SetActive(true);
        Host.Step();
        Assert.Equal(laserTime, laser.MaxTime);
        Assert.Equal(droneTime, drones.MaxTime);
    }

    [Fact]
    public void NoNewSpecialStartsWhileOneRuns()
    {
        Host.Step();
        // A running special blocks a new one; the stored one stays for later.
        shoot.CurrentSpecialMove = Shoot.SpecialAttack.Super2;
        shoot.StoragedSpecialAttack = Shoot.SpecialAttack.Super1;
        shoot.ActivateSpecialMove();
        Assert.Equal(Shoot.SpecialAttack.Super2, shoot.CurrentSpecialMove);
        Assert.Equal(Shoot.SpecialAttack.Super1, shoot.StoragedSpecialAttack);
    }

    [Fact]
    public void RandomSpecialPlusAlwaysStoresOne()
    {
        // With Scene's fixed random seed, the stored special is the same from run to run.
        perks.RandomSpecialPlus = true;
        Host.Run(0.2f);
        Assert.NotEqual(Shoot.SpecialAttack.none, shoot.StoragedSpecialAttack);
    }
}
