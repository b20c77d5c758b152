/*
 * Checks the player ship's two control modes: a swipe moves it toward the finger and lifting stops
 * it; with swipe off, tilt or the editor axis sets the rigidbody's velocity, which stops when the
 * game is over.
 */
using UnityEngine;
using Xunit;

public class MovementTests : Scene
{
    [Fact]
    public void ASwipeMovesTheShipTowardTheFingerAndLiftingStopsIt()
    {
        Stats();
        MainCamera();
        var ship = Ship();
        ship.AddComponent<PlayerMovement>();
        Host.Step();

        PressAt(0, 0);
        Host.Step();
        MoveTo(2, 0);
        Host.Step();
        // One step covers a tenth of the 2-unit gap; 0.3 s more reaches x 2, with y kept at -3.5.
        Assert.Equal(0.2f, ship.transform.position.x, 3);
        Host.Run(0.3f);
        Assert.Equal(2, ship.transform.position.x, 3);
        Assert.Equal(-3.5f, ship.transform.position.y, 3);

        MoveTo(-2, 0);
        Host.Run(0.1f);
        // After release the ship stays where it was; 0.2 s later x is still 1.
        Host.Release();
        Host.Step();
        Host.Run(0.2f);
        Assert.Equal(1, ship.transform.position.x, 3);
    }

    [Fact]
    public void TiltSetsTheVelocityAndKeepsTheShipOnScreen()
    {
        var stats = Stats();
        stats.SwipeEnabled = false;
        stats.SensitivityMultiplier = 1.5f;
        var ship = Ship(2.4f);
        var movement = ship.AddComponent<PlayerMovement>();
        movement.movementSpeed = 5;
        Host.Tilt(new Vector3(0.4f, 0, 0));
        Host.Step();
        // Tilt 0.4 × speed 5 × sensitivity 1.5 = 3.
        Assert.Equal(3, movement.MyRigidbody.velocity.x, 3);
        Host.Run(0.1f);
        // From 2.4 at speed 3, 0.1 s would reach 2.7; the ship is held at 2.45.
        Assert.Equal(2.45f, ship.transform.position.x, 3);

        movement.InEditor = true;
        Host.HorizontalAxis(-1);
        Host.Step();
        // Axis -1 × 5 × 1.5 = -7.5.
        Assert.Equal(-7.5f, movement.MyRigidbody.velocity.x, 3);

        // Once the game is over the velocity stays 0.
        GameOverScript.GameIsOver = true;
        movement.MyRigidbody.velocity = Vector2.zero;
        Host.Step();
        Assert.Equal(0, movement.MyRigidbody.velocity.x);
    }
}
