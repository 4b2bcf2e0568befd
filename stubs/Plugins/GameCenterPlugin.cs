// Stand-in for the Game Center plug-in (GameCenterPlugin): no player signs in, so no score or achievement is reported.
using System;

public class GameCenterPlugin
{
    public static event Action onLocalPlayerLoggedIn;
    public static event Action onLocalPlayerLoggedOut;
    public static event Action<long, string> onReportScoreFinished;
    public static event Action<long, string, string> onFailedToReportScore;
    public static event Action<string, float> onReportAchievementFinished;
    public static event Action<string, float, string> onFailedToReportAchievement;

    public static void authenticateLocalPlayer()
    {
    }

    public static bool isPlayerAuthenticated()
    {
        return false;
    }

    public static void setAchievementsAutoUpdate(bool autoUpdate)
    {
    }

    public static void reportScore(long score, string leaderboardId)
    {
        onFailedToReportScore?.Invoke(score, leaderboardId, "no player signed in");
    }

    public static void reportAchievement(string achievementId)
    {
        onFailedToReportAchievement?.Invoke(achievementId, 100f, "no player signed in");
    }

    public static void showLeaderboard(string leaderboardId)
    {
        Console.WriteLine("GameCenter: no player signed in, no leaderboard " + leaderboardId);
    }

    public static void showAchievements()
    {
        Console.WriteLine("GameCenter: no player signed in, no achievements");
    }
}
