using UnityEngine;
using Xunit;

public class JobTests : SceneTest
{
    [Fact]
    public void ShopPackAddsFiveToEveryBoosterAndTheGameReadsTheTotals()
    {
        StartGame();
        Run("click Shop.BuySmallPack");
        Assert.Equal(new[] { "6", "6", "6" }, new[] { Text("ClockBoostNRText"), Text("LazerBoostNRText"), Text("AutoPlayBoostNRText") });
        Assert.Equal(6, PlayerPrefs.GetInt("AutoPlayBoostTotal"));
        Run("click Restart.RestartGame", "wait 0.1");
        Assert.Equal(6, Score.LazerBoost);
        StartGame();
        Assert.Equal("6", Text("ClockBoostText"));
    }
}
