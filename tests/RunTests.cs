/*
 * Plays the HikariRun scene through fresh launches, with Begin loading it and tapping BeginGame
 * before the test's own commands. The helpers refetch the run, ship and gun by name on each read,
 * and frame counts assume 60 a second through distance, steering, shooting, hits, crashes, pause
 * and game over.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
    static StartRun Run => Play.Get<StartRun>("StartRun");
    static HikariMov Ship => Play.Get<HikariMov>("Ship");
    static ShootBullet Gun => Play.Get<ShootBullet>("Ship");
    /// <summary>
    /// Unlike Play.Get, this sees only active objects, so it tells what is currently shown.
    /// </summary>
    static bool Active(string name) => Object.FindObjectsOfType<GameObject>().Any(g => g.name == name);

    /// <summary>
    /// A fresh launch over the saved values, then a run begun, then the commands.
    /// </summary>
    static string Begin(string saved, params string[] commands) =>
        Play.Launch(saved, new[] { "load HikariRun", "tap BeginGame" }.Concat(commands).ToArray());

    [Fact]
    public void BeginGameShowsTheRunAndTurnsOnItsAudio()
    {
        Play.Launch("", "load HikariRun");
        Assert.False(Active("Ship") || Active("Joystick") || Active("Asteroid") || Active("LaserWall"));
        Assert.True(Active("img"));
        Assert.False(Play.Get<AudioSource>("StartRun").enabled);
        string printed = Play.Run("tap BeginGame");
        Assert.True(Active("Ship") && Active("Joystick") && Active("Asteroid") && Active("Asteroid2") && Active("LaserWall"));
        Assert.False(Active("img") || Active("txt1") || Active("txt2"));
        Assert.True(Play.Get<AudioSource>("StartRun").enabled);
        Assert.EndsWith("android: vibrator.vibrate(50)" + System.Environment.NewLine, printed);
    }

    [Fact]
    public void DistanceGrowsByBand()
    {
        // Distance rises 10 m per 60 frames at first: 0 after 59, 10 after 60, 250 after 1500 in
        // all.
        Begin("", "frames 59");
        Assert.Equal(0, Run.Score);
        Play.Run("frames 1");
        Assert.Equal(10, Run.Score);
        Assert.Equal("10m", Run.scoreTxt.text);
        Play.Run("frames 1440");
        Assert.Equal(250, Run.Score);
        Assert.Equal(1.75f, Ship.hspeed);
        // At 250, with hspeed 1.75, the next 10 m takes 58 frames instead of 60.
        Play.Run("frames 57");
        Assert.Equal(250, Run.Score);
        Play.Run("frames 1");
        Assert.Equal(260, Run.Score);
        // From a set score of 5000 the next 10 m arrives within 22 frames.
        Run.Score = 5000;
        Play.Run("frames 22");
        Assert.Equal(5010, Run.Score);
        Assert.Equal(6.25f, Ship.hspeed);
    }

    [Fact]
    public void StickClimbsAndTiltsTheShip()
    {
        Begin("", "stick 0 1", "frames 1");
        // Full up stick gives forward speed 1.5 and climb 0.85 with a tilt of rotation z 0.255;
        // MoveV −1 then leaves only a 0.85 fall.
        Assert.Equal(new Vector2(1.5f, 0.85f), Play.Get<Rigidbody2D>("Ship").velocity);
        Assert.Equal(0.255f, Play.Get<Transform>("Ship").rotation.z, 5);
        Play.Run("tap MoveV -1");
        Assert.Equal(new Vector2(0, -0.85f), Play.Get<Rigidbody2D>("Ship").velocity);
    }

    [Theory]
    [InlineData("GetShip2", 0.04f, 0.65f, 1f, 80)]
    [InlineData("GetShip3", 0.06f, 1f, 1f, 60)]
    [InlineData("GetShip4", 0.02f, 1f, 0.2f, 20)]
    public void ShipModelSetsHitboxClimbTrailAndEnergy(string pick, float radius, float climb, float trailRed, float energy)
    {
        // A ship picked in the shop carries into the run; each row lists its hitbox radius, climb,
        // trail red and energy, which also caps the slider.
        Play.Launch("", "load Shop", "tap " + pick, "load HikariRun", "tap BeginGame", "frames 1");
        Assert.Equal(radius, Play.Get<CircleCollider2D>("Ship").radius);
        Assert.Equal(climb, Ship.vspeed);
        Assert.Equal(trailRed, Play.Get<TrailRenderer>("Trail").startColor.r);
        Assert.Equal(energy, Gun.energy);
        Assert.Equal(energy, Play.Get<Slider>("slider").maxValue);
    }

    [Fact]
    public void ShootSpendsEnergyAndIsRefusedAtTen()
    {
        // The default ship starts at 40 energy, each shot costs 10, and the sound comes before the
        // vibration.
        string printed = Begin("", "frames 1", "tap Shoot");
        Assert.Equal(30, Gun.energy);
        Assert.True(Active("Laser(Clone)"));
        Assert.Contains("sound: aud", printed);
        Assert.Contains("android: vibrator.vibrate(50)", printed.Split("sound: aud").Last());
        // From 30, two shots reach 10 and the third is refused, leaving three lasers.
        Play.Run("tap Shoot", "tap Shoot", "tap Shoot");
        Assert.Equal(10, Gun.energy);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Laser").Length);
        // Energy refills 2.5 a second, 12.5 after 60 frames, and stops at 40 though 700 frames
        // would reach about 41.7.
        Play.Run("frames 60");
        Assert.Equal(12.5f, Gun.energy, 3);
        Play.Run("frames 700");
        Assert.Equal(40, Gun.energy);
        Begin("ShipModel=5", "frames 1", "tap Shoot");
        Assert.Equal(30, Gun.energy);
        Assert.Equal(40, Play.Get<Slider>("slider").maxValue);
    }

    [Fact]
    public void AnyLaserInFlightBreaksTheAsteroid()
    {
        // With two lasers in flight, the hit saves one more destroyed asteroid at once and plays
        // the explosion.
        string printed = Begin("AsteroidsDestroyed=4", "frames 1", "tap Shoot", "tap Shoot", "frames 1", "hit Asteroid Laser(Clone)");
        Assert.Equal(5, PlayerPrefs.GetInt("AsteroidsDestroyed"));
        Assert.Contains("sound: Explosion", printed);
        Play.Run("frames 1");
        // A frame later one laser is gone and the sprite is hidden; the asteroid turns inactive 35
        // to 37 frames after that.
        Assert.Single(GameObject.FindGameObjectsWithTag("Laser"));
        Assert.False(Play.Get<SpriteRenderer>("Asteroid").enabled);
        Play.Run("frames 34");
        Assert.True(Active("Asteroid"));
        Play.Run("frames 2");
        Assert.False(Active("Asteroid"));
    }

    [Theory]
    [InlineData("Asteroid")]
    [InlineData("LaserWall")]
    public void CrashStopsTheShipSavesCoinsAndEndsTheRun(string obstacle)
    {
        // Buying ship 4 from 7000 leaves 1000, and a crash into either obstacle saves that, stops
        // the ship and enables at least one of its three audio sources.
        Play.Launch("Coins=7000", "load Shop", "tap BuyShip4", "load HikariRun", "tap BeginGame", "frames 1", "hit " + obstacle + " Ship");
        Assert.True(Ship.isDead);
        Assert.Equal(0, Ship.hspeed + Ship.vspeed);
        Assert.Contains(new[] { Ship.aud1, Ship.aud2, Ship.aud3 }, a => a.enabled);
        Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
        // GameOverHR loads on the 31st or 32nd frame after the crash.
        Assert.DoesNotContain("scene: GameOverHR", Play.Run("frames 30"));
        Assert.Contains("scene: GameOverHR", Play.Run("frames 2"));
        Assert.DoesNotContain(obstacle == "Asteroid" ? "GameOverHR." : "LasersGO.", Play.Errors);
    }

    [Fact]
    public void PauseFreezesTheRunAndExitLeavesIt()
    {
        // Pausing 58 frames after a shot freezes distance and refill for 120 frames, so energy
        // stays at 30 + 58 × 2.5 / 60.
        Begin("", "frames 1", "tap Shoot", "frames 58", "tap Pause", "frames 120");
        Assert.Equal(0, Run.Score);
        Assert.Equal(30 + 58 * 2.5f / 60, Gun.energy, 3);
        Assert.False(Play.Get<Image>("pauseButton").enabled);
        Assert.True(Active("resumeButton") && !Active("Joystick"));
        Play.Run("tap Resume", "frames 1");
        Assert.Equal(10, Run.Score);
        Assert.True(Active("Joystick") && !Active("resumeButton"));
        Assert.Contains("scene: Minigames", Play.Run("tap Pause", "tap Exit", "frames 1"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GameOverShowsDistanceCoinsAndReportsTheScore()
    {
        // 120 frames give 20 meters, and that score is posted to the leaderboard shown from the
        // menu.
        Begin("", "frames 120", "hit Asteroid Ship", "frames 40");
        Assert.Equal("Distance: 20 meters", Play.Get<Text>("FinalScoreText").text);
        Assert.Equal("Coins: 0", Play.Get<Text>("FinalCoinsText").text);
        Assert.Contains("YOUR_LEADERBOARD_ID: 20", Play.Run("load Menu", "tap Leaderboards"));
    }

    [Fact]
    public void GameOverUnlocksEachAsteroidAchievementReached()
    {
        string[] crash = { "frames 1", "hit Asteroid Ship", "frames 40", "load Menu", "tap Achievements" };
        // The crash destroys nothing, so the saved count decides: 49 unlocks none, 50 only the 50
        // one, and 5000 the 500 and 5000 ones too.
        Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID", Begin("AsteroidsDestroyed=49", crash));
        string printed = Begin("AsteroidsDestroyed=50", crash);
        Assert.Contains("YOUR_ACHIEVEMENT_ID_50: unlocked", printed);
        Assert.DoesNotContain("YOUR_ACHIEVEMENT_ID_500", printed);
        printed = Begin("AsteroidsDestroyed=5000", crash);
        Assert.Contains("YOUR_ACHIEVEMENT_ID_500: unlocked", printed);
        Assert.Contains("YOUR_ACHIEVEMENT_ID_5000: unlocked", printed);
    }
}
