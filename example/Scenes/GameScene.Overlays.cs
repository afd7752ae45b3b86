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
        result.score_text = Make.Text("ResultScore", r, 10, 6);
        result.get_point_text = Make.Text("ResultGetPoint", r, 10, 2);
        result.have_point_text = Make.Text("ResultHavePoint", r, 10, -2);
        foreach (string f in new[] { "endless_score_text", "endless_get_point_text", "endless_have_point_text", "endless_advanced_distance_text", "endless_total_point_text" })
            Make.Set(result, f, Make.Text("Result_" + f, r, 10, 0));
        foreach (string f in new[] { "mGameOverAnchor", "mGameClearAnchor", "mGameClearBonusAnchor", "mNumListNormal", "mNumListEndless", "mBonusSprite", "normalTitleScore", "normalGetPoint", "normalTitleHavePoint" })
            Make.Set(result, f, Make.Obj(f, r));
        Make.Set(result, "mGameOverTitle", Make.Sprite("GameOverTitle", r, 0, 20, "result_gameover").gameObject);
        Make.Set(result, "mGameClearTitle", Make.Sprite("GameClearTitle", r, 0, 20, "result_clear").gameObject);
        Make.Set(result, "mBossLoseTitle", Make.Sprite("BossLoseTitle", r, 0, 20, "result_bosslose").gameObject);
        Make.Set(result, "mResultButtonAnimation", Make.Add<iTweenController>("ResultButtons", r));
        Make.Get<iTweenController>(result, "mResultButtonAnimation").enabled = false;
        Make.Set(result, "mNumListAnimation", new[] { Make.Add<iTweenController>("NumList", r) });
        Make.Set(result, "mEndlessNumListAnimation", new[] { Make.Add<iTweenController>("EndlessNumList", r) });
        Make.Set(result, "COUNT_UP_DELAY", 0.5f);
        Make.Set(result, "BACK_FADE_TIME", 0.5f);
        Make.Set(result, "mResultBack", Make.Sprite("ResultBack", r, 0, 0, "result_back").gameObject.AddComponent<tk2dSpriteController>());
        for (int i = 1; i <= 3; i++) Make.Set(result, "star" + i, Make.Sprite("ResultBackStar" + i, r, -40 + i * 20, 28, "result_star").gameObject.AddComponent<tk2dSpriteController>());
        Make.Set(result, "mScoreEffect", new[] { Make.Add<ParticleSystem>("ScoreEffect", r) });
        Make.Set(result, "mClearTitleEffect", Make.Add<ParticleSystem>("ClearTitleEffect", r));
        Make.Set(result, "mNextButton", Make.Button("NextButton", r, 30, -25, result, "ClickNextButton"));
        Make.Button("RetryButton", r, 15, -25, result, "ClickRetryButton");
        Make.Button("StageSelectButton", r, 0, -25, result, "ClickStageSelectButton");
        Make.Button("CharaSelectButton", r, -15, -25, result, "ClickCharaSelectButton");
        result.mTwitterBt = Make.Button("ResultTwitterButton", r, -40, -25, result, "ClickTwitter");
        result.mLineBt = Make.Button("ResultLineButton", r, -53, -25, result, "ClickLine");

        ResultTips tips = Make.Add<ResultTips>("ResultTips", r, 0, -12);
        tips.frame = Make.Sprite("ResultTipsFrame", tips.transform, 0, 0, "tips_none");
        tips.text = Make.Text("ResultTipsText", tips.frame.transform, 0, 0);
        result.mResultTips = tips;

        ResultStar stars = Make.Add<ResultStar>("ResultStar", r, 0, 12);
        Make.Set(stars, "starList", Enumerable.Range(1, 3).Select(i => { GameObject s = Make.Sprite("ResultStar" + i, stars.transform, -12 + i * 6, 0, "star_big").gameObject; s.SetActive(false); return s; }).ToArray());
        Make.Set(result, "resultStar", stars);

        ReviewDialog review = Make.Add<ReviewDialog>("ReviewDialog", r, 0, 0, -1);
        review.frame = Make.Sprite("ReviewFrame", review.transform, 0, 0, "review_frame").gameObject;
        Make.Button("ReviewButton", review.frame.transform, -10, -10, review, "ClickReview");
        Make.Button("ReviewLaterButton", review.frame.transform, 10, -10, review, "ClickLater");
        result.reviewDialog = review;
        result.highScoreMark = Make.Add<HighScoreMark>("HighScoreMark", r, 30, 6);
        result.highScoreMark.frame = Make.Sprite("HighScoreFrame", result.highScoreMark.transform, 0, 0, "high_score").gameObject;
        result.endlessHighScoreMark = Make.Add<HighScoreMark>("EndlessHighScoreMark", r, 30, 0);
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
        Tutorial tutorial = Make.Add<Tutorial>("Tutorial", cam.transform, 0, 0, 1);
        tutorial.player = player;
        tutorial.fade = Make.Sprite("TutorialFade", tutorial.transform, 0, 0, "fade");
        tutorial.tutorialText = Make.Add<TutorialText>("TutorialText", tutorial.transform, 0, 25);
        tutorial.tutorialText.text = tutorial.tutorialText.gameObject.AddComponent<tk2dSprite>();
        tutorial.tutorialText.text.SetSprite("tutorial_text");
        tutorial.tutorialList = new GameObject[4];
        for (int i = 0; i < 4; i++) tutorial.tutorialList[i] = Engine.Prefab(Make.Sprite("TutorialPage" + i, null, 0, 0, "tutorial_" + i).gameObject);
        return tutorial;
    }

}
