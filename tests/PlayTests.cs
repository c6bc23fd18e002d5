/*
 * Plays stages through host commands. Touch lines move the UFO and switch its beam, contact and
 * part lines start and end collisions, and frames advance time by one sixtieth of a second each.
 * Tests unlock a stage in PlayerPrefs where needed and open it. They then read velocities,
 * collider and active flags, colours, scales and the printed sound names.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    static Vector2 Velocity(string name)
    {
        return Get<Rigidbody2D>(name).velocity;
    }

    // The ship damps its velocity in the same frame that a drag sets it.
    const float decel = 1.0f - 5.0f / 60.0f;

    [Fact]
    public void ATouchDragsTheUfoAndHoldsTheBeamOnUntilLifted()
    {
        PlayerPrefs.SetInt("Stage1", 1);
        OpenStage(1);
        // 540, 960 is the middle of the 1080 by 1920 Screen.
        string on = Run("touch began 540 960", "frames 1");
        Assert.True(Find("Light").activeSelf);
        Assert.False(Get<PolygonCollider2D>("Light").enabled);
        Run("touch moved 541 960", "frames 1");
        // decel is 1 − 5/60 ≈ 0.9167, so the one-pixel drag gives 2.5 × 0.9167 ≈ 2.29 and the
        // further 60-pixel drag gives 5.0 × 0.9167 ≈ 4.58.
        Assert.Equal(2.5f * decel, Velocity("UFO").x, 0.01f);
        Run("touch moved 601 960", "frames 1");
        Assert.Equal(5.0f * decel, Velocity("UFO").x, 0.01f);
        // After 40 more frames, about two thirds of a second, the beam's collider is on; during
        // the charge the beam only shows.
        Run("frames 40");
        Assert.True(Get<PolygonCollider2D>("Light").enabled);
        // on holds the touch frame's output, so ID1_D_comp is printed once across that frame and
        // the first frame after the charge.
        Assert.Single(Regex.Matches(on + Run("frames 1"), "ID1_D_comp"));
        Run("touch ended 601 960", "frames 1");
        Assert.False(Find("Light").activeSelf);
        // Lifting the finger hides the beam and stops the UFOMove effect.
        Assert.False(MonoSingleton<SoundManager>.instance.IsPlayingSE("UFOMove"));
    }

    [Fact]
    public void TheBeamBarsFadeInFromMinToMaxAlpha()
    {
        PlayerPrefs.SetInt("Stage1", 1);
        OpenStage(1);
        Run("touch began 540 960", "frames 1");
        // One frame after the touch the bar's alpha is near 0.2; 41 frames in, it has reached 0.8,
        // each within 0.05.
        Assert.Equal(0.2f, Get<SpriteRenderer>("LightBar(Clone)").color.a, 0.05f);
        Run("frames 40");
        Assert.Equal(0.8f, Get<SpriteRenderer>("LightBar(Clone)").color.a, 0.05f);
    }

    [Fact]
    public void TheChargedBeamLiftsTheTargetAndDropsItWhenReleasedOrLost()
    {
        PlayerPrefs.SetInt("Stage1", 1);
        OpenStage(1);
        Run("touch began 540 960", "frames 40", "contact Light Target", "frames 1");
        Assert.True(Velocity("Target").y > 0.0f);
        Run("touch moved 601 960", "frames 1");
        // While the target is lifted, the same 60-pixel drag gives only 1.5 × decel ≈ 1.38 instead
        // of 4.58.
        Assert.Equal(1.5f * decel, Velocity("UFO").x, 0.05f);
        Run("touch ended 601 960", "frames 1");
        // Releasing the touch drops the target at a speed of about −5.
        Assert.Equal(-5.0f, Velocity("Target").y, 0.1f);

        Run("touch began 540 960", "frames 40");
        Assert.True(Velocity("Target").y > 0.0f);
        // The target leaving the beam drops it the same way.
        Run("part Light Target", "frames 1");
        Assert.Equal(-5.0f, Velocity("Target").y, 0.1f);
    }

    [Fact]
    public void TheUfoGetsItsFullSpeedBackSecondsAfterAPull()
    {
        PlayerPrefs.SetInt("Stage1", 1);
        OpenStage(1);
        Run("touch began 540 960", "frames 40", "contact Light Target", "frames 1");
        Run("touch ended 540 960", "part Light Target", "frames 240");
        Run("touch began 540 960", "frames 1", "touch moved 601 960", "frames 1");
        Assert.Equal(5.0f * decel, Velocity("UFO").x, 0.01f);
    }

    [Fact]
    public void HitsPlayTheSoundsOfWhatWasHit()
    {
        PlayerPrefs.SetInt("Stage1", 1);
        OpenStage(1);
        // The first two wall hits print nothing; every later check waits 31 frames before its
        // contacts.
        Assert.Equal("", Run("contact Target LeftWall", "contact Plank RightWall", "frames 31"));
        // Two hits in one frame print ID6_A_comp only once.
        string twice = Run("contact Target RightWall", "contact UFO LeftWall", "frames 1");
        Assert.Single(Regex.Matches(twice, "ID6_A_comp"));
        // A hit with the plank plays ID7_A_comp and not the wall sound.
        string plank = Run("frames 31", "contact UFO Plank", "frames 1");
        Assert.Contains("[sound] ID7_A_comp", plank);
        Assert.DoesNotContain("ID6_A_comp", plank);
        // Piston hits play only ID8_A_comp, even when the piston touches both the target and the
        // plank in that frame.
        string piston = Run("frames 31", "contact Piston Target", "contact Piston Plank", "frames 1");
        Assert.Contains("[sound] ID8_A_comp", piston);
        Assert.DoesNotContain("ID6_A_comp", piston);
        Assert.DoesNotContain("ID7_A_comp", piston);
    }

    [Fact]
    public void TheTutorialLeadsFromTheTargetToTheGoalOnTheFirstStage()
    {
        // Stage 0 opens without any PlayerPrefs, while the other tests first set Stage1 to 1.
        string shown = OpenStage(0);
        Assert.Contains("/ Magnet Tutorial /", shown);
        Assert.Contains("/ Drag Tutorial /", shown);
        Assert.True(Find("VacuumTutorial").activeSelf && Find("DragMove").activeSelf);
        Assert.False(Find("GoalTutorial").activeSelf);
        // The vacuum hint sits exactly 3 units above the target.
        Assert.Equal(Find("Target").transform.position + 3.0f * Vector3.up, Find("VacuumTutorial").transform.position);

        // Grabbing the target with the charged beam switches to the goal hint; the objects swap
        // one frame after the text is printed.
        string goal = Run("touch began 540 960", "frames 40", "contact Light Target", "frames 2");
        Assert.Contains("/ Goal Tutorial /", goal);
        Run("frames 1");
        Assert.False(Find("VacuumTutorial").activeSelf);
        Assert.True(Find("GoalTutorial").activeSelf);
        Assert.Equal(0.0f, Find("DragMove").transform.position.y, 0.3f);

        // When the target leaves the beam, the vacuum hint comes back.
        Run("part Light Target", "frames 2");
        Assert.True(Find("VacuumTutorial").activeSelf);
        Assert.False(Find("GoalTutorial").activeSelf);

        // Six moves to x = 600, 1200, …, 3600 drag far past the 1080-pixel screen width, and the
        // drag hint counts that as ended.
        for (int i = 0; i < 6; i++) { Run("touch moved " + (600 * i + 600) + " 960", "frames 1"); }
        Assert.True(Get<Drag>("DragMove").IsEndDrag());

        Run("contact Target ClearTrigger", "frames 2");
        Assert.False(Find("VacuumTutorial").activeSelf || Find("GoalTutorial").activeSelf || Find("DragMove").activeSelf);
    }

    [Fact]
    public void OtherStagesShowNoTutorial()
    {
        PlayerPrefs.SetInt("Stage1", 1);
        OpenStage(1);
        Assert.False(Find("VacuumTutorial").activeSelf || Find("DragMove").activeSelf);
    }

    /// <summary>
    /// The radius grows by 0.56 per size, and the largest donut scale is radius / 1.68; for Middle,
    /// 1.12 / 1.68 = 2/3.
    /// </summary>
    [Theory]
    [InlineData(0, "Small", 0.56f, 1.0f / 3.0f)]
    [InlineData(1, "Middle", 1.12f, 2.0f / 3.0f)]
    [InlineData(2, "Large", 1.68f, 1.0f)]
    public void TheCircleForceShowsOnlyItsSize(int stageNo, string size, float radius, float donut)
    {
        PlayerPrefs.SetInt("Stage" + stageNo, 1);
        OpenStage(stageNo);
        Transform force = Find("CircleForce").transform;
        // Only the child named after the size is active.
        for (int i = 0; i < force.childCount; i++) { Assert.Equal(force.GetChild(i).name == size, force.GetChild(i).gameObject.activeSelf); }
        Assert.Equal(radius, Get<CircleCollider2D>("CircleForce").radius, 0.001f);
        Assert.False(Get<SpriteMask>(size).showMaskGraphics);
        Assert.Equal(new Color(0.5f, 0.8f, 1.0f), Get<SpriteRenderer>(size + "Donut").color);
        float largest = 0.0f;
        // 90 frames span a full shrink-and-rest cycle (see DonutsShrinkRestAndRepeat), so the
        // largest scale is caught.
        for (int i = 0; i < 90; i++) { Run("frames 1"); largest = System.Math.Max(largest, Find(size + "Donut").transform.localScale.x); }
        Assert.Equal(donut, largest, 0.02f);
    }

    [Fact]
    public void ForcesPullWhatIsInThem()
    {
        PlayerPrefs.SetInt("Stage1", 1);
        OpenStage(1);
        Run("touch began 540 960", "contact Target CircleForce", "frames 1");
        Assert.True(Velocity("Target").y > 0.0f);
        // After leaving the circle and touching the goal, the target is pushed sideways, while the
        // UFO in the goal keeps zero velocity.
        Run("part Target CircleForce", "contact Target Goal", "contact UFO Goal", "frames 1");
        Assert.True(Velocity("Target").x > 0.0f);
        Assert.Equal(Vector2.zero, Velocity("UFO"));
    }

    [Fact]
    public void DonutsShrinkRestAndRepeat()
    {
        OpenStage(0);
        Transform donut = Find("SmallDonut").transform;
        int shrinks = 0, rests = 0, repeats = 0;
        float previous = -1.0f;
        // The first frame only sets previous, so 89 frames are split among rests, shrinks and the
        // single frame where the scale jumps back up.
        for (int i = 0; i < 90; i++)
        {
            Run("frames 1");
            float scale = donut.localScale.x;
            if (scale == 0.0f) { rests++; }
            else if (scale < previous) { shrinks++; }
            else if (previous >= 0.0f) { repeats++; }
            previous = scale;
            // On every frame the donut's renderer stays one sorting step above its mask's
            // renderer.
            Assert.Equal(Get<SpriteMask>("SmallDonut").getRenderer().sortingOrder + 1, Get<SpriteRenderer>("SmallDonut").sortingOrder);
        }
        Assert.InRange(rests, 28, 31);
        Assert.InRange(shrinks, 57, 60);
        Assert.Equal(1, repeats);
    }

    [Fact]
    public void GimmicksAndWallsStandWhereTheyShould()
    {
        OpenStage(0);
        Vector3 piston = Find("Piston").transform.position;
        Assert.Equal(3.0f, piston.x);
        Assert.NotEqual(0.0f, piston.y);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation, Get<Rigidbody2D>("Piston").constraints);
        Assert.Equal(0.634f, Get<BoxCollider2D>("Plank").size.x);
        Assert.Equal(0.5769f, Get<BoxCollider2D>("Plank").size.y, 0.0001f);
        // The ceiling's child is stretched to 36 by 1 and sits on its parent's position.
        Transform ceiling = Find("Ceiling").transform.GetChild(0);
        Assert.Equal(new Vector3(36, 1, 1), ceiling.localScale);
        Assert.Equal(Find("Ceiling").transform.position, ceiling.position);
        Transform upper = Find("UpperUfoObstacle").transform.GetChild(0);
        // Rotated by 90 degrees, the child's 38-unit length runs vertically.
        Assert.Equal(90.0f, upper.rotation.eulerAngles.z);
        Assert.Equal(new Vector3(38, 1, 1), upper.localScale);
        Assert.Equal(3, Find("PopSet").transform.childCount);
        Assert.Equal(new Vector3(21.15f, 8, 1), Find("PopSet").transform.GetChild(1).position);
        Assert.Equal(-5.0f, Find("LeftWall").transform.position.x, 0.001f);
        Assert.Equal(5.0f, Find("RightWall").transform.position.x, 0.001f);
        Assert.Equal(-4.18f, Find("LeftTree").transform.position.x, 0.001f);
        Assert.Equal(4.51f, Find("RightTree").transform.position.x, 0.001f);
        // GameTest sets LANG to en_US by default, so the English text shows.
        Assert.True(Find("EnglishText").activeSelf);
        Assert.False(Find("JapaneseText").activeSelf);
    }
}
