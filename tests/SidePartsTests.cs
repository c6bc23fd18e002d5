/*
 * Checks the parts of the game outside stage play: the sound settings panel, the native popup
 * wrappers, the MoveTo tween and the analytics button log. Each is driven through host commands or
 * direct calls on a fresh engine.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SidePartsTests : GameTest
{
    [Fact]
    public void TheSoundPanelStepsTheVolumeAndCyclesTheSounds()
    {
        AudioSource[] sources = MonoSingleton<SoundManager>.instance.GetComponents<AudioSource>();
        Assert.Equal("[sound] ID3_B_2\n", Run("send BGMSEManager OnClickSys"));
        foreach (AudioSource se in sources) { Assert.Equal(0.85f, se.volume, 0.0001f); }
        Assert.Contains("text 0.8", Run("send BGMSEManager OnClickSEDown", "show Text"));
        // Ten presses from 0.8 would reach −0.2, so the shown value stops at 0.0.
        for (int i = 0; i < 10; i++) { Run("send BGMSEManager OnClickSEDown"); }
        Assert.Contains("text 0.0", Run("show Text"));
        float before = sources[0].volume;
        // One step up from 0.0 shows 0.1 but raises each source's volume by only 0.05.
        Assert.Contains("text 0.1", Run("send BGMSEManager OnClickSEUp", "show Text"));
        Assert.Equal(before + 0.05f, sources[0].volume, 0.0001f);
        // In the same way, ten presses from 0.1 stop at 1.0.
        for (int i = 0; i < 10; i++) { Run("send BGMSEManager OnClickSEUp"); }
        Assert.Contains("text 1.0", Run("show Text"));

        // OnClickSys cycles through ID3_B_2, ID3_B_3 and ID3_B, and the last setting puts every
        // source back at 1.0.
        Assert.Equal("[sound] ID3_B_3\n", Run("send BGMSEManager OnClickSys"));
        Assert.Equal("[sound] ID3_B\n", Run("send BGMSEManager OnClickSys"));
        foreach (AudioSource se in MonoSingleton<SoundManager>.instance.GetComponents<AudioSource>()) { Assert.Equal(1.0f, se.volume, 0.0001f); }
        // Col1 and Col3 alternate between their B and A variants, while Col2 runs B, C, A; each
        // press comes after a wait of 31 frames.
        Assert.Equal("[sound] ID6_B_sk580\n", Run("frames 31", "send BGMSEManager OnClickCol1"));
        Assert.Equal("[sound] ID6_A_sk580\n", Run("frames 31", "send BGMSEManager OnClickCol1"));
        Assert.Equal("[sound] ID7_B_sk280\n", Run("frames 31", "send BGMSEManager OnClickCol2"));
        Assert.Equal("[sound] ID7_C_sk280\n", Run("frames 31", "send BGMSEManager OnClickCol2"));
        Assert.Equal("[sound] ID7_A_sk280\n", Run("frames 31", "send BGMSEManager OnClickCol2"));
        Assert.Equal("[sound] ID8_B_sk380\n", Run("frames 31", "send BGMSEManager OnClickCol3"));
        Assert.Equal("[sound] ID8_A_sk380\n", Run("frames 31", "send BGMSEManager OnClickCol3"));
    }

    [Fact]
    public void NativePopupsShowTheDialogAndCompleteOnce()
    {
        List<MNDialogResult> results = new List<MNDialogResult>();
        // Expected results: Android and iOS with 0 give YES, WP8 Ok gives YES, Cancel then Ok
        // gives NO alone, and two WP8Message callbacks give one YES. Each popup completes once and
        // then is gone.
        MNAndroidMessage.Create("Title", "Message").OnComplete += results.Add;
        Assert.Equal("[dialog] Title / Message [Ok]\n", Run("send AndroidPopUp onPopUpCallBack 0"));
        MNIOSMessage.Create("Title", "Message", "Close").OnComplete += results.Add;
        Assert.Equal("[dialog] Title / Message [Close]\n", Run("send IOSPopUp onPopUpCallBack 0"));
        MNWP8Dialog.Create("Title", "Message").OnComplete += results.Add;
        Run("send WP8Dialog OnOkDel");
        MNWP8Dialog.Create("Title", "Message").OnComplete += results.Add;
        Run("send WP8Dialog OnCancelDel", "send WP8Dialog OnOkDel");
        MNWP8Message.Create("Title", "Message").OnComplete += results.Add;
        Run("send WP8Message onPopUpCallBack", "send WP8Message onPopUpCallBack");
        Assert.Equal(new[] { MNDialogResult.YES, MNDialogResult.YES, MNDialogResult.YES, MNDialogResult.NO, MNDialogResult.YES }, results);
        Assert.Null(Find("AndroidPopUp") ?? Find("IOSPopUp") ?? Find("WP8Dialog") ?? Find("WP8Message"));
    }

    [Fact]
    public void MoveToBringsAnObjectToThePlaceInTheTimeGiven()
    {
        GameObject moved = new GameObject("Moved");
        // The move covers three units in one second. After 30 frames x is near 1.5, after 61 it is
        // exact, the object still lives and the tween component is removed.
        moved.MoveTo(new Vector3(3.0f, 0.0f, 0.0f), 1.0f);
        Run("frames 30");
        Assert.Equal(1.5f, moved.transform.position.x, 0.06f);
        Run("frames 31");
        Assert.Equal(new Vector3(3.0f, 0.0f, 0.0f), moved.transform.position);
        Assert.True(moved);
        Assert.False(moved.GetComponent<SA_ValuesTween>());
    }

    [Fact]
    public void ButtonEventsGoToAnalyticsWhenItIsThere()
    {
        GameManager.SetGAButtonLogEvent("Share");
        // Run() with no commands just collects what SetGAButtonLogEvent printed.
        Assert.Equal("[GA] event Share / OnClick / \n", Run());
        // With the GoogleAnalytics object destroyed, the same call prints nothing.
        Object.Destroy(Find("GoogleAnalytics"));
        GameManager.SetGAButtonLogEvent("Share");
        Assert.Equal("", Run());
    }
}
