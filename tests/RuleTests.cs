/*
 * Checks scoring rules through scene 1's Score: a 120-match run for multiplier and level steps, a
 * bonus reset on the last life, and how the laser and auto-play boosters exclude each other. Each
 * test begins from StartGame's seeded ball order, then reads scene objects and saved prefs.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, driven through scene 1's own Score where random balls make a run long.</summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void MultiplierStepsEveryThirdMatchUpToTwentyAndLevelEveryTenthUpToSpeed37()
    {
        StartGame();
        var score = Score;
        for (int match = 1; match <= 120; match++)
        {
            score.IncreaseScore();
            score.IncreaseLevel();
            // After two matches the multiplier reads 1, and after three it reads 2.
            if (match == 2 || match == 3) Assert.Equal(match - 1, score.BonusMultiplier);
            // Match 9 still shows level 1 at scale 1; match 10 shows level 2 at scale 1 + 1 × 0.3
            // = 1.3.
            if (match == 9 || match == 10) Assert.Equal((match - 8, 1 + (match - 9) * 0.3f), (score.Level, Time.timeScale));
        }
        // After 120 matches the values stop at multiplier 20, level 13 and scale 3.7.
        Assert.Equal(("20", "13", 3.7f), (Text("BonusText"), Text("LevelText"), Time.timeScale));
    }

    [Fact]
    public void LastLifeKeepsTheMultiplierAndTheCameraStill()
    {
        StartGame();
        (Score.Lives, Score.BonusMultiplier) = (1, 5);
        Score.ResetBonus();
        Run("wait 0.2");
        Assert.Equal(5, Score.BonusMultiplier);
        Assert.Equal(new Vector3(0, 0, -10), Obj("Main Camera").transform.position);
    }

    [Fact]
    public void LaserAndAutoPlayExcludeEachOtherAndAutoPlayReturnsOnEveryLostLife()
    {
        StartGame();
        Run("click Shop.BuySmallPack", "click Restart.RestartGame", "wait 5", "click Score.LazerBooster", "click Score.AutoPlay");
        // Clicking auto-play while the laser is on shows no scan and leaves the count at 6.
        Assert.False(Shown("AutoPlayScan"));
        Assert.Equal(6, Score.AutoPlayBoost);
        Run("hit LazerBeam", "hit LazerBeam", "hit LazerBeam", "hit LazerBeam", "hit LazerBeam");
        foreach (var heart in new[] { "Live3", "Live2", "Live1" })
        {
            // With auto-play clicked first, the laser click shows no beam, and each count reads 5.
            Run("click Score.AutoPlay", "click Score.LazerBooster");
            Assert.False(Shown("LazerBeam"));
            Assert.Equal((5, 5), (Score.AutoPlayBoost, Score.LazerBoost));
            Assert.NotEqual("Green", NextBall());
            // A hit on the wrong colour costs one heart, and the count and saved total go back to
            // 6.
            Run("hit GreenSquare");
            Assert.False(Shown(heart));
            Assert.Equal((6, 6), (Score.AutoPlayBoost, PlayerPrefs.GetInt("AutoPlayBoostTotal")));
            Assert.False(Shown("AutoPlayScan"));
        }
    }
}
