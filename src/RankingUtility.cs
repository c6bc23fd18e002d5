using UnityEngine;

public class RankingUtility
{
    public static void Auth()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            Debug.Log(success ? "認証に成功しました" : "認証に失敗しました");
        });
    }

    // クリアしたステージ数をLeaderBoardに報告
    public static void ReportScore(int score)
    {
        Social.ReportScore(score, "LEADERBOARD_ID", (bool success) =>
        {
            Debug.Log(success ? "スコア報告は成功しました" : "スコア報告は失敗しました");
        });
    }
}
