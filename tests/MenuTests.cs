/*
 * Drives the shop, menu, credits and Play Games screens through fresh launches seeded with saved
 * integers, then checks the shown objects and the values left in PlayerPrefs and Blackboard. Each
 * test depends on the exact order of its taps and frame counts.
 */
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SaveManagerIsKeptAloneAndLoadsTheSave()
    {
        // Three scene loads in a row still leave one SaveManager, the same one the static field
        // holds; with no ShipModel saved it picks ship1 and writes 1 back.
        Play.Launch("Coins=300 AsteroidsDestroyed=7", "load Shop", "load Menu", "load TopDown");
        SaveManager kept = Object.FindObjectsOfType<SaveManager>().Single();
        Assert.Same(SaveManager.savemanager, kept);
        Assert.Equal(300, Blackboard.coins);
        Assert.Equal(7, Blackboard.asteroidsDestroyed);
        Assert.Equal("ship1", kept.currentShip.name);
        Assert.Equal(1, PlayerPrefs.GetInt("ShipModel"));
    }

    [Fact]
    public void ShipPreviewAndSavedModelFollowThePickedShip()
    {
        Play.Launch("ShipModel=3", "load Shop");
        Assert.Equal("ship3", Play.Get<SpriteRenderer>("ShipPreview").sprite.name);
        Play.Run("tap GetShip4", "frames 1");
        Assert.Equal("ship4", Play.Get<SpriteRenderer>("ShipPreview").sprite.name);
        Assert.Equal("ship4", SaveManager.savemanager.currentShip.name);
        Assert.Equal(4, PlayerPrefs.GetInt("ShipModel"));
    }

    [Fact]
    public void ShipShopMarksOwnedAndCheckedShipsFromTheSave()
    {
        // Ship3Bought=1 shows ship 3 as owned and ShipModel=3 puts the only check on it; ship 2,
        // with no saved flag, still shows its buy button.
        Play.Launch("ShipModel=3 Ship3Bought=1", "load Shop");
        MyShips shop = Play.Get<MyShips>("ShipShop");
        Assert.Equal(new[] { false, false, true, false }, new[] { shop.checked1, shop.checked2, shop.checked3, shop.checked4 }.Select(g => g.activeSelf));
        Assert.True(shop.ship3owned.activeSelf);
        Assert.False(shop.ship3buy.activeSelf);
        Assert.False(shop.ship2owned.activeSelf);
        Assert.True(shop.ship2buy.activeSelf);
    }

    [Fact]
    public void ShipShopSellsOnlyWhatTheCoinsCover()
    {
        // With 7499 coins ship 3 is refused, ship 4 is bought down to 1499, so it costs 6000, and
        // ship 2 is then refused; buying also selects ship 4.
        Play.Launch("Coins=7499", "load Shop", "tap BuyShip3", "tap BuyShip4", "tap BuyShip2");
        MyShips shop = Play.Get<MyShips>("ShipShop");
        Assert.Equal(1499, Blackboard.coins);
        Assert.Equal(new[] { 0, 0, 1 }, new[] { "Ship2Bought", "Ship3Bought", "Ship4Bought" }.Select(PlayerPrefs.GetInt));
        Assert.Equal(4, Blackboard.shipModel);
        Assert.True(shop.ship4owned.activeSelf);
        Assert.False(shop.ship4buy.activeSelf);
        Assert.True(shop.ship3buy.activeSelf);
        // 13500 coins buy ships 3 and 2 together with nothing left over.
        Play.Launch("Coins=13500", "load Shop", "tap BuyShip3", "tap BuyShip2");
        Assert.Equal(0, Blackboard.coins);
        Assert.Equal(new[] { 1, 1 }, new[] { "Ship2Bought", "Ship3Bought" }.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void GetShipPicksTheModelAndMovesTheCheck()
    {
        // Picking a ship moves the single check to it and triggers a 50 ms vibration.
        string printed = Play.Launch("ShipModel=2", "load Shop", "tap GetShip1");
        MyShips shop = Play.Get<MyShips>("ShipShop");
        Assert.Equal(1, Blackboard.shipModel);
        Assert.Equal(new[] { true, false, false, false }, new[] { shop.checked1, shop.checked2, shop.checked3, shop.checked4 }.Select(g => g.activeSelf));
        Assert.Contains("android: vibrator.vibrate(50)", printed);
    }

    [Fact]
    public void ZoneShopSellsZone2For50000()
    {
        // One coin short of 50000 changes nothing; exactly 50000 buys the zone down to 0.
        Play.Launch("Coins=49999", "load Shop", "tap BuyLevel2");
        Assert.Equal(49999, Blackboard.coins);
        Assert.False(Play.Get<MyLevels>("ZoneShop").level2Owned.activeSelf);
        Play.Launch("Coins=50000", "load Shop", "tap BuyLevel2");
        Assert.Equal(0, Blackboard.coins);
        Assert.Equal(1, PlayerPrefs.GetInt("Zone2Bought"));
        Play.Run("load Shop");
        MyLevels zones = Play.Get<MyLevels>("ZoneShop");
        Assert.True(zones.level2Owned.activeSelf);
        Assert.False(zones.level2Buy.activeSelf);
    }

    [Fact]
    public void CreditsShowEightGroupsInTurnThenOptions()
    {
        Play.Launch("", "load Credits");
        CreditsManager credits = Play.Get<CreditsManager>("Credits");
        GameObject[] groups = { credits.gameDes, credits.gameProg, credits.gameArt, credits.gameSound, credits.gameMusic, credits.gameOthers, credits.gameMadeWith, credits.thanks };
        int[] seconds = { 2, 16, 30, 44, 58, 74, 85, 98 };
        for (int i = 0; i < groups.Length; i++)
        {
            // Each wait is the gap between show times at 60 frames a second, e.g. (16 − 2) × 60 =
            // 840 frames for the second group; the first is 2 × 60 − 1 = 119.
            Play.Run("frames " + (seconds[i] * 60 - (i == 0 ? 1 : seconds[i - 1] * 60)));
            Assert.Equal(Enumerable.Range(0, groups.Length).Select(g => g == i), groups.Select(g => g.activeSelf));
        }
        // Options loads only between 510 and 630 frames after the thanks group appears.
        Assert.DoesNotContain("scene: Options", Play.Run("frames 510"));
        Assert.Contains("scene: Options", Play.Run("frames 120"));
    }

    [Fact]
    public void PlayGamesSignsInAndKeepsAchievementSteps()
    {
        // A plain launch signs in, and steps add up across calls: 3 + 4 gives 7.
        Play.Launch("", "tap IncrementAchievement steps_test 3", "tap IncrementAchievement steps_test 4");
        Assert.True(PlayGamesPlatform.Instance.localUser.authenticated);
        string printed = Play.Run("tap Achievements", "tap Leaderboards");
        Assert.Contains("steps_test: 7 steps", printed);
        Assert.Contains("leaderboards:", printed);
    }

    [Fact]
    public void PlayGamesSignedOutOnlyLogs()
    {
        Play.Launch("");
        // Re-initialising after launch leaves the player signed out, so the taps below only log.
        PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
        string printed = Play.Run("tap IncrementAchievement signed_out_test 5", "tap Leaderboards", "tap Achievements");
        Assert.Contains("Cannot show leaderboard: not authenticated", printed);
        Assert.Contains("Cannot show achievements: not authenticated", printed);
        Assert.DoesNotContain("achievements:", printed.Split(System.Environment.NewLine));
        // A fresh launch keeps nothing from the increment made while signed out.
        Assert.DoesNotContain("signed_out_test", Play.Launch("", "tap Achievements"));
    }
}
