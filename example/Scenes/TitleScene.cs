// Builds "Title" from the game's classes: TitleBase with its buttons, the help pages, the sound button, the tips,
// the scrolling rows, the title characters' show (TitleDirectionManager, iTweenController) and the fade.
using UnityEngine;

static class TitleScene
{
    /// <summary>
    /// Run as a level builder, Build returns before Engine.LoadLevelNow calls FlushAwake, so any
    /// component added here that is still waiting for Awake gets it with these fields already set.
    /// </summary>
    public static void Build()
    {
        Make.Managers();
        Camera cam = Make.MainCamera(0, 0);
        Transform root = Make.Obj("Title").transform;

        TitleBase title = root.gameObject.AddComponent<TitleBase>();
        title.fade = Make.Fade(cam.transform);
        GameObject backParent = Make.Obj("BackGround", root, 0, 0, 10);
        GameObject[] backs = new GameObject[3];
        // Engine.Prefab takes each background out of the running scene, so it is never awoken or
        // updated and only serves as a template for Instantiate. The sprite names run title_back_1
        // to title_back_3 while i runs 0 to 2.
        for (int i = 0; i < backs.Length; i++) backs[i] = Engine.Prefab(Make.Sprite("title_back_" + (i + 1), null, 0, 0).gameObject);
        Make.Set(title, "mBackGround", backs);
        Make.Set(title, "mBackGroundParent", backParent);
        Make.Sprite("TitleLogo", root, 0, 20, "title_logo");

        Make.Button("StartButton", root, 0, -8, title, "ClickStart", 24, 8);
        Make.Button("HelpButton", root, -45, -28, title, "ClickHelpScene");
        Make.Button("RankingButton", root, -30, -28, title, "ClickRankingScene");
        Make.Button("GoogleButton", root, -15, -28, title, "ClickGoogle");
        Make.Button("TwitterButton", root, 15, -28, title, "ClickTwitter");
        Make.Button("LineButton", root, 30, -28, title, "ClickLine");
        Make.Button("DeveloperButton", root, 45, -28, title, "ClickLormerio");

        GameObject soundButton = Make.Button("SoundButton", root, 58, 30, title, "ClickSoundBt", 6, 6);
        soundButton.GetComponent<tk2dSprite>().SetSprite("sound_Icon");
        Make.Set(soundButton.AddComponent<SoundBt>(), "mSprite", soundButton.AddComponent<tk2dSpriteController>());
        // From here on, the item's messages go to the sound button's own GameObject, which carries
        // SoundBt and the sprite controller.
        soundButton.GetComponent<tk2dUIItem>().sendMessageTarget = soundButton;

        Tips tips = Make.Add<Tips>("Tips", root, 40, 5);
        tips.title_base = title;
        tips.text_text = new[] { Make.Text("TipsTitle", tips.transform, 0, 4), Make.Text("TipsText", tips.transform, 0, -2) };

        title.helpScene = Help(root);
        ScrollRows(root);
        Characters(root);
    }

    /// <summary>The paged help: a frame (its box keeps taps off the scene behind) with four pages, their tabs, the next and close buttons.</summary>
    public static HelpScene Help(Transform root)
    {
        HelpScene help = Make.Add<HelpScene>("HelpScene", root, 0, 0, -5);
        help.frame = Make.Sprite("HelpFrame", help.transform, 0, 0, "help_frame").gameObject;
        Make.Box(help.frame, 100, 60);
        // The 4 here and the loop bound must stay equal, or helpPage keeps null slots or the loop
        // writes past its end.
        help.helpPage = new HelpPage[4];
        for (int i = 0; i < 4; i++)
        {
            HelpPage page = Make.Add<HelpPage>("HelpPage" + i, help.frame.transform);
            page.pageObject = Make.Sprite("HelpPageImage" + i, page.transform, 0, 2, "help_" + i).gameObject;
            // Tabs sit 12 apart starting at x -30, so pages 0 to 3 get x -30, -18, -6 and 6.
            page.tabObject = Make.Obj("HelpTab" + i, page.transform, -30 + i * 12, -4);
            // The names ClickPage0 to ClickPage3 are built from i, one for each page.
            Make.Button("HelpTabButton" + i, page.tabObject.transform, 0, 24, help, "ClickPage" + i, 10, 5);
            help.helpPage[i] = page;
        }
        Make.Button("HelpNextButton", help.frame.transform, 25, -25, help, "ClickNextPage");
        Make.Button("HelpCloseButton", help.frame.transform, 45, 25, help, "Close");
        return help;
    }

    /// <summary>The rows of character names that scroll up the title and disappear past its edges.</summary>
    static void ScrollRows(Transform root)
    {
        GameObject list = Make.Obj("ScrollList", root, -40, -10);
        GameObject top = Make.Obj("ScrollTop", root, -40, 12);
        GameObject bottom = Make.Obj("ScrollBottom", root, -40, -12);
        // There is one row for each StatusTable entry, each row 5 below the last and labelled with
        // that entry's name.
        for (int i = 0; i < CharaStatus.StatusTable.Length; i++)
        {
            ScrollTextData row = Make.Add<ScrollTextData>("ScrollRow" + i, list.transform, 0, -i * 5);
            row.text_object = Make.Obj("ScrollRowText" + i, row.transform);
            row.text = new[] { Make.Text("ScrollRowName" + i, row.text_object.transform, 0, 0, CharaStatus.StatusTable[i].name) };
            // All rows share the same two marker objects: ScrollTop at y 12 and ScrollBottom at y
            // -12 under root.
            row.TopFade = top;
            row.BottomFade = bottom;
        }
        iTweenController move = list.AddComponent<iTweenController>();
        Make.Set(move, "ITWEEN_TIME", 20f);
        // The y distance is the rows' spacing, 5 per row, plus 24, the gap between ScrollTop and
        // ScrollBottom; with 10 rows it is 10 × 5 + 24 = 74.
        Make.Set(move, "ITWEEN_VALUE", new Vector3(0, CharaStatus.StatusTable.Length * 5 + 24, 0));
        Make.Set(move, "EASE_TYPE", iTween.EaseType.linear);
        Make.Set(move, "ROOP", iTween.LoopType.loop);
    }

    /// <summary>The main character and the characters that run across the title one after another.</summary>
    static void Characters(Transform root)
    {
        TitleDirectionManager show = Make.Add<TitleDirectionManager>("TitleDirection", root);
        tk2dSprite main = Make.Sprite("TitleMainCharacter", show.transform, -20, 8, "chara_wagan1");
        Make.Set(show, "mMainCharacter", main.gameObject.AddComponent<tk2dSpriteAnimator>());
        // The main character starts on the chara_wagan1 sprite, and its animator plays the
        // chara_wagan clip by itself.
        main.GetComponent<tk2dSpriteAnimator>().defaultClip = "chara_wagan";
        main.GetComponent<tk2dSpriteAnimator>().playAutomatically = true;
        string[] charas = { "chara_Pacman", "chara_digdag", "chara_Map", "chara_waru" };
        iTweenController[] moves = new iTweenController[charas.Length];
        for (int i = 0; i < charas.Length; i++)
        {
            // Each sprite starts on the frame named after its clip plus "1", at x -80, with the
            // rows 3 apart at y -18, -15, -12 and -9.
            tk2dSprite chara = Make.Sprite("TitleCharacter" + i, show.transform, -80, -18 + i * 3, charas[i] + "1");
            tk2dSpriteAnimator anim = chara.gameObject.AddComponent<tk2dSpriteAnimator>();
            anim.defaultClip = charas[i];
            anim.playAutomatically = true;
            moves[i] = chara.gameObject.AddComponent<iTweenController>();
            // Disabled, so the engine's Runnable check keeps its Start and Update from running
            // until something enables it.
            moves[i].enabled = false;
            Make.Set(moves[i], "ITWEEN_TIME", 4f);
            // 160 in x is the span from the start at x -80 to x 80.
            Make.Set(moves[i], "ITWEEN_VALUE", new Vector3(160, 0, 0));
            Make.Set(moves[i], "EASE_TYPE", iTween.EaseType.linear);
        }
        // TitleDirectionManager gets the four disabled movers in the same order as charas.
        Make.Set(show, "mCharacterMove", moves);
    }
}
