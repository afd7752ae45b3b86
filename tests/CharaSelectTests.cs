// The "CharaSelect" scene as a player uses it: the character list (drag, arrows, saved choice), the wallet, unlocking
// with points or stars, the ability dialog, item boosts, and the way out (Start, Back, Help, the back key).
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the scene with Run commands: tap by object name or screen point, drag from x1
/// y1 to x2 y2 in a number of steps, wait a number of frames, and key. It then checks saved
/// PlayerPrefs, text meshes and printed Output lines.
/// </summary>
public class CharaSelectTests : GameTest
{
    /// <summary>
    /// The wallet is seeded before loading because the scene shows the saved GAME_PLAY_POINT, as
    /// the 1234P test checks. Calling this again reloads the scene with the PlayerPrefs saved so
    /// far, which is how the tests check what persists.
    /// </summary>
    void Open(int points = 2000)
    {
        PlayerPrefs.SetInt("GAME_PLAY_POINT", points);
        Load("CharaSelect");
        Run("wait 60");
    }

    /// <summary>
    /// Counts only the active bar objects, so a stat shown as 4 means four active bars under Status
    /// plus the stat name.
    /// </summary>
    static int Bars(string stat) { return Find<StatusBarController>("Status" + stat).Bars.Count(b => b.activeSelf); }
    static string Text(string name) { return Find<TextMesh>(name).text; }
    static bool Shown(string name) { return GameObject.Find(name) != null; }

    /// <summary>
    /// Twelve character frames are built. Character 0 is free with no lock, and character 1 costs
    /// 500P.
    /// </summary>
    [Fact]
    public void TheListScrollsByDragAndArrowsAndTheChoiceIsKept()
    {
        Open();
        Assert.Equal(12, Object.FindObjectsOfType(typeof(CharaFrame)).Length);
        Assert.Equal("ワギャン", Text("CharaName0"));
        Assert.Equal("500P", Text("CharaCost1"));
        Assert.True(Shown("CharaLock1"));
        Assert.False(Shown("CharaLock0"));

        // A downward drag of 250 pixels moves the saved choice from 0 to 1. The arrows then step
        // it by one either way.
        Run("drag 317 200 317 450 10", "wait 30");
        Assert.Equal(1, PlayerPrefs.GetInt("SELECT_CHARA_DATA"));
        Run("tap ArrowDown", "wait 30");
        Assert.Equal(2, PlayerPrefs.GetInt("SELECT_CHARA_DATA"));
        Assert.Equal(new[] { 2, 4, 2 }, new[] { Bars("Speed"), Bars("Economy"), Bars("Durability") });
        Run("tap ArrowUp", "wait 30");
        Assert.Equal(1, PlayerPrefs.GetInt("SELECT_CHARA_DATA"));

        // Reopening restores character 1 from SELECT_CHARA_DATA, with its own bars of 2, 5 and 4.
        // Its unlock button still shows because nothing was bought.
        Open();
        Run("wait 30");
        Assert.Equal(new[] { 2, 5, 4 }, new[] { Bars("Speed"), Bars("Economy"), Bars("Durability") });
        Assert.True(Shown("UnlockBt"));
    }

    [Fact]
    public void ADragOverAnOpenDialogDoesNotScrollTheListBehindIt()
    {
        // IconAd opens a dialog. The same drag that moved the choice in the first test must leave
        // it at 0 while the dialog is up.
        Open();
        Run("tap IconAd", "drag 317 200 317 450 10", "wait 30");
        Assert.Equal(0, PlayerPrefs.GetInt("SELECT_CHARA_DATA"));
    }

    [Fact]
    public void TheWalletShowsThePointsAndAllSavedStars()
    {
        PlayerPrefs.SetInt("DEFINE_STAR_1_1", 3);
        PlayerPrefs.SetInt("DEFINE_STAR_4_5", 2);
        // Stars from stages 1-1 and 4-5 add up, 3 + 2 = 5, and the total is shown as 5K.
        PlayerPrefs.SetInt("DEFINE_STAR_7_1", 3); // endless keeps no stars of its own: not counted
        Open(1234);
        Assert.Equal("1234P", Text("PointText"));
        Assert.Equal("5K", Text("StarText"));
    }

    [Fact]
    public void AVideoPaysItsPointsOnlyWhenItWasWatched()
    {
        Open();
        // Nothing else here invokes OnV4VCResult, so the test raises it by hand. The unwatched
        // result (false) adds nothing, and the watched one adds its 100 to the 2000.
        AdColony.OnV4VCResult(false, "", 100);
        Run("wait 60");
        Assert.Equal("2000P", Text("PointText"));
        AdColony.OnV4VCResult(true, "", 100);
        Run("wait 60");
        Assert.Equal("2100P", Text("PointText"));
    }

    [Fact]
    public void UnlockingTakesTheCostOrShowsTheFailure()
    {
        // Starting from choice 0, ArrowDown selects character 1. Its 500P cost out of 600 leaves
        // the 100 checked below.
        Open(600);
        Run("tap ArrowDown", "wait 30", "tap UnlockBt");
        Assert.Equal("ディグダグ", Text("UnlockName"));
        // A drag while the confirmation dialog is open must not change the choice.
        Run("drag 317 200 317 450 10", "wait 30");
        Assert.Equal(1, PlayerPrefs.GetInt("SELECT_CHARA_DATA"));

        // Confirming spends the cost, records character 1 under CHARA_UNLOCK_EX3 and plays
        // CHARA_OPEN. The success dialog is checked 80 frames later.
        Run("tap UnlockCheckOk");
        Assert.Equal(100, PlayerPrefs.GetInt("GAME_PLAY_POINT"));
        Assert.Equal(1, PlayerPrefs.GetInt("CHARA_UNLOCK_EX3"));
        Assert.Contains("[sound] CHARA_OPEN", Output);
        Run("wait 80");
        Assert.True(Shown("UnlockSuccess"));
        // Character 2 costs more than the remaining 100, so the failure dialog opens and neither
        // the points nor CHARA_UNLOCK_EX2 change. After it closes, an upward drag steps the choice
        // back to 1.
        Run("tap UnlockSuccessOk", "tap ArrowDown", "wait 30", "tap UnlockBt", "tap UnlockCheckOk");
        Assert.True(Shown("UnlockFailure"));
        Assert.Equal(100, PlayerPrefs.GetInt("GAME_PLAY_POINT"));
        Assert.Equal(0, PlayerPrefs.GetInt("CHARA_UNLOCK_EX2"));
        Run("tap UnlockFailureOk", "drag 317 450 317 200 10", "wait 30");
        Assert.Equal(1, PlayerPrefs.GetInt("SELECT_CHARA_DATA"));
    }

    [Fact]
    public void AStarCostIsComparedWithTheStarTotalAndNothingIsSpent()
    {
        // StatusTable is static and shared by every test, so the row is saved first and put back
        // in finally.
        CharaStatus.CHARA_STATUS saved = CharaStatus.StatusTable[1];
        CharaStatus.StatusTable[1].star = 4;
        try
        {
            PlayerPrefs.SetInt("DEFINE_STAR_1_1", 3);
            Open();
            // The 3 stars saved are short of the cost of 4, so UnlockFailureStar opens.
            Run("tap ArrowDown", "wait 30", "tap UnlockBt", "tap UnlockCheckStarOk");
            Assert.True(Shown("UnlockFailureStar"));
            // One more star on stage 1-2 makes exactly 4. Character 1 is still the saved choice
            // after reopening, and it unlocks without touching the 2000 points.
            PlayerPrefs.SetInt("DEFINE_STAR_1_2", 1);
            Open();
            Run("tap UnlockBt", "tap UnlockCheckStarOk");
            Assert.Equal(1, PlayerPrefs.GetInt("CHARA_UNLOCK_EX3"));
            Assert.Equal(2000, PlayerPrefs.GetInt("GAME_PLAY_POINT"));
        }
        finally { CharaStatus.StatusTable[1] = saved; }
    }

    [Fact]
    public void TheAbilityButtonShowsOnlyForACharacterWithOne()
    {
        CharaStatus.CHARA_STATUS saved = CharaStatus.StatusTable[1];
        CharaStatus.StatusTable[1].ability_flg = true;
        CharaStatus.StatusTable[1].ability_text_1 = "dig";
        try
        {
            // Only character 1 is given an ability here. The button is absent for character 0 and
            // appears after stepping to 1, and its dialog shows ability_text_1 in AbilityText0.
            Open();
            Assert.False(Shown("AbilityButton"));
            Run("tap ArrowDown", "wait 30", "tap AbilityButton");
            Assert.Equal("dig", Text("AbilityText0"));
            Run("tap AbilityOk");
            Assert.False(Shown("AbilityDialog"));
        }
        finally { CharaStatus.StatusTable[1] = saved; }
    }

    [Fact]
    public void AnItemBoostIsBoughtAndRefundedWithPoints()
    {
        Open();
        // The speed boost takes 100 from both the saved total and the wallet text. A second tap
        // returns the 100.
        Run("tap ItemSpeed", "wait 30");
        Assert.Equal(1900, PlayerPrefs.GetInt("GAME_PLAY_POINT"));
        Assert.Equal("1900P", Text("PointText"));
        Assert.Equal(2, Bars("Speed"));
        Run("tap ItemSpeed", "wait 30");
        Assert.Equal(2000, PlayerPrefs.GetInt("GAME_PLAY_POINT"));

        // With 50 points the tap opens PointDialog instead and spends nothing.
        Open(50);
        Run("tap ItemSpeed");
        Assert.True(Shown("PointDialog"));
        Assert.Equal(50, PlayerPrefs.GetInt("GAME_PLAY_POINT"));
        Run("tap PointCancel");
        Assert.False(Shown("PointDialog"));
    }

    [Fact]
    public void StartGoesToStageSelectAndBackToTitle()
    {
        Open();
        // A tap elsewhere and a short sideways drag must not leave the scene. Only StartBt loads
        // StageSelect, and BackButton loads Title.
        Run("tap 600 150", "drag 317 375 340 375 5", "wait 30");
        Assert.DoesNotContain("[scene] StageSelect", Output);
        Run("tap StartBt", "wait 30");
        Assert.Contains("[scene] StageSelect", Output);

        Open();
        Run("tap BackButton", "wait 30");
        Assert.Contains("[scene] Title", Output);
    }

    [Fact]
    public void HelpOpensAndTheBackKeyClosesItOrAsksForTheExitAd()
    {
        Open();
        Run("tap HelpButton", "wait 20");
        Assert.True(Find<HelpScene>("HelpScene").showFlg);
        // The first Escape only closes the help page. A second Escape, with nothing open, asks for
        // the Bead exit ad.
        Run("key Escape", "wait 20");
        Assert.False(Find<HelpScene>("HelpScene").showFlg);
        Assert.DoesNotContain("[ad] Bead", Output);
        Run("key Escape");
        Assert.Contains("[ad] Bead 480 ad", Output);
    }
}
