// The stage select as the host builds it: the world map, the area maps, the show after a clear, Endless and Bonus,
// navigation and the debug buttons, played with taps on a save set up through PlayerPrefs.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Loads StageSelect on a save written straight into PlayerPrefs, taps through the world map, the
/// area maps and the dialogs, and checks what is shown and what is saved. A clear is kept as a pair
/// of keys, DEFINE_CLEAR_a_s and its _WORK copy. A clear without its copy plays the opening show on
/// the next load and then writes the copy, so seeding both keys skips the show. SELECT_AREA,
/// SELECT_STAGE and SELECT_STAGE_WORLD_FLG carry the selection between loads. The Bonus tests
/// replace BonusTime's hour list through Make.Set, so they do not depend on the hour at which they
/// run.
/// </summary>
public class StageSelectTests : GameTest
{
    static bool Shown(string name) { return GameObject.Find(name) != null; }
    static string Text(string name) { return Find<TextMesh>(name).text; }
    static string Sprite(string name) { return Find<tk2dSprite>(name).CurrentSprite.name; }
    /// <summary>
    /// Takes key and value pairs: an odd count throws at kv[i + 1], and a value that is not an int
    /// throws at the cast.
    /// </summary>
    static void Prefs(params object[] kv) { for (int i = 0; i < kv.Length; i += 2) PlayerPrefs.SetInt((string)kv[i], (int)kv[i + 1]); }

    void LoadWithBonusHours(params int[] hours)
    {
        Load("StageSelect");
        BonusTime bonus = Find<BonusTime>("BonusTime");
        // Replaces the hour list after load and clears bonusFlg, then lets 60 waits pass with the
        // new hours.
        Make.Set(bonus, "bonusHourList", hours);
        bonus.bonusFlg = false;
        Run("wait 60");
    }

    [Fact]
    public void WorldMapOpensAnAreaAfterStageFiveOfTheOneBeforeWalksThereAndEntersIt()
    {
        Prefs("DEFINE_CLEAR_1_5", 1, "DEFINE_CLEAR_1_5_WORK", 1);
        Load("StageSelect");
        // Neither the centre tap nor the tap at 567,225 selects area 2: SELECT_AREA stays
        // unwritten and reads as the -1 default.
        Run("wait 40", "tap 667 375", "tap 567 225");
        // With 1-5 cleared, area 1 shows as cleared, area 2 is open but not cleared, and area 3
        // stays hidden.
        Assert.True(Shown("Area1Clear") && Shown("Area2Button") && !Shown("Area2Clear") && !Shown("Area3Button"));
        Assert.Equal(-1, PlayerPrefs.GetInt("SELECT_AREA", -1));

        Run("tap Area2Button", "wait 2");
        Assert.False(Shown("Area1Button") || Shown("InButton"));
        // Two waits after the tap the character is still more than 2 left of Area2, so it walks
        // there rather than jumping.
        Assert.True(Find<SelectChara>("WorldChara").transform.position.x < GameObject.Find("Area2").transform.position.x - 2);
        Run("wait 30");
        // After 30 more waits it stands at Area2 offset by (-1, 3), and only now is area 2
        // selected.
        Assert.Equal(GameObject.Find("Area2").transform.position + new Vector3(-1, 3), Find<SelectChara>("WorldChara").transform.position);
        Assert.Equal(2, PlayerPrefs.GetInt("SELECT_AREA"));

        Run("tap InButton", "wait 40");
        Assert.True(Shown("SelectArea2") && !Shown("SelectWorld"));
        Assert.Equal("1", Text("StageNum"));
    }

    [Fact]
    public void FromEndlessTheWarpDoesNotReachAnAreaWhosePathIsClosed()
    {
        // Starting from endless, area 7, with 3-5 cleared, a tap on area 3 leaves the selection at
        // 7.
        Prefs("SELECT_AREA", 7, "DEFINE_CLEAR_3_5", 1, "DEFINE_CLEAR_3_5_WORK", 1);
        Load("StageSelect");
        Run("wait 40", "tap Area3Button", "wait 60");
        Assert.Equal(7, PlayerPrefs.GetInt("SELECT_AREA"));
    }

    [Fact]
    public void AreaMapShowsStagesInOrderAndTheCurrentOneStartsTheGame()
    {
        Prefs("DEFINE_CLEAR_1_1", 1, "DEFINE_CLEAR_1_1_WORK", 1, "DEFINE_SCORE_1_1", 110);
        Load("StageSelect");
        Run("wait 40", "tap Area1Button", "wait 40");
        // A score of 110 on 1-1 gives two stars on both the large and the mini star sprites.
        Assert.Equal(new[] { "1", "110", "star_2", "star_mini_2" }, new[] { Text("StageNum"), Text("HighScore"), Sprite("StageStars"), Sprite("Stage1Stars") });
        Assert.True(Shown("Stage1Clear") && Shown("Stage2Button") && !Shown("Stage2Clear") && !Shown("Stage3Button"));

        Run("tap Stage2Button", "wait 30");
        Assert.Equal("2", Text("StageNum"));
        Run("tap AreaReturnButton", "wait 40");
        Assert.True(Shown("Area1Button") && !Shown("SelectArea1"));
        // Tapping stage 2 again, now that it is the current stage, starts the game with area 1 and
        // stage 2 saved.
        Run("tap Area1Button", "wait 40", "tap Stage2Button", "wait 40");
        Assert.Contains("[scene] GameScene", Output);
        Assert.Equal(new[] { 1, 2 }, new[] { PlayerPrefs.GetInt("SELECT_AREA"), PlayerPrefs.GetInt("SELECT_STAGE") });
    }

    [Fact]
    public void AfterAClearTheNextStageOpensOnceWithItsStarsRecomputed()
    {
        // World flag 0 returns to the area map. The clear of 1-1 has no _WORK copy, so the opening
        // show plays; the score of 140 is for checking the stars again.
        Prefs("SELECT_AREA", 1, "SELECT_STAGE", 1, "SELECT_STAGE_WORLD_FLG", 0, "DEFINE_CLEAR_1_1", 1, "DEFINE_SCORE_1_1", 140);
        Load("StageSelect");
        Run("wait 60");
        Assert.True(Shown("StageOpenEffect(Clone)") && !Shown("Stage2Button"));
        Run("wait 180");
        Assert.True(Shown("Stage2Button") && Shown("Stage2Line"));
        Assert.Equal(new[] { "2", "star_mini_3" }, new[] { Text("StageNum"), Sprite("Stage1Stars") });
        // After the show, stage 2 is selected, the _WORK copy is written, and 140 gives three
        // stars for 1-1.
        Assert.Equal(new[] { 2, 1, 3 }, new[] { PlayerPrefs.GetInt("SELECT_STAGE"), PlayerPrefs.GetInt("DEFINE_CLEAR_1_1_WORK"), PlayerPrefs.GetInt("DEFINE_STAR_1_1") });

        // A second load with the copy saved shows stage 2 open again.
        Load("StageSelect");
        Run("wait 40");
        Assert.True(Shown("Stage2Button"));
    }

    [Fact]
    public void AClearedAreaOpensTheNextWithTheNewAreaDialog()
    {
        // With 1-5 cleared and the area map as the return point, the new-area dialog for area 2
        // shows over the world map.
        Prefs("SELECT_AREA", 1, "SELECT_STAGE", 5, "SELECT_STAGE_WORLD_FLG", 0, "DEFINE_CLEAR_1_5", 1);
        Load("StageSelect");
        Run("wait 200");
        Assert.True(Shown("NewArea2") && Shown("SelectWorld") && !Shown("SelectArea1"));
        Run("tap NewAreaBack", "wait 200");
        Assert.True(Shown("Area2Button") && !Shown("NewAreaFrame"));
        // Closing the dialog selects area 2 and writes the _WORK copy for 1-5.
        Assert.Equal(new[] { 2, 1 }, new[] { PlayerPrefs.GetInt("SELECT_AREA"), PlayerPrefs.GetInt("DEFINE_CLEAR_1_5_WORK") });
    }

    [Fact]
    public void TwoAreasOpenedTogetherStillShowTheNewAreaFrame()
    {
        Prefs("DEFINE_CLEAR_1_5", 1, "DEFINE_CLEAR_2_5", 1);
        Load("StageSelect");
        Run("wait 200");
        // Both 1-5 and 2-5 are cleared without copies, and the frame must still reach full scale.
        Assert.Equal(Vector3.one, GameObject.Find("NewAreaFrame").transform.localScale);
    }

    [Fact]
    public void EndlessShowsItsHighScoreAndStartsButBonusWaitsForItsHour()
    {
        PlayerPrefs.SetInt("ENDLESS_HIGHSCORE", 4321);
        // Two hours ahead of the local clock, wrapping at 24: at 23:xx this gives 1, so the window
        // is closed now.
        int h = (DateTime.Now.Hour + 2) % 24;
        // With three equal hours, that hour is the only window.
        LoadWithBonusHours(h, h, h);
        Run("tap EndlessAreaButton", "wait 60");
        Assert.Equal("4321", Text("EndlessHighScore"));
        Assert.Equal(1f, Find<tk2dSprite>("EndlessHighScoreBoard").color.a);

        Run("tap BonusAreaButton", "wait 60", "tap BonusAreaButton", "wait 30");
        // The dialog shows the window as two-digit hours, with h 9 giving 09:00 before the
        // separator and 10:00 after it.
        Assert.Equal(h.ToString("D2") + ":00〜" + (h + 1).ToString("D2") + ":00", Text("BonusDialogTime"));
        Assert.DoesNotContain("[scene] GameScene", Output);

        // Endless takes two taps, the first showing its board and the second starting the game
        // with area 7 selected.
        Run("tap BonusDialogBack", "wait 20", "tap EndlessAreaButton", "wait 60", "tap EndlessAreaButton", "wait 40");
        Assert.Contains("[scene] GameScene", Output);
        Assert.Equal(7, PlayerPrefs.GetInt("SELECT_AREA"));
    }

    [Fact]
    public void TheBonusBoardCountsToTheNearestWindowNotToOneUsedToday()
    {
        // Worked numbers: at 13:xx UTC, (21 - 13 + 36) % 24 - 12 = 8, which gives Etc/GMT-8; in
        // that zone's inverted sign this is UTC+8, so 21:xx local.
        int offset = (21 - DateTime.UtcNow.Hour + 36) % 24 - 12; // a clock at 21:xx local time
        Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (offset > 0 ? "-" : "+") + Math.Abs(offset));
        // Clears the cached local zone so DateTime.Now follows the new TZ; the finally block
        // undoes both changes.
        TimeZoneInfo.ClearCachedData();
        try
        {
            // Last bonus at 07:10 today; at 21:xx the board counts to 12:00 tomorrow, 36 hours
            // after today's midnight, which is 14 and some minutes away and truncates to "14".
            PlayerPrefs.SetString("DEFINE_BONUS_LAST", DateTime.Today.AddHours(7).AddMinutes(10).ToString());
            Load("StageSelect");
            Run("wait 60");
            Assert.Equal(((int)(DateTime.Today.AddHours(36) - DateTime.Now).TotalHours).ToString("D2"), Text("BonusHour"));
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", null);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void BonusStartsInsideItsHour()
    {
        int h = DateTime.Now.Hour;
        // The current hour opens the window now, and the other two entries are the next hour,
        // wrapped at 24.
        LoadWithBonusHours(h, (h + 1) % 24, (h + 1) % 24);
        Run("tap BonusAreaButton", "wait 60", "tap BonusAreaButton", "wait 40");
        Assert.Contains("[scene] GameScene", Output);
        Assert.Equal(8, PlayerPrefs.GetInt("SELECT_AREA"));
    }

    [Fact]
    public void BonusEndsWithItsHour()
    {
        int h = DateTime.Now.Hour, later = (h + 2) % 24;
        LoadWithBonusHours(h, h, h);
        // The list is swapped after load to a window two hours ahead, so the open window ends
        // while the scene is running.
        Make.Set(Find<BonusTime>("BonusTime"), "bonusHourList", new[] { later, later, later });
        Run("wait 60");
        // The board shows the sprite sea_ato once the list has changed.
        Assert.Equal("sea_ato", Sprite("BonusTime"));
        Run("tap BonusAreaButton", "wait 60", "tap BonusAreaButton", "wait 30");
        Assert.DoesNotContain("[scene] GameScene", Output);
    }

    [Fact]
    public void BackKeyAsksForTheExitAdAndTheNextVisitRestoresTheSelection()
    {
        Prefs("DEFINE_CLEAR_1_1", 1, "DEFINE_CLEAR_1_1_WORK", 1);
        Load("StageSelect");
        // Escape on the world map asks for the exit ad; then area 1 and stage 2 are chosen.
        Run("wait 40", "key Escape", "tap Area1Button", "wait 40", "tap Stage2Button", "wait 30");
        Assert.Contains("[ad] Bead 480 ad", Output);

        Load("StageSelect");
        Run("wait 40");
        // The next load reopens area 1's map with stage 2 as the current stage, from the saved
        // selection.
        Assert.True(Shown("SelectArea1") && !Shown("SelectWorld"));
        Assert.Equal("2", Text("StageNum"));
        Run("tap AreaReturnButton", "wait 40", "tap ReturnButton", "wait 40");
        Assert.Contains("[scene] CharaSelect", Output);
        // Returning to CharaSelect saves a world flag of 1.
        Assert.Equal(1, PlayerPrefs.GetInt("SELECT_STAGE_WORLD_FLG"));
    }

    [Fact]
    public void DebugButtonsUnlockAndLockStages()
    {
        Load("StageSelect");
        // DebugOpen on the world map writes DEFINE_CLEAR_1_5.
        Run("wait 40", "tap DebugOpen");
        Assert.Equal(1, PlayerPrefs.GetInt("DEFINE_CLEAR_1_5"));
        Run("tap DebugClose", "tap DebugArea2", "tap Area1Button", "wait 40", "tap DebugOpen", "tap DebugUpdate", "wait 40");
        // End state: 1-1 and 2-5 are cleared and 1-5 is not.
        Assert.Equal(new[] { 1, 0, 1 }, new[] { PlayerPrefs.GetInt("DEFINE_CLEAR_1_1"), PlayerPrefs.GetInt("DEFINE_CLEAR_1_5"), PlayerPrefs.GetInt("DEFINE_CLEAR_2_5") });
        // The output must hold exactly two StageSelect scene lines: the first load's and one more
        // from these taps.
        Assert.Equal(2, Output.Split("[scene] StageSelect").Length - 1);
    }
}
