/*
 * Exercises the game from start to finish through its scene. Each test points saving at a fresh
 * temporary folder, sets the platform and device generation, and builds the scene. It then presses
 * buttons, sends trigger touches and advances frames before checking labels, which objects exist,
 * and saved data. Every input helper runs one zero-length frame afterwards so the game reacts
 * before the assertion. Tests run one at a time because they change process-wide state: the static
 * Application settings, the console writer and the manager singletons.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a fresh scene, built as the start builds it, with touches sent as NGUI sends them.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// A random folder name per test instance keeps one test's saved game from being read by
    /// another.
    /// </summary>
    private readonly string saveFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    /// <summary>
    /// The rate and try-new-game tests search this captured console text for the "OpenURL" line.
    /// </summary>
    private readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // These are set before start() so the scene is built for a non-Android platform and an
        // unknown device; tests that need other values change them and then rebuild or click.
        Application.persistentDataPath = saveFolder;
        Application.platform = RuntimePlatform.LinuxPlayer;
        iPhoneSettings.generation = iPhoneGeneration.Unknown;
        // Console.SetOut is global, so each new test's writer replaces the previous one.
        Console.SetOut(output);
        start();
    }

    public void Dispose()
    {
        // A test that never saved leaves no folder, so the check avoids deleting one that does not
        // exist.
        if (Directory.Exists(saveFolder))
        {
            Directory.Delete(saveFolder, true);
        }
    }

    static GameData data
    {
        // This is read on every access rather than cached, so it reflects the manager's current
        // game data, including after start() has run again.
        get { return GameDataManager.Instance.gameData; }
    }

    static void start()
    {
        GameScene.build();
        // A zero frame time lets start-up code react without advancing any timer.
        Engine.RunFrame(0);
    }

    static void send(string name, string message, object value = null)
    {
        // GameObject.Find returns null for an object that is not shown, so sending to a hidden
        // button throws instead of passing silently.
        GameObject.Find(name).SendMessage(message, value);
        Engine.RunFrame(0);
    }

    static void click(string name)
    {
        send(name, "OnClick");
    }

    static void touch(string name)
    {
        // Delivers the named object's collider to the collision detector as a trigger entry, as
        // physics would, without moving the car there.
        Managers.Instance.collisionDetector.gameObject.SendMessage("OnTriggerEnter", GameObject.Find(name).GetComponent<Collider>());
        Engine.RunFrame(0);
    }

    static void wait(float seconds)
    {
        // Steps in 0.1 s frames, rounding to the nearest count: wait(0.2f) runs 2 frames, wait(10)
        // runs 100 and wait(61) runs 610.
        for (int i = 0; i < Math.Round(seconds / 0.1f); i++)
        {
            Engine.RunFrame(0.1f);
        }
    }

    static void speed(float kph)
    {
        // Converts kph to metres per second along z: 72 kph becomes 20 m/s, so wait(10) covers 200
        // m, shown as "0.2".
        Managers.Instance.playerManager.gameObject.rigidbody.velocity = new Vector3(0, 0, kph / 3.6f);
    }

    static bool shows(string name)
    {
        return GameObject.Find(name) != null;
    }

    static string text(string name)
    {
        // Throws if the object is missing or carries no UILabel.
        return GameObject.Find(name).GetComponent<UILabel>().text;
    }

    [Fact]
    public void startShowsTheHomeMenuAloneAndReadsTheSavedGame()
    {
        Assert.True(shows("HomePanel"));
        Assert.False(shows("HUD") || shows("LevelsPanel") || shows("PausePanel") || shows("GameOverPanel") || shows("GameWinPanel"));
        // Turning the main-menu-and-pause UI off must also hide the HUD.
        UIManager.Instance.setUI(UIManager.UIType.MAIN_MENU_PAUSE, false);
        Assert.False(shows("MainMenu") || shows("HUD"));

        data.bestItemsCollected = 7;
        // Saving and then rebuilding shows that the best count is read back from disk at start.
        DatabaseManager.Instance.saveGame();
        start();
        Assert.Equal("BEST: 7", text("lblBestItemsCollected"));
    }

    [Fact]
    public void startAndStartFreeRunWithTheHud()
    {
        click("Start");
        Assert.Equal(GameStateManager.GameStates.RUNNING, GameStateManager.Instance.gameState);
        Assert.True(shows("HUD"));

        start();
        // Setting level mode first proves that StartFree switches the mode rather than leaving a
        // default in place.
        Managers.Instance.gameEndManager.gameMode = GameEndManager.GameMode.LEVEL_MODE;
        click("StartFree");
        Assert.Equal(GameEndManager.GameMode.FREE_MODE, Managers.Instance.gameEndManager.gameMode);
        Assert.Equal(GameStateManager.GameStates.RUNNING, GameStateManager.Instance.gameState);
        Assert.True(shows("HUD"));
        Assert.False(shows("Stage1") || shows("Stage2") || shows("Stage3") || shows("GpsArrow") || shows("Passenger"));
    }

    [Fact]
    public void startLevelShowsLevelOneWithGpsAndCountsDown()
    {
        // Going through a free run, pause and home first checks that a level still starts cleanly
        // after a run has been abandoned.
        click("StartFree");
        click("Pause");
        click("Home");
        click("StartLevel");
        Assert.Equal(GameEndManager.GameMode.LEVEL_MODE, Managers.Instance.gameEndManager.gameMode);
        Assert.True(shows("Stage1") && shows("GpsArrow") && shows("Passenger"));
        Assert.False(shows("Stage2") || shows("Stage3"));
        Assert.Equal(8.53, Math.Round(GameObject.Find("GpsArrow").transform.rotation.eulerAngles.y, 2));
        Assert.Equal("01:00", text("lblTime"));
        // Two seconds is 20 frames, taking the countdown from 01:00 to 00:58.
        wait(2);
        Assert.Equal("00:58", text("lblTime"));
    }

    [Fact]
    public void levelSelectOpensOnlyUnlockedLevels()
    {
        // With level 2 reached, Level2 is drawn at full alpha; Level3 is at half alpha and ignores
        // clicks, so the game stays at HOME.
        data.playerLastAcheivedLevel = 2;
        click("Levels");
        Assert.True(shows("LevelsPanel"));
        Assert.Equal(1, GameObject.Find("Level2").GetComponent<UISprite>().alpha);
        Assert.Equal(0.5f, GameObject.Find("Level3").GetComponent<UISprite>().alpha);

        click("Level3");
        Assert.True(shows("LevelsPanel"));
        Assert.Equal(GameStateManager.GameStates.HOME, GameStateManager.Instance.gameState);

        click("Level2");
        Assert.Equal(2, Managers.Instance.levelManager.currentLevel);
        Assert.True(shows("HUD") && shows("Stage2"));
        Assert.False(shows("LevelsPanel") || shows("Stage1"));
    }

    [Fact]
    public void drivingButtonsDriveTheCarWhileHeld()
    {
        CarControlInput input = Managers.Instance.carControlInput;
        click("Start");
        send("Gas", "OnPress", true);
        send("Left", "OnPress", true);
        send("Break", "OnPress", true);
        Assert.True(input.isSteerButtonGasPressing && input.isSteerButtonLeftPressing && input.isBreakButtonPressing);
        // While held, gas gives motor 1, left gives steering -1 and brake gives hand brake 1.
        Assert.Equal(new float[] { 1, -1, 1 }, new float[] { input.motorEngine, input.steerWheel, input.handBrake });

        send("Gas", "OnPress", false);
        send("Left", "OnPress", false);
        send("Break", "OnPress", false);
        // Two frames after release are enough for all three inputs to return to zero.
        wait(0.2f);
        Assert.False(input.isSteerButtonGasPressing || input.isSteerButtonLeftPressing || input.isBreakButtonPressing);
        Assert.Equal(new float[] { 0, 0, 0 }, new float[] { input.motorEngine, input.steerWheel, input.handBrake });

        send("Right", "OnPress", true);
        // Restarting while Right is still held must clear the press flag and the steering.
        Managers.Instance.gameStartManager.restartGame();
        wait(0.2f);
        Assert.False(input.isSteerButtonRightPressing);
        Assert.Equal(0, input.steerWheel);
    }

    [Fact]
    public void hudShowsSpeedDistanceGearAndItems()
    {
        // On this generation the HUD is scaled to 0.65.
        iPhoneSettings.generation = iPhoneGeneration.iPadAir1;
        click("Start");
        speed(72);
        wait(10);
        Assert.Equal(new[] { "72", "0.2", "2" }, new[] { text("lblSpeed"), text("lblDistance"), text("lblGear") });
        Assert.Equal(0.65f, GameObject.Find("HUD").transform.localScale.x);

        // Reverse held shows "R"; released at zero speed, the gear reads "N".
        send("Reverse", "OnPress", true);
        wait(0.2f);
        Assert.Equal("R", text("lblGear"));
        send("Reverse", "OnPress", false);
        speed(0);
        wait(0.2f);
        Assert.Equal("N", text("lblGear"));

        touch("Item1");
        Assert.Equal("+1", text("lblPassanger"));
    }

    [Fact]
    public void collectingEveryItemWinsTheLevel()
    {
        click("StartLevel");
        speed(72);
        wait(10);
        // Collecting both level-one items wins. The record reaches level 2 and survives the
        // rebuild on the next start().
        touch("Item1");
        touch("Item2");
        Assert.True(shows("GameWinPanel"));
        Assert.Equal("72 kph", text("lblCurrentBestSpeed"));
        Assert.Equal("0.2 km", text("lblCurrentDistance"));
        Assert.Equal(2, data.playerLastAcheivedLevel);

        start();
        Assert.Equal(2, data.playerLastAcheivedLevel);
    }

    [Fact]
    public void runningOutOfTimeIsGameOverAndTheCountDownStopsAtZero()
    {
        click("StartLevel");
        touch("Item1");
        // 61 seconds outruns the 60-second countdown; the countdown must rest at 0 rather than go
        // negative.
        wait(61);
        Assert.True(shows("GameOverPanel"));
        Assert.Equal("Now: 1", text("lblCurrentCollectedItems"));
        Assert.Equal("Best: 1", text("lblBestCollectedItems"));
        Assert.Equal(0, Managers.Instance.timeManager.countDown);
    }

    [Fact]
    public void pauseShowsTotalsAndFreezesTheTimer()
    {
        data.totalMoney = 40;
        click("Start");
        wait(2);
        click("Pause");
        Assert.True(shows("PausePanel"));
        Assert.Equal("40", text("lblTotalMoney"));
        // The timer is captured at pause, and three seconds later it must be unchanged; after
        // Resume it moves again.
        float paused = Managers.Instance.timeManager.timer;
        wait(3);
        Assert.Equal(paused, Managers.Instance.timeManager.timer);

        click("Resume");
        wait(1);
        Assert.True(Managers.Instance.timeManager.timer > paused);
    }

    [Fact]
    public void replayPutsTheLevelBackAsItBegan()
    {
        GameObject item = GameObject.Find("Item2");
        Vector3 origin = item.transform.position;
        click("StartLevel");
        // The item is moved, pushed and collected before Replay, which must restore its active
        // state, position and zero velocity and reset the collision count.
        item.transform.position = new Vector3(5, 5, 5);
        item.rigidbody.velocity = new Vector3(1, 0, 0);
        touch("Item2");
        click("Pause");
        click("Replay");
        Assert.True(item.activeSelf);
        Assert.Equal(origin, item.transform.position);
        Assert.Equal(Vector3.zero, item.rigidbody.velocity);
        Assert.Equal(0, Managers.Instance.collisionDetector.collisonCounter);
    }

    [Fact]
    public void nextStartsTheFollowingLevelAfterAWin()
    {
        click("StartLevel");
        touch("Item1");
        touch("Item2");
        click("Next");
        Assert.Equal(2, Managers.Instance.levelManager.currentLevel);
        Assert.True(shows("Stage2") && shows("HUD"));
        Assert.Equal(GameStateManager.GameStates.RUNNING, GameStateManager.Instance.gameState);
    }

    [Fact]
    public void homeRecordsTheRunOnce()
    {
        click("Start");
        speed(72);
        wait(10);
        touch("Item3");
        click("Pause");
        click("Home");
        start();
        // One item after 200 m at 72 kph is recorded as 1 item, 10 money, 100 score, 0.2 km and 72
        // kph, read back after a rebuild.
        Assert.Equal(new[] { 1, 10, 100 }, new[] { data.bestItemsCollected, data.totalMoney, data.totalScore });
        Assert.Equal(new[] { 0.2, 0.2, 72 }, new[] { Math.Round(data.totalDistance, 3), Math.Round(data.bestDistance, 3), Math.Round(data.bestSpeed, 3) });

        click("StartLevel");
        touch("Item1");
        wait(61);
        // Going home after the game over adds the second run's 10 money once, giving 20 in total.
        click("Home");
        Assert.Equal(20, data.totalMoney);
    }

    [Fact]
    public void crashAllowanceIsBoughtOnlyWithTheMoney()
    {
        data.totalMoney = 150;
        // With 150, one allowance at 100 leaves 50 and raises the cost to 200; a second click with
        // only 50 changes nothing.
        click("BuyCrashAllowance");
        start();
        Assert.Equal(new[] { 50, 1, 200 }, new[] { data.totalMoney, data.playerCrashAllowance, data.CRASH_ALLOWANCE_COST });

        click("BuyCrashAllowance");
        Assert.Equal(new[] { 50, 1, 200 }, new[] { data.totalMoney, data.playerCrashAllowance, data.CRASH_ALLOWANCE_COST });
    }

    [Fact]
    public void rateOpensTheStorePage()
    {
        click("Rate");
        Assert.Contains("OpenURL " + App.APP_STORE_URL, output.ToString());
    }

    [Fact]
    public void tryNewGameShowsOnlyOnAndroid()
    {
        // The button is absent on the default Linux platform and appears after rebuilding as
        // Android.
        Assert.False(shows("TryNewGame"));

        Application.platform = RuntimePlatform.Android;
        start();
        click("TryNewGame");
        Assert.Contains("OpenURL " + BtnTryNewGame.TRY_GAME_URL, output.ToString());
    }

    [Fact]
    public void gameTimeIsMinutesAndSeconds()
    {
        // Fractions of a second are dropped (5.9 becomes 00:05), and 725 seconds is 12 minutes and
        // 5 seconds.
        Assert.Equal("00:05", TimeManager.getGameTime(5.9f));
        Assert.Equal("12:05", TimeManager.getGameTime(725));
    }

    [Fact]
    public void gearRisesWithSpeedUpToFive()
    {
        click("Start");
        send("Gas", "OnPress", true);
        // Gas from standstill engages gear 1, and 250 kph reaches 5, the top gear.
        wait(0.2f);
        Assert.Equal("1", text("lblGear"));
        speed(250);
        wait(0.2f);
        Assert.Equal("5", text("lblGear"));
    }

    [Fact]
    public void aLevelNumberWithNoLevelChangesNothing()
    {
        click("StartLevel");
        // There is no level 4, so the current level and the Stage1 scenery stay as they were.
        Managers.Instance.levelManager.startLevel(4);
        Assert.Equal(1, Managers.Instance.levelManager.currentLevel);
        Assert.True(shows("Stage1"));
    }
}
