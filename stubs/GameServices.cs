// Stand-in for the game-services plug-in (platform sign-in and leaderboards) that Login and Score
// call. No game service is reachable here: sign-in is refused at once, scores are only printed.
using System;

public enum LeaderboardNames { HighScore }

public class GameServices
{
    public static GameServices Instance { get; } = new GameServices();

    public void LogIn(Action<bool> complete)
    {
        Console.WriteLine("sign-in: no game service is reachable here");
        complete(false);
    }

    public void SubmitScore(long score, LeaderboardNames leaderboard, Action<bool> complete)
    {
        Console.WriteLine($"leaderboard {leaderboard}: {score} (not sent)");
    }
}
