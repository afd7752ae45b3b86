// The result overlay of "GameScene" (issue 11): each outcome, its points and records, its buttons, the review prompt,
// played through the scene as the host builds it. A test's setup moves the runner (or the rival) near the goal, as the
// blank map parts have no course to run on, or gives it a stocked star score.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives GameScene to its result overlay through the host and checks what the overlay shows and
/// what it writes to PlayerPrefs. Stage seeds the selection, a starting balance of 100 play points
/// and an optional stock score on the new Player, then runs "wait 200". Clear moves the runner to
/// the goal part and waits 500 so the goal is crossed. A fall needs only waiting; a loss to the
/// rival moves the Rival ahead. Button tests tap and then wait 40, so the fade and the scene load
/// finish before the next assert.
/// </summary>
public class ResultTests : GameTest
{
    Player player;
    static bool Shown(string name) { return GameObject.Find(name) != null; }
    static string Text(string name) { return Find<TextMesh>(name).text; }
    static int Pref(string key) { return PlayerPrefs.GetInt(key); }

    void Stage(int area, int stage, int stock = 0)
    {
        PlayerPrefs.SetInt("SELECT_AREA", area);
        PlayerPrefs.SetInt("SELECT_STAGE", stage);
        // 100 is the known balance that the count-up starts from and that each later sum adds to.
        PlayerPrefs.SetInt("GAME_PLAY_POINT", 100);
        Load("GameScene");
        player = Find<Player>("Player");
        // Each load builds a new Player, so the stock is set after Load; the run adds it to the
        // score.
        player.mStockScore = stock;
        Run("wait 200");
    }

    static bool OnScreen(string name)
    {
        Vector3 p;
        // True only if the object has a screen point inside the 1334 by 750 screen, so an active
        // object placed off screen counts as not shown.
        return Host.ScreenPointOf(name, out p) && p.x > 0 && p.x < 1334 && p.y > 0 && p.y < 750;
    }

    /// <summary>The runner put above the goal part's floor, 60 before the goal at its centre: it runs through the goal.</summary>
    void Clear()
    {
        player.transform.position = new Vector3(player.ReDistance + 4, 20, 0);
        Run("wait 500");
    }

    void Tap(string button) { Run("tap " + button, "wait 40"); }

    [Theory]
    [InlineData("clear", 1, "GameClearTitle", "ResultHavePoint")]
    [InlineData("fall", 1, "GameOverTitle", "ResultHavePoint")]
    [InlineData("rival", 1, "BossLoseTitle", "ResultHavePoint")]
    [InlineData("fall", 7, "GameOverTitle", "Result_endless_have_point_text")]
    public void EachOutcomeShowsItsTitleAndCountsItsNumbersUp(string outcome, int area, string title, string have)
    {
        Stage(area, 2, 300);
        // A clear puts the runner at the goal part. A rival outcome puts the Rival 100 beyond
        // ReDistance so it finishes first. A fall needs no setup.
        if (outcome == "clear") player.transform.position = new Vector3(player.ReDistance + 4, 20, 0);
        if (outcome == "rival") Find<Rival>("Rival").transform.position = new Vector3(player.ReDistance + 100, 20, 0);
        var seen = new System.Collections.Generic.List<string>();
        // Reads the have-points text on each of 700 single waits and keeps every non-empty value,
        // so the whole count-up is recorded.
        for (int i = 0; i < 700; i++) { Run("wait 1"); if (Shown(have) && Text(have) != "") seen.Add(Text(have)); }

        // Exactly one of the three titles is shown, and it is the expected one.
        Assert.Equal(new[] { title }, new[] { "GameClearTitle", "GameOverTitle", "BossLoseTitle" }.Where(Shown));
        Assert.True(OnScreen(have));
        // Area 7 uses the endless text and other areas the normal one; the text not in use must be
        // off screen.
        Assert.False(OnScreen(area == 7 ? "ResultHavePoint" : "Result_endless_have_point_text"));
        Assert.Equal("100P", seen[0]);
        // More than five distinct values shows a stepped count rather than a jump; the failure
        // message lists the values seen.
        Assert.True(seen.Distinct().Count() > 5, string.Join(",", seen.Distinct()));
        // The count ends at the saved balance, so the shown text and the saved prefs agree.
        Assert.Equal(Pref("GAME_PLAY_POINT") + "P", seen.Last());
    }

    [Theory]
    [InlineData(2)]
    [InlineData(7)]
    public void TheScoreAndStockedStarsBecomePlayPointsSavedAtOnce(int area)
    {
        Stage(area, 1, 300);
        while (!Shown("Result")) Run("wait 1");
        // Area 2 is expected to give 30. Endless gives (300 stock + distance) / 20, truncated, so
        // a distance of 510 gives 40.
        int points = (int)(area == 7 ? (300 + player.Distance) / 20 : 30);
        // Checked as soon as Result appears, before the count-up, so the points are saved at once
        // and not when the count ends.
        Assert.Equal(100 + points, Pref("GAME_PLAY_POINT"));
        Run("wait 400");
        // 400 more waits let the get-point text finish counting to the same amount.
        Assert.Equal(points + "P", Text(area == 7 ? "Result_endless_get_point_text" : "ResultGetPoint"));
    }

    [Fact]
    public void AClearKeepsTheBestScoreAndStarsAndMarksOnlyANewBest()
    {
        Stage(1, 2, 400);
        Clear();
        // Keys take the form DEFINE_SCORE_area_stage. The best must exceed the 400 stock, since
        // the run adds its own score.
        int best = Pref("DEFINE_SCORE_1_2");
        Assert.True(best > 400);
        Assert.Equal(best.ToString(), Text("ResultScore"));
        Assert.True(Shown("HighScoreFrame"));
        // A 400 stock on stage 1-2 earns all three stars.
        Assert.Equal(3, Pref("DEFINE_STAR_1_2"));

        Tap("RetryButton");
        player = Find<Player>("Player");
        // Retry builds a new Player, so it is found again and given a lower stock of 100 to make a
        // worse run.
        player.mStockScore = 100;
        Run("wait 200");
        Clear();
        Assert.True(int.Parse(Text("ResultScore")) < best);
        Assert.False(Shown("HighScoreFrame"));
        // The worse run leaves the saved best score and its three stars unchanged.
        Assert.Equal(best, Pref("DEFINE_SCORE_1_2"));
        Assert.Equal(3, Pref("DEFINE_STAR_1_2"));
    }

    [Fact]
    public void AClearJustUnderAStarsScoreShowsAndSavesNoStarWhateverTheDistance()
    {
        Stage(1, 2, 75); // 75 stocked and the full chalk's 100: 175, one under the first star of 1-2
        Clear();
        Assert.Equal("175", Text("ResultScore"));
        Assert.Equal(0, Pref("DEFINE_STAR_1_2"));
        // There are no star sprites under ResultStar, which matches the saved 0.
        Assert.Empty(Find<ResultStar>("ResultStar").GetComponentsInChildren<tk2dSprite>());
    }

    [Fact]
    public void ABonusClearSavesNoStars()
    {
        Stage(8, 1, 400);
        Clear();
        Assert.True(Shown("GameClearTitle"));
        // The -1 default tells a missing key from a saved 0: a clear in area 8 must not write the
        // star key at all.
        Assert.Equal(-1, PlayerPrefs.GetInt("DEFINE_STAR_8_1", -1));
    }

    [Fact]
    public void EndlessSavesItsHighScoreAndSubmitsItOnlyWhenConnected()
    {
        // A new manager starts unconnected, so the first endless high score is saved but not
        // submitted.
        GameCenterManagerCustom.instance = new GameCenterManagerCustom();
        Stage(7, 1, 300);
        Run("wait 300");
        int high = Pref("ENDLESS_HIGHSCORE");
        // The endless high score is the stock plus the distance, truncated: 300 + 512.7 gives 812.
        Assert.Equal((int)(300 + player.Distance), high);
        GameCenterManagerCustom.instance.ShowLeaderBoard(0);
        Assert.Contains("[leaderboard] board 0: no scores", Output);

        GameCenterManagerCustom.instance.Connect();
        Tap("RetryButton");
        // After the retry, a stock of 500 beats the earlier 300; the new high score is higher and,
        // now that the manager is connected, it is submitted.
        Find<Player>("Player").mStockScore = 500;
        Run("wait 500");
        Assert.True(Pref("ENDLESS_HIGHSCORE") > high);
        GameCenterManagerCustom.instance.ShowLeaderBoard(0);
        Assert.Contains("[leaderboard] board 0: " + Pref("ENDLESS_HIGHSCORE"), Output);
    }

    [Theory]
    [InlineData(false, "線を引いて落ちないようにしよう！")]
    [InlineData(true, "画面はじに行くとやられてしまうぞ！")]
    public void AGameOverTipNamesTheCauseOfDeath(bool leftBehind, string tip)
    {
        UnityEngine.Random.InitState(2); // a run whose roll keeps the pitfall tip: one fall in three hints at another character
        Stage(1, 2);
        Run("wait 20");
        // On this seeded run, moving the runner 60 back changes the cause of death and so the tip
        // shown.
        if (leftBehind) player.transform.position += new Vector3(-60, 0, 0);
        Run("wait 400");
        Assert.Equal(tip, Text("ResultTipsText"));
    }

    [Theory]
    [InlineData("RetryButton", 2, "GameScene", 2)]
    [InlineData("NextButton", 2, "GameScene", 3)]
    [InlineData("NextButton", 5, "StageSelect", 5)]
    [InlineData("StageSelectButton", 2, "StageSelect", 2)]
    [InlineData("CharaSelectButton", 2, "CharaSelect", 2)]
    public void ResultButtonsLoadTheirScenes(string button, int stage, string scene, int selected)
    {
        // Next from stage 5 leads to StageSelect with the stage left at 5; from stage 2 it leads
        // to GameScene with stage 3 selected.
        Stage(1, stage);
        Clear();
        Tap(button);
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(selected, Pref("SELECT_STAGE"));
    }

    [Fact]
    public void ShareButtonsComeOnScreenAndShareTheScore()
    {
        Stage(1, 2, 300);
        Clear();
        foreach (string b in new[] { "ResultTwitterButton", "ResultLineButton" })
        {
            Assert.True(OnScreen(b), b);
            int from = Output.Length;
            Run("tap " + b);
            // Single throws unless exactly one url line follows the tap.
            string url = Output.Substring(from).Split('\n').Single(l => l.StartsWith("[url] "));
            Assert.StartsWith(b == "ResultLineButton" ? "[url] http://line.naver.jp/R/msg/text/?" : "[url] http://twitter.com/intent/tweet?text=", url);
            // The url is unescaped before checking that it carries the score shown on the overlay.
            Assert.Contains("エリア2クリア！" + Text("ResultScore") + "点！", Uri.UnescapeDataString(url));
        }
    }

    [Fact]
    public void TheReviewPromptComesAtItsCountPaysOnceAndOtherwiseTheAdIsAskedFor()
    {
        // With a review count of 2, this run's result shows the review prompt, and no ad is asked
        // for while it is shown.
        PlayerPrefs.SetInt("REVIEW_LATER_NUM", 2);
        Stage(1, 2);
        Run("wait 400");
        Assert.True(Shown("ReviewFrame"));
        Assert.DoesNotContain("ShowiMobileSpotIn", Output);
        Run("tap ReviewButton");
        Assert.Contains("[url] market://details?id=com.lormerio.pixeldash", Output);
        // The review pays once: the starting 100 plus 1000.
        Assert.Equal(1100, Pref("GAME_PLAY_POINT"));
        Assert.False(Shown("ReviewFrame"));

        // With a count of 5 the count goes up to 6 and no prompt shows; the ad is asked for
        // instead, and the balance stays at 1100.
        PlayerPrefs.SetInt("REVIEW_LATER_NUM", 5);
        Tap("RetryButton");
        Run("wait 600");
        Assert.Equal(6, Pref("REVIEW_LATER_NUM"));
        Assert.False(Shown("ReviewFrame"));
        Assert.Contains("ShowiMobileSpotIn", Output);
        Assert.Equal(1100, Pref("GAME_PLAY_POINT"));
    }
}
