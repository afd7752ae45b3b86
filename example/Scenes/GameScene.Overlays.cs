// GameScene, part: the result, the pause and the tutorial overlays.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static partial class GameScene
{
    static Result Results(Camera cam, Player player, Fade fade)
    {
        Result result = Make.Add<Result>("Result", cam.transform, 0, 0, 3);
        Transform r = result.transform;
        result.player = player;
        result.fade = fade;
        // Each number list waits off screen on the right until the result's own tween slides it 130 to the left.
        iTweenController list = Make.Add<iTweenController>("NumList", r, 130, 0);
        Transform normal = Make.Obj("NumListNormal", list.transform).transform;
        Make.Set(result, "mNumListNormal", normal.gameObject);
        result.score_text = Label(result, "normalTitleScore", normal, 8, "ResultScore");
        result.get_point_text = Label(result, "normalGetPoint", normal, 2, "ResultGetPoint");
        result.have_point_text = Label(result, "normalTitleHavePoint", normal, -4, "ResultHavePoint");
        iTweenController endless = Make.Add<iTweenController>("EndlessNumList", r, 130, 0);
        Transform e = Make.Obj("NumListEndless", endless.transform).transform;
        Make.Set(result, "mNumListEndless", e.gameObject);
        string[] f = { "endless_advanced_distance_text", "endless_score_text", "endless_total_point_text", "endless_get_point_text", "endless_have_point_text" };
        for (int i = 0; i < 5; i++) Make.Set(result, f[i], Make.Text("Result_" + f[i], e, 10, 10 - i * 5));
        Make.Set(result, "mBonusSprite", Make.Sprite("EndlessBonus", e, -10, 0, "result_bonus").gameObject);
        Make.Get<GameObject>(result, "mBonusSprite").transform.localScale = Vector3.zero;
        Make.Set(result, "mNumListAnimation", new[] { list });
        Make.Set(result, "mEndlessNumListAnimation", new[] { endless });
        list.enabled = endless.enabled = false;
        Make.Set(result, "mGameOverTitle", Make.Sprite("GameOverTitle", r, 0, 20, "result_gameover").gameObject);
        Make.Set(result, "mGameClearTitle", Make.Sprite("GameClearTitle", r, 0, 20, "result_clear").gameObject);
        Make.Get<GameObject>(result, "mGameClearTitle").transform.localScale = Vector3.zero;
        Make.Set(result, "mBossLoseTitle", Make.Sprite("BossLoseTitle", r, 0, 20, "result_bosslose").gameObject);
        Make.Set(result, "COUNT_UP_DELAY", 0.5f);
        Make.Set(result, "BACK_FADE_TIME", 0.5f);
        Make.Set(result, "mResultBack", Make.Sprite("ResultBack", r, 0, 0, "result_back").gameObject.AddComponent<tk2dSpriteController>());
        for (int i = 1; i <= 3; i++) Make.Set(result, "star" + i, Make.Sprite("ResultBackStar" + i, r, -40 + i * 20, 28, "result_star").gameObject.AddComponent<tk2dSpriteController>());
        Make.Set(result, "mScoreEffect", new[] { Make.Add<ParticleSystem>("ScoreEffect", e) });
        Make.Set(result, "mClearTitleEffect", Make.Add<ParticleSystem>("ClearTitleEffect", r));

        // The buttons wait below the screen; the result enables their tween, which lifts them 30 up.
        iTweenController buttons = Make.Add<iTweenController>("ResultButtons", r, 0, -30);
        Make.Set(buttons, "ITWEEN_VALUE", new Vector3(0, 30, 0));
        Make.Set(buttons, "ITWEEN_TIME", 1f);
        buttons.enabled = false;
        Make.Set(result, "mResultButtonAnimation", buttons);
        Transform b = buttons.transform;
        // The result shows one anchor: a clear's (next, retry), a game over's (retry, the tip) or the bonus clear's (neither).
        Transform clear = Anchor(result, "mGameClearAnchor", b), over = Anchor(result, "mGameOverAnchor", b);
        Anchor(result, "mGameClearBonusAnchor", b);
        Make.Set(result, "mNextButton", Make.Button("NextButton", clear, 45, -28, result, "ClickNextButton"));
        Make.Button("RetryButton", clear, 30, -28, result, "ClickRetryButton");
        Make.Button("RetryButton", over, 30, -28, result, "ClickRetryButton");
        Make.Button("StageSelectButton", b, 15, -28, result, "ClickStageSelectButton");
        Make.Button("CharaSelectButton", b, 0, -28, result, "ClickCharaSelectButton");
        // The share buttons wait off screen on the left until the count-up ends and slides them to x 0 and 13.
        Transform share = Make.Obj("ShareButtons", b, -50, -28).transform;
        result.mTwitterBt = Make.Button("ResultTwitterButton", share, -40, 0, result, "ClickTwitter");
        result.mLineBt = Make.Button("ResultLineButton", share, -40, 0, result, "ClickLine");

        ResultTips tips = Make.Add<ResultTips>("ResultTips", over, -30, -12);
        tips.frame = Make.Sprite("ResultTipsFrame", tips.transform, 0, 0, "tips_none");
        tips.text = Make.Text("ResultTipsText", tips.frame.transform, 0, 0);
        result.mResultTips = tips;

        // Beside the result, not in it: the result hides itself at its Start, and the stars must have read their stage by the clear.
        ResultStar stars = Make.Add<ResultStar>("ResultStar", cam.transform, 0, 12, 3);
        Make.Set(stars, "starList", Enumerable.Range(1, 3).Select(i => Make.Sprite("ResultStar" + i, stars.transform, -12 + i * 6, 0, "star_big").gameObject).ToArray());
        Make.Set(result, "resultStar", stars);

        ReviewDialog review = Make.Add<ReviewDialog>("ReviewDialog", r, 0, 0, -1);
        review.frame = Make.Sprite("ReviewFrame", review.transform, 0, 0, "review_frame").gameObject;
        Make.Button("ReviewButton", review.frame.transform, -10, -10, review, "ClickReview");
        Make.Button("ReviewLaterButton", review.frame.transform, 10, -10, review, "ClickLater");
        result.reviewDialog = review;
        result.highScoreMark = Make.Add<HighScoreMark>("HighScoreMark", result.score_text.transform, 15, 0);
        result.highScoreMark.frame = Make.Sprite("HighScoreFrame", result.highScoreMark.transform, 0, 0, "high_score").gameObject;
        result.endlessHighScoreMark = Make.Add<HighScoreMark>("EndlessHighScoreMark", e, 30, 0);
        result.endlessHighScoreMark.frame = Make.Sprite("EndlessHighScoreFrame", result.endlessHighScoreMark.transform, 0, 0, "high_score").gameObject;

        FireworksEffectsManager fireworks = Make.Add<FireworksEffectsManager>("Fireworks", r, 0, 10);
        FireworksEffects firework = Make.Add<FireworksEffects>("Firework");
        Make.Set(firework, "mEffect", firework.gameObject.AddComponent<ParticleEmitter>());
        Make.Set(firework, "mParticleAnimator", firework.gameObject.AddComponent<ParticleAnimator>());
        Make.Set(firework, "mAfterEffect", firework.gameObject.AddComponent<ParticleSystem>());
        Make.Set(firework, "mMoveSpeed", 30f);
        Make.Set(firework, "mDestroyTime", 2f);
        Make.Set(fireworks, "mFireworksEffectsPref", Engine.Prefab(firework));
        Make.Set(fireworks, "mCreateRange", new Vector2(100, 40));
        Make.Set(fireworks, "CREATE_INTERVAL", new Vector2(0.3f, 1f));
        Make.Set(result, "mFireworksEffectsManager", fireworks);
        return result;
    }

    /// <summary>A label of the normal number list (moved by the result in the bonus area) with its number beside it.</summary>
    static TextMesh Label(Result result, string field, Transform list, float y, string text)
    {
        GameObject label = Make.Sprite(field, list, -15, y, "result_" + field).gameObject;
        Make.Set(result, field, label);
        return Make.Text(text, label.transform, 25, 0);
    }

    static Transform Anchor(Result result, string field, Transform parent)
    {
        GameObject anchor = Make.Obj(field, parent);
        Make.Set(result, field, anchor);
        return anchor.transform;
    }

    static Pause Pausing(Camera cam, Fade fade)
    {
        Pause pause = Make.Add<Pause>("Pause", cam.transform, 0, 0, 2);
        pause.fade = fade;
        Make.Sprite("PauseFrame", pause.transform, 0, 0, "pause_frame");
        pause.retryBt = Make.Button("PauseRetryButton", pause.transform, 0, 10, pause, "ClickRetryBt");
        Make.Button("PauseResumeButton", pause.transform, 0, 0, pause, "ClickRestartBt");
        Make.Button("PauseTitleButton", pause.transform, -20, -12, pause, "ClickTitleBt");
        Make.Button("PauseCharaSelectButton", pause.transform, 0, -12, pause, "ClickSelectBt");
        Make.Button("PauseStageSelectButton", pause.transform, 20, -12, pause, "ClickStageBt");
        pause.gameObject.SetActive(false);
        return pause;
    }

    static Tutorial Tutorials(Camera cam, Player player)
    {
        // The guide starts with the scene, before the Tutorial: its own Start hides it first, then StartSignal shows it on 1-1.
        GameObject root = Make.Obj("Tutorial", cam.transform, 0, 0, 1);
        TutorialText guide = Make.Add<TutorialText>("TutorialText", root.transform, 0, 25);
        guide.text = guide.gameObject.AddComponent<tk2dSprite>();
        guide.text.SetSprite("tutorial_text");
        Tutorial tutorial = root.AddComponent<Tutorial>();
        tutorial.tutorialText = guide;
        tutorial.player = player;
        tutorial.fade = Make.Sprite("TutorialFade", tutorial.transform, 0, 0, "fade");
        // Its pages: the line pages (chalk, arrow, big rock, enemy) wait for a line drawn from the "start" mark to the
        // "end" mark, a hand showing the way; the arrow page then sets the arrows ArrowHae1-2 flying. The star pages wait
        // for a tap, the chalk, drill and goal pages for a release after 0.6 s (the goal page sends the guide away).
        // The map parts held the points that show them (tag "Tutorial"); `place TutorialPoint[1-8] X Y` puts one.
        tutorial.tutorialList = new GameObject[9];
        for (int k = 0; k < 9; k++)
        {
            GameObject page = Make.Sprite("TutorialPage" + k, null, 0, 0, "tutorial_" + k).gameObject;
            switch (k)
            {
                case Tutorial.KIND_CHALK: page.AddComponent<TutorialLine>().hand = Marks(page, -30, 6.5f, 32, 6.5f); break;
                case Tutorial.KIND_ALLOW:
                    TutorialArrow arrows = page.AddComponent<TutorialArrow>();
                    arrows.hand = Marks(page, -0.5f, 10, -0.5f, -22);
                    Make.Set(arrows, "ArrowNum", 2);
                    break;
                case 4: page.AddComponent<TutorialChalk>().arrow = Make.Sprite("Arrow", page.transform, -55, 0, "tutorial_arrow").gameObject; break;
                case 5: page.AddComponent<TutorialBigRock>().hand = Marks(page, -23, 10, 23, 10); break;
                case 6: page.AddComponent<TutorialEnemy>().hand = Marks(page, -30, 6.5f, 52, -4.4f); break;
                case 7: page.AddComponent<TutorialDrill>(); break;
                case 8: page.AddComponent<TutorialGoal>(); break;
                default: page.AddComponent<TutorialStar>(); break;
            }
            tutorial.tutorialList[k] = Engine.Prefab(page);
            TutorialPoint point = Make.Add<TutorialPoint>("TutorialPoint");
            point.kind = k;
            point.tag = "Tutorial";
            Make.Box(point.gameObject, 4, 80, true);
            placeables["TutorialPoint" + (k > 0 ? k.ToString() : "")] = Engine.Prefab(point.gameObject);
        }
        return tutorial;
    }

    /// <summary>The "start" and "end" marks of a line page, and its hand, which sets out from "start".</summary>
    static GameObject Marks(GameObject page, float x1, float y1, float x2, float y2)
    {
        Make.Box(Make.Sprite("start", page.transform, x1, y1, "tutorial_start").gameObject, 10, 10);
        Make.Box(Make.Sprite("end", page.transform, x2, y2, "tutorial_end").gameObject, 10, 10);
        return Make.Sprite("Hand", page.transform, x1, y1, "tutorial_hand").gameObject;
    }
}
