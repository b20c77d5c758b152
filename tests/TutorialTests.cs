/*
 * Drives the tutorial controller through its whole sequence in one test. It first builds every
 * object the controller references, then feeds taps, a tilt and a swipe. After each input it
 * checks the counter and which texts and check objects are active. Paired Run calls bracket the
 * timed steps, and the test ends by asserting that the active scene is "Main".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : Scene
{
    /// <summary>
    /// Creates the parent with false, like the other objects the test expects to start hidden, and
    /// places a child "Target" at (x, -3.5) with a 0.5 by 0.5 collider. Callers put the check
    /// component on the child and give the controller the parent.
    /// </summary>
    static GameObject Target(string name, float x)
    {
        var parent = Make(name, false);
        var target = At(Host.Child(parent, "Target"), x, -3.5f);
        target.AddComponent<Collider2D>().size = new Vector2(0.5f, 0.5f);
        return target;
    }

    [Fact]
    public void TheTutorialWalksFromTheFirstTextToTheGame()
    {
        Stats().SensitivityMultiplier = 1;
        Perks();
        var shoot = Shooter(Bullet());
        shoot.enabled = false;
        var tutorial = Add<TutorialController>("TutorialMessageCanvas");
        tutorial.shootScript = shoot;
        // Only Text0 is created with true; texts 6 to 9 are checked later against tutorialCounter.
        tutorial.tutorialTexts = Enumerable.Range(0, 10).Select(i => Make("Text" + i, i == 0)).ToArray();
        tutorial.shields = Enumerable.Range(0, 5).Select(i => Make("Shield", false)).ToArray();
        tutorial.arkMarker = Make("ArkMarker", false);
        tutorial.finishButton = Make("Finish", false);
        tutorial.ChangeControls = Make("ChangeControls", false);
        (tutorial.enemy1, tutorial.enemy2, tutorial.enemy3) = (Make("Enemy"), Make("Enemy"), Make("Enemy"));
        var ship = Ship();
        ship.SetActive(false);
        ship.AddComponent<PlayerMovement>().movementSpeed = 5;
        var animation = ship.AddComponent<StopTutorialPlayerAnimation>();
        animation.tutorialPlayerAnim = ship.AddComponent<Animator>();
        tutorial.tutorialPlayer = ship;
        var tilt = Target("TiltCheck", 2);
        tilt.AddComponent<CheckAccelerometer>();
        tutorial.AccelerometerCheck = tilt.transform.parent.gameObject;
        var swipe = Target("SwipeCheck", -2);
        swipe.AddComponent<CheckSwipe>();
        tutorial.SwipeCheck = swipe.transform.parent.gameObject;
        Host.Step();

        Tap();
        Assert.True(tutorial.arkMarker.activeSelf);
        Tap();
        Host.Run(1.8f);
        Assert.All(tutorial.shields, s => Assert.True(s.activeSelf));
        // These four taps bring the counter to 6, which shows text 6, the ship and the
        // accelerometer check and hides the ark marker.
        for (int i = 0; i < 4; i++) Tap();
        Assert.Equal(6, tutorial.tutorialCounter);
        Assert.True(tutorial.tutorialTexts[6].activeSelf);
        Assert.True(ship.activeSelf);
        Assert.False(tutorial.arkMarker.activeSelf);
        Assert.True(tutorial.AccelerometerCheck.activeSelf);
        animation.EndAnimation();
        Assert.False(animation.tutorialPlayerAnim.enabled);

        // One second after the tilt the counter reaches 7, and the accelerometer check is replaced
        // by the swipe check.
        Host.Tilt(new Vector3(0.5f, 0, 0));
        Host.Run(1);
        Assert.Equal(7, tutorial.tutorialCounter);
        Assert.True(tutorial.tutorialTexts[7].activeSelf && tutorial.SwipeCheck.activeSelf);
        Assert.False(tutorial.AccelerometerCheck.activeSelf);

        // The press at the origin moves to x = -2, where the swipe target sits, and is then
        // released, which gives counter 8 and enables shooting.
        PressAt(0, 0);
        Host.Step();
        MoveTo(-2, 0);
        Host.Run(0.5f);
        Host.Release();
        Host.Step();
        Assert.Equal(8, tutorial.tutorialCounter);
        Assert.True(tutorial.tutorialTexts[8].activeSelf && shoot.enabled);

        Tap();
        // Running 0.9 and then 0.2 seconds places text 9's appearance between 0.9 and 1.1 seconds
        // after the tap.
        Host.Run(0.9f);
        Assert.False(tutorial.tutorialTexts[9].activeSelf);
        Host.Run(0.2f);
        Assert.True(tutorial.tutorialTexts[9].activeSelf);

        foreach (var enemy in new[] { tutorial.enemy1, tutorial.enemy2, tutorial.enemy3 }) enemy.SetActive(false);
        // Once all three enemies are disabled, checks at 0.46 and 0.56 seconds bracket when the
        // finish button appears.
        Host.Run(0.46f);
        Assert.False(tutorial.finishButton.activeSelf);
        Host.Run(0.1f);
        Assert.True(tutorial.finishButton.activeSelf && tutorial.ChangeControls.activeSelf);
        Assert.False(tutorial.tutorialTexts[9].activeSelf);

        tutorial.GoToGame();
        Host.Step();
        Assert.Equal("Main", ActiveScene);
    }
}
