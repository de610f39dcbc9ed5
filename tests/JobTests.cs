/*
 * xUnit tests that each start the example program afresh, through Program.Start, Program.Main or
 * StartGame, drive it with command strings in the syntax Program.Execute accepts, and then check
 * the loaded scene, which objects are shown, on-screen texts, Score's static fields, saved
 * PlayerPrefs totals and Time.timeScale. Game time moves only in whole frames of 1/60 s times
 * timeScale, which is how the waits below turn into frame counts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, through the example's scenes and commands.</summary>
public class JobTests : SceneTest
{
    /// <summary>
    /// Engine's build index; -1 while no scene is loaded.
    /// </summary>
    static int SceneIndex => SceneManager.GetActiveScene().buildIndex;

    [Fact]
    public void SignInAnswerOrContinueLoadsTheGame()
    {
        // The stub's sign-in refuses at once, and the test expects the game scene to be loaded by
        // the end of Start's first frame.
        Assert.Contains("sign-in: no game service is reachable here", Output(() => Program.Start(true)));
        Assert.Equal(1, SceneIndex);
        // Reloads the sign-in scene directly, with Login still in place, to check the Continue
        // path.
        Engine.Load(0);
        Assert.False(Shown("Continue"));
        // Taken before the click, because the scene swap at the end of the click's frame replaces
        // every object.
        var loading = Obj("LoadingText");
        Run("click Login.ContinueButton");
        Assert.True(loading.activeSelf);
        Assert.Equal(1, SceneIndex);
    }

    [Fact]
    public void WithoutSignInTheGameLoadsAfterOneSecond()
    {
        Program.Start(false);
        // Start's frame plus 54 frames put game time at 55/60 s, short of one second; the next 6
        // frames bring it to 61/60 s.
        Run("wait 0.9");
        Assert.Equal(0, SceneIndex);
        Run("wait 0.1");
        Assert.Equal(1, SceneIndex);
    }

    [Fact]
    public void BallsDropEverySecondButNotWhilePaused()
    {
        StartGame();
        // 3 s is 180 frames; the test expects one ball a second, in Colours order, at height 20.
        Run("wait 3");
        Assert.Equal(new[] { "Green", "Yellow", "Red" }, Balls().Select(b => b.tag));
        Assert.All(Balls(), b => Assert.True(b.transform.position.y == 20 && b.transform.position.x is >= 0 and <= 3));
        // Pause sets timeScale to 0, so the next wait's frames add no game time and no ball drops.
        Run("click Score.pause", "wait 3");
        Assert.Equal(3, Balls().Length);
    }

    [Fact]
    public void MatchScoresAndMissCostsALife()
    {
        StartGame();
        Assert.Equal("Green", NextBall());
        // The first ball, green, should match the green square: score 1, the green particle shown
        // and the ball gone.
        var match = Output(() => Run("hit GreenSquare"));
        Assert.Contains("sound: MatchColor", match);
        Assert.Equal(("1", "9"), (Text("ScoreText"), Text("PointToLevelText")));
        Assert.True(Shown("GreenParticle"));
        Assert.Empty(Balls());
        // Set directly, so that the miss below can be seen to put the bonus back to 1.
        Score.BonusMultiplier = 4;
        Run("wait 2");
        Assert.Equal(2, Balls().Length);
        // Hit delivers the older of the two balls, and the test expects a miss that costs a heart.
        Assert.Contains("sound: WrongColor", Output(() => Run("hit GreenSquare")));
        Assert.Equal("1", Text("BonusText"));
        Assert.False(Shown("Live3"));
        Assert.Empty(Balls());
        Run("wait 0.2");
        // Mid-shake the camera is off (0, 0, -10), where Build put it; a second later it is back.
        Assert.NotEqual(new Vector3(0, 0, -10), Obj("Main Camera").transform.position);
        Run("wait 1");
        Assert.Equal(new Vector3(0, 0, -10), Obj("Main Camera").transform.position);
    }

    [Fact]
    public void ThreeMissesEndTheGameAndReturnARunningBooster()
    {
        StartGame();
        // A small pack and a restart give the game 6 laser boosts to use.
        Run("click Shop.BuySmallPack", "click Restart.RestartGame");
        Score.CurrentScore = 7;
        string lastMiss = null;
        foreach (var heart in new[] { "Live3", "Live2", "Live1" })
        {
            // Using a boost takes 6 to 5; each miss should hand the running boost back, giving 6
            // again in Score and in the saved total.
            Run("click Score.LazerBooster");
            Assert.Equal(5, Score.LazerBoost);
            Assert.NotEqual("Green", NextBall());
            lastMiss = Output(() => Run("hit GreenSquare"));
            Assert.False(Shown(heart));
            Assert.Equal((6, 6), (Score.LazerBoost, PlayerPrefs.GetInt("LazerBoostTotal")));
            Assert.False(Shown("LazerBeam"));
        }
        // The stub's SubmitScore prints the final score on the third miss.
        Assert.Contains("leaderboard HighScore: 7", lastMiss);
        Assert.True(Shown("GameOver"));
        Assert.False(Shown("SpeedButton"));
        Assert.Equal("7", Text("FinalScore"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ColourButtonsTurnThePaddleRound()
    {
        StartGame();
        var colours = Program.Colours;
        for (int i = 0; i < 4; i++)
        {
            string next = colours[(i + 1) % 4];
            // Each click should hide the current colour's square and button and show the next
            // pair, as Build linked them; the fourth click comes back to green.
            Run($"click {colours[i]}Button.SwitchButtonOnClick");
            Assert.True(Shown(next + "Square") && Shown(next + "Button"));
            Assert.False(Shown(colours[i] + "Square") || Shown(colours[i] + "Button"));
        }
    }

    [Fact]
    public void ClockBoosterSlowsOnlyFastPlayAndOnlyWithStock()
    {
        StartGame();
        // With no boosts in stock, the booster leaves fast play at 3.7.
        Run("click Score.FastSpeedPointerDown", "click Score.ClockBooster");
        Assert.Equal(3.7f, Time.timeScale);
        // At normal speed the booster should not be used, so the stock stays at 6.
        Run("click Shop.BuySmallPack", "click Restart.RestartGame", "click Score.ClockBooster");
        Assert.Equal(6, Score.ClockBoost);
        Run("click Score.FastSpeedPointerDown");
        // At fast speed one boost is used: speed back to 1, and 5 left on screen and on disk.
        Assert.Contains("sound: PowerUpActivate", Output(() => Run("click Score.ClockBooster")));
        Assert.Equal((1f, "5", 5), (Time.timeScale, Text("ClockBoostText"), PlayerPrefs.GetInt("ClockBoostTotal")));
    }

    [Fact]
    public void LaserClearsFiveBallsOfAnyColour()
    {
        StartGame();
        Run("click Score.LazerBooster");
        Assert.False(Shown("LazerBeam"));
        // The five-second wait puts five balls in play for the beam.
        Run("click Shop.BuySmallPack", "click Restart.RestartGame", "wait 5", "click Score.LazerBooster");
        Assert.Equal("5", Text("LazerPointText"));
        int score = 0;
        for (int hit = 0; hit < 5; hit++)
        {
            // Each beam hit should add twice the current bonus multiplier, whatever the ball's
            // colour.
            score += 2 * Score.BonusMultiplier;
            string colour = NextBall();
            Run("hit LazerBeam");
            Assert.True(Shown(colour + "Particle"));
            Assert.Equal(score, Score.CurrentScore);
        }
        Assert.False(Shown("LazerBeam"));
        Assert.Equal(5, PlayerPrefs.GetInt("LazerBoostTotal"));
    }

    [Fact]
    public void AutoPlayTurnsThePaddleToEachBall()
    {
        StartGame();
        Run("click Shop.BuySmallPack", "click Restart.RestartGame", "wait 5", "click Score.AutoPlay");
        Assert.Equal("5", Text("AutoPlayPointsText"));
        var colours = Program.Colours;
        for (int hit = 1; hit <= 5; hit++)
        {
            // Program.Hit gives AutoPlayScan each ball once, oldest first, so the k-th hit
            // delivers the k-th ball.
            string colour = Balls()[hit - 1].tag;
            Assert.Contains("sound: AutoPlaySound", Output(() => Run("hit AutoPlayScan")));
            Assert.All(colours, c => Assert.Equal((c == colour, c == colour), (Shown(c + "Square"), Shown(c + "Button"))));
            // Each delivery should score 2, so five hits make 10.
            Assert.Equal(2 * hit, Score.CurrentScore);
        }
        Assert.False(Shown("AutoPlayScan"));
    }

    [Fact]
    public void PauseAndFastForwardSetTheGameSpeed()
    {
        StartGame();
        Score.CurrentLevel();
        Run("click Score.pause");
        Assert.True(Shown("PauseImage"));
        Assert.False(Shown("SpeedButton"));
        Assert.Equal(0, Time.timeScale);
        // The test expects Score's unpause to resume at 1.3 and Pause's at 1.5.
        Run("click Score.pause");
        Assert.Equal(1.3f, Time.timeScale);
        Run("click Score.FastSpeedPointerDown");
        Assert.Equal(3.7f, Time.timeScale);
        Run("click Score.FastSpeedPointerUp");
        Assert.Equal(1.3f, Time.timeScale);
        Run("click Pause.pause");
        Assert.Equal(0, Time.timeScale);
        Run("click Pause.unPause");
        Assert.Equal(1.5f, Time.timeScale);
    }

    [Fact]
    public void RestartBeginsAFreshGame()
    {
        StartGame();
        // Two hits a second apart and a pause; Restart should undo them all.
        Run("hit GreenSquare", "wait 1", "hit GreenSquare", "click Score.pause", "click Restart.RestartGame");
        Assert.Equal(("0", 3, 1f), (Text("ScoreText"), Score.Lives, Time.timeScale));
        Assert.True(Shown("Live3"));
    }

    [Fact]
    public void MainMenuShowsLoadingAndLoadsTheGame()
    {
        StartGame();
        var loading = Obj("LoadingMenu");
        Assert.False(loading.activeSelf);
        Run("click LoadMainMenu.MainMenuLoad");
        Assert.True(loading.activeSelf);
        // The click's frame ends by rebuilding the scene, so Obj finds a new LoadingMenu, while
        // the old one stays shown.
        Assert.NotSame(loading, Obj("LoadingMenu"));
        Assert.Equal(1, SceneIndex);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        // Kept so that standard input can be put back after Main has read the test's lines.
        var input = Console.In;
        // Quit should stop Main's loop before show, whose output would begin with scene 1.
        Console.SetIn(new StringReader("click Quit.QuitGame\nshow\n"));
        try { Assert.DoesNotContain("scene 1", Output(() => Program.Main(new string[0]))); }
        finally { Console.SetIn(input); }
    }

    [Fact]
    public void ShopPackAddsFiveToEveryBoosterAndTheGameReadsTheTotals()
    {
        StartGame();
        Run("click Shop.BuySmallPack");
        // One pack of five should make 6 of each booster.
        Assert.Equal(new[] { "6", "6", "6" }, new[] { Text("ClockBoostNRText"), Text("LazerBoostNRText"), Text("AutoPlayBoostNRText") });
        Assert.Equal(6, PlayerPrefs.GetInt("AutoPlayBoostTotal"));
        Run("click Restart.RestartGame");
        Assert.Equal(6, Score.LazerBoost);
        // A new start re-reads the saved file, so the bought total survives.
        StartGame();
        Assert.Equal("6", Text("ClockBoostText"));
    }

    [Fact]
    public void ShopOpensOnBoostersAndShowsOneTab()
    {
        StartGame();
        Assert.True(Shown("ScrollMenuBoosters") && Shown("TopBoosters"));
        Assert.False(Shown("ScrollMenuTheme") || Shown("TopTheme"));
        // Only one tab's scroll menu and top bar should be shown at a time.
        Run("click Shop.BoostShopButtonsToTheme");
        Assert.True(Shown("ScrollMenuTheme") && Shown("TopTheme"));
        Assert.False(Shown("ScrollMenuBoosters") || Shown("TopBoosters"));
        Run("click Shop.ThemeShopButtonsToBoost");
        Assert.True(Shown("ScrollMenuBoosters"));
        Assert.False(Shown("ScrollMenuTheme"));
    }

    [Fact]
    public void SettingsAreShownSavedAndReadBack()
    {
        StartGame();
        Run("click Settings.OpenSettings");
        Assert.True(Shown("SettingsObject"));
        // Off choices are saved, and the next start should show them as off again.
        Run("click Settings.MusicSetOff", "click Settings.SoundSetOff", "click Settings.CloseSettings");
        Assert.False(Shown("SettingsObject") || Shown("MusicObject") || Shown("SoundObject") || Shown("MusicOn"));
        StartGame();
        Assert.True(Shown("MusicOff") && Shown("SoundOff"));
        Assert.False(Shown("MusicObject") || Shown("SoundOn"));
        Run("click Settings.MusicSetOn", "click Settings.SoundSetOn");
        StartGame();
        Assert.True(Shown("MusicObject") && Shown("SoundObject") && Shown("MusicOn") && Shown("SoundOn"));
    }

    [Fact]
    public void RatingPromptComesOnlyAtThreeSevenAndFifteen()
    {
        StartGame();
        Assert.False(Shown("RatingUI"));
        // Three rating clicks, then a restart, should bring the prompt; No should save 4 and keep
        // it away on the next restart.
        Run("click Rate.RatingButton", "click Rate.RatingButton", "click Rate.RatingButton", "click Restart.RestartGame");
        Assert.True(Shown("RatingUI"));
        Run("click Rate.RatingNo");
        Assert.False(Shown("RatingUI"));
        Assert.Equal(4, PlayerPrefs.GetInt("Rating"));
        Run("click Restart.RestartGame");
        Assert.False(Shown("RatingUI"));
        // Counts of 7 and 15, set directly, should each bring the prompt back.
        foreach (var rating in new[] { 7, 15 })
        {
            PlayerPrefs.SetInt("Rating", rating);
            Run("click Restart.RestartGame");
            Assert.True(Shown("RatingUI"));
        }
        // Yes opens a link, which the stub's OpenURL prints.
        Assert.Contains("open https://", Output(() => Run("click Rate.RatingYes")));
        Assert.False(Shown("RatingUI"));
        Run("click Rate.RatingButton");
        // After Yes, one rating click should save 20.
        Assert.Equal(20, PlayerPrefs.GetInt("Rating"));
    }

    [Fact]
    public void ArrowKeysMoveAndTurnThePlayer()
    {
        StartGame();
        var player = Obj("Player").transform;
        // Holding for 0.5 s is 30 frames: the player should move 60 units right and face right,
        // with Vector3.left turned to +x.
        Run("hold RightArrow 0.5");
        Assert.Equal(60, player.position.x, 3);
        Assert.Equal(1, (player.rotation * Vector3.left).x, 3);
        Run("hold LeftArrow 0.5");
        Assert.Equal(0, player.position.x, 3);
        Run("hold UpArrow 0.5");
        Assert.Equal(60, player.position.y, 3);
        var sprite = Obj("Player").GetComponent<SpriteRenderer>();
        var first = sprite.sprite;
        // 0.05 s is 3 frames: the sprite should change after the first 3 and be back after the
        // next 3.
        Run("wait 0.05");
        Assert.NotSame(first, sprite.sprite);
        Run("wait 0.05");
        Assert.Same(first, sprite.sprite);
    }
}
