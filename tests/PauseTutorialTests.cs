// The pause and the tutorial overlays of "GameScene" (issue 11), played through the scene as the host builds it.
using UnityEngine;
using Xunit;

/// <summary>
/// Plays area 8 stage 1 and area 1's first stages through the host. It pauses the run by button, by
/// the Escape key and by backgrounding, and opens tutorial pages with "place", which puts a page's
/// trigger object ahead of the runner. Each test begins with Stage, which writes the selection
/// prefs before Load so the scene reads them as it starts, then runs "wait 200". Page adds 90 more
/// waits so the runner reaches the trigger. Most checks compare the runner's x before and after: an
/// unchanged x means the run is held by the pause or by a page.
/// </summary>
public class PauseTutorialTests : GameTest
{
    /// <summary>
    /// Set by Stage after each load to the Player of the new scene, so every test must call Stage
    /// before reading it.
    /// </summary>
    Player player;
    /// <summary>
    /// GameObject.Find skips inactive objects, so an object counts as shown only while it is
    /// active.
    /// </summary>
    static bool Shown(string name) { return GameObject.Find(name) != null; }
    /// <summary>
    /// Counts the DrawLineObject components under "Lines"; 0 means no drawn line was kept.
    /// </summary>
    static int Lines() { return GameObject.Find("Lines").GetComponentsInChildren<DrawLineObject>().Length; }

    void Stage(int area, int stage)
    {
        PlayerPrefs.SetInt("SELECT_AREA", area);
        PlayerPrefs.SetInt("SELECT_STAGE", stage);
        Load("GameScene");
        player = Find<Player>("Player");
        Run("wait 200");
    }

    [Fact]
    public void TheButtonTheBackKeyAndTheBackgroundPauseTheRunAndResumeGoesOn()
    {
        Stage(8, 1);
        // All three ways to pause are checked on the same run, resuming between them so each pause
        // starts from a moving runner.
        foreach (string pause in new[] { "tap PauseButton", "key Escape", "background" })
        {
            Run(pause);
            float x = player.transform.position.x;
            Run("wait 50");
            // The pause text is passed as the failure message, so a failure tells which way of
            // pausing broke.
            Assert.True(Shown("PauseResumeButton") && !Shown("PauseRetryButton"), pause);
            // Exact equality: over 50 waits while paused the runner must not move at all.
            Assert.Equal(x, player.transform.position.x);
            Run("tap PauseResumeButton", "wait 5");
            Assert.False(Shown("Pause"));
            Assert.True(player.transform.position.x > x);
        }
    }

    [Theory]
    [InlineData("PauseRetryButton", "GameScene")]
    [InlineData("PauseTitleButton", "Title")]
    [InlineData("PauseCharaSelectButton", "CharaSelect")]
    [InlineData("PauseStageSelectButton", "StageSelect")]
    public void PauseButtonsFadeToTheirScenes(string button, string scene)
    {
        Stage(1, 2);
        Run("tap PauseButton");
        // Only the output after the tap is searched, so the "[scene] GameScene" line printed by
        // the load itself cannot match.
        int from = Output.Length;
        Run("tap " + button, "wait 40");
        Assert.Contains("[scene] " + scene, Output.Substring(from));
        // Leaving the pause through any of its buttons must leave Time.timeScale at 1.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ALinePageWaitsForALineFromStartToEndAndATapPageForATap()
    {
        Stage(1, 1);
        // The trigger goes 200 along at height 10, and 60 waits let the runner reach it and open
        // page 0.
        Run("place TutorialPoint 200 10", "wait 60");
        Assert.True(Shown("TutorialPage0(Clone)"));
        float x = player.transform.position.x;
        // This drag does not start at the page's start point: the page stays open, no line is kept
        // and the runner stays still.
        Run("drag 500 300 987 440", "wait 20");
        Assert.Equal(0, Lines());
        Assert.Equal(x, player.transform.position.x);
        // A drag from the start point to the end point closes page 0 at once, with no wait.
        Run("drag 367 440 987 440");
        Assert.False(Shown("TutorialPage0(Clone)"));
        Run("wait 75");
        // The line drawn for the page is still there 75 waits later, and by then the runner has
        // moved more than 20.
        Assert.True(Lines() > 0, "a line drawn in a tutorial lasts 3 s");
        Assert.True(player.transform.position.x > x + 20);

        // The second trigger is placed 20 ahead of wherever the runner is now, so 30 waits reach
        // it.
        Run("place TutorialPoint2 " + (player.transform.position.x + 20) + " 10", "wait 30");
        Assert.True(Shown("TutorialPage2(Clone)"));
        x = player.transform.position.x;
        // The tap at the screen centre comes 30 waits after the page opens; the tap closes the
        // page and the run goes on.
        Run("wait 30", "tap 667 375", "wait 30");
        Assert.False(Shown("TutorialPage2(Clone)"));
        Assert.True(player.transform.position.x > x);
    }

    void Page(int kind)
    {
        // The page object's name follows the kind number: kind 5 gives "TutorialPage5(Clone)".
        Run("place TutorialPoint" + kind + " 225 10", "wait 90");
        Assert.True(Shown("TutorialPage" + kind + "(Clone)"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheArrowPageSetsTheArrowsFlyingAndALineInTheirWayStopsThem(bool blocked)
    {
        Stage(1, 1);
        // The two arrows are placed before the page opens; the test expects them to start flying
        // only once the arrow page closes.
        Run("place ArrowHae1 250 2", "place ArrowHae2 262 12");
        Page(Tutorial.KIND_ALLOW);
        // This vertical drag closes page 1, the page opened by Page(Tutorial.KIND_ALLOW), as the
        // next assert checks by name.
        Run("drag 662 475 662 155");
        Assert.False(Shown("TutorialPage1(Clone)"));
        // In the blocked case a vertical line is drawn across the arrows' path before they arrive.
        if (blocked) Run("drag 972 400 972 100 3");
        Run("wait 60");
        Assert.Contains("[sound] ARROW", Output);
        // Blocked: the runner stays in its normal state and no death is recorded. Not blocked: the
        // result records a death by arrow.
        Assert.Equal(blocked, player.PlayerState == Player.STATE_NORMAL);
        Assert.Equal(blocked ? ResultTips.DEAD_NONE : ResultTips.DEAD_ARROW, player.result.mResultTips.State);
    }

    [Fact]
    public void TheGuideShowsOnTheFirstStageAndTheGoalPageClosesOnALateReleaseAndSendsItAway()
    {
        Stage(1, 1);
        // Page 8 is checked on stage 1, which is where the guide text shows beside it.
        Page(8);
        Assert.True(Shown("TutorialText"));
        // A tap one wait after the page opens does not close it; only the tap after the 30-wait
        // delay does.
        Run("tap 667 375", "wait 1");
        Assert.True(Shown("TutorialPage8(Clone)"));
        Run("wait 30", "tap 667 375", "wait 60");
        int from = Output.Length;
        // The output of "show" from here on must name no Tutorial object, which checks that the
        // goal page sent the guide away.
        Run("show");
        Assert.DoesNotContain("Tutorial", Output.Substring(from));
    }

    [Fact]
    public void TheBigRockPageClosesOnlyOnALineFromStartToEnd()
    {
        Stage(1, 1);
        Page(5);
        // The same rule as page 0 applies: a drag off the start point leaves page 5 open and keeps
        // no line.
        Run("drag 500 300 897 475", "wait 20");
        Assert.True(Shown("TutorialPage5(Clone)"));
        Assert.Equal(0, Lines());
        Run("drag 437 475 897 475");
        Assert.False(Shown("TutorialPage5(Clone)"));
    }
}
