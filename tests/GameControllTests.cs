/*
 * Drives the level scene through xUnit facts, each loading a level with LevelScene.Load and
 * feeding it the same text commands the example reads, then asserting on GameControll's fields, on
 * the Animator states, on PlayerPrefs and Time.timeScale, and on what was printed. Helpers build
 * the common starts: Level loads with saved prefs, and Started adds the goals screen's three
 * seconds and the Ok click. Because PlayerPrefs, Time, Input and the engine loop are static, the
 * tests must run one after another.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameControllTests
{
    /// <summary>
    /// Loads level n with 500 points saved, then runs the commands as the example does.
    /// </summary>
    static LevelScene Level(int n, params string[] commands)
    {
        // Load clears PlayerPrefs before it sets these three, so no keys carry over from the
        // previous test. It leaves Time.timeScale as the previous test left it.
        LevelScene scene = LevelScene.Load("CurrentLevel=" + n, "PlayerIndex=1", "TotalScore=500");
        foreach (string command in commands)
        {
            scene.Do(command);
        }
        return scene;
    }

    /// <summary>
    /// The goals screen shown and closed with Ok: the countdown runs.
    /// </summary>
    static LevelScene Started(int n, params string[] commands)
    {
        // The goals screen needs "wait 3", which is 180 frames of 1/60 s, before Ok has a screen
        // to close.
        return Level(n, new[] { "wait 3", "click Ok" }.Concat(commands).ToArray());
    }

    static string Printed(Action action)
    {
        // Console.Out is restored in the finally block, so a failing action does not leave later
        // output captured in this writer.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    static string[] Active(GameObject[] objects)
    {
        // Names come back in array order, so the expected arrays list the slots in index order.
        return objects.Where(o => o.activeSelf).Select(o => o.name).ToArray();
    }

    static bool PlayerOn(GameControll game, bool on)
    {
        // True only when all four player components match the flag, so one component left in the
        // other state makes the assertion fail.
        return game.Player_On.GetComponent<HealthBarC>().enabled == on && game.Player_On.GetComponent<AttackTriggerC>().enabled == on
            && game.Player_On.GetComponent<PlayerAnimationC>().enabled == on && game.Player_On.GetComponent<PlayerInputControllerC>().enabled == on;
    }

    static string State(GameObject animated)
    {
        return animated.GetComponent<Animator>().currentState;
    }

    // Load a level

    [Fact]
    public void LoadingALevelSwitchesOnItsSlotsAndShowsTheGoalsAfterThreeSeconds()
    {
        LevelScene scene = null;
        string printed = Printed(() => scene = Level(3));
        GameControll game = scene.Game;
        Assert.Contains("Ad: chartboostAdsInter", printed);
        // The slots are zero-based: CurrentLevel 3 switches on index 2 of each array.
        Assert.Equal(new[] { "LevelToOpen[2]" }, Active(game.LevelToOpen));
        Assert.Equal(new[] { "LeveltextStatment[2]" }, Active(game.LeveltextStatment));
        Assert.Equal(new[] { "AnimalInfo[2]" }, Active(game.AnimalInfo));
        // Build places Player_Position[i] at (10*i, 0, 5), so level 3 should put the player at
        // (20, 0, 5).
        Assert.Equal(game.Player_Position[2].transform.position, game.Player_On.transform.position);
        Assert.Same(game.TigerMaterial[1], game.Tiger.GetComponent<SkinnedMeshRenderer>().material);
        Assert.Equal("00:00", game.Timetxt.text);
        Assert.False(game.Cfpp.activeSelf || game.SuccessWind.enabled || game.FailWind.enabled || game.PauseWind.enabled);
        Assert.False(game.StartCanvas.enabled);
        scene.Do("wait 3");
        Assert.True(game.StartCanvas.enabled);
    }

    [Fact]
    public void ATwoTargetLevelSwitchesOnItsTwoAnimalInfoSlots()
    {
        // Level 8 has two targets, so slots 7 and 8 are both expected, in that order.
        Assert.Equal(new[] { "AnimalInfo[7]", "AnimalInfo[8]" }, Active(Level(8).Game.AnimalInfo));
    }

    [Fact]
    public void NoLevelIsSwitchedOnWhileCurrentLevelIsUnset()
    {
        // With no prefs, GetInt("CurrentLevel") returns 0, and the test expects no slot to come
        // on.
        LevelScene scene = LevelScene.Load();
        GameControll game = scene.Game;
        Assert.Empty(Active(game.LevelToOpen.Concat(game.LeveltextStatment).Concat(game.AnimalInfo).ToArray()));
        Assert.Equal("00:00", game.Timetxt.text);
        scene.Do("wait 3");
        Assert.True(game.StartCanvas.enabled);
    }

    // Goals screen Ok

    [Fact]
    public void OkClosesTheGoalsAndStartsTheCountdown()
    {
        LevelScene scene = Level(3, "wait 3");
        string printed = Printed(() => scene.Do("click Ok"));
        Assert.Contains("Ad: adMobInt", printed);
        Assert.Contains("Sound: sound_touch", printed);
        Assert.False(scene.Game.StartCanvas.enabled);
        Assert.True(scene.Game.Cfpp.activeSelf);
        Assert.True(scene.Game.starttime);
    }

    // Countdown

    [Fact]
    public void TheCountdownRunsFromFiveMinutesAndStopsWhilePausedAndOnceWon()
    {
        // "wait 0.01" is 0.6 of a frame, which Math.Round makes one frame: the shortest step that
        // still runs Update once.
        LevelScene scene = Started(3, "wait 0.01");
        Assert.Equal("05:00", scene.Game.Timetxt.text);
        scene.Do("wait 2");
        Assert.Equal("04:58", scene.Game.Timetxt.text);
        scene.Do("click PauseButton");
        // The pause panel takes 0.5 s before the time scale reaches 0, so the test allows one more
        // tick, to 04:57, and none after.
        scene.Do("wait 10");
        Assert.Equal("04:57", scene.Game.Timetxt.text);
        scene.Do("click Resume");
        // Do's "set" passes "1" through Convert.ChangeType, so the text has to parse as the
        // field's type.
        scene.Do("set Fox_Count 1");
        scene.Do("wait 10");
        Assert.Equal("04:57", scene.Game.Timetxt.text);
    }

    [Fact]
    public void LevelSixteenCountsDownFromTwoMinutesTwoSeconds()
    {
        Assert.Equal("02:02", Started(16, "wait 0.01").Game.Timetxt.text);
    }

    // Goals and win

    [Fact]
    public void MeetingTheTargetsWinsTheLevelAndAddsTheScore()
    {
        LevelScene scene = Started(3, "wait 1", "set Fox_Count 1", "wait 0.01");
        GameControll game = scene.Game;
        Assert.Equal("1", game.FoxLevel3T.text);
        Assert.Same(game.skybox[2], RenderSettings.skybox);
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal("Down", State(game.PanelSuccess));
        Assert.True(PlayerOn(game, false));
        // Coroutine waits count scaled game time, so at a time scale of 0.5 these three real
        // seconds are 1.5 seconds of game time.
        scene.Do("wait 3");
        Assert.False(game.Cfpp.activeSelf);
        Assert.Equal(750, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(game.SuccessWind.enabled);
        scene.Do("wait 0.5");
        Assert.True(game.SuccessWind.enabled);
        Assert.Equal("750", game.LevelScore.text);
        // 750 is the 500 saved in Level plus 250; ten more seconds must not add the score a second
        // time.
        scene.Do("wait 10");
        Assert.Equal(750, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void ATwoTargetLevelIsNotWonWhileOneCounterIsShort()
    {
        // Level 8 takes both counters, so Goat_Count at 1 must keep time running and the player
        // on.
        LevelScene scene = Started(8, "set Horse_Count 2", "set Goat_Count 1", "wait 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(PlayerOn(scene.Game, true));
        scene.Do("set Goat_Count 2");
        scene.Do("wait 0.01");
        Assert.Equal("Down", State(scene.Game.PanelSuccess));
    }

    [Fact]
    public void LevelTwelveShowsItsGoatsInItsOwnText()
    {
        LevelScene scene = Started(12, "set Goat_Count 1", "wait 0.01");
        Assert.Equal("1", scene.Game.GoatsLevel8T.text);
        // Null means the text was never written, since Text.text starts out null.
        Assert.Null(scene.Game.GoatLevel8T.text);
    }

    // Fail on time out

    [Fact]
    public void RunningOutOfTimeFailsTheLevel()
    {
        // 121.9 s is 7314 frames, just short of level 16's 2:02; the next 0.2 s is 12 frames and
        // goes past it.
        LevelScene scene = Started(16, "wait 121.9");
        Assert.False(scene.Game.FailWind.enabled);
        scene.Do("wait 0.2");
        GameControll game = scene.Game;
        Assert.True(game.FailWind.enabled);
        Assert.Equal("Up", State(game.PanelFail));
        Assert.Equal("00:00", game.Timetxt.text);
        Assert.True(PlayerOn(game, false));
        Assert.True(game.Cfpp.activeSelf);
        scene.Do("wait 3");
        Assert.False(game.Cfpp.activeSelf);
    }

    // Fail on death

    [Fact]
    public void DyingFailsTheLevel()
    {
        // Convert.ChangeType turns "true" into the bool field.
        LevelScene scene = Started(5, "set PlayerDead true", "wait 0.01");
        Assert.True(scene.Game.FailWind.enabled);
        Assert.Equal("Up", State(scene.Game.PanelFail));
        Assert.True(PlayerOn(scene.Game, false));
        scene.Do("wait 3");
        Assert.False(scene.Game.Cfpp.activeSelf);
    }

    // Pause

    [Fact]
    public void EscapePausesTheGameOnceThePanelHasPlayed()
    {
        // "key Escape" holds the key for exactly one frame and runs that frame; Input.held is
        // cleared at the end of the frame.
        LevelScene scene = Started(3, "key Escape");
        GameControll game = scene.Game;
        Assert.True(game.PauseWind.enabled);
        Assert.Equal("Right", State(game.PanelPause));
        Assert.False(game.Cfpp.activeSelf);
        Assert.False(game.Player_On.GetComponent<HealthBarC>().enabled);
        // The time scale stays 1 until the 0.5 s PanelPause clip set up in Build has played.
        Assert.Equal(1f, Time.timeScale);
        scene.Do("wait 0.5");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void PauseIsRefusedWhileTheGoalsShow()
    {
        // Level, not Started: without Ok the goals screen is still up when the pause is asked for.
        LevelScene scene = Level(3, "wait 3", "click PauseButton");
        Assert.False(scene.Game.PauseWind.enabled);
        Assert.True(scene.Game.Player_On.GetComponent<HealthBarC>().enabled);
    }

    // Resume

    [Fact]
    public void ResumeRestartsTimeAndClosesThePauseScreenAfterThePanel()
    {
        LevelScene scene = Started(3, "key Escape", "wait 1", "click Resume");
        GameControll game = scene.Game;
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Left", State(game.PanelPause));
        Assert.True(game.PauseWind.enabled);
        scene.Do("wait 0.5");
        Assert.False(game.PauseWind.enabled);
        Assert.True(game.Cfpp.activeSelf);
        Assert.True(game.Player_On.GetComponent<HealthBarC>().enabled);
    }

    // Next level

    [Fact]
    public void NextLevelRecordsTheLevelAndLoadsTheLevelSelection()
    {
        // Four seconds covers the win's timed steps, so the success window is open before
        // Nextlevel is clicked.
        LevelScene scene = Started(3, "set Fox_Count 1", "wait 4");
        string printed = Printed(() => scene.Do("click Nextlevel"));
        Assert.Contains("Ad: unityAdsWLeadbolt", printed);
        Assert.Equal("Up", State(scene.Game.PanelSuccess));
        // "LevelSelection" is a name while loadedLevel is an int, so the two are not Equal and Do
        // sets Ended rather than rebuilding.
        printed = Printed(() => scene.Do("wait 3"));
        Assert.Contains("Load scene: LevelSelection", printed);
        Assert.True(scene.Ended);
        Assert.Equal(3, PlayerPrefs.GetInt("Level3"));
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Fact]
    public void CompletingAnEarlierLevelLocksNoLevelAgain()
    {
        // Only CurrentLevel and UnlockedLevel are set, with 10 above the 4 that completing level 3
        // would give.
        LevelScene scene = LevelScene.Load("CurrentLevel=3", "UnlockedLevel=10");
        scene.Do("set Fox_Count 1");
        scene.Do("wait 4");
        scene.Do("click Nextlevel");
        scene.Do("wait 3");
        Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    // Home

    [Fact]
    public void HomeLoadsTheMainMenu()
    {
        LevelScene scene = Level(3);
        Assert.Contains("Load scene: MainMenu", Printed(() => scene.Do("click HomeButton")));
        Assert.True(scene.Ended);
    }

    // Restart

    [Fact]
    public void RestartLoadsTheLevelAfresh()
    {
        LevelScene scene = Started(3, "wait 2");
        GameControll before = scene.Game;
        Assert.Contains("Ad: unityAds", Printed(() => scene.Do("click Restart")));
        Assert.False(scene.Ended);
        // Do rebuilds the scene only when the requested level equals Application.loadedLevel, so a
        // new GameControll and Ended staying false both show that Restart asked for the level now
        // loaded.
        Assert.NotSame(before, scene.Game);
        Assert.False(scene.Game.starttime);
        Assert.Equal("00:00", scene.Game.Timetxt.text);
    }

    // Rate

    [Fact]
    public void RateOpensTheStorePage()
    {
        LevelScene scene = Level(3);
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=", Printed(() => scene.Do("click RateUrl")));
    }

    // Quest panel toggle

    [Fact]
    public void TheQuestPanelTogglesOnEachClick()
    {
        // Each click needs one frame before its Animator state shows; the states alternate between
        // Left and Right.
        LevelScene scene = Started(3, "click animplay", "wait 0.01");
        Assert.Equal("Left", State(scene.Game.QuestCanvas));
        scene.Do("click animplay");
        scene.Do("wait 0.01");
        Assert.Equal("Right", State(scene.Game.QuestCanvas));
    }
}
