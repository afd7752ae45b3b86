// The "Title" scene jobs (issue 7), each played through the scene as the host builds it.
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

/// <summary>
/// Loads the Title scene through the host and checks its buttons, the first-run point grant, the
/// help pages, the sound choice, the timed title show, and the leaderboard and share links. Checks
/// run against the printed output and PlayerPrefs. Restart starts the program again on the same
/// prefs file to check what persists. Many checks search only the output after a remembered length,
/// through After, so lines printed earlier cannot match.
/// </summary>
public class TitleTests : GameTest
{
    /// <summary>The program started again on the same prefs file.</summary>
    static void Restart()
    {
        PlayerPrefs.FilePath = PlayerPrefs.FilePath;
        Host.Start();
    }

    string After(int from) { return Output.Substring(from); }

    [Fact]
    public void StartFadesToCharaSelectAndHidesTheBanner()
    {
        Load("Title");
        int from = Output.Length;
        Run("tap StartButton", "wait 40");
        Assert.Equal("CharaSelect", Application.loadedLevelName);
        // Only output from the tap onward is searched for the banner's " hidden" line.
        Assert.Contains(" hidden", After(from));
    }

    [Fact]
    public void FirstStartGives2000PlayPointsOnce()
    {
        // A character choice saved before the first start must survive the 2000-point grant.
        PlayerPrefs.SetInt("SELECT_CHARA_DATA", 3);
        Load("Title");
        Assert.Equal(2000, PlayerPrefs.GetInt("GAME_PLAY_POINT"));
        // UPDATE_VER103 marks the grant as done; with it set, the restart keeps the 500 balance.
        Assert.Equal(1, PlayerPrefs.GetInt("UPDATE_VER103"));
        Assert.Equal(3, PlayerPrefs.GetInt("SELECT_CHARA_DATA"));
        PlayerPrefs.SetInt("GAME_PLAY_POINT", 500);
        Restart();
        Assert.Equal(500, PlayerPrefs.GetInt("GAME_PLAY_POINT"));
    }

    [Fact]
    public void HelpShowsEachPageAndTheBackKeyClosesItBeforeAskingForTheExitAd()
    {
        Load("Title");
        Run("tap HelpButton", "wait 20");
        HelpScene help = Find<HelpScene>("HelpScene");
        // Writes one character per help page, 1 if active: "0100" means the second page is shown.
        string shown() { return string.Concat(help.helpPage.Select(p => p.pageObject.activeSelf ? "1" : "0")); }
        Assert.Equal("1000", shown());
        for (int i = 3; i >= 0; i--)
        {
            Run("tap HelpTabButton" + i);
            // Tab i gives i zeros, a 1, then 3 - i zeros: tab 2 gives "0010".
            Assert.Equal(new string('0', i) + "1" + new string('0', 3 - i), shown());
        }
        // Four Next taps from the first page wrap back to the first page.
        Run("tap HelpNextButton", "tap HelpNextButton", "tap HelpNextButton", "tap HelpNextButton");
        Assert.Equal("1000", shown());
        Run("key Escape", "wait 20");
        Assert.False(help.frame.activeSelf);
        // Escape with help open only closes it and asks for no ad; Escape asks for the exit ad
        // only once help is closed.
        Assert.DoesNotContain("Bead", Output);
        Run("tap HelpButton", "wait 20", "tap HelpCloseButton", "wait 30");
        Assert.False(help.frame.activeSelf);
        Run("key Escape");
        Assert.Contains("[ad] Bead 480 ad", Output);
    }

    [Fact]
    public void SoundButtonTurnsSoundOffAndOnAndTheChoiceHoldsAfterARestart()
    {
        Load("Title");
        Run("tap SoundButton");
        Assert.Contains("[sound] TITLE stopped", Output);
        // Both flags default to 1 here, so a sum of 0 means both were saved as off.
        Assert.Equal(0, PlayerPrefs.GetInt(AudioManager.PREF_BGM_FLG, 1) + PlayerPrefs.GetInt(AudioManager.PREF_SE_FLG, 1));
        int from = Output.Length;
        Restart();
        Run("tap HelpButton");
        // After the restart, with sound still off, tapping Help plays nothing.
        Assert.DoesNotContain("[sound]", After(from));
        Assert.Equal("sound_Icon_off", Find<tk2dSprite>("SoundButton").CurrentSprite.name);
        Run("tap SoundButton");
        Assert.Contains("[sound] TITLE (title)", After(from));
        Assert.Equal("sound_Icon", Find<tk2dSprite>("SoundButton").CurrentSprite.name);
        // A sum of 2 means both flags were saved back on.
        Assert.Equal(2, PlayerPrefs.GetInt(AudioManager.PREF_BGM_FLG) + PlayerPrefs.GetInt(AudioManager.PREF_SE_FLG));
    }

    [Fact]
    public void TitleShowRunsMusicBackgroundTipsRowsAndCharacters()
    {
        UnityEngine.Random.InitState(2); // a seed whose second tip differs from the first
        Load("Title");
        Assert.Contains("[sound] TITLE (title)", Output);
        Assert.StartsWith("title_back_", GameObject.Find("BackGround").transform.GetChild(0).name);
        TextMesh tip = Find<TextMesh>("TipsText");
        string firstTip = tip.text;
        GameObject row0 = Find<ScrollTextData>("ScrollRow0").text_object, row1 = Find<ScrollTextData>("ScrollRow1").text_object;
        tk2dSpriteAnimator main = Find<tk2dSpriteAnimator>("TitleMainCharacter");
        Transform[] runners = Enumerable.Range(0, 4).Select(i => GameObject.Find("TitleCharacter" + i).transform).ToArray();
        // The main character starts on chara_wagan with only row 0 shown; the waits below trace
        // the show's timeline from there.
        Assert.True(main.IsPlaying("chara_wagan") && row0.activeSelf && !row1.activeSelf);
        Run("wait 60");
        Assert.False(main.IsPlaying("chara_wagan"));
        Run("wait 30");
        Assert.True(main.IsPlaying("chara_wagan") && row1.activeSelf);
        Run("wait 130");
        // After 220 waits the main clip runs at 20 fps and every runner is still at x -80.
        Assert.Equal(20, main.ClipFps);
        Assert.True(runners.All(r => r.position.x == -80));
        Run("wait 278");
        // The tip holds through 498 waits (60 + 30 + 130 + 278) and has changed by 500, when row 0
        // has hidden.
        Assert.Equal(firstTip, tip.text);
        Assert.False(row0.activeSelf);
        Run("wait 2");
        Assert.NotEqual(firstTip, tip.text);
        Run("wait 450");
        // After 950 waits in all, every runner has moved right of -80.
        Assert.True(runners.All(r => r.position.x > -80));
    }

    [Fact]
    public void RankingConnectsFirstThenShowsTheLeaderboard()
    {
        GameCenterManagerCustom.instance = new GameCenterManagerCustom();
        Load("Title");
        Run("tap RankingButton");
        // The first tap only connects; the board opens on the second tap.
        Assert.Contains("[leaderboard] connected", Output);
        Assert.DoesNotContain("board 0", Output);
        Run("tap RankingButton");
        Assert.Contains("[leaderboard] board 0: no scores", Output);
        // A new, unconnected manager, which the GoogleButton tap alone must connect.
        GameCenterManagerCustom.instance = new GameCenterManagerCustom();
        Run("tap GoogleButton");
        Assert.True(GameCenterManagerCustom.instance.IsConnect());
    }

    [Fact]
    public void ShareButtonsAndDeveloperLinkOpenTheirAddresses()
    {
        Load("Title");
        Run("tap TwitterButton", "tap LineButton", "tap DeveloperButton");
        string text = "「ピクセルダッシュ」チョークダッシュDXとワギャンやパックマンが夢のコラボ！ https://play.google.com/store/apps/details?id=com.lormerio.pixeldash"
            + " 文房具系アプリでおなじみのNOTEWORKS！ホームページもチェック！ http://noteworks.example";
        // Every url line in tap order, with its "[url] " prefix and trailing whitespace removed
        // and then url-decoded.
        string[] urls = Output.Split('\n').Where(l => l.StartsWith("[url] ")).Select(l => WebUtility.UrlDecode(l.Substring(6).Trim())).ToArray();
        Assert.Equal(new[] { "http://twitter.com/intent/tweet?text=" + text, "http://line.naver.jp/R/msg/text/?" + text, "https://play.google.com/store/apps/dev?id=DEVELOPER_ID" }, urls);
    }

    [Fact]
    public void ATapOnNothingOrOnTheOpenHelpChangesNothing()
    {
        Load("Title");
        // The tap at 100,700 hits nothing, and with help open the Start tap is ignored, so the
        // title stays loaded.
        Run("tap 100 700", "tap HelpButton", "wait 20", "tap StartButton", "wait 40");
        Assert.Equal("Title", Application.loadedLevelName);
        Assert.True(Find<HelpScene>("HelpScene").showFlg);
    }

    [Fact]
    public void AMistypedKeyOrDragPrintsTheCommandsAndThePlayGoesOn()
    {
        Load("Title");
        // The four malformed commands each print the command list once, and the last tap shows the
        // host still plays.
        Run("key Escap", "key", "drag 1 2", "drag 1 2 x 4", "tap StartButton", "wait 40");
        Assert.Equal(4, Output.Split("commands: tap X Y").Length - 1);
        Assert.Equal("CharaSelect", Application.loadedLevelName);
    }
}
