/*
 * Checks what game start writes to saved preferences: defaults on a fresh save, and no overwrite
 * of earlier values on a later start.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartOnAFreshSaveOpensTheFirstStageAndTheMap()
    {
        Assert.Equal("Main StageSelect\n", Run("scenes"));
        Assert.Equal(1, PlayerPrefs.GetInt("Stage0"));
        // Each stage after index 0 starts at zero on a fresh save.
        for (int i = 1; i < GameManager.GetStageNum(); i++) { Assert.Equal(0, PlayerPrefs.Get("Stage" + i)); }
        Assert.Equal("ClearStage=0 ReviewStage=25 AdStage=1 StagePosition=1\n",
            Run("prefs ClearStage ReviewStage AdStage StagePosition"));
    }

    [Fact]
    public void StartAgainKeepsSavedProgress()
    {
        PlayerPrefs.SetInt("Stage1", 2);
        PlayerPrefs.SetInt("ClearStage", 7);
        PlayerPrefs.SetInt("ReviewStage", 30);
        PlayerPrefs.SetInt("AdStage", 3);
        // Stage0 was never set in this test, so its value 1 comes from start itself.
        Restart();
        Assert.Equal("Stage0=1 Stage1=2 ClearStage=7 ReviewStage=30 AdStage=3\n",
            Run("prefs Stage0 Stage1 ClearStage ReviewStage AdStage"));
    }
}
