/*
 * Each test builds only the components it checks, drives them with Host.Run or Host.Step, then
 * reads text, time scale, positions or which objects are active. Values that persist, like the
 * best score, are checked again after clearing them and calling Load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Score, pause, and the spawns and effects of a game scene.
public class PlayTests : Scene
{
    [Fact]
    public void TheScoreCountsSecondsAndRaisesTheSavedBest()
    {
        var stats = Stats();
        stats.MaxScore = 2;
        var score = Add<ScoreScript>("Score");
        score.ScoreText = Add<Text>("ScoreText");
        // After 3.5 s the text shows whole seconds, 3, and the best of 2 is raised past 3.4 and
        // saved.
        Host.Run(3.5f);
        Assert.Equal("3", score.ScoreText.text);
        Assert.True(stats.MaxScore > 3.4f);
        stats.MaxScore = 0;
        stats.Load();
        Assert.True(stats.MaxScore > 3.4f);
    }

    [Fact]
    public void TheCashPanelShowsTheCurrencyWhileItsTimeDecays()
    {
        Stats().Currency = 42;
        var panel = Add<CashPanelController>("CashPanel");
        panel.gameObject.AddComponent<Animator>();
        panel.CashText = Add<Text>("CashText");
        CashPanelController.CashTime = 10;
        // One 0.01 s step lowers CashTime by 0.07 and copies it to the animator's float; after 3 s
        // more it rests at 0.
        Host.Step(0.01f);
        Assert.Equal("42", panel.CashText.text);
        Assert.Equal(10 - 0.07f, CashPanelController.CashTime, 2);
        Assert.Equal(CashPanelController.CashTime, panel.MyAnimator.GetFloat("CashTime"));
        Host.Run(3);
        Assert.Equal(0, CashPanelController.CashTime);
    }

    [Fact]
    public void PauseStopsTimeAndShowsThePanelUntilPressedAgain()
    {
        var pause = Add<PauseScript>("Pause");
        pause.PausePanel = Make("PausePanel", false);
        Host.Step();
        // Each call toggles: time scale 0 with the panel shown, then 1 with it hidden.
        pause.TriggerPause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(pause.PausePanel.activeSelf);
        pause.TriggerPause();
        Assert.Equal(1, Time.timeScale);
        Assert.False(pause.PausePanel.activeSelf);
    }

    [Fact]
    public void AMenuOrShopSceneStartsUnpaused()
    {
        // Both ReturnNormalTimeScale and ShopUI clear a leftover pause when they start.
        PauseScript.GameIsPaused = true;
        Time.timeScale = 0;
        Add<ReturnNormalTimeScale>("Menu");
        Host.Step();
        Assert.False(PauseScript.GameIsPaused);
        Assert.Equal(1, Time.timeScale);

        Stats();
        PauseScript.GameIsPaused = true;
        Time.timeScale = 0;
        Add<ShopUI>("Shop").CashText = Add<Text>("CashText");
        Host.Step();
        Assert.False(PauseScript.GameIsPaused);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheChosenShipSpawnsAtTheStartPosition()
    {
        Stats().CurrentPlayer = 1;
        var spawn = Add<InstantiatePlayer>("InstantiatePlayer");
        // CurrentPlayer 1 picks the second prefab, placed at Start.
        spawn.Players = new[] { Prefab("Ship0", "Player"), Prefab("Ship1", "Player") };
        spawn.startPosition = At(new GameObject("Start"), 0.5f, -3.5f).transform;
        Host.Step();
        var player = GameObject.FindGameObjectWithTag("Player");
        Assert.Equal("Ship1(Clone)", player.name);
        Assert.Equal(-3.5f, player.transform.position.y);
        Assert.Equal(0.5f, player.transform.position.x);
    }

    [Fact]
    public void TheMothershipExplosionsLightInTurnAndGoOutTogether()
    {
        var explosions = Add<ActivateExplosions>("Explosions");
        var all = new GameObject[6];
        for (int i = 0; i < 6; i++) all[i] = Make("Explosion" + i, false);
        (explosions.exp1, explosions.exp2, explosions.exp3, explosions.exp4, explosions.exp5, explosions.exp6) = (all[0], all[1], all[2], all[3], all[4], all[5]);
        float time = 0;
        // Elapsed time and how many explosions are lit then: they light one at a time from 0.5 s
        // to 2.41 s, and all are off by 2.91 s.
        foreach (var (at, lit) in new[] { (0.49f, 0), (0.51f, 1), (1.01f, 2), (1.21f, 3), (1.71f, 4), (1.91f, 5), (2.41f, 6), (2.91f, 0) })
        {
            // Steps of 0.01 s keep each check close to its threshold.
            Host.Run(at - time, 0.01f);
            time = at;
            Assert.Equal(lit, System.Array.FindAll(all, e => e.activeSelf).Length);
        }
    }

    [Fact]
    public void TheBackgroundScrollsWithTime()
    {
        var paralax = Add<Paralax>("Background");
        paralax.gameObject.AddComponent<Renderer>();
        paralax.scrollSpeed = 0.5f;
        Host.Run(2);
        // Speed 0.5 over 2 s offsets the texture by 1 vertically.
        Assert.Equal(1, paralax.rend.material.mainTextureOffset.y, 3);
    }

    [Fact]
    public void TimedObjectsGoAfterTheirTime()
    {
        var timed = Add<DestroyAfterTime>("Timed");
        timed.DestroyTime = 1;
        var moving = Add<MoveUpScript>("Moving");
        moving.DestroyTime = 1;
        moving.speed = 2;
        var spawner = Add<IntantiateOnStart>("Spawner");
        spawner.effect = Effect("Effect", 1);
        // At 0.9 s all three still exist, the mover at 2 × 0.9 = 1.8; by 1.1 s all are gone.
        Host.Run(0.9f);
        Assert.True(timed && moving);
        Assert.Equal(1.8f, moving.transform.position.y, 3);
        Assert.NotNull(GameObject.Find("Effect(Clone)"));
        Host.Run(0.2f);
        Assert.False(timed || moving);
        Assert.Null(GameObject.Find("Effect(Clone)"));
    }
}
