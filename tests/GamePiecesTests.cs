// The pickups and hazards placed in a running course (`place`), as a player meets them from the start of stage 1-2:
// the runner starts at x 145, lands near x 220 and runs on the start floor to x 264; a block at 262 stops it there.
using UnityEngine;
using Xunit;

public class GamePiecesTests : GameTest
{
    Player player;

    /// <summary>
    /// Called by hand at the head of each test. The 200-frame wait lets the runner leave its start
    /// before anything is placed at course x, y.
    /// </summary>
    void Start()
    {
        PlayerPrefs.SetInt("SELECT_AREA", 1);
        PlayerPrefs.SetInt("SELECT_STAGE", 2);
        Load("GameScene");
        player = Find<Player>("Player");
        Run("wait 200");
    }

    /// <summary>
    /// Converts course points to screen points through the main camera, so a line can be drawn at
    /// course coordinates, in 4 drag steps.
    /// </summary>
    void DragWorld(float x1, float y1, float x2, float y2)
    {
        Host.Drag(Camera.main.WorldToScreenPoint(new Vector3(x1, y1)), Camera.main.WorldToScreenPoint(new Vector3(x2, y2)), 4);
    }

    [Fact]
    public void StarsScoreDoubledUnderTheLensTheMagnetPullsThemInAndChalkRefills()
    {
        Start();
        // Half a gauge leaves room to see the chalk refill, 0.5 to 0.65. The block at 262 holds
        // the runner until every piece is met.
        Find<LineGauge>("LineGauge").Point = 0.5f;
        Run("place Magnet 225 6", "place Glass 230 6", "place Chalk 235 6", "place Star 245 20", "place BigStar 250 6", "place BreakBlock 262 15", "wait 250");

        // Under the lens the pickups count double, so 220 is twice the 110 of the star and big
        // star together. The star at height 20 is off the runner's line, and the test relies on
        // the magnet pulling it in.
        Assert.Contains("[text] Score: 220", Output);
        Assert.Equal(0.65f, Find<LineGauge>("LineGauge").Point, 3);
    }

    /// <summary>
    /// Cause is compared with the ResultTips state. Because the needle gives 2 here and DEAD_NEEDLE
    /// in a later test, DEAD_NEEDLE must equal 2.
    /// </summary>
    [Theory]
    [InlineData("Needle 240 2", 2)]
    [InlineData("Enemy 245 3", 11)]
    [InlineData("BigRock 240 20", 3)]
    [InlineData("Icicle 240 20", 5)]
    [InlineData("Eraser 230 6", 6)]
    [InlineData("Arrow 250 10", 4)]
    [InlineData("ArrowFiger 250 10", 4)]
    public void AHazardEndsTheRunWithItsCause(string place, int cause)
    {
        Start();
        Run("place " + place, "wait 100");

        Assert.Contains("[sound] GAMEOVER", Output);
        Assert.Equal(cause, player.result.mResultTips.State);
    }

    [Fact]
    public void TheDrillBreaksABlockAndABubble()
    {
        Start();
        // The drill must carry the runner through the block at 255 and past 264, where the start
        // floor ends, and also remove the bubble at 275.
        Run("place Drill 230 6", "place BreakBlock 255 15", "place Bubble 275 8", "wait 130");

        Assert.Contains("[sound] BLOCK_BREAK", Output);
        Assert.True(player.transform.position.x > 264);
        Assert.Null(GameObject.Find("Bubble"));
    }

    [Fact]
    public void AStarScoresASecondLater()
    {
        Start();
        Run("place Star 235 6");
        while (player.mStockScore == 0) Run("wait 1");
        Run("wait 48");
        Assert.Equal(0, player.score.score);
        Run("wait 2");
        Assert.Equal(10, player.score.score);
        Assert.Equal(0, player.mStockScore);
    }

    [Fact]
    public void AStarStillStockedWhenTheRunEndsCountsInTheResult()
    {
        Start();
        // The needle ends the run while the star is still stocked. The result must still show its
        // 10, and the play points become 1.
        Run("place Star 235 6", "place Needle 245 2", "wait 400");

        Assert.Contains("[text] ResultScore: 10", Output);
        Assert.Equal(1, PlayerPrefs.GetInt("GAME_PLAY_POINT"));
    }

    [Fact]
    public void TheLensTimesOutAfterEightSeconds()
    {
        Start();
        Run("place Glass 230 6", "place BreakBlock 262 15");
        while (!player.GlassFlg) Run("wait 1");
        Run("wait 395");
        Assert.True(player.GlassSprite.gameObject.activeSelf);
        Run("wait 10");
        Assert.False(player.GlassSprite.gameObject.activeSelf);
        Assert.Contains("[sound] USE_LENS stopped", Output);
    }

    [Fact]
    public void InvincibilityHoldsOffANeedleUntilItEnds()
    {
        Start();
        // After SpeedUp at 225 the runner is still normal at 140 frames despite the needle at 245.
        // By 200 frames the needle death is recorded.
        Run("place SpeedUp 225 6", "place Needle 245 2", "wait 140");
        Assert.Equal(Player.STATE_NORMAL, player.PlayerState);
        Run("wait 60");
        Assert.Equal(ResultTips.DEAD_NEEDLE, player.result.mResultTips.State);
    }

    [Theory]
    [InlineData("BigRock 245 45", 0)]
    [InlineData("Arrow 300 14", 60)]
    [InlineData("ArrowFiger 300 14", 0)]
    public void ADrawnLineStopsARockOrAnArrow(string hazard, int wait)
    {
        Start();
        // The runner waits at the block at 262 while a slanted line from (235, 27) to (275, 3) is
        // drawn in front of it. In the Arrow case the line is drawn 60 frames after placing, and
        // in the others at once.
        Run("place BreakBlock 262 15", "wait 110", "place " + hazard, "wait " + wait);
        DragWorld(235, 27, 275, 3);
        Run("wait 200");

        Assert.Equal(Player.STATE_NORMAL, player.PlayerState);
    }

    [Theory]
    [InlineData("TrampolineMap 240 1")]
    [InlineData("TrampolineAlbelio 240 1")]
    public void ATrampolineThrowsTheRunnerUp(string trampoline)
    {
        Start();
        Run("place " + trampoline, "wait 120");

        Assert.Contains("[sound] TRAMPOLINE", Output);
        // The runner is expected above height 30 within 120 frames, well over the floor it runs
        // on.
        Assert.True(player.transform.position.y > 30);
    }

    [Fact]
    public void ASmallPartKeepsTheRunnerSmallPastTheSmallItem()
    {
        Start();
        // The Small item shrinks the runner, and the CharacterSmall piece must keep it at scale
        // 0.6 long after the item alone would.
        Run("place Small 225 6", "place CharacterSmall 230 0", "place BreakBlock 262 15", "wait 400");

        Assert.Equal(0.6f, player.transform.localScale.x, 3);
    }

    [Fact]
    public void ALogSwimsLeftPushingTheRunnerBack()
    {
        Start();
        // The log stands where the block usually does. After 210 frames the runner must be back
        // behind x 240.
        Run("place Maruta 262 8", "wait 210");

        Assert.True(player.transform.position.x < 240);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MagicKnocksTheRunnerBackUnlessALineStopsIt(bool line)
    {
        Start();
        Run("place BreakBlock 262 15", "wait 110", "place EnemyAttack 330 10");
        if (line) DragWorld(285, 30, 280, 0);
        // Tracks the least x over 90 frames. A runner held near 262 by the block counts as pushed
        // back once it drops to 253 or below. The near-vertical line from x 285 to 280 stands
        // between the runner and the magic at 330.
        float least = player.transform.position.x;
        for (int i = 0; i < 90; i++, Run("wait 1")) least = Mathf.Min(least, player.transform.position.x);

        Assert.Equal(line, least > 253);
    }

    [Fact]
    public void ARivalTriggerThrowsTheRivalOverTheGap()
    {
        Start();
        // The rival must be above height 20 within 140 frames of the trigger at 250.
        Run("place RivalAction 250 10", "wait 140");

        Assert.True(Find<Rival>("Rival").transform.position.y > 20);
    }
}
