/*
 * Tests how LevelUpController pours pending experience into PlayerStats and raises the rank, and
 * how CheckCurrentLevel shows progress. Each test puts the pending amount in the static
 * LevelUpController.GainedExp and builds a controller with its rank text and exp bar. It then
 * advances the host and checks the stats and the UI text. The PlayerStats object comes from the
 * constructor, so the one instance is shared by every step of a test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RankTests : Scene
{
    /// <summary>
    /// Created once per test instance; the controllers under test are expected to read and write
    /// this object.
    /// </summary>
    readonly PlayerStats stats;

    public RankTests() => stats = Stats();

    /// <summary>
    /// Builds the controller with the rank text and exp bar it writes to. Call it after setting
    /// stats and GainedExp, so the first step sees those values.
    /// </summary>
    LevelUpController LevelUp()
    {
        var levelUp = Add<LevelUpController>("LevelUp");
        levelUp.RankText = Add<Text>("Rank");
        levelUp.ExpBar = Add<Image>("ExpBar");
        return levelUp;
    }

    [Fact]
    public void GainedExpFlowsInUntilTheRankRises()
    {
        // With 9 required and 12 pending, 3 points move in per step: exp goes 3, 6, then 9, and at
        // 9 the rank rises.
        stats.requiredExp = 9;
        LevelUpController.GainedExp = 12;
        var levelUp = LevelUp();
        Host.Step();
        Assert.Equal(3, stats.exp);
        Assert.Equal("Rookie", levelUp.RankText.text);
        Host.Step();
        Assert.Equal(6, stats.exp);
        Host.Step();
        // After the rise exp restarts at 0 and the requirement grows 1.5 times (9 to 13.5). The
        // test expects the pending gain to be 0, so the 3 points beyond 9 are not carried over.
        Assert.Equal(1, stats.PlayerRank);
        Assert.Equal(0, stats.exp);
        Assert.Equal(13.5f, stats.requiredExp);
        Assert.Equal(0, LevelUpController.GainedExp);
        // The rank text changes to the new rank's name one step after the rise.
        Host.Step();
        Assert.Equal("Officer", levelUp.RankText.text);
        // Clearing the rank and then loading gives back 1, which shows the rise was saved.
        stats.PlayerRank = 0;
        stats.Load();
        Assert.Equal(1, stats.PlayerRank);
    }

    [Fact]
    public void AClickPutsTheRestInAtOnce()
    {
        stats.requiredExp = 100;
        LevelUpController.GainedExp = 50;
        LevelUp();
        Host.Step();
        // After one step of flowing, a tap is expected to move all 50 points at once and empty the
        // pending gain.
        Tap();
        Assert.Equal(50, stats.exp);
        Assert.Equal(0, LevelUpController.GainedExp);
    }

    [Fact]
    public void TheTopRankTakesNothingAndFillsTheBar()
    {
        // Rank 5 shows as "Commander". At that rank the pending 10 stays untouched and the bar is
        // forced full.
        stats.PlayerRank = 5;
        LevelUpController.GainedExp = 10;
        var levelUp = LevelUp();
        levelUp.ExpBar.fillAmount = 0;
        Host.Run(0.1f);
        Assert.Equal(0, stats.exp);
        Assert.Equal(10, LevelUpController.GainedExp);
        Assert.Equal(1, levelUp.ExpBar.fillAmount);
        Assert.Equal("Commander", levelUp.RankText.text);
    }

    [Fact]
    public void TheRankPanelShowsTheProgress()
    {
        // 45 of 90 gives a fill of 0.5 and the text "(45/90)". Rank 1 shows as "Officer".
        stats.PlayerRank = 1;
        stats.exp = 45;
        stats.requiredExp = 90;
        var panel = Add<CheckCurrentLevel>("RankPanel");
        panel.ExpBar = Add<Image>("Bar");
        panel.NextPromotionText = Add<Text>("Next");
        panel.CurrentRankText = Add<Text>("Rank");
        Host.Step();
        Assert.Equal("Next promotion (45/90)", panel.NextPromotionText.text);
        Assert.Equal("Your Rank: Officer", panel.CurrentRankText.text);
        Assert.Equal(0.5f, panel.ExpBar.fillAmount);
    }
}
