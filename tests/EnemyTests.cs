/*
 * Tests the enemy spawner with three group prefabs, one per difficulty key, each holding two
 * "Enemy" children. Waves builds the stats, the prefabs and the spawner, then steps once before a
 * test runs the clock. The tests check the spawn delay and the next group after the children are
 * gone. They also check the score-driven climbs in difficulty with their saved unlocks, and the
 * animator speed-up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    EnemySpawner spawner;
    PlayerStats stats;

    /// <summary>
    /// Builds a group whose DestroyWithChilds watches two children; the Animator is what the
    /// speed-up test reads.
    /// </summary>
    static GameObject Group(string name)
    {
        var group = Prefab(name);
        group.AddComponent<Animator>();
        group.AddComponent<DestroyWithChilds>().childs = new[] { Host.Child(group, "Enemy"), Host.Child(group, "Enemy") };
        return group;
    }

    void Waves(int difficulty)
    {
        stats = Stats();
        stats.Difficulty = difficulty;
        // Each key gets its own prefab name, so the clone's name shows which difficulty list the
        // spawner drew from.
        Host.RegisterPrefabs("EnemyGrupsEasy", Group("Easy"));
        Host.RegisterPrefabs("EnemyGrups", Group("Normal"));
        Host.RegisterPrefabs("EnemyGrupsHard", Group("Hard"));
        spawner = Add<EnemySpawner>("EnemySpawner");
        spawner.SpawnPoint = At(new GameObject("SpawnPoint"), 0, 6).transform;
        spawner.SpawnTime = 1;
        // The tests count SpawnTime from after this first step.
        Host.Step();
    }

    [Fact]
    public void AGroupComesAfterSpawnTimeAndTheNextOnceItsEnemiesAreGone()
    {
        Waves(0);
        // With SpawnTime 1, 0.9 s is short of the delay and 1.1 s in all is past it.
        Host.Run(0.9f);
        Assert.True(spawner.CurrentEnemy == null);
        Host.Run(0.2f);
        var group = spawner.CurrentEnemy;
        Assert.Equal("Easy(Clone)", group.name);
        Assert.Equal(6, group.transform.position.y);

        // Hiding both children is enough for the group to be gone after one step; the next group
        // still waits a full SpawnTime.
        foreach (var enemy in group.GetComponent<DestroyWithChilds>().childs) enemy.SetActive(false);
        Host.Step();
        Assert.False(group);
        Host.Run(0.9f);
        Assert.True(spawner.CurrentEnemy == null);
        Host.Run(0.2f);
        Assert.Equal("Easy(Clone)", spawner.CurrentEnemy.name);
        Assert.NotSame(group, spawner.CurrentEnemy);
    }

    [Fact]
    public void ARookieRunClimbsToNormalThenHardAndUnlocksThem()
    {
        Waves(0);
        // 1501 moves a run at difficulty 0 to Normal; clearing the flag and calling Load shows the
        // unlock was saved.
        ScoreScript.CurrretScore = 1501;
        Host.Run(1.1f);
        Assert.Equal(1, stats.Difficulty);
        Assert.Equal("Normal(Clone)", spawner.CurrentEnemy.name);
        stats.NormalDifficultyUnlocked = false;
        stats.Load();
        Assert.True(stats.NormalDifficultyUnlocked);

        ScoreScript.CurrretScore = 3601;
        // Destroying the group makes room for a new one, which at 3601 comes from the Hard list.
        Object.Destroy(spawner.CurrentEnemy);
        Host.Run(1.1f);
        Assert.Equal(2, stats.Difficulty);
        Assert.True(stats.HardDifficultyUnlocked);
        Assert.Equal("Hard(Clone)", spawner.CurrentEnemy.name);
    }

    [Fact]
    public void ACaptainRunTurnsHardAbove2100()
    {
        Waves(1);
        ScoreScript.CurrretScore = 2000;
        Host.Step();
        Assert.Equal(1, stats.Difficulty);
        // At difficulty 1, 2000 keeps Normal and 2101 turns the run Hard.
        ScoreScript.CurrretScore = 2101;
        Host.Step();
        Assert.Equal(2, stats.Difficulty);
        Assert.True(stats.HardDifficultyUnlocked);
    }

    [Fact]
    public void GroupsSpeedUpOverTime()
    {
        Waves(0);
        Host.Run(10);
        var animator = spawner.CurrentEnemy.GetComponent<Animator>();
        // After 10 s the animator speed is 1 plus IncreaseSpeed; the first assert keeps a zero
        // increase from passing.
        Assert.True(DestroyWithChilds.IncreaseSpeed > 0.02f);
        Assert.Equal(1 + DestroyWithChilds.IncreaseSpeed, animator.speed, 4);
    }
}
