/*
 * Tracks the goals of a stage, decides when the stage is cleared, and prepares the board and state
 * for each run or mission step. Boss and UFO HP are drawn as two digit sprites, a tens digit and a
 * ones digit, each clamped to 0–9. Each goal check sets its own isClear flag once its counter
 * reaches its target, then calls CheckCompleteAllGoal. That method calls StageClear only when
 * every flag is set, play is allowed and the stage is not a rank stage. StartGame picks the rank
 * type and any tutorial from the stage number. Init and InitVariable reset lists and flags, and a
 * goal the stage does not use starts out as already cleared; the Reset methods load targets from
 * DBManager for the current stage and missionStep.
 */
using System;
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class GameMaster : MonoBehaviour
{
    /// <summary>
    /// Splits hp into tens = (int)(hp * 0.1f) and ones = hp % 10. For example, hp 47 gives 4 and 7.
    /// hp 123 gives tens 12, which is clamped to 9 and shown as "93". A negative hp gives a
    /// negative remainder in C#, and the clamps turn it into 0.
    /// </summary>
    private void ChangeBossHpUI(int hp)
    {
        var tens = (int)(hp * 0.1f);
        var ones = hp % 10;
        if (tens > 9)
            tens = 9;
        else if (tens < 0) tens = 0;

        if (ones > 9)
            ones = 9;
        else if (ones < 0) ones = 0;

        // With no tens digit, the tens sprite is hidden and the ones sprite is centred at x 0.
        // Otherwise the two digits sit at x -0.1 and x 0.1, both at height 0.2.
        if (tens == 0)
        {
            if (spriteBossHPTen.gameObject.activeSelf) spriteBossHPTen.gameObject.SetActive(false);

            // The position is written only when its x differs from the target x, so repeated calls
            // with the same layout leave the transform alone.
            if (spriteBossHPOne.transform.localPosition.x != 0f)
                spriteBossHPOne.transform.localPosition = new Vector2(0f, 0.2f);
            // countSprites is indexed directly by the digit, so it needs at least ten entries; the
            // clamps above keep the index within 0–9.
            spriteBossHPOne.sprite = ResourceManager.getInstance.countSprites[ones];
        }
        else
        {
            if (!spriteBossHPTen.gameObject.activeSelf) spriteBossHPTen.gameObject.SetActive(true);

            if (spriteBossHPTen.transform.localPosition.x != -0.1f)
                spriteBossHPTen.transform.localPosition = new Vector2(-0.1f, 0.2f);
            spriteBossHPTen.sprite = ResourceManager.getInstance.countSprites[tens];

            if (spriteBossHPOne.transform.localPosition.x != 0.1f)
                spriteBossHPOne.transform.localPosition = new Vector2(0.1f, 0.2f);
            spriteBossHPOne.sprite = ResourceManager.getInstance.countSprites[ones];
        }
    }

    /// <summary>
    /// Draws the HP digits over one UFO slot, chosen by ufoBall.ufoIndex, and reads the value from
    /// ufoBall.Hp. The overload below does the same work with an explicit hp, so the digits shown
    /// can differ from the stored Hp.
    /// </summary>
    private void ChangeUFOHpUI(Ball ufoBall)
    {
        // The Unity object bool check returns early for a null or destroyed ball.
        if (!ufoBall) return;
        // Only the tens array bounds the index, but spriteUFOHPOnes is indexed with the same
        // value, so it needs at least as many entries.
        if (ufoBall.ufoIndex >= spriteUFOHPTens.Length) return;
        var tens = (int)(ufoBall.Hp * 0.1f);
        var ones = ufoBall.Hp % 10;
        if (tens > 9)
            tens = 9;
        else if (tens < 0) tens = 0;

        if (ones > 9)
            ones = 9;
        else if (ones < 0) ones = 0;

        // Digits are red by default. For a ball of type UFO they turn black while timeCount is
        // above 0, and green when timeCount, lockCount and reaperLockCount are all 0. Any other
        // combination, and any ball that is not of type UFO, stays red.
        Color ufoColor = Color.red;
        if (ufoBall.BallType == DataMaster.BallType.UFO)
        {
            if (ufoBall.timeCount > 0)
            {
                ufoColor = Color.black;
            }
            else if (ufoBall.timeCount == 0 && ufoBall.lockCount == 0 && ufoBall.reaperLockCount == 0)
            {
                ufoColor = Color.green;
            }
        }

        // The tens sprite is shown only for a nonzero tens digit, and its sprite and colour are
        // set only then. Its position is not changed here.
        spriteUFOHPTens[ufoBall.ufoIndex].gameObject.SetActive(tens != 0);
        if (tens != 0)
        {
            spriteUFOHPTens[ufoBall.ufoIndex].sprite = ResourceManager.getInstance.countSprites[tens];
            spriteUFOHPTens[ufoBall.ufoIndex].color = ufoColor;
        }

        spriteUFOHPOnes[ufoBall.ufoIndex].sprite = ResourceManager.getInstance.countSprites[ones];
        // A lone ones digit sits centred at (0, -0.175). Next to a tens digit it moves right to x
        // 0.08 at the same height.
        spriteUFOHPOnes[ufoBall.ufoIndex].transform.localPosition = tens == 0 ? Vector2.down * 0.175f : new Vector2(0.08f, -0.175f);

        spriteUFOHPOnes[ufoBall.ufoIndex].color = ufoColor;
    }

    /// <summary>
    /// Same steps as the overload above. The clamps map hp 105 to the digits 9 and 5, and a
    /// negative hp to 0 and 0.
    /// </summary>
    private void ChangeUFOHpUI(Ball ufoBall, int hp)
    {
        if (!ufoBall) return;
        if (ufoBall.ufoIndex >= spriteUFOHPTens.Length) return;
        var tens = (int)(hp * 0.1f);
        var ones = hp % 10;
        if (tens > 9) 
            tens = 9;
        else if (tens < 0) tens = 0;

        if (ones > 9)
            ones = 9;
        else if (ones < 0) ones = 0;

        Color ufoColor = Color.red;
        if (ufoBall.BallType == DataMaster.BallType.UFO)
        {
            if (ufoBall.timeCount > 0)
            {
                ufoColor = Color.black;
            }
            else if (ufoBall.timeCount == 0 && ufoBall.lockCount == 0 && ufoBall.reaperLockCount == 0)
            {
                ufoColor = Color.green;
            }
        }

        spriteUFOHPTens[ufoBall.ufoIndex].gameObject.SetActive(tens != 0);
        if (tens != 0)
        {
            spriteUFOHPTens[ufoBall.ufoIndex].sprite = ResourceManager.getInstance.countSprites[tens];
            spriteUFOHPTens[ufoBall.ufoIndex].color = ufoColor;
        }

        spriteUFOHPOnes[ufoBall.ufoIndex].sprite = ResourceManager.getInstance.countSprites[ones];
        spriteUFOHPOnes[ufoBall.ufoIndex].transform.localPosition = tens == 0 ? Vector2.down * 0.175f : new Vector2(0.08f,-0.175f);

        spriteUFOHPOnes[ufoBall.ufoIndex].color = ufoColor;
    }

    /// <summary>
    /// Stores scoreMax, then shows the star markers on the score bar before passing the maximum to
    /// the UI.
    /// </summary>
    private void RefreshMaxScoreUI()
    {
        scoreMax = DBManager.getInstance.GetMaxScore(PlayerInfoManager.getInstance.StageNum, missionStep);
        scoreMax = 3000;
        
        UIManager.getInstance.ShowScoreBarStar(true);

        UIManager.getInstance.SetMaxScore(scoreMax);
    }

    /// <summary>
    /// scoreGoal is the value CheckCompleteScoreGoal compares the player's score against, so it has
    /// to be refreshed for each stage and step before that check runs.
    /// </summary>
    private void RefreshTargetScoreUI()
    {
        scoreGoal = DBManager.getInstance.GetGoalScore(PlayerInfoManager.getInstance.StageNum, missionStep);
        UIManager.getInstance.SetTargetScore(scoreGoal);
    }

    /// <summary>
    /// The rank score target always starts at 0. The best record shown comes from PlayerInfoManager
    /// for the two score rank types, and every other rank type shows 0.
    /// </summary>
    private void RefreshTargetRankScoreUI()
    {
        UIManager.getInstance.SetTargetRankScore(0);

        switch (rankGameType)
        {
            case DataMaster.RankGameType.TurnScore:
                UIManager.getInstance.SetBestRankScore(PlayerInfoManager.getInstance.RankRecordTurnScore);
                break;
            case DataMaster.RankGameType.TimeScore:
                UIManager.getInstance.SetBestRankScore(PlayerInfoManager.getInstance.RankRecordTimeScore);
                break;
            default:
                UIManager.getInstance.SetBestRankScore(0);
                break;
        }
    }
    
    private void RefreshTargetRankLinkUI()
    {
        UIManager.getInstance.SetTargetRankLink(0);
        
        // The over-link gauge is turned on only for the two link rank types. It starts at 0 of 3
        // and uses the rank icon.
        if (rankGameType == DataMaster.RankGameType.TurnLink ||
            rankGameType == DataMaster.RankGameType.TimeLink)
        {
            UIManager.getInstance.SetActiveOverLinkGauge(true);
            UIManager.getInstance.SetOverLinkGauge(0, 3);
            UIManager.getInstance.SetOverLinkGaugeIconRank();
        }
        
        switch (rankGameType)
        {
            case DataMaster.RankGameType.TurnLink:
                UIManager.getInstance.SetBestRankLink(PlayerInfoManager.getInstance.RankRecordTurnLink);
                break;
            case DataMaster.RankGameType.TimeLink:
                UIManager.getInstance.SetBestRankLink(PlayerInfoManager.getInstance.RankRecordTimeLink);
                break;
            default:
                UIManager.getInstance.SetBestRankLink(0);
                break;
        }
    }

    private void RefreshTargetRankRushUI()
    {
        // These numbers match the starting values of rushLevel (1) and rushScore (250) set in
        // InitVariable.
        UIManager.getInstance.SetTargetRankRush(1, 250);
    }

    private void RefreshTargetRankComboUI()
    {
        UIManager.getInstance.SetTargetRankCombo(0);
        
        // A stored best combo is shown only in the Combo rank type; every other type shows 0.
        if(rankGameType == DataMaster.RankGameType.Combo)
            UIManager.getInstance.SetBestRankCombo(PlayerInfoManager.getInstance.RankRecordCombo);
        else
            UIManager.getInstance.SetBestRankCombo(0);
    }
    
    /// <summary>
    /// comboGoalCountMax is the threshold that CheckCompleteComboGoal tests comboCount against.
    /// </summary>
    private void ResetTargetCombo()
    {
        comboGoalCountMax = DBManager.getInstance.GetComboGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        UIManager.getInstance.SetTargetComboCount(comboGoalCountMax);
    }

    /// <summary>
    /// On the all-clear tutorial stage (isTutoAllClear), only clearAllStarGoalCount reaching 0 or
    /// below counts. On other stages, every slot whose max is above 0 must have its current count
    /// at 0 or below, and slots whose max is 0 or below are skipped.
    /// </summary>
    private void CheckCompleteGoal()
    {
        if (isClearStarGoal) return;
        if (isTutoAllClear)
        {
            if (clearAllStarGoalCount <= 0)
            {
                isClearStarGoal = true;
                CheckCompleteAllGoal();
            }
        }
        else
        {
            var isClear = true;
            // Walks the slots and stops at the first unmet one. For example, max {3,0,2} with
            // counts {0,5,1}: slot 0 is met, slot 1 is skipped and slot 2 is unmet, so the goal
            // stays open. An empty array leaves isClear true. starGoalCountsMax is indexed in step
            // with starGoalCounts, so it must be at least as long.
            for(int i=0; i<starGoalCounts.Length; i++){
                if (starGoalCountsMax[i] <= 0)
                    continue;
                isClear = starGoalCounts[i] <= 0;
                if (!isClear)
                    break;
            }
            if (isClear)
            {
                isClearStarGoal = true;
                CheckCompleteAllGoal();
            }
        }
    }

    private void CheckCompleteBombGoal()
    {
        if (isClearSpecialGoal) return;
        var isClear = true;
        for (int i = 0; i < bombGoalCounts.Length; i++)
        {
            // A slot passes when it has no target (max 0 or below) or its count has reached 0 or
            // below. For example, max {0,2} with counts {4,0} passes: slot 0 has no target and
            // slot 1 is done.
            isClear = bombGoalCountsMax[i] <= 0 || bombGoalCounts[i] <= 0;
            if (!isClear)
                break;
        }

        if (isClear)
        {
            isClearSpecialGoal = true;
            CheckCompleteAllGoal();
        }
    }

    private void CheckCompleteScoreGoal()
    {
        if (isClearScoreGoal) return;
        // The comparison is ≥, so a scoreGoal of 0 or below is met on the first check.
        if (PlayerInfoManager.getInstance.Score >= scoreGoal)
        {
            isClearScoreGoal = true;
            UIManager.getInstance.SetClearScoreGoalUI();
            CheckCompleteAllGoal();
        }
    }
    
    /// <summary>
    /// Rock, bat, ghost, jelly, drop, UFO and over goals share one pattern. Each sets its flag once
    /// its remaining count is 0 or below, calls SetClearScoreGoalUI, and then runs the overall
    /// check.
    /// </summary>
    private void CheckCompleteRockGoal()
    {
        if (isClearRockGoal) return;
        if (rockGoalCount <= 0)
        {
            isClearRockGoal = true;
            UIManager.getInstance.SetClearScoreGoalUI();
            CheckCompleteAllGoal();
        }
    }
    
    private void CheckCompleteBatGoal()
    {
        if (isClearBatGoal) return;
        if (batGoalCount <= 0)
        {
            isClearBatGoal = true;
            UIManager.getInstance.SetClearScoreGoalUI();
            CheckCompleteAllGoal();
        }
    }
    
    private void CheckCompleteGhostGoal()
    {
        if (isClearGhostGoal) return;
        if (ghostGoalCount <= 0)
        {
            isClearGhostGoal = true;
            UIManager.getInstance.SetClearScoreGoalUI();
            CheckCompleteAllGoal();
        }
    }
    
    private void CheckCompleteJellyGoal()
    {
        if (isClearJellyGoal) return;
        if (jellyGoalCount <= 0)
        {
            isClearJellyGoal = true;
            UIManager.getInstance.SetClearScoreGoalUI();
            CheckCompleteAllGoal();
        }
    }

    private void CheckCompleteDropGoal()
    {
        if (isClearDropGoal) return;
        if (dropGoalCount <= 0)
        {
            isClearDropGoal = true;
            UIManager.getInstance.SetClearScoreGoalUI();
            CheckCompleteAllGoal();
        }
    }
    
    private void CheckCompleteUFOGoal()
    {
        if (isClearUFOGoal) return;
        // leftUFO is the number of UFOs still to defeat, so reaching 0 or going below it meets the
        // goal.
        if (leftUFO <= 0)
        {
            isClearUFOGoal = true;
            UIManager.getInstance.SetClearScoreGoalUI();
            CheckCompleteAllGoal();
        }
    }
    
    private void CheckCompleteOverGoal()
    {
        if (isClearOverGoal) return;
        if (leftOver <= 0)
        {
            isClearOverGoal = true;
            UIManager.getInstance.SetClearScoreGoalUI();
            CheckCompleteAllGoal();
        }
    }

    private void CheckCompleteComboGoal()
    {
        if (isClearComboGoal) return;
        // Met as soon as the current combo reaches comboGoalCountMax. comboCount is reset to 0 in
        // InitVariable, so a combo from an earlier run does not carry over.
        if (comboCount >= comboGoalCountMax)
        {
            isClearComboGoal = true;
            UIManager.getInstance.ChangeComboGoalClear();
            CheckCompleteAllGoal();
        }
    }

    /// <summary>
    /// Frog, ice, web, jail, reaper and time bomb goals follow the same pattern without a UI call.
    /// Each sets its flag when its left counter reaches 0 or below.
    /// </summary>
    private void CheckCompleteFrogGoal()
    {
        if (isClearFrogGoal) return;
        if (leftFrogCount <= 0)
        {
            isClearFrogGoal = true;
            CheckCompleteAllGoal();
        }
    }

    private void CheckCompleteIceGoal()
    {
        if (isClearIceGoal) return;
        if (leftIceCount <= 0)
        {
            isClearIceGoal = true;
            CheckCompleteAllGoal();
        }
    }

    private void CheckCompleteWebGoal()
    {
        if (isClearWebGoal) return;
        if (leftWebCount <= 0)
        {
            isClearWebGoal = true;
            CheckCompleteAllGoal();
        }
    }

    private void CheckCompleteJailGoal()
    {
        if (isClearJailGoal) return;
        if (leftJailCount <= 0)
        {
            isClearJailGoal = true;
            CheckCompleteAllGoal();
        }
    }

    private void CheckCompleteReaperGoal()
    {
        if (isClearReaperGoal) return;
        if (leftReaperCount <= 0)
        {
            isClearReaperGoal = true;
            CheckCompleteAllGoal();
        }
    }
    
    private void CheckCompleteTimeBombGoal()
    {
        if (isClearTimeBombGoal) return;
        if (leftTimeBombCount <= 0)
        {
            isClearTimeBombGoal = true;
            CheckCompleteAllGoal();
        }
    }

    /// <summary>
    /// For each ball type index i with a target above 0, scans ballList for living balls whose
    /// BallType equals (BallType)i. The UI slot for i is marked clear when there are none. The goal
    /// is met only when no tracked type has a living ball, which also hides objAllClearBlock.
    /// </summary>
    private void CheckCompleteClearStarGoal()
    {
        if (isClearAllStarGoal) return;
        bool isClear = true;
        bool isAllClear = true;
        for (int i = 0; i < clearStarGoalCounts.Length; i++)
        {
            if (clearStarGoalCounts[i] <= 0) continue;
            // isClear is reset for each tracked type, while isAllClear stays false once any
            // tracked type still has a living ball. For example, targets {2,0,1} with a living
            // type-0 ball and no type-2 ball mark slot 0 not clear and slot 2 clear, and the goal
            // stays open.
            isClear = true;
            for (int j = 0; j < ballList.Count; j++)
            {
                if (!ballList[j].IsDead && ballList[j].BallType == (DataMaster.BallType) i)
                {
                    isAllClear = false;
                    isClear = false;
                }
            }
            UIManager.getInstance.ChangeAllClearGoalCount(i, isClear);
        }

        if (isAllClear)
        {
            isClearAllStarGoal = true;
            objAllClearBlock.SetActive(false);
            CheckCompleteAllGoal();
        }
    }

    /// <summary>
    /// Runs every goal check after a move. A goal latched while play was off (a bomb or a clear
    /// effect running) did not clear the stage then, so the whole set is tried once more at the end.
    /// </summary>
    private void CheckCompleteAll()
    {
        // Each check returns at once if its flag is already set, so calling this repeatedly
        // changes state only for goals that have just been met.
        CheckCompleteGoal();
        CheckCompleteBombGoal();
        CheckCompleteScoreGoal();
        CheckCompleteRockGoal();
        CheckCompleteBatGoal();
        CheckCompleteGhostGoal();
        CheckCompleteJellyGoal();
        CheckCompleteDropGoal();
        CheckCompleteUFOGoal();
        CheckCompleteOverGoal();
        CheckCompleteComboGoal();
        CheckCompleteFrogGoal();
        CheckCompleteIceGoal();
        CheckCompleteWebGoal();
        CheckCompleteJailGoal();
        CheckCompleteReaperGoal();
        CheckCompleteTimeBombGoal();
        CheckCompleteClearStarGoal();
        CheckCompleteAllGoal();
    }

    private void CheckCompleteAllGoal()
    {
        // Clearing is blocked in debug mode, while play is off and during fever time. A goal met
        // in those states stays set and is picked up by a later call.
        if (isDebugMode) return;
        if (!isPlayable) return;
        if (isFeverTime) return;
        // All nineteen flags must be set. The stage also has to be a normal stage: rankGameType is
        // End for every stage except 9901–9905, so those rank stages never reach StageClear here.
        if (isClearStarGoal &&
            isClearSpecialGoal &&
            isClearScoreGoal &&
            isClearBossGoal && 
            isClearRockGoal &&
            isClearBatGoal &&
            isClearGhostGoal &&
            isClearJellyGoal &&
            isClearDropGoal &&
            isClearUFOGoal &&
            isClearOverGoal &&
            isClearComboGoal &&
            isClearAllStarGoal &&
            isClearFrogGoal &&
            isClearIceGoal &&
            isClearWebGoal &&
            isClearJailGoal &&
            isClearReaperGoal &&
            isClearTimeBombGoal &&
            rankGameType == DataMaster.RankGameType.End)
        {
            StageClear();
        }
    }

    public void StartGame()
    {
        // Stops coroutines left from the previous run before the new tutorial coroutine and
        // StartProcess are started below.
        StopAllCoroutines();
        ResetMissionStepUI();
        UIManager.getInstance.Init();
        // The stage counts as never cleared when its "Stage_{n}_Star" PlayerPrefs value is missing
        // or 0. Only then is the stored FailCount used; otherwise failCount is 0. InitVariable
        // raises comboTimeMax from failCount.
        isNewStageClear = PlayerPrefs.GetInt(string.Format("Stage_{0}_Star", PlayerInfoManager.getInstance.StageNum), 0) == 0;
        failCount = isNewStageClear ? PlayerPrefs.GetInt("FailCount" , 0) : 0;
        isTutorialMission = false;
        AudioManager.getInstance.StopBgm();

        AdManager.getInstance.HideBannerAD();
        AdManager.getInstance.HideQuitBannerAD();


        PlayerInfoManager.getInstance.IsBackKeyBlock = false;
         PlayerInfoManager.getInstance.IsGaming = true;

        // Stage numbers 9901–9905 select the five rank game types. Every other stage is End, which
        // is the value CheckCompleteAllGoal requires before it clears a stage.
        switch (PlayerInfoManager.getInstance.StageNum)
        {
            case 9901:
                rankGameType = DataMaster.RankGameType.TurnScore;
                break;
            case 9902:
                rankGameType = DataMaster.RankGameType.TurnLink;
                break;
            case 9903:
                rankGameType = DataMaster.RankGameType.TimeScore;
                break;
            case 9904:
                rankGameType = DataMaster.RankGameType.TimeLink;
                break;
            case 9905:
                rankGameType = DataMaster.RankGameType.Combo;
                break;
            default:
                rankGameType = DataMaster.RankGameType.End;
                break;
        }

        UIManager.getInstance.MoveDefaultDepthForceButton();
        UIManager.getInstance.SetMissionNum(PlayerInfoManager.getInstance.StageNum);
        // Tutorials are chosen only outside debug mode. Stage 4, and any stage not listed, start
        // no tutorial.
        if (!MenuManager.getInstance.debugMode)
        {
            switch (PlayerInfoManager.getInstance.StageNum)
            {
                case 1:
                    StartCoroutine(PlayTutorial(0));
                    break;
                case 2:
                {
                    // Stages 2 and 12 send the stage-start analytics event and return here. They
                    // never reach the StartProcess call below and leave the run to their tutorial
                    // coroutine.
                    AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.stage_Start, PlayerInfoManager.getInstance.StageNum);
                    StartCoroutine(PlayTutorialUFO());
                    return;
                }
                case 3:
                    StartCoroutine(PlayTutorial(17));
                    break;
                case 4:
                    break;
                case 5:
                    StartCoroutine(PlayTutorial(4));
                    break;
                case 6:
                    StartCoroutine(PlayTutorial(18));
                    break;
                case 8:
                    StartCoroutine(PlayTutorial(6));
                    break;
                case 10:
                    StartCoroutine(PlayTutorialBombFirst());
                    break;
                case 11:
                    StartCoroutine(PlayTutorialMissionFocus());
                    break;
                case 12:
                {
                    AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.stage_Start, PlayerInfoManager.getInstance.StageNum);
                    StartCoroutine(PlayTutorialBoss());
                    return;
                }
                case 13:
                    StartCoroutine(PlayTutorialSmall(6));
                    break;
                case 14:
                    StartCoroutine(PlayTutorialSmall(6));
                    break;
                case 15:
                    StartCoroutine(PlayTutorial(7));
                    break;
                case 16:
                    StartCoroutine(PlayTutorialSmall(5));
                    break;
                case 17:
                    StartCoroutine(PlayTutorialUFOFirst());
                    break;
                case 18:
                    StartCoroutine(PlayTutorialSmall(18));
                    break;
                case 19:
                    StartCoroutine(PlayTutorial(34));
                    break;
                case 20:
                    StartCoroutine(PlayTutorialCrossBombFirst());
                    break;
                case 21:
                    StartCoroutine(PlayTutorial(13));
                    break;
                case 22:
                    StartCoroutine(PlayTutorialSmall(8));
                    break;
                case 25:
                    StartCoroutine(PlayTutorialForceButton());
                    break;
                case 26:
                    StartCoroutine(PlayTutorial(19));
                    break;
                case 27:
                    StartCoroutine(PlayTutorialSmall(10));
                    break;
                case 33:
                    StartCoroutine(PlayTutorialSmall(20));
                    break;
                case 37:
                    StartCoroutine(PlayTutorial(32));
                    break;
                case 29:
                    StartCoroutine(PlayTutorialSmall(3));
                    break;
                case 38:
                    StartCoroutine(PlayTutorialSmall(23));
                    break;
                case 42:
                    StartCoroutine(PlayTutorial(22));
                    break;
                case 43:
                    StartCoroutine(PlayTutorial(23));
                    break;
                case 49:
                    StartCoroutine(PlayTutorialFocus());
                    break;
                case 54:
                case 76:
                    StartCoroutine(PlayTutorial(14));
                    break;
                case 56:
                    StartCoroutine(PlayTutorial(20));
                    break;
                case 57:
                    StartCoroutine(PlayTutorialSmall(11));
                    break;
                case 60:
                    StartCoroutine(PlayTutorial(28));
                    break;
                case 93:
                    StartCoroutine(PlayTutorial(28));
                    break;

                case 65:
                    StartCoroutine(PlayTutorialItem());
                    break;
                case 67:
                    StartCoroutine(PlayTutorial(10));
                    break;
                case 68:
                    StartCoroutine(PlayTutorialSmall(7));
                    break;
                case 70:
                    StartCoroutine(PlayTutorial(27));
                    break;
                case 81:
                    StartCoroutine(PlayTutorial(29));
                    break;
                case 113:
                    StartCoroutine(PlayTutorial(24));
                    break;
                case 114:
                    StartCoroutine(PlayTutorialSmall(26));
                    break;
                case 122:
                    StartCoroutine(PlayTutorial(11));
                    break;
                case 131:
                    StartCoroutine(PlayTutorial(12));
                    break;
                case 139:
                case 140:
                    StartCoroutine(PlayTutorialForceButton());
                    break;
                case 163:
                    StartCoroutine(PlayTutorial(30));
                    break;
                case 262:
                    StartCoroutine(PlayTutorial(31));
                    break;
            }
        }

        // For every other stage, StartProcess starts alongside any tutorial coroutine started
        // above.
        StartCoroutine(StartProcess());
    }

    /// <summary>
    /// On mission step 0 the whole board is rebuilt. Walls, balls, seeds, jails and the boss are
    /// removed, the object lists are emptied, and the timer, turns and HP digit UI are reset. On
    /// later steps the board and ballList are kept, and only the per-move lists, effects and goal
    /// state are reset.
    /// </summary>
    private void Init()
    {
        if (missionStep == 0)
        {
            ClearAllWall();
            ClearAllBall();
            ClearAllSeed();
            ClearAllSeedBall();
            ClearAllJail();
            ClearBossBall();

            ballList.Clear();
            rockList.Clear();
            seedBallList.Clear();
            tBombList.Clear();
            iceList.Clear();
            reaperList.Clear();
            jellyList.Clear();
            frogList.Clear();
            webList.Clear();
            ResetTimer();
            ResetTurn();
            ResetAllUFOHpUI();
            ResetAllJailBallUI();
            ResetBossHpUI();
        }

        ClearAllDestroyEffect();
        ClearAllBombEffect();
        HideWarningEffect();
        bombList.Clear();
        checkList.Clear();
        deadList.Clear();
        rockCheckList.Clear();
        seedCheckList.Clear();
        recommandList.Clear();
        recommandGroup.Clear();

        touchEffectList.Clear();
        bombSEffectList.Clear();
        bombMEffectList.Clear();
        bombLEffectList.Clear();
        rockHitEffectList.Clear();
        seedHitEffectList.Clear();
        destroyEffectList.Clear();
        
        timeBombEntry.Clear();
        ufoEntry.Clear();
        // InitVariable works out the goal flags, limits and timers. The Reset calls after it then
        // load each goal's targets for the current stage and missionStep.
        InitVariable();
        InitInfoUI();
        ResetShuffleGauge();

        aniBombDestroy.gameObject.SetActive(false);
        aniHitBoss.gameObject.SetActive(false); //보스히트
        aniPokkiTime.gameObject.SetActive(false);
        aniHitBossBomb.gameObject.SetActive(false); //보스히트
        objPhysicFrames.SetActive(true);
        objMissionClearEffect.SetActive(false);
        objTutoboxButton.SetActive(false);
        objAllClearBlock.SetActive(false);
        
        // Plays the "SelectBlack_Re" state on the select overlay. This matches isSelectBlack being
        // set to false in InitVariable.
        aniSelectBlack.Play("SelectBlack_Re");
        
        ResetTargetCount();
        ResetBombTargetCount();
        ResetBossCount();
        ResetUFOCount();
        ResetOverCount();
        ResetRockTargetCount();
        ResetBatTargetCount();
        ResetGhostTargetCount();
        ResetJellyTargetCount();
        ResetFrogTargetCount();
        ResetIceTargetCount();
        ResetWebTargetCount();
        ResetJailTargetCount();
        ResetReaperTargetCount();
        ResetTimeBombTargetCount();
        // ResetFrogTargetCount counts living, frog-covered balls in ballList on later steps. That
        // count relies on step 0 having cleared the list earlier in this method and later steps
        // keeping it.
        ResetDropTargetCount();
        
        ResetScoreCountUI();
        ResetTargetCombo();
        ResetItemCountText();
        ResetRankScoreCountUI();
    }

    private void InitVariable()
    {
        isTouched = false;
        isPlayable = false;
        isGameMode = false;
        isStageClear = false;
        isBombPlaying = false;
        isDestroyPlaying = false;
        isWarning = false;
        isTargetBoss = false;
        isTargetUFO = false;
        isHitFrog = false;
        isHitIce = false;
        isFeverTime = false;
        isEnableRebornBall = true;
        isWaitGameOver = false;
        isWaitTurnDelay = false;
        isUseItemMode = false;
        isOpenNextStage = false;

        touchBall = null;
        lastCheckBall = null;
        bossBall = null;
        isSelectBlack = false;
        
        // Only stages 1, 3 and 13 set isFirstTutoBomb.
        isFirstTutoBomb = PlayerInfoManager.getInstance.StageNum == 1 || 
                          PlayerInfoManager.getInstance.StageNum == 3 || 
                          PlayerInfoManager.getInstance.StageNum == 13;

        selectBomb = DataMaster.BombType.End;
        lastBallType = DataMaster.BallType.Yellow;
        itemType = DataMaster.ItemType.End;
        mapType = DataMaster.MapType.End;

        ballCreateCount = 1;
        ballTypePerSum = 0;
        rescueStarCount = 0;
        findMatchDelay = 20;
        seCount = 0;
        getCoin = 0;

        comboCount = 0;
        maxComboCount = 0;
        comboTimeCounter = 0;
        frogCounter1 = 0;
        frogCounter2 = 0;
        bossCounter = 0;
        getCoin = 0;

        totalBallCount = 0;
        rushLevel = 1;
        rushScore = 250;
        
        // Only stage 1 runs the all-clear tutorial mode. It also starts with three tutorial bombs,
        // and it sits in the isTutoBomb list with stages 3, 10, 13, 20 and 37.
        isTutoAllClear = PlayerInfoManager.getInstance.StageNum == 1;
        tutoBombCount = 3;
        isTutoBomb = PlayerInfoManager.getInstance.StageNum == 1 || 
                     PlayerInfoManager.getInstance.StageNum == 3 ||
                     PlayerInfoManager.getInstance.StageNum == 10 ||
                     PlayerInfoManager.getInstance.StageNum == 13 ||
                     PlayerInfoManager.getInstance.StageNum == 20 ||
                     PlayerInfoManager.getInstance.StageNum == 37;

        // goalTypes and limitType are read straight after these three calls, so the calls have to
        // come first.
        SetMapType();
        SetGameLimitType();
        SetGameGoalTypeMode();

        // A goal type missing from goalTypes starts cleared, so CheckCompleteAllGoal waits only on
        // the goals this stage actually uses.
        isClearStarGoal = !goalTypes.Contains(DataMaster.GoalType.Star);
        isClearSpecialGoal = !goalTypes.Contains(DataMaster.GoalType.Special);
        isClearScoreGoal = !goalTypes.Contains(DataMaster.GoalType.Score);
        isClearBossGoal = !goalTypes.Contains(DataMaster.GoalType.Boss);
        isClearRockGoal = !goalTypes.Contains(DataMaster.GoalType.Rock);
        isClearBatGoal = !goalTypes.Contains(DataMaster.GoalType.Bat);
        isClearGhostGoal = !goalTypes.Contains(DataMaster.GoalType.Ghost);
        isClearJellyGoal = !goalTypes.Contains(DataMaster.GoalType.Jelly);
        isClearDropGoal = !goalTypes.Contains(DataMaster.GoalType.Drop);
        isClearUFOGoal = !goalTypes.Contains(DataMaster.GoalType.UFO);
        isClearOverGoal = !goalTypes.Contains(DataMaster.GoalType.Over);
        isClearComboGoal = !goalTypes.Contains(DataMaster.GoalType.Combo);
        isClearAllStarGoal = !goalTypes.Contains(DataMaster.GoalType.ClearAllStar);
        isClearFrogGoal = !goalTypes.Contains(DataMaster.GoalType.Frog);
        isClearIceGoal = !goalTypes.Contains(DataMaster.GoalType.Ice);
        isClearWebGoal = !goalTypes.Contains(DataMaster.GoalType.SpiderWeb);
        isClearJailGoal = !goalTypes.Contains(DataMaster.GoalType.Jail);
        isClearReaperGoal = !goalTypes.Contains(DataMaster.GoalType.Reaper);
        isClearTimeBombGoal = !goalTypes.Contains(DataMaster.GoalType.TimeBomb);

        // In the all-clear tutorial mode every flag except isClearStarGoal is forced true.
        // Clearing the stage then depends only on CheckCompleteGoal's clearAllStarGoalCount
        // branch.
        if (isTutoAllClear)
        {
            isClearSpecialGoal = true;
            isClearScoreGoal = true;
            isClearBossGoal = true;

            isClearRockGoal = true;
            isClearBatGoal = true;
            isClearGhostGoal = true;
            isClearJellyGoal = true;
            isClearDropGoal = true;
            isClearUFOGoal = true;
            isClearOverGoal = true;
            
            isClearComboGoal = true;
            isClearAllStarGoal = true;
            isClearFrogGoal = true;
            isClearIceGoal = true;
            isClearWebGoal = true;
            isClearJailGoal = true;
            isClearReaperGoal = true;

            isClearTimeBombGoal = true;
        }

        // Combo mode is on exactly when the stage is limited by time. Stages with a ClearAllStar
        // goal also stop new balls from being reborn.
        isComboMode = limitType == DataMaster.LimitType.Time;
        if (goalTypes.Contains(DataMaster.GoalType.ClearAllStar))
            isEnableRebornBall = false;
        // comboTimeMax starts at 40 for stages from 1001 on and at 60 below that. Three fails add
        // 10, four add 20 and five or more add 30, and the result is capped at 90. For example,
        // stage 1001 with five fails gets 70 and stage 50 with four fails gets 80. Fail counts of
        // 0–2 add nothing.
        if (PlayerInfoManager.getInstance.StageNum >= 1001)
        {
            comboTimeMax = 40;
        }
        else
        {
            comboTimeMax = 60;
        }
        if (failCount == 3)
        {
            comboTimeMax += 10;
        }
        else if (failCount == 4)
        {
            comboTimeMax += 20;
        }
        else if (failCount >= 5)
        {
            comboTimeMax += 30;
        }

        if (comboTimeMax > 90)
        {
            comboTimeMax = 90;
        }
            
        matchCheckCount = 0;
        // autoFindTime and its maximum are 5 for stages below 11 and 7 from stage 11 on.
        autoFindTime = autoFindTimeMax = PlayerInfoManager.getInstance.StageNum < 11 ? 5 : 7;
        matchSuccessCount = 3;
        
        // Retry, item-use and max-link counters reset only on step 0, so they add up across the
        // mission steps of one run.
        if (missionStep == 0)
        {
            retryCount = 0;
            item1UseCount = 0;
            item2UseCount = 0;
            item3UseCount = 0;
            item4UseCount = 0;
            item5UseCount = 0;
            item6UseCount = 0;
            maxLinkCount = 0;
        }
    }

    private void InitInfoUI()
    {
        // Draws the current score and leftTurn. On step 0, Init resets the turn just before this
        // is called.
        UIManager.getInstance.DrawScore(PlayerInfoManager.getInstance.Score);
        UIManager.getInstance.DrawLeftTurn(leftTurn);
    }

    /// <summary>
    /// Loads the special goal counts for this stage and step, then sizes the UI slots. Each count
    /// is copied into both the current and the max arrays, so CheckCompleteBombGoal can tell slots
    /// with no target (max 0 or below) from slots already met.
    /// </summary>
    private void ResetBombTargetCount()
    {
        var specialGoalCounts = DBManager.getInstance.GetSpecialGoalList(PlayerInfoManager.getInstance.StageNum, missionStep);
        UIManager.getInstance.InitBombCountSlots(specialGoalCounts);
        for (int i = 0; i < bombGoalCounts.Length; i++)
        {
            // The array from GetSpecialGoalList must be at least as long as
            // bombGoalCounts. Its index order follows BombType.
            bombGoalCountsMax[i] = bombGoalCounts[i] = specialGoalCounts[i];
            // The loop index doubles as the BombType, so slot i updates the UI counter for
            // (BombType)i.
            UIManager.getInstance.ChangeBombCount((DataMaster.BombType) i, bombGoalCounts[i]);
        }
    }
    
    private void ResetRockTargetCount()
    {
        // The target count for this stage and step both sets up the UI slots and becomes the live
        // counter that CheckCompleteRockGoal tests.
        rockGoalCount = DBManager.getInstance.GetRockGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        UIManager.getInstance.InitRockCountSlots(rockGoalCount);
        UIManager.getInstance.ChangeRockGoalCount(rockGoalCount, false);
    }

    private void ResetBatTargetCount()
    {
        // The bat, ghost and jelly resets below follow the same pattern as the rock reset: one DB
        // count serves as both the slot size and the live counter.
        batGoalCount = DBManager.getInstance.GetBatGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        UIManager.getInstance.InitBatCountSlots(batGoalCount);
        
        UIManager.getInstance.ChangeBatGoalCount(batGoalCount, false);
    }
    
    private void ResetGhostTargetCount()
    {
        ghostGoalCount = DBManager.getInstance.GetGhostGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        UIManager.getInstance.InitGhostCountSlots(ghostGoalCount);
        UIManager.getInstance.ChangeGhostGoalCount(ghostGoalCount, false);
    }
    
    private void ResetJellyTargetCount()
    {
        jellyGoalCount = DBManager.getInstance.GetJellyGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        UIManager.getInstance.InitJellyCountSlots(jellyGoalCount);
        UIManager.getInstance.ChangeJellyGoalCount(jellyGoalCount, false);
    }

    /// <summary>
    /// leftFrogCount adds up the first three entries of GetFrogCount, so that array needs at least
    /// three. From step 1 on, each living ball in ballList still covered by a frog adds one. For
    /// example, counts {2,1,0} with two covered balls on step 1 give 5.
    /// </summary>
    private void ResetFrogTargetCount()
    {
        int goalCount = DBManager.getInstance.GetFrogGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        var frogCounts = DBManager.getInstance.GetFrogCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        int sum = frogCounts[0] + frogCounts[1] + frogCounts[2];
        if (missionStep != 0)
        {
            for (int i = 0; i < ballList.Count; i++)
            {
                if(!ballList[i].IsDead && ballList[i].isCoverFrog)
                    sum++;
            }
        }
        leftFrogCount = sum;
        // When the stage has no frog goal, the slots are drawn from goalCount, which is 0 or less,
        // rather than from leftFrogCount.
        if (goalCount > 0)
        {
            UIManager.getInstance.InitFrogCountSlots(leftFrogCount);
            UIManager.getInstance.ChangeFrogGoalCount(leftFrogCount, false);
        }
        else
        {
            UIManager.getInstance.InitFrogCountSlots(goalCount);
            UIManager.getInstance.ChangeFrogGoalCount(goalCount, false);
        }
    }
}
