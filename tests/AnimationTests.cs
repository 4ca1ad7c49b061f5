/*
 * Checks the scene's timed animations by starting a fresh install with Play.Start and advancing
 * simulated time with Play.Seconds or single Host.Frame calls. After each step it reads positions,
 * rotations, scales, texts and active flags by object name. Ranges are asserted while a tween is
 * still running, and exact values once it should have finished.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class AnimationTests
{
    [Fact]
    public void RingSwingsBetweenPlusAndMinusSeven()
    {
        Play.Start();
        Play.Seconds(2.5f);
        // Mid-swing only a range is checked. The extremes are checked to one decimal place at 5,
        // 10 and 15 seconds, so one swing between +7 and -7 is expected to take 5 seconds.
        Assert.InRange(Play.Z("Ring"), 3f, 4f);
        Play.Seconds(2.5f);
        Assert.Equal(7f, Play.Z("Ring"), 1);
        Play.Seconds(5f);
        Assert.Equal(-7f, Play.Z("Ring"), 1);
        Play.Seconds(5f);
        Assert.Equal(7f, Play.Z("Ring"), 1);
    }

    [Fact]
    public void SampleWindowMovesInAfterOneSecondAndOutAtThree()
    {
        Play.Start();
        Play.Seconds(0.9f);
        // At 0.9 seconds the one-second delay has not yet run out, so the window must still be at
        // -1000. By 1.5 seconds it should be partway in.
        Assert.Equal(-1000f, Play.At("SampleWindow").position.y);
        Play.Seconds(0.6f);
        Assert.InRange(Play.At("SampleWindow").position.y, -500f, -1f);
        Play.Seconds(1f);
        Assert.Equal(0f, Play.At("SampleWindow").position.y);
        // Elapsed time is 2.5 seconds before this step and 4.1 seconds after it. The window is
        // expected fully in at the first point and back at -1000 at the second.
        Play.Seconds(1.6f);
        Assert.Equal(-1000f, Play.At("SampleWindow").position.y);
    }

    [Fact]
    public void StarsHideTheConditionsPanelAndGrowOverTwoSeconds()
    {
        Play.Start();
        Scene.Find("Stars").SetActive(true);
        // The panel is checked before any frame runs, so activating the stars must hide it at
        // once.
        Assert.False(Play.Active("ConditionsBackPanel"));
        Play.Seconds(1f);
        Assert.InRange(Play.At("Stars").localScale.x, 0.5f, 0.9f);
        Play.Seconds(1.1f);
        Assert.Equal(1f, Play.At("Stars").localScale.x);
    }

    [Fact]
    public void RewardShowsTheLevelItemThenItsDescriptionAndLandsOnTheTarget()
    {
        Play.Start();
        Assert.Equal("KB_Objects_Area1_0", Play.Get<UnityEngine.UI.Image>("RewardImage").sprite.name);
        Assert.Equal("", Play.Text("RewardText"));
        // The text stays empty until 0.35 seconds have passed. The pivot is then expected at scale
        // 2 at 0.85 seconds and back at scale 1, on the target position, at 1.45 seconds.
        Play.Seconds(0.35f);
        Assert.Equal("An old sock.", Play.Text("RewardText"));
        Play.Seconds(0.5f);
        Assert.Equal(2f, Play.At("RewardPivot").localScale.x, 1);
        Play.Seconds(0.6f);
        Assert.Equal(1f, Play.At("RewardPivot").localScale.x);
        Assert.Equal(new Vector3(200f, 400f, 0f), Play.At("RewardPivot").position);
    }

    [Fact]
    public void ClosingTheRewardShrinksItsWindowAndHidesTheBlockPanel()
    {
        Play.Start();
        Play.Get<RewardClaim>("RewardClaim").close();
        // The block panel must be hidden on the close call itself, while the window's shrink to
        // zero is checked after 0.8 seconds.
        Assert.False(Play.Active("BlockPanel"));
        Play.Seconds(0.8f);
        Assert.Equal(Vector3.zero, Play.At("RewardWindow").localScale);
    }

    [Fact]
    public void ScreenshotShowsTheShareItemsThenSharesARealPng()
    {
        Play.Start();
        string stale = Path.Combine(Application.temporaryCachePath, "old.png");
        // The test writes this leftover file first and expects sharing to delete it.
        File.WriteAllText(stale, "");
        ScreenShoot camera = Play.Get<ScreenShoot>("Camera");
        Assert.Contains("CameraShutter", Play.Log(camera.TakeScreenshot));
        Assert.True(Play.Active("ShareItems"));
        Assert.False(Play.Active("PhotoButton"));
        // The share items are shown during the capture call, and one frame later they are swapped
        // back for the photo button.
        Host.Frame();
        Assert.False(Play.Active("ShareItems"));
        Assert.True(Play.Active("PhotoButton"));

        string shared = Play.Log(camera.ShareScreenshot);
        string path = Path.Combine(Application.temporaryCachePath, "shared img.png");
        Assert.Contains("Come and play with my cats: https://", shared);
        Assert.Contains(path, shared);
        // Compares the first four bytes of the shared file with a fixed header, so an empty or
        // text file fails.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(path)[..4]);
        Assert.False(File.Exists(stale));
    }
}
