/*
 * Drives the top-down player in the TopDown scene with stick input, taps, animation events and
 * trigger entries, and checks its velocity, facing flags and animator parameters; the last test
 * reads an asteroid's spin in the HikariRun scene.
 */
using UnityEngine;
using Xunit;

public class TopDownTests
{
    static PlayerMovement Movement => Play.Get<PlayerMovement>("Player");
    static Vector2 Velocity => Play.Get<Rigidbody2D>("Player").velocity;
    static object Parameter(string name) => Play.Get<Animator>("Player").parameters[name];

    [Fact]
    public void StickMovesTheTopDownPlayerAndSetsFacing()
    {
        // Velocity is the stick times 1.25: (1, 0.3) gives (1.25, 0.375).
        Play.Launch("", "load TopDown", "stick 1 0.3", "frames 1");
        Assert.Equal(new Vector2(1.25f, 0.375f), Velocity);
        Assert.True(Movement.lookingRight);
        Assert.Equal(1f, Parameter("HSpeed"));
        Assert.Equal(false, Parameter("Stopped"));
        Play.Run("stick 0.7 -0.8", "frames 1");
        Assert.True(Movement.lookingDown);
        Assert.False(Movement.lookingRight);
        // Releasing the stick marks the player stopped and leaves VSpeed at −0.001.
        Play.Run("stick 0 0", "frames 1");
        Assert.Equal(-0.001f, Parameter("VSpeed"));
        Assert.Equal(true, Parameter("Stopped"));
    }

    [Fact]
    public void MoveHAndMoveVDriveOneAxis()
    {
        // Each tap drives one axis and zeroes the other, at the same 1.25 speed.
        Play.Launch("", "load TopDown", "tap MoveH -1");
        Assert.Equal(new Vector2(-1.25f, 0), Velocity);
        Play.Run("tap MoveV 1");
        Assert.Equal(new Vector2(0, 1.25f), Velocity);
        Assert.Equal(1f, Parameter("VSpeed"));
    }

    [Fact]
    public void DashGoesFastInTheFacingDirectionThenCoolsDown()
    {
        // With no move made yet, the dash goes down at 7 and the collider is off while dashing.
        Play.Launch("", "load TopDown", "tap ToDash", "frames 1");
        Assert.Equal(new Vector2(0, -7), Velocity);
        Assert.False(Play.Get<CircleCollider2D>("Player").enabled);
        // The dash lasts between 15 and 20 frames, then velocity drops to zero and the collider
        // returns.
        Play.Run("frames 14");
        Assert.True(Movement.dashed);
        Play.Run("frames 5");
        Assert.False(Movement.dashed);
        Assert.Equal(Vector2.zero, Velocity);
        Assert.True(Play.Get<CircleCollider2D>("Player").enabled);
        // A dash tried right away is refused; after five more frames one goes through.
        Play.Run("tap ToDash", "frames 1");
        Assert.False(Movement.dashed);
        Play.Run("frames 5", "tap ToDash", "frames 1");
        Assert.True(Movement.dashed);
    }

    [Fact]
    public void DashLightFollowsAnimationEvents()
    {
        Play.Launch("", "load TopDown", "event Player TurnOnDashLight");
        Assert.True(Play.Get<Light>("DashLight").enabled);
        Play.Run("event Player TurnOffDashLight");
        Assert.False(Play.Get<Light>("DashLight").enabled);
    }

    [Fact]
    public void AttackHoldsThePlayerUntilItEnds()
    {
        // While attacking, taps and stick are ignored and the player stays still until EndAttack
        // frees it.
        Play.Launch("", "load TopDown", "tap Attack", "tap MoveH 1");
        Assert.Equal(Vector2.zero, Velocity);
        Assert.Equal(true, Parameter("AttackedStill"));
        Play.Run("stick 1 0", "frames 2");
        Assert.Equal(Vector2.zero, Velocity);
        Play.Run("tap EndAttack", "tap MoveH 1");
        Assert.Equal(new Vector2(1.25f, 0), Velocity);
        Assert.Equal(false, Parameter("AttackedStill"));
    }

    [Fact]
    public void OnlyACheckerTriggerMovesTheCheckpoint()
    {
        Play.Launch("", "load TopDown", "enter Player Checkpoint");
        Assert.Equal(new Vector2(3, 2), Play.Get<PlayerCheckPoints>("Player").currentCheckPoint);
        // Entering a trigger on an object other than Checkpoint leaves the saved point at (3, 2).
        Play.Run("enter Player Player");
        Assert.Equal(new Vector2(3, 2), Play.Get<PlayerCheckPoints>("Player").currentCheckPoint);
    }

    [Fact]
    public void SpinnerTurnsByRotSpDegreesASecond()
    {
        Play.Launch("", "load HikariRun", "tap BeginGame", "frames 60");
        Quaternion rotation = Play.Get<Transform>("Asteroid").rotation;
        // After 60 frames z = sin(π/8) and w = cos(π/8), a turn of 45 degrees about z.
        Assert.Equal(System.Math.Sin(System.Math.PI / 8), rotation.z, 4);
        Assert.Equal(System.Math.Cos(System.Math.PI / 8), rotation.w, 4);
    }
}
