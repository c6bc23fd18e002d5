/*
 * Follows the cycle between the map and a stage. It covers the bars and buttons on the map and
 * opening a stage through the goal-image flight and fade. It covers clearing a stage with its
 * saves, scores, ads and rate dialog, and leaving it by Back, the escape key, Retry or Next. Tests
 * read scenes and prefs through host commands, along with the printed log of sounds, analytics,
 * social reports and dialogs.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageFlowTests : GameTest
{
    [Fact]
    public void EachBarLiesBetweenItsButtonAndTheOneItComesFrom()
    {
        Run("frames 2");
        Vector3 start = Find("Button05").transform.position, end = Find("Button04").transform.position;
        Transform bar = Find("Bar05").transform;
        Assert.Equal(0.5f * (start + end), bar.position);
        Assert.Equal(212.0f, bar.rotation.eulerAngles.z, 0.1f);
        // blank removes 1.1 button radii at each end (2.2 in all), scaled by screenRate.y, and the
        // bar covers 65% of the rest.
        float blank = 2.2f * CircleButton.radius * GameManager.screenRate.y;
        Assert.Equal(0.65f * ((end - start).magnitude - blank), bar.localScale.x, 0.001f);
        Assert.Equal(1.0f, Get<Image>("Bar05").color.a);
        // Bar00, on the first button, is fully transparent, while Bar05 is opaque.
        Assert.Equal(0.0f, Get<Image>("Bar00").color.a);
    }

    [Fact]
    public void TappingAnOpenStageFliesTheGoalImageToTheGoalAndOpensTheStage()
    {
        Vector3 button = Find("Button00").transform.position;
        Assert.Contains("[sound] ID3_B3_comp", Run("send Button00 OnClick", "frames 1"));
        Assert.Equal(button, Find("GoalImage").transform.position);
        Assert.Equal(1.0f, Get<SpriteRenderer>("GoalImage").color.a);
        // At 130 frames in all after the tap, the stage scene is loaded and its start is logged.
        string opened = Run("frames 129");
        Assert.Contains("[GA] screen Stage 000 : Stage00\n[GA] event Stage 000 : Stage00 / Start / 0", opened);
        Assert.Equal("Main StageBase Stage00\n", Run("scenes"));
        Assert.Equal(Find("Goal").transform.position, Find("GoalImage").transform.position);
        Assert.Equal(0.0f, Get<SpriteRenderer>("GoalImage").color.a);
        // Once the fade is done it no longer takes raycasts.
        Assert.False(Get<WhiteFade>("WhiteFade").IsRaycastTarget());
    }

    [Fact]
    public void LockedStagesAndStagesPastTheLastDoNotOpen()
    {
        // With fresh prefs stage 5 is locked, and tapping it prints nothing.
        Assert.Equal("", Run("send Button05 OnClick", "frames 130"));
        // Asking for stage number GetStageNum leaves the map in place.
        GameManager.ChangeStage(GameManager.GetStageNum());
        Assert.Equal("Main StageSelect\n", Run("scenes"));
    }

    [Fact]
    public void ClearingAStageSavesItOpensTheNextAndReturnsToTheMap()
    {
        OpenStage(0);
        TargetImage second = new GameObject("TargetImage2").AddComponent<TargetImage>();
        Engine.SetField(second, "waitTime", 0.5f);
        Engine.SetField(second, "rotateTime", 1.0f);
        Engine.SetField(second, "timeMax", 2.0f);
        string cleared = Run("frames 1", "contact Target ClearTrigger", "frames 1");
        Assert.Contains("[sound] ID9_B_comp", cleared);
        Assert.Contains("[Social] ReportScore LEADERBOARD_ID 1", cleared);
        Assert.Contains("[Social] ReportProgress ACHIEVEMENT_ID_1 100", cleared);
        Assert.Contains("[GA] event Stage 000 : Stage00 / Clear / 1", cleared);
        // Stage values read as 0 locked, 1 open and 2 cleared: stage 0 is now cleared, stage 1
        // open and stage 2 still locked.
        Assert.Equal("Stage0=2 Stage1=1 Stage2=0 ClearStage=1\n", Run("prefs Stage0 Stage1 Stage2 ClearStage"));
        Assert.False(Find("Target").activeSelf || Find("Goal").activeSelf);
        Assert.True(Find("TargetImage").activeSelf);
        Assert.Equal(1.0f, Get<SpriteRenderer>("GoalImage").color.a);
        Assert.Contains("BGMFadeOut", Get<Animator>("BGM").triggers);
        Assert.Equal("[sound] ID2_B_comp\n", Run("send BGM OnEndFadeOut"));
        Assert.Contains("Expand", Get<Animator>("ClearCircle").triggers);
        Assert.True(File.Exists(ScreenShot.fileName));

        string back = Run("frames 40");
        Assert.Contains("[sound] ID10_A_comp", back);
        Assert.Contains("Not show InterAd", back);
        // Both target images share one clock, 41 frames after the clear: 11 frames past the wait.
        Assert.Equal(66.0f, Find("TargetImage").transform.rotation.eulerAngles.z, 0.1f);
        Run("frames 120");
        Assert.Equal("Main StageSelect\n", Run("scenes"));
        Assert.Equal(Find("Button00").transform.position, Find("GoalImage").transform.position);
        Assert.Contains("BGMFadeIn", Get<Animator>("BGM").triggers);
        Assert.False(Get<WhiteFade>("WhiteFade").IsRaycastTarget());

        OpenStage(0);
        // A second clear of stage 0 reports no score and changes none of the saved values.
        Assert.DoesNotContain("ReportScore", ClearStage());
        Assert.Equal("Stage1=1 Stage2=0 ClearStage=1\n", Run("prefs Stage1 Stage2 ClearStage"));

        // Stage 2 was cleared by another route before stage 1's first clear, and stays cleared.
        PlayerPrefs.SetInt("Stage2", 2);
        OpenStage(1);
        ClearStage();
        // Stage 2's value of 2 is not lowered to 1 when stage 1's clear opens it, and ClearStage
        // rises to 2.
        Assert.Equal("Stage1=2 Stage2=2 ClearStage=2\n", Run("prefs Stage1 Stage2 ClearStage"));
    }

    [Fact]
    public void EveryFourthClearOutsideTheFirstStageShowsAnAppLovinAd()
    {
        PlayerPrefs.SetInt("Stage1", 1);
        OpenStage(1);
        // The counter goes up by one per clear; at 4 the clear shows the ad and resets the counter
        // to 1.
        Assert.Contains("Not show InterAd", ClearStage());
        Assert.Equal("AdStage=2\n", Run("prefs AdStage"));
        PlayerPrefs.SetInt("AdStage", 4);
        OpenStage(1);
        string ad = ClearStage();
        Assert.Contains("Show InterAd", ad);
        Assert.Contains("[AppLovin] interstitial ad", ad);
        Assert.Equal("AdStage=1\n", Run("prefs AdStage"));
        Assert.Equal("Main StageSelect\n", Run("scenes"));
        PlayerPrefs.SetInt("AdStage", 4);
        // On stage 0 the counter still rises from 4 to 5, but no ad is shown.
        OpenStage(0);
        Assert.DoesNotContain("interstitial", ClearStage());
        Assert.Equal("AdStage=5\n", Run("prefs AdStage"));
    }

    [Theory]
    [InlineData("0", 31, "Review")]
    [InlineData("1", 30, "Later Review")]
    [InlineData("2", 31, "Don't Review")]
    public void TheRateDialogOnTheReviewClearMovesTheNextReview(string button, int next, string ev)
    {
        PlayerPrefs.SetInt("ClearStage", 24);
        // AdStage is set to InterAdManager.adCount, yet the clear that brings the rate dialog
        // shows no interstitial, and AdStage ends at 4.
        PlayerPrefs.SetInt("AdStage", InterAdManager.adCount);
        PlayerPrefs.SetInt("Stage1", 1);
        OpenStage(1);
        string shown = ClearStage();
        Assert.Contains("[dialog] Congratulations! You have cleared 25 stages. / If you enjoy playing this app, "
            + "would you mind taking a moment to rate it? [Rate app] [Later] [No, thanks]", shown);
        Assert.DoesNotContain("interstitial", shown);
        Assert.Equal("AdStage=4\n", Run("prefs AdStage"));
        // Rate and No thanks move the next review to 31 and Later moves it to 30; each choice is
        // logged with the clear count 25.
        Assert.Contains("/ " + ev + " / 25", Run("send RateUsPopUp onPopUpCallBack " + button));
        Assert.Equal("ReviewStage=" + next + "\n", Run("prefs ReviewStage"));
        Assert.Null(Find("RateUsPopUp"));
    }

    [Fact]
    public void TheBackButtonStopsTheBeamAndReturnsToTheMap()
    {
        OpenStage(0);
        Run("touch began 540 960", "frames 1");
        // Touching starts the UFOMove effect, which Back must stop.
        Assert.True(MonoSingleton<SoundManager>.instance.IsPlayingSE("UFOMove"));
        Assert.Contains("/ Back /", Run("send Back OnBack", "frames 40"));
        Assert.Equal("Main StageSelect\n", Run("scenes"));
        Assert.False(MonoSingleton<SoundManager>.instance.IsPlayingSE("UFOMove"));
    }

    [Fact]
    public void TheBackKeyLeavesAStageAndQuitsOnTheMap()
    {
        OpenStage(0);
        Assert.Contains("/ AndroidBack /", Run("key escape", "frames 40"));
        Assert.Equal("Main StageSelect\n", Run("scenes"));
        // On the map the same key quits: Application.Quit is printed and Engine.quitRequested is
        // set.
        Assert.Contains("Application.Quit", Run("key escape", "frames 1"));
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void RetryLoadsTheSameStageAgain()
    {
        OpenStage(0);
        GameObject target = Find("Target");
        // Retry logs exactly one Start within 20 frames and reloads the same scenes.
        Assert.Single(Regex.Matches(Run("send Retry OnRetry", "frames 20"), "/ Start /"));
        Assert.Equal("Main StageBase Stage00\n", Run("scenes"));
        // The old Target has been destroyed, so it compares as false, and a new one exists.
        Assert.False(target);
        Assert.NotNull(Find("Target"));
        // No second Start comes later, and by 55 frames the white fade is fully clear.
        Assert.DoesNotContain("/ Start /", Run("frames 35"));
        Assert.Equal(0.0f, Get<Image>("WhiteFade").color.a);
    }

    [Fact]
    public void NextStageOpensTheFollowingStageAndWrapsAfterTheLast()
    {
        OpenStage(0);
        Assert.True(GameManager.HasNextStage());
        GameManager.GoNextStage();
        Assert.Contains("[GA] screen Stage 001 : Stage01", Run());
        Assert.Equal("Main StageBase Stage01\n", Run("scenes"));
        PlayerPrefs.SetInt("Stage29", 1);
        // Escape leaves stage 1 for the map before stage 29 is opened.
        Run("key escape", "frames 40");
        OpenStage(29);
        Assert.False(GameManager.HasNextStage());
        GameManager.GoNextStage();
        // EndsWith because the output also holds what GoNextStage printed before the scenes
        // command.
        Assert.EndsWith("Main StageBase Stage00\n", Run("scenes"));
    }
}
