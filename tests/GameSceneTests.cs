/*
 * Plays GameScene through drags, teleports and frame waits, and checks line drawing, the runner,
 * the goal, part laying in the endless and bonus areas, music, chalk use, death causes and the
 * rival race. Stage writes the area and stage to PlayerPrefs, loads the scene and looks up the
 * runner, so tests call it again to switch stages. Waits of about 250 frames get past the start,
 * where the runner is still in its start state at 150. Map checks use parts laid 133.35 apart from
 * x 197.4, counted by PushNumber.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest
{
    Player player;

    /// <summary>
    /// Each load brings a new Player, so the field is refreshed on every call.
    /// </summary>
    void Stage(int area, int stage)
    {
        PlayerPrefs.SetInt("SELECT_AREA", area);
        PlayerPrefs.SetInt("SELECT_STAGE", stage);
        Load("GameScene");
        player = Find<Player>("Player");
    }

    static Vector3 Screen(float x, float y) { return Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)); }

    [Fact]
    public void ADragLeavesTurnedScaledLines()
    {
        Stage(1, 2);
        Run("wait 250");
        // The drag goes right and down on screen. Every line piece must be stretched beyond 1
        // along x and turned past 180 degrees around z, a downward slope.
        Host.Drag(new Vector3(700, 300), new Vector3(1000, 150), 10);

        var lines = GameObject.Find("Lines").GetComponentsInChildren<DrawLineObject>();
        Assert.NotEmpty(lines);
        Assert.All(lines, l => Assert.True(l.transform.localScale.x > 1 && l.transform.eulerAngles.z > 180));
    }

    [Fact]
    public void TheRunnerLandsOnADrawnLineAndRunsAlongIt()
    {
        Stage(1, 2);
        Run("wait 250");
        while (player.transform.position.x < 240) Run("wait 1");
        Host.Drag(Screen(250, 0), Screen(350, 0), 4);
        Run("wait 60");

        Assert.True(player.transform.position.x > 264, "past the start floor");
        Assert.InRange(player.transform.position.y, 5f, 9f);
        Assert.Equal(Player.STATE_NORMAL, player.PlayerState);
    }

    /// <summary>
    /// Sets a rightward velocity of 40 along with the position, so the runner arrives already
    /// moving forward.
    /// </summary>
    void Teleport(float x, float y)
    {
        player.transform.position = new Vector3(x, y, 0);
        player.GetComponent<Rigidbody>().velocity = new Vector3(40, 0, 0);
    }

    [Fact]
    public void ReachingTheGoalSavesTheClearPlaysTheClearAndStartsTheResult()
    {
        Stage(1, 2);
        Run("wait 250");
        // x 1250 is the goal of stage 1-2. The clear flag, GOAL sound and goal letters are
        // expected within 60 frames.
        Teleport(1250, 8);
        Run("wait 60");
        Assert.Equal(1, PlayerPrefs.GetInt("DEFINE_CLEAR_1_2"));
        Assert.Contains("[sound] GOAL", Output);
        Assert.True(Find<tk2dSprite>("Goal_l").color.a > 0, "GOAL letters show");
        int score = player.score.score;
        float chalk = Find<LineGauge>("LineGauge").Point;
        Run("wait 300");
        // The chalk left over turns into score at 100 per full gauge: a gauge of 0.9 adds
        // (int)(90) = 90.
        Assert.Equal(score + (int)(chalk * 100), player.score.score);
        Assert.True(Find<Result>("Result").gameObject.activeSelf);
        Assert.Equal(Result.RESULT_TYPE.GAME_CLEAR, Find<Result>("Result").GetResultType());
        // A string is a sequence of chars, so this checks Goal_g, Goal_o, Goal_a and Goal_l.
        Assert.All("goal", l => Assert.Equal(Vector3.one, Find<Transform>("Goal_" + l).localScale));
    }

    [Fact]
    public void AtTheGoalSevenOtherCharactersThanTheRunnerAndTheRivalHop()
    {
        Stage(1, 2);
        Run("wait 250");
        Teleport(1250, 8);
        Run("wait 60");
        var charas = Enumerable.Range(1, 7).Select(i => Find<tk2dSprite>("GoalChara" + i)).ToArray();
        string[] names = charas.Select(c => c.CurrentSprite.name).ToArray();
        // The seven goal characters must show seven different chara_ sprites, none of them the
        // runner's or the rival's. At least one must change height within 100 frames.
        Assert.Equal(7, names.Distinct().Count(n => n.StartsWith("chara_")));
        Assert.DoesNotContain(names, n => n.StartsWith(player.playerspname) || n.StartsWith(Find<Rival>("Rival").rivalspname));
        float[] heights = charas.Select(c => c.transform.position.y).ToArray();
        Run("wait 100");
        Assert.Contains(Enumerable.Range(0, 7), i => charas[i].transform.position.y != heights[i]);
    }

    static DrawLineObject[] Lines() { return GameObject.Find("Lines").GetComponentsInChildren<DrawLineObject>(); }

    [Fact]
    public void TheCourseLengthSetsTheDistanceAndEndlessKeepsAddingParts()
    {
        Stage(1, 2);
        // Read right after loading stage 1-2, so the distance comes from the course and not from
        // running.
        Assert.Equal("116m", player.distance_text.text);
        Stage(7, 1);
        Run("wait 250");
        // In endless, the runner is teleported forward 100 at a time up to 1400. Parts must by
        // then reach past 1500.
        for (int x = 300; x < 1500; x += 100) { Teleport(x, 30); Run("wait 2"); }
        Assert.True(GameObject.Find("Map").transform.Cast<Transform>().Max(t => t.position.x) > 1500);
    }

    [Fact]
    public void EndlessFollowsAComboPartWithItsSequel()
    {
        Stage(7, 1);
        Run("wait 250");
        Transform[] parts = null;
        int head = -1;
        // Moves forward until a StageMap233 or StageMap234 part appears, with 100000 as a bound.
        // The next part in x order must carry the same name with _1, e.g. StageMap233(Clone) then
        // StageMap233_1(Clone).
        for (int x = 300; head < 0 && x < 100000; x += 100)
        {
            Teleport(x, 30);
            Run("wait 2");
            parts = GameObject.Find("Map").transform.Cast<Transform>().OrderBy(t => t.position.x).ToArray();
            head = System.Array.FindIndex(parts, t => t.name == "StageMap233(Clone)" || t.name == "StageMap234(Clone)");
        }
        Assert.True(head >= 0, "a combo part comes up");
        Assert.Equal(parts[head].name.Replace("(Clone)", "_1(Clone)"), parts[head + 1].name);
    }

    [Fact]
    public void BonusLaysTenPartsThenItsGoal()
    {
        Stage(8, 1);
        Run("wait 250");
        for (int x = 300; x < 1600; x += 100) { Teleport(x, 30); Run("wait 2"); }
        Transform[] parts = GameObject.Find("Map").transform.Cast<Transform>().OrderBy(t => t.position.x).ToArray();
        Assert.Equal("StageMapGb(Clone)", parts.Last().name);
        // The goal is the eleventh part, at 197.4 + 10 × 133.35 = 1530.9.
        Assert.Equal(197.4f + 10 * 133.35f, parts.Last().position.x, 1);
    }

    [Fact]
    public void EachAreaHasItsMusicAndTheRivalStageTheBossMusic()
    {
        Stage(4, 1);
        Assert.Contains("[sound] AREA_4", Output);
        Stage(1, 8);
        Assert.Contains("[sound] BOSS", Output);
    }

    [Fact]
    public void TheBannerShowsEndlessForArea7AndBonusForArea8ThenTheRunnersStart()
    {
        Stage(7, 1);
        // Area 7 shows only the endless mark and area 8 only the bonus mark.
        Assert.True(GameObject.Find("EndlessMark") != null && GameObject.Find("BonusMark") == null);
        Stage(8, 1);
        Assert.True(GameObject.Find("EndlessMark") == null && GameObject.Find("BonusMark") != null);
        Stage(1, 2);
        Run("wait 150");
        Assert.Equal(Player.STATE_START, player.PlayerState);
        // At 150 frames the area name sits at its anchor and the runner has not started. By 250 it
        // runs and the rival moves right.
        Assert.Equal(GameObject.Find("AreaAnchor").transform.position, GameObject.Find("AreaName1").transform.position);
        Run("wait 100");
        Assert.Equal(Player.STATE_NORMAL, player.PlayerState);
        Assert.True(Find<Rival>("Rival").GetComponent<Rigidbody>().velocity.x > 0);
    }

    [Fact]
    public void ChalkIsUsedInProportionToTheLineLessForAThriftyCharacter()
    {
        foreach (int chara in new[] { 0, 1 })
        {
            PlayerPrefs.SetInt("SELECT_CHARA_DATA", chara);
            Stage(1, 2);
            Run("wait 250");
            Host.Drag(new Vector3(300, 200), new Vector3(900, 300), 10);
            float length = Lines().Sum(l => l.transform.localScale.x);
            float thrift = 1 - 0.05f * CharaStatus.StatusTable[chara].economical;
            // The gauge drop is length × 0.001, less 5% per point of the economical stat. Lines
            // totalling 600 with economical 2 use 600 × 0.001 × 0.9 = 0.54 of the gauge.
            Assert.Equal(length * 0.001f * thrift, 1 - Find<LineGauge>("LineGauge").Point, 4);
        }
    }

    [Fact]
    public void NoLineAboveTheBorderOnThePauseButtonOrWithNoChalk()
    {
        Stage(1, 2);
        Run("wait 250");
        // Three ways to draw nothing: a drag at screen height 700, then a 10-frame press on
        // PauseButton, then after tapping PauseButton a drag with the gauge emptied.
        Host.Drag(new Vector3(300, 700), new Vector3(900, 700), 10);
        Vector3 pause;
        Host.ScreenPointOf("PauseButton", out pause);
        Input.mousePosition = pause;
        Input.SetMouseButton(0, true);
        Host.Frames(10);
        Assert.Empty(Lines());
        Input.SetMouseButton(0, false);
        Run("wait 1", "tap PauseButton");
        Find<LineGauge>("LineGauge").Point = 0;
        Host.Drag(new Vector3(300, 200), new Vector3(900, 300), 10);
        Assert.Empty(Lines());
    }

    [Fact]
    public void LowChalkWarnsAndTheEraserWipesTheLines()
    {
        Stage(1, 2);
        Run("wait 250");
        Host.Drag(new Vector3(300, 200), new Vector3(900, 300), 10);
        // At a quarter gauge the low-chalk text must be showing, with alpha above 0.3. The eraser
        // must remove every line drawn before.
        Find<LineGauge>("LineGauge").Point = 0.25f;
        Run("tap EraserButton", "wait 30");
        Assert.True(Find<tk2dSprite>("FewChalkText").color.a > 0.3f);
        Assert.Empty(Lines());
    }

    [Fact]
    public void TheRunnerSpeedsUpToItsCharacterSpeedAndTheCameraFollows()
    {
        PlayerPrefs.SetInt("SELECT_CHARA_DATA", 10);
        Stage(1, 2);
        Run("wait 250");
        while (player.transform.position.x < 240) Run("wait 1");
        // Character 10 is expected at 100 + 4 × 3 = 112, give or take 5. The camera stays up to 20
        // behind the runner.
        Assert.InRange(player.GetSpeed(), 100 + 4 * 3 - 5, 100 + 4 * 3 + 5);
        Assert.InRange(Camera.main.transform.position.x, player.transform.position.x - 20, player.transform.position.x);
    }

    [Fact]
    public void FallingFarBehindIntoTheRiverEndsTheRunWithItsCause()
    {
        Stage(3, 2);
        Run("wait 300");
        // On stage 3-2, a runner put 60 behind at height 6 must die in the river within 2 frames.
        Teleport(player.transform.position.x - 60, 6);
        Run("wait 2");
        Assert.Equal(ResultTips.DEAD_RIVER, player.result.mResultTips.State);
    }

    [Fact]
    public void ARivalAtTheGoalFirstGivesTheBossLoseAndItsBalloonShowsTheGap()
    {
        Stage(1, 8);
        Run("wait 250");
        Rival rival = Find<Rival>("Rival");
        // The balloon shows a tenth of the x gap, cut to whole metres and without sign: a gap of
        // -57 gives (int)(-5.7) = -5, shown as 5m.
        Assert.Equal(Mathf.Abs((int)((rival.transform.position.x - player.transform.position.x) * 0.1f)) + "m", Find<RivalBalloon>("RivalBalloon").backDistanceText.text);
        // Puts the rival 10 past the start of the last laid part, so it reaches the goal first.
        rival.transform.position = new Vector3(197.4f + (Find<MapManager>("MapManager").PushNumber() - 1) * 133.35f + 10, 10, 0);
        Run("wait 15");
        Assert.Equal(Result.RESULT_TYPE.BOSS_LOSE, player.result.GetResultType());
    }

    [Fact]
    public void TheForestRivalStageLaysAGoalPartThatHasADecorationSlot()
    {
        Stage(1, 8);
        MapParts goal = (MapParts)Resources.Load("StageMapParts/StageMapG", typeof(MapParts));
        // Gives the goal prefab's first ground as an entry in objectDownList_2, so the laid goal
        // part has a decoration slot to fill.
        goal.objectDownList_2.Add(goal.groundList[0].gameObject);
        Run("wait 250");
        // Teleporting to the part before the goal makes the goal part get laid. No engine error
        // may be logged, and exactly one StageMapG part may exist.
        Teleport(197.4f + (Find<MapManager>("MapManager").PushNumber() - 2) * 133.35f, 30);
        Run("wait 15");
        Assert.Empty(Engine.Errors);
        Assert.Single(GameObject.Find("Map").transform.Cast<Transform>(), t => t.name == "StageMapG(Clone)");
    }

    [Fact]
    public void TheRestartButtonReloadsTheGame()
    {
        Stage(1, 2);
        Run("wait 250", "tap RestartButton");
        // Splitting yields one more piece than there are matches. Two loads means the test's own
        // plus the restart.
        Assert.Equal(2, Output.Split("[scene] GameScene").Length - 1);
    }
}
