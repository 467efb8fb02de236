/*
 * Drives the example's three scenes with the commands a player types, then checks the texts, saved
 * ints and objects the scripts leave behind. Each test starts from zeroed PlayerPrefs, a loaded ad
 * that the viewer finishes and a freshly loaded Menu, because the engine and PlayerPrefs are
 * static and outlive each test. The helpers look objects up in Engine.Objects by name, component
 * or the spawn tag, and Tap paces drops against the moving block, so most expected numbers come
 * from the Ingame builder's settings.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// Each job played through the example's scenes, as a player would.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every one of them.
    /// </summary>
    public JobTests()
    {
        foreach (var key in new[] { "Coins", "Highscore", "GamesToAd", "Upgrade1", "Upgrade2", "Upgrade3" })
            PlayerPrefs.SetInt(key, 0);
        Advertisement.Loaded = true;
        Advertisement.ViewerResult = ShowResult.Finished;
        Game.Start();
    }

    /// <summary>
    /// Works only in Ingame, where the spawner carries the spawn tag; elsewhere the lookup gives
    /// null.
    /// </summary>
    static SpawnEngine Spawn => GameObject.FindGameObjectWithTag("spawn").GetComponent<SpawnEngine>();
    static GameObject[] With<T>() where T : Component => Engine.Objects.Where(o => o.GetComponent<T>() != null).ToArray();
    static GameObject Named(string name) => Engine.Objects.First(o => o.name == name);
    static string Text(string name) => Named(name).GetComponent<Text>().text;
    /// <summary>
    /// The newest block, the one still moving.
    /// </summary>
    static float BlockZ => With<BlockEngine>().Last().transform.position.z;

    static void Click(string button)
    {
        // Fifteen frames first, since the menu test shows a click right after loading leaves the
        // scene unchanged.
        Game.Run("wait 15");
        Assert.True(Game.Run("click " + button));
    }

    static void Play()
    {
        Click("play");
        Game.Run("wait 2");
    }

    // Taps once the moving block is over the active floor (inRange), or once it is well off it.
    static void Tap(bool inRange)
    {
        // Waits at most 300 frames, 5 seconds. It stops when being within 0.2 of the floor's z
        // matches inRange: with true it waits until the gap is under 0.2, with false until it is
        // at least 0.2.
        for (int frame = 0; frame < 300 && Math.Abs(BlockZ - Spawn.ActiveFloorPosition.z) < 0.2f != inRange; frame++)
            Game.Run("wait 1");
        Game.Run("tap");
        Game.Run("wait 1");
    }

    [Fact]
    public void DropStacksBlocksOnTheActiveFloor()
    {
        Play();
        var cameraX = Named("Camera").transform.position.x;
        Tap(true);
        Assert.True(BlockZ < 0);
        Tap(true);
        Assert.Equal("Blucks:2", Text("Blucks"));
        Assert.Equal("Blocks: 2", Text("Blocks"));
        Assert.True(BlockZ > 0);
        Assert.Equal(1f, Spawn.ActiveFloorPosition.x);
        Assert.Equal(Spawn.ActiveFloorPosition.z, Named("Aim").transform.position.z);
        Assert.True(Named("Camera").transform.position.x > cameraX);
        // The two dropped blocks plus the new moving one, numbered in spawn order.
        Assert.Equal(new[] { "1", "2", "3" }, With<BlockEngine>().Select(o => o.GetComponent<TextMesh>().text));
        for (int i = 0; i < 5; i++)
            Tap(true);
        Assert.True(Spawn.GameIsRunning);
        Assert.Equal(7, With<FloorEngine>().Length);
        for (int i = 0; i < 5; i++)
            Tap(true);
        // Twelve drops leave 10 blocks, the MaximumBlocksInGame set by the Ingame builder.
        Assert.Equal(10, With<BlockEngine>().Length);
    }

    /// <summary>
    /// Counter at 2 with an ad ready: back to the Menu with 1 left. At 0 with an ad ready: the Menu
    /// loads and the counter is back at GamesPerAd, 3. At 0 with no ad: the scene stays Ingame and
    /// the counter stays 0.
    /// </summary>
    [Theory]
    [InlineData(2, true, "Menu", 1)]
    [InlineData(0, true, "Menu", 3)]
    [InlineData(0, false, "Ingame", 0)]
    public void MissEndsTheRunAndATapLeavesIt(int gamesToAd, bool adLoaded, string scene, int gamesToAdAfter)
    {
        PlayerPrefs.SetInt("GamesToAd", gamesToAd);
        Advertisement.Loaded = adLoaded;
        Play();
        Tap(false);
        Assert.False(Spawn.GameIsRunning);
        Assert.True(With<BlockEngine>().Single().GetComponent<Rigidbody>().useGravity);
        // SecondsAfterFail is 1 s, 60 frames: after 30 the text is still empty, after 100 it reads
        // GAME OVER.
        Game.Run("wait 30");
        Assert.Equal("", Text("GameOver"));
        Game.Run("wait 70");
        Assert.Single(With<BlockEngine>());
        Assert.Equal("GAME OVER", Text("GameOver"));
        Assert.Equal(100, Named("GameOver").GetComponent<Text>().fontSize);
        Game.Run("tap");
        Assert.Equal(scene, Engine.SceneName);
        Assert.Equal(gamesToAdAfter, PlayerPrefs.GetInt("GamesToAd"));
    }

    [Fact]
    public void CoinsAndHighscoreAreKeptAndShownInTheMenu()
    {
        PlayerPrefs.SetInt("Highscore", 3);
        Play();
        for (int i = 0; i < 2; i++)
            Tap(true);
        // Two blocks are below the saved highscore of 3, so 3 is still shown.
        Assert.Equal("Highscore:3", Text("Highscore"));
        for (int i = 0; i < 18; i++)
            Tap(true);
        // Twenty drops reach BlocksPerCoin, 20, for one coin, and the highscore is saved as 20.
        Assert.Equal("Coins:1", Text("Coins"));
        Assert.Equal(20, PlayerPrefs.GetInt("Highscore"));
        Tap(false);
        Game.Run("wait 80");
        Game.Run("tap");
        Game.Run("wait 1");
        Assert.Equal("Coins:1", Text("Coins"));
        Assert.Equal("Highscore:20", Text("Highscore"));
    }

    [Fact]
    public void MenuButtonsWaitForTheSceneToSettle()
    {
        // Clicked before the menu has settled, play leaves the scene at Menu.
        Game.Run("click play");
        Assert.Equal("Menu", Engine.SceneName);
        Assert.False(Game.Run("jump"));
        Click("upgrades");
        Assert.Equal("Upgrades", Engine.SceneName);
        Click("menu");
        Click("play");
        Assert.Equal("Ingame", Engine.SceneName);
    }

    [Fact]
    public void UpgradeBarsBuyTheirStepsWithCoins()
    {
        PlayerPrefs.SetInt("Coins", 35);
        PlayerPrefs.SetInt("Upgrade2", 5);
        Click("upgrades");
        Game.Run("wait 1");
        Assert.Equal("Coins:35", Text("Coins"));
        Assert.Equal("60", Text("Upgrade2 cost"));
        Game.Run("click upgrade1");
        // Two steps cost 10 + 20 = 30 of the 35 coins, leaving 5.
        Game.Run("click upgrade1");
        Assert.Equal("Upgrade for 1 coin every 13 Blucks!", Text("Upgrade1 offer"));
        Assert.Equal("30", Text("Upgrade1 cost"));
        Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
        // Step 3 costs 30 and Upgrade2's sixth step 60, both above 5, so neither click changes
        // coins or levels.
        Game.Run("click upgrade1");
        Game.Run("click upgrade2");
        Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("Upgrade1"));
        var step = Named("Upgrade1 step 2").GetComponent<RawImage>().color;
        Assert.Equal((218, 210, 216), (step.r, step.g, step.b));
        // An unbought step keeps RawImage's default white.
        Assert.Equal(255, Named("Upgrade1 step 3").GetComponent<RawImage>().color.g);
        PlayerPrefs.SetInt("Coins", 60);
        Game.Run("click upgrade2");
        Assert.Equal("X", Text("Upgrade2 cost"));
        Assert.Equal("Fully upgraded!", Text("Upgrade2 offer"));
    }

    [Fact]
    public void BoughtUpgradesChangeTheNextGame()
    {
        foreach (var upgrade in new[] { "Upgrade1", "Upgrade2", "Upgrade3" })
            PlayerPrefs.SetInt(upgrade, 6);
        Play();
        for (int i = 0; i < 6; i++)
            Tap(true);
        // With all three upgrades at 6, six drops give six coins.
        Assert.Equal(6, PlayerPrefs.GetInt("Coins"));
        Assert.All(With<FloorEngine>().Skip(4), floor => Assert.InRange(floor.transform.position.z, -0.12f, 0.12f));
        // SpeedMultiplier 0.1 at level 6 gives 0.1 × 0.3 × 6 + 1 = 1.18, checked to 4 places.
        Assert.Equal(0.1f * 0.3f * 6 + 1, With<BlockEngine>().Last().GetComponent<BlockEngine>().Speed, 4);
    }

    [Theory]
    [InlineData(true, ShowResult.Finished, 10, 0, 0)]
    [InlineData(true, ShowResult.Skipped, 0, 52, 0)]
    [InlineData(false, ShowResult.Finished, 0, 0, 47)]
    public void FreeCoinsRewardAWatchedAd(bool adLoaded, ShowResult result, int coins, int skipSize, int loadFailSize)
    {
        Advertisement.Loaded = adLoaded;
        Advertisement.ViewerResult = result;
        // Finished gives 10 coins, a skip shows TextSkip at size 52, and no loaded ad shows
        // TextLoadFail at size 47.
        Game.Run("click freecoins");
        Assert.Equal("Coins:" + coins, Text("Coins"));
        Assert.Equal(skipSize, Named("TextSkip").GetComponent<TextMesh>().fontSize);
        Assert.Equal(loadFailSize, Named("TextLoadFail").GetComponent<TextMesh>().fontSize);
    }

    [Fact]
    public void CheatGivesCoinsAndResetsTheUpgrades()
    {
        PlayerPrefs.SetInt("Upgrade3", 4);
        Game.Run("click cheat");
        Assert.Equal("Coins:10000", Text("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Upgrade3"));
    }

    [Fact]
    public void GradientLinesMoveWithoutCrossing()
    {
        Play();
        var top = Named("TopLine").transform;
        var bottom = Named("BottomLine").transform;
        var material = Named("GradientBars").GetComponent<Renderer>().material;
        // Half a second of q raises the top line from 0.5 to 1, one unit per second.
        Game.Run("hold q 30");
        Assert.Equal(1f, top.position.y, 3);
        Game.Run("hold s 30");
        // UpdateBarRanges runs before gradient_DemoControls on the same object, so the material
        // shows a line's position one frame late; this extra frame catches it up.
        Game.Run("wait 1");
        Assert.Equal(-1f, material.GetFloat("_BottomLine"), 3);
        // 200 frames would carry the top line far past the bottom one, but it stops within one
        // frame's step of it.
        Game.Run("hold a 200");
        Assert.InRange(top.position.y, bottom.position.y - Time.deltaTime, bottom.position.y + Time.deltaTime);
        Game.Run("hold w 200");
        Assert.InRange(bottom.position.y, top.position.y - Time.deltaTime, top.position.y + Time.deltaTime);
        // The top line stayed put while w was held, so the material holds its exact value.
        Assert.Equal(top.position.y, material.GetFloat("_TopLine"));
    }
}
