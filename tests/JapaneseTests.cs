/*
 * Runs the game with LANG set to ja_JP and checks the Japanese variants of three things: the
 * interstitial ad, the rate dialog after the last stage and the stage text.
 */
using UnityEngine;
using Xunit;

public class JapaneseTests : GameTest
{
    public JapaneseTests() : base("ja_JP.UTF-8") { }

    [Fact]
    public void InJapanTheAdIsAdfurikuns()
    {
        PlayerPrefs.SetInt("Stage1", 1);
        PlayerPrefs.SetInt("AdStage", 4);
        OpenStage(1);
        Assert.Contains("[Adfurikun] interstitial ad 0", ClearStage());
        Assert.Equal("Main StageSelect\n", Run("scenes"));
        Assert.Equal("AdStage=1\n", Run("prefs AdStage"));
    }

    [Fact]
    public void TheRateDialogAfterTheLastStageSpeaksJapanese()
    {
        // A first clear of stage 0 lifts ClearStage from 29 to 30, which meets ReviewStage, so the
        // all-clear form of the dialog appears.
        PlayerPrefs.SetInt("ClearStage", 29);
        PlayerPrefs.SetInt("ReviewStage", 30);
        OpenStage(0);
        Assert.Contains("[dialog] 全ステージクリアおめでとうございます！ / このアプリを楽しんで頂けたでしょうか？"
            + "よろしければレビューをお願いします。 [はい] [あとで] [いいえ]", ClearStage());
    }

    [Fact]
    public void TheStageTextIsJapanese()
    {
        OpenStage(0);
        Assert.True(Find("JapaneseText").activeSelf);
        Assert.False(Find("EnglishText").activeSelf);
    }
}
