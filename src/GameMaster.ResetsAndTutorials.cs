/*
 * Sets a stage up for the current mission step and runs its scripted tutorials. The Reset*Count
 * methods query DBManager with PlayerInfoManager's StageNum and the current missionStep, store the
 * goal counts in GameMaster fields, and then pass those counts to UIManager's slot and goal
 * widgets. The Reset*UI methods hide pooled indicator images and move them back under
 * objectsParent. The tutorial coroutines dim the screen, show tutorial panels, and poll the shared
 * tutorialStep field until it reaches a threshold. They then hand control back through
 * SetGamePlayable, isGameMode, and the force button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameMaster : MonoBehaviour {

    /// <summary>
    /// Combines the three entries of the stage's ice counts with the ice balls already on the
    /// board, then sets up the ice goal UI. Example: DB ice counts {2,3,1} on step 1 with two live
    /// ice balls gives leftIceCount = 6 + 2 = 8.
    /// </summary>
    void ResetIceTargetCount()
    {
        int goalCount = DBManager.getInstance.GetIceGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        // GetIceCount must return at least three entries. It is queried once per entry, and only
        // indexes 0 to 2 are summed.
        int iceCount = DBManager.getInstance.GetIceCount(PlayerInfoManager.getInstance.StageNum, missionStep)[0] + DBManager.getInstance.GetIceCount(PlayerInfoManager.getInstance.StageNum, missionStep)[1] + DBManager.getInstance.GetIceCount(PlayerInfoManager.getInstance.StageNum, missionStep)[2];

        // On step 0 only the DB ice counts are used. On later steps, ice balls that are still
        // alive from the previous step are added to the total.
        if (missionStep != 0)
        {
            for (int i = 0; i < ballList.Count; i++)
            {
                if (!ballList[i].IsDead && ballList[i].isIceBall)
                {
                    iceCount += 1;
                }
            }
        }

        leftIceCount = iceCount;

        // leftIceCount is always stored. The UI shows it only when the DB goal count is positive;
        // otherwise the slots are built from goalCount itself.
        if (goalCount > 0)
        {
            UIManager.getInstance.InitIceCountSlots(leftIceCount);
            UIManager.getInstance.ChangeIceGoalCount(leftIceCount, false);
        }
        else
        {
            UIManager.getInstance.InitIceCountSlots(goalCount);
            UIManager.getInstance.ChangeIceGoalCount(goalCount, false);
        }

    }

    void ResetWebTargetCount()
    {
        leftWebCount = DBManager.getInstance.GetWebGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);

        UIManager.getInstance.InitWebCountSlots(leftWebCount);
        UIManager.getInstance.ChangeWebGoalCount(leftWebCount, false);
    }

    /// <summary>
    /// leftJailCount and leftJailCountAll both start at the DB goal count. jailGoalCounts keeps the
    /// per-type breakdown for the same stage and step.
    /// </summary>
    void ResetJailTargetCount()
    {
        leftJailCount = leftJailCountAll = DBManager.getInstance.GetJailGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        jailGoalCounts = DBManager.getInstance.GetJailCounts(PlayerInfoManager.getInstance.StageNum, missionStep);

        UIManager.getInstance.InitJailCountSlots(leftJailCount);
        UIManager.getInstance.ChangeJailGoalCount(leftJailCount, false);
    }

    void ResetReaperTargetCount()
    {
        leftReaperCount = DBManager.getInstance.GetReaperGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);

        UIManager.getInstance.InitReaperCountSlots(leftReaperCount);
        UIManager.getInstance.ChangeReaperGoalCount(leftReaperCount, false);
    }

    /// <summary>
    /// Builds timeBombEntry, an ordered list of bomb type indexes. Each index i appears
    /// timeBombGoalCounts[i] times, and the list is grouped by index range. leftTimeBombCount holds
    /// the DB goal count, while leftTimeBombCountAll holds the number of entries built.
    /// </summary>
    void ResetTimeBombTargetCount()
    {
        leftTimeBombCount = DBManager.getInstance.GetTimeBombGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        timeBombGoalCounts = DBManager.getInstance.GetTimeBombCounts(PlayerInfoManager.getInstance.StageNum, missionStep);

        // timeBombEntry is refilled from scratch, so entries from a previous step cannot carry
        // over.
        timeBombEntry.Clear();


        List<int> timeBombGroup1 = new List<int>();
        List<int> timeBombGroup2 = new List<int>();
        List<int> timeBombGroup3 = new List<int>();

        // Indexes 0–4 go to the first group, 5–9 to the second, and 10–14 to the third. Any index
        // from 15 up matches no case and is not added to any group.
        for (int i = 0; i < timeBombGoalCounts.Length; i++)
        {
            switch (i)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                    for (int j = 0; j < timeBombGoalCounts[i]; j++)
                    {
                        timeBombGroup1.Add(i);
                    }
                    break;
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    for (int j = 0; j < timeBombGoalCounts[i]; j++)
                    {
                        timeBombGroup2.Add(i);
                    }
                    break;
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                    for (int j = 0; j < timeBombGoalCounts[i]; j++)
                    {
                        timeBombGroup3.Add(i);
                    }
                    break;
            }
        }

        // Each group is shuffled on its own and appended in group order. Every first-group entry
        // therefore comes before any second-group entry. Example: counts [2,0,0,0,0,1] give group1
        // [0,0] and group2 [5], which yields timeBombEntry [0,0,5].
        if (timeBombGroup1.Count > 0)
        {
            Shuffle(timeBombGroup1);
            Shuffle(timeBombGroup1);

            for (int i = 0; i < timeBombGroup1.Count; i++)
            {
                timeBombEntry.Add(timeBombGroup1[i]);
            }
        }

        if (timeBombGroup2.Count > 0)
        {
            Shuffle(timeBombGroup2);
            Shuffle(timeBombGroup2);

            for (int i = 0; i < timeBombGroup2.Count; i++)
            {
                timeBombEntry.Add(timeBombGroup2[i]);
            }
        }

        if (timeBombGroup3.Count > 0)
        {
            Shuffle(timeBombGroup3);
            Shuffle(timeBombGroup3);

            for (int i = 0; i < timeBombGroup3.Count; i++)
            {
                timeBombEntry.Add(timeBombGroup3[i]);
            }
        }

        // This is the number of entries built, which may differ from the DB goal count held in
        // leftTimeBombCount. The UI below shows the goal count.
        leftTimeBombCountAll = timeBombEntry.Count;

        UIManager.getInstance.InitTimeBombCountSlots(leftTimeBombCount);
        UIManager.getInstance.ChangeTimeBombGoalCount(leftTimeBombCount, false);
    }

    /// <summary>
    /// dropGoalCount, dropGoalCountAll, and dropGoalCountMax all start at the same DB value.
    /// dropEntry holds the drop types for the step.
    /// </summary>
    void ResetDropTargetCount()
    {
        dropGoalCount = dropGoalCountAll = dropGoalCountMax = DBManager.getInstance.GetDropGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        dropEntry = DBManager.getInstance.GetDropType(PlayerInfoManager.getInstance.StageNum, missionStep);

        UIManager.getInstance.InitDropCountSlots(dropGoalCount);
        UIManager.getInstance.ChangeDropGoalCount(dropGoalCount, false);
    }

    /// <summary>
    /// Loads boss HP and boss count, then chooses the HP slot style character from the boss type.
    /// If the boss type matches neither case, the special boss type decides the style instead.
    /// </summary>
    void ResetBossCount()
    {
        bossHp = DBManager.getInstance.GetBossHp(PlayerInfoManager.getInstance.StageNum, missionStep);
        leftBoss = DBManager.getInstance.GetBossCount(PlayerInfoManager.getInstance.StageNum, missionStep);

        switch (DBManager.getInstance.GetBossType(PlayerInfoManager.getInstance.StageNum, missionStep))
        {

            // Boss type 'B' maps to style '1' and 'C' maps to style '2'.
            case 'B':
                UIManager.getInstance.InitBossHpSlots(leftBoss, '1');
                break;
            case 'C':
                UIManager.getInstance.InitBossHpSlots(leftBoss, '2');
                break;
           default:
                // Special boss types 'A', 'B', and 'C' are passed through unchanged. Any other
                // value gets style '0'.
                switch (DBManager.getInstance.GetSpecialBossType(PlayerInfoManager.getInstance.StageNum, missionStep))
                {
                    case 'A':
                        UIManager.getInstance.InitBossHpSlots(leftBoss, 'A');
                        break;
                    case 'B':
                        UIManager.getInstance.InitBossHpSlots(leftBoss, 'B');
                        break;
                    case 'C':
                        UIManager.getInstance.InitBossHpSlots(leftBoss, 'C');
                        break;
                    default:
                        UIManager.getInstance.InitBossHpSlots(leftBoss, '0');
                        break;

                }

                break;
        }

        

        // The goal UI receives both the boss count and the boss HP before the HP UI itself is
        // refreshed.
        UIManager.getInstance.SetBosssGoalUI(leftBoss, bossHp);
        ChangeBossHpUI(bossHp);

    }

    /// <summary>
    /// Expands the per-type UFO goal list into ufoEntry, one type index per UFO to spawn, and
    /// shuffles the result. Example: goals [1,2] give entries {0,1,1} in shuffled order, and
    /// leftUFOMax = 3.
    /// </summary>
    void ResetUFOCount()
    {
        ufoHpMax = DBManager.getInstance.GetUFOHp(PlayerInfoManager.getInstance.StageNum, missionStep);
        ufoGoalCounts = DBManager.getInstance.GetUFOGoalList(PlayerInfoManager.getInstance.StageNum, missionStep);

        // ufoEntry is cleared first so a new step does not inherit old entries.
        ufoEntry.Clear();

        leftUFOMax = 0;
        for (int i = 0; i < ufoGoalCounts.Length; i++)
        {
            leftUFOMax += ufoGoalCounts[i];

            for(int j = 0; j < ufoGoalCounts[i]; j++)
            {
                ufoEntry.Add(i);
            }
        }

        // Shuffle is only called when at least one entry exists.
        if(ufoEntry.Count > 0)
        {
            Shuffle(ufoEntry);
            Shuffle(ufoEntry);
        }


        // leftUFO and leftUFOCountAll both start at the total UFO goal.
        leftUFO = leftUFOCountAll = leftUFOMax;


        UIManager.getInstance.InitUFOCountSlots(leftUFO);
        UIManager.getInstance.ChangeUFOGoalCount(leftUFO, false);
    }

    /// <summary>
    /// Loads the over goal and the line value for the link gauge, then configures its UI. The gauge
    /// is only shown when leftOver is positive.
    /// </summary>
    void ResetOverCount()
    {
        leftOver = DBManager.getInstance.GetOverGoal(PlayerInfoManager.getInstance.StageNum, missionStep);
        overCountLine = DBManager.getInstance.GetOverCount(PlayerInfoManager.getInstance.StageNum, missionStep);

        // The UI receives the DB line value as it is, including 0, before the zero substitution
        // below.
        UIManager.getInstance.InitOverCountSlots(leftOver, overCountLine);
        UIManager.getInstance.ChangeOverGoalCount(leftOver, false);
        UIManager.getInstance.SetActiveOverLinkGauge((leftOver > 0));
        UIManager.getInstance.SetOverLinkGauge(0, overCountLine);

        // A line of 0 becomes 99 after the UI is set up. The gauge can therefore show a zero line
        // while the stored threshold is 99.
        if (overCountLine == 0)
        {
            overCountLine = 99;
        }
    }

    /// <summary>
    /// Item1Count through Item6Count map in order to Hammer, Rainbow, Pallette, Bomb, BombM, and
    /// End.
    /// </summary>
    void ResetItemCountText()
    {
        UIManager.getInstance.SetItemCountText(DataMaster.ItemType.Hammer, PlayerInfoManager.getInstance.Item1Count);
        UIManager.getInstance.SetItemCountText(DataMaster.ItemType.Rainbow, PlayerInfoManager.getInstance.Item2Count);
        UIManager.getInstance.SetItemCountText(DataMaster.ItemType.Pallette, PlayerInfoManager.getInstance.Item3Count);
        UIManager.getInstance.SetItemCountText(DataMaster.ItemType.Bomb, PlayerInfoManager.getInstance.Item4Count);
        UIManager.getInstance.SetItemCountText(DataMaster.ItemType.BombM, PlayerInfoManager.getInstance.Item5Count);
        UIManager.getInstance.SetItemCountText(DataMaster.ItemType.End, PlayerInfoManager.getInstance.Item6Count);
    }

    void ResetScoreCountUI()
    {
        RefreshMaxScoreUI();
        RefreshTargetScoreUI();
    }

    void ResetRankScoreCountUI()
    {
        RefreshTargetRankScoreUI();
        RefreshTargetRankLinkUI();
        RefreshTargetRankRushUI();
        RefreshTargetRankComboUI();
    }

    /// <summary>
    /// In all-clear tutorial mode, the star goal is fixed: 30 on stage 1 and 40 on any other stage.
    /// Otherwise the per-ball-type goals come from the DB.
    /// </summary>
    void ResetTargetCount()
    {
        if (isTutoAllClear)
        {
            clearAllStarGoalCount = PlayerInfoManager.getInstance.StageNum == 1 ? 30 : 40;
            isClearStarGoal = false;
            UIManager.getInstance.SetTutoAllClear();
        }
        else
        {
            int[] starList = DBManager.getInstance.GetStarGoalList(PlayerInfoManager.getInstance.StageNum, missionStep);
            int[] clearList = DBManager.getInstance.GetClearStarList(PlayerInfoManager.getInstance.StageNum, missionStep);

            UIManager.getInstance.InitBallCountSlots(starList, clearList);

            // The loop runs over starGoalCounts.Length, so starList and clearList must have at
            // least that many entries. Each index i is cast to a BallType for the UI.
            for (int i = 0; i < starGoalCounts.Length; i++)
            {
                // starGoalCountsMax keeps the starting goal, and starGoalCounts starts equal to
                // it.
                starGoalCountsMax[i] = starGoalCounts[i] = starList[i];
                clearStarGoalCounts[i] = clearList[i];
                UIManager.getInstance.SetBallCount((DataMaster.BallType)i, starGoalCountsMax[i]);
            }
        }
    }

    /// <summary>
    /// Hides every UFO HP image and moves it back under objectsParent so it can be reused.
    /// </summary>
    void ResetAllUFOHpUI()
    {
        for (int i = 0; i < objImageUFOHps.Length; i++)
        {
            objImageUFOHps[i].SetActive(false);
            objImageUFOHps[i].transform.SetParent(objectsParent.transform);
        }
    }

    /// <summary>
    /// An index at or past the end of objImageUFOHps is ignored.
    /// </summary>
    void ResetUFOHpUI(int index = 0)
    {
        if (index >= objImageUFOHps.Length)
        {
            return;
        }

        objImageUFOHps[index].SetActive(false);
        objImageUFOHps[index].transform.SetParent(objectsParent.transform);
    }

    void ResetAllJailBallUI()
    {
        for (int i = 0; i < objImageJailBalls.Length; i++)
        {
            objImageJailBalls[i].SetActive(false);
            objImageJailBalls[i].transform.SetParent(objectsParent.transform);
        }
    }

    /// <summary>
    /// An index at or past the end of objImageJailBalls is ignored.
    /// </summary>
    void ResetJailBallUI(int index = 0)
    {
        if (index >= objImageJailBalls.Length)
        {
            return;
        }

        objImageJailBalls[index].SetActive(false);
        objImageJailBalls[index].transform.SetParent(objectsParent.transform);
    }

    void ResetBossHpUI()
    {
        objImageBossHp.SetActive(false);
        objImageBossHp.transform.SetParent(objectsParent.transform);
    }

    /// <summary>
    /// Returns to the first mission step and reads how many steps the stage has. The Reset*Count
    /// methods query missionStep, so they load whichever step is current when they run.
    /// </summary>
    void ResetMissionStepUI()
    {
        missionStep = 0;
        missionStepMax = DBManager.getInstance.GetStepCount(PlayerInfoManager.getInstance.StageNum);
        UIManager.getInstance.SetMissionStepUI(missionStep, missionStepMax);
    }

    public DataMaster.LimitType GetLimitType()
    {
        return limitType;
    }

    /// <summary>
    /// Runs the blocking tutorial panel for a given index, then either hands off to an interactive
    /// tutorial coroutine or starts the round. A negative index exits immediately and leaves all
    /// state untouched.
    /// </summary>
    IEnumerator PlayTutorial(int index)
    {
        if(index < 0 )
        {
            yield break;
        }

        isTutorialMission = true;

        UIManager.getInstance.SetActiveForceButton(false);

        // A single cached 0.1 s wait is reused by the polling loop below.
        WaitForSeconds delayWait = new WaitForSeconds(0.1f);
        tutorialStep = 1;

        UIManager.getInstance.SetActiveBlackFrame(true);
        yield return new WaitForSeconds(1.0f);

        // On stage 96, balls at fixed positions in ballList become UFOs, each with jail level 3
        // and an HP UI value of 3. The first InitUFO argument varies by position. Positions beyond
        // ballList.Count are never reached.
        if (PlayerInfoManager.getInstance.StageNum == 96)
        {
            for (int i = 0; i < ballList.Count; i++)
            {
                switch (i)
                {
                    case 6:
                    case 27:
                        ballList[i].InitUFO(4, 1, GetUfoIndex());
                        ballList[i].InitJailBall(3);
                        SetUFOHpTarget(ballList[i]);
                        ChangeUFOHpUI(ballList[i], 3);
                        break;
                    case 13:
                    case 41:
                        ballList[i].InitUFO(0, 1, GetUfoIndex());
                        ballList[i].InitJailBall(3);
                        SetUFOHpTarget(ballList[i]);
                        ChangeUFOHpUI(ballList[i], 3);
                        break;
                    case 20:
                        ballList[i].InitUFO(1, 1, GetUfoIndex());
                        ballList[i].InitJailBall(3);
                        SetUFOHpTarget(ballList[i]);
                        ChangeUFOHpUI(ballList[i], 3);
                        break;
                    case 34:
                        ballList[i].InitUFO(2, 1, GetUfoIndex());
                        ballList[i].InitJailBall(3);
                        SetUFOHpTarget(ballList[i]);
                        ChangeUFOHpUI(ballList[i], 3);
                        break;
                    case 48:
                        ballList[i].InitUFO(3, 1, GetUfoIndex());
                        ballList[i].InitJailBall(3);
                        SetUFOHpTarget(ballList[i]);
                        ChangeUFOHpUI(ballList[i], 3);
                        break;
                }
            }
        }

        else if(PlayerInfoManager.getInstance.StageNum == 113)
        {
            for(int i = 0; i < ballList.Count; i++)
            {
                switch (i)
                {
                    case 23:
                    case 24:
                    case 25:
                    case 30:
                    case 31:
                    case 32:
                    case 37:
                    case 38:
                    case 39:
                        ballList[i].AddFrog(1, false);

                        frogList.Add(ballList[i]);

                        break;
                }
            }
        }

        // The first step waits an extra 2.5 s before the panel appears.
        if (missionStep == 0)
        {
            yield return new WaitForSeconds(2.5f);
        }

        // On stage 1, every step after the first shows tutorial 38 whatever index was passed. This
        // choice also drives the switch below.
        if (PlayerInfoManager.getInstance.StageNum == 1 && missionStep > 0)
        {
            index = 38;
        }

        UIManager.getInstance.ShowTutoObject(index);


        if (index == 15 || index == 16)
        {
            UIManager.getInstance.HideTutorialHand();
        }

        // The frame button appears 2 s after the panel. The loop then polls every 0.1 s until
        // tutorialStep reaches 2.
        yield return new WaitForSeconds(2.0f);
        objTutoFrameButton.SetActive(true);

        while (tutorialStep < 2)
        {
            yield return delayWait;
        }

        UIManager.getInstance.HideTutoObject();

        // Index 14 shows a second panel, 36, and waits again until tutorialStep reaches 3.
        if (index == 14)
        {
            yield return new WaitForSeconds(0.5f);

            UIManager.getInstance.ShowTutoObject(36);

            yield return new WaitForSeconds(1.0f);
            objTutoFrameButton.SetActive(true);

            while (tutorialStep < 3)
            {
                yield return delayWait;
            }
        }

        else if (index == 4)
        {
            StartCoroutine(PlayTutorialBox());
            yield break;
        }

        UIManager.getInstance.HideTutoObject();
        UIManager.getInstance.SetActiveBlackFrame(false);

        isTutorialMission = false;

        yield return new WaitForSeconds(0.5f);

        // Cases 0 and 1–3 start an interactive tutorial and return, so this coroutine does not
        // call SetGamePlayable or show the start UI. Cases 17, 19, and 22 start a coroutine but
        // fall through, so that coroutine runs alongside the start sequence below.
        switch (index)
        {
            case 0:
                StartCoroutine(PlayTutorialFirst());
                yield break;
            case 1:
            case 2:
            case 3:
                StartCoroutine(PlayTutorialUFOFirst());
                yield break;
            case 4:
                UIManager.getInstance.ShowTutoSmallObject(index);
                break;
            case 6:
                UIManager.getInstance.ShowTutoSmallObject(19);
                break;
            case 7:
                UIManager.getInstance.ShowTutoSmallObject(5);
                break;
            case 9:
                UIManager.getInstance.ShowTutoSmallObject(6);
                break;
            case 10:
                UIManager.getInstance.ShowTutoSmallObject(7);
                break;
            case 13:
                UIManager.getInstance.ShowTutoSmallObject(8);
                break;
            case 15:
                UIManager.getInstance.ShowTutoSmallObject(16);
                break;
            case 16:
                UIManager.getInstance.ShowTutoSmallObject(17);
                break;
            case 17:
                StartCoroutine(PlayTutorialUFOFirst());
                break;
            case 32:
                UIManager.getInstance.ShowTutoSmallObject(9);
                break;
            case 19:
                StartCoroutine(PlayTutorialWebFirst());
                break;
            case 20:
                UIManager.getInstance.ShowTutoSmallObject(11);
                break;
            case 22:
                StartCoroutine(PlayTutorialJailFirst());
                break;
            case 24:
                UIManager.getInstance.ShowTutoSmallObject(26);
                break;
            case 27:
                UIManager.getInstance.ShowTutoSmallObject(12);
                break;
            // Index 28, and any index not listed, shows no small tutorial object.
            case 28:
                break;
            case 33:
                UIManager.getInstance.ShowTutoSmallObject(13);
                break;
            case 34:
                UIManager.getInstance.ShowTutoSmallObject(14);
                break;
            case 37:
                UIManager.getInstance.ShowTutoSmallObject(15);
                break;
            case 38:
                UIManager.getInstance.ShowTutoSmallObject(24);
                break;
        }

        UIManager.getInstance.SetActiveBlackFrame(false);

        // Unlimited stages pass 1.0 to the start UI and wait 1 s before play is enabled. Other
        // limit types pass 0.0 and enable play immediately.
        UIManager.getInstance.ShowStartUI(limitType == DataMaster.LimitType.Unlimited ? 1.0f : 0.0f);

        if (limitType == DataMaster.LimitType.Unlimited)
        {
            yield return new WaitForSeconds(1.0f);
        }

        SetGamePlayable(true);
    }

    /// <summary>
    /// Shows a small tutorial object 3.5 s after the coroutine starts.
    /// </summary>
    IEnumerator PlayTutorialSmall(int index)
    {
        yield return new WaitForSeconds(3.5f);

        UIManager.getInstance.ShowTutoSmallObject(index);
    }

    /// <summary>
    /// Runs the guided first-match tutorial in two phases. Each phase highlights fixed balls and
    /// waits for tutorialStep to pass a threshold: 92 for the first phase and 93 for the second. It
    /// ends by starting the score and time counters.
    /// </summary>
    IEnumerator PlayTutorialFirst()
    {
        tutorialStep = 91;

        WaitForSeconds delayWait = new WaitForSeconds(0.5f);

        UIManager.getInstance.SetActiveBlackFrame(true);
        isTutorialMission = true;

        UIManager.getInstance.SetActiveForceButton(false);

        // The black frame is switched on and then off within the same frame.
        UIManager.getInstance.SetActiveBlackFrame(false);


        UIManager.getInstance.ShowTutoSmallObject(0);
        UIManager.getInstance.ShowTextTutorialDesc();

        // If the reverse clip SelectBlack_Re is still playing, SelectBlack starts from the
        // mirrored point. Example: the reverse clip at 0.3 starts SelectBlack at 0.7.
        // isSelectBlack prevents the clip from restarting while it is already set.
        if (!isSelectBlack)
        {
            isSelectBlack = true;
            aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
            aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1.0f) ? (1.0f - aniStateInfo.normalizedTime) : 0);
        }

        yield return new WaitForSeconds(0.5f);

        // Step 0 uses BallNums 23–25 and later steps use 26–29. UFO-type balls are skipped. The
        // hand animation dereferences slots 0 and 2, so those ball numbers must be present on the
        // board.
        Ball[] tutoBall = new Ball[missionStep == 0 ? 3 : 4];

        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType >= DataMaster.BallType.UFO)
            {
                continue;
            }

            if (missionStep == 0)
            {
                if (ballList[i].BallNum == 23)
                {
                    tutoBall[0] = ballList[i];
                }
                else if (ballList[i].BallNum == 24)
                {
                    tutoBall[1] = ballList[i];
                }
                else if (ballList[i].BallNum == 25)
                {
                    tutoBall[2] = ballList[i];
                }
            }
            else
            {
                if (ballList[i].BallNum == 26)
                {
                    tutoBall[0] = ballList[i];
                }
                else if (ballList[i].BallNum == 27)
                {
                    tutoBall[1] = ballList[i];
                }
                else if (ballList[i].BallNum == 28)
                {
                    tutoBall[2] = ballList[i];
                }
                else if (ballList[i].BallNum == 29)
                {
                    tutoBall[3] = ballList[i];
                }
            }
        }


        // The hand moves from the first highlighted ball to the third over 1.5 s.
        UIManager.getInstance.PlayTutorialHandMove(UIManager.getInstance.ChangeUIVector(tutoBall[0].transform.position), UIManager.getInstance.ChangeUIVector(tutoBall[2].transform.position), 1.5f);

        recommandList.Clear();

        for(int i = 0; i < tutoBall.Length; i++)
        {
            recommandList.Add(tutoBall[i]);
        }

        HideAllGlowBall();
        for (int i = 0; i < recommandList.Count; i++)
        {
            recommandList[i].ShowGlowEffect(false);
        }

        yield return new WaitForSeconds(0.5f);

       

        SetGamePlayable(true);
        isGameMode = true;

        // Every 0.5 s the loop re-arms the SelectBlack animation and refills recommandList when
        // both lists are empty. It re-applies the glow while checkList is empty and keeps
        // autoFindTime two above autoFindTimeMax.
        while (tutorialStep < 92)
        {
            if (!isSelectBlack)
            {
                isSelectBlack = true;
                aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
                aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1.0f) ? (1.0f - aniStateInfo.normalizedTime) : 0);
            }

            if (checkList.Count == 0 && recommandList.Count == 0)
            {
                for (int i = 0; i < tutoBall.Length; i++)
                {
                    recommandList.Add(tutoBall[i]);
                }
            }

            if (checkList.Count == 0 && recommandList.Count > 0)
            {
                HideAllGlowBall();
                for (int i = 0; i < recommandList.Count; i++)
                {
                    recommandList[i].ShowGlowEffect(false);
                }
            }

            autoFindTime = autoFindTimeMax + 2;
            yield return delayWait;
        }

        // Play is paused between phases and resumes after the second set of balls is highlighted.
        SetGamePlayable(false);
        isGameMode = false;
        UIManager.getInstance.HideTutorialHand();

        yield return new WaitForSeconds(0.5f);

        // The small object shown is 0 on step 0 and 24 on later steps.
        UIManager.getInstance.ShowTutoSmallObject(missionStep == 0 ? 0 : 24);
        UIManager.getInstance.ShowTextTutorialDesc();

        if (!isSelectBlack)
        {
            isSelectBlack = true;
            aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
            aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1.0f) ? (1.0f - aniStateInfo.normalizedTime) : 0);
        }

        yield return new WaitForSeconds(0.5f);

        // BallNums 2–8 fill slots 0–6, but only when missionStep is 0. Slots 0 and 6 are
        // dereferenced for the hand animation below.
        tutoBall = new Ball[7];
        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType >= DataMaster.BallType.UFO)
            {
                continue;
            }

            if (missionStep == 0)
            {
                if (ballList[i].BallNum == 2)
                {
                    tutoBall[0] = ballList[i];
                }
                else if (ballList[i].BallNum == 3)
                {
                    tutoBall[1] = ballList[i];
                }
                else if (ballList[i].BallNum == 4)
                {
                    tutoBall[2] = ballList[i];
                }
                else if (ballList[i].BallNum == 5)
                {
                    tutoBall[3] = ballList[i];
                }
                else if (ballList[i].BallNum == 6)
                {
                    tutoBall[4] = ballList[i];
                }
                else if (ballList[i].BallNum == 7)
                {
                    tutoBall[5] = ballList[i];
                }
                else if (ballList[i].BallNum == 8)
                {
                    tutoBall[6] = ballList[i];
                }

            }
        }


        // The hand moves between points offset half a unit below balls 0 and 6, over 3 s.
        UIManager.getInstance.PlayTutorialHandMove(UIManager.getInstance.ChangeUIVector(tutoBall[0].transform.position + Vector3.down * 0.5f), UIManager.getInstance.ChangeUIVector(tutoBall[6].transform.position + Vector3.down * 0.5f), 3.0f);

        recommandList.Clear();
        for (int i = 0; i < tutoBall.Length; i++)
        {
            recommandList.Add(tutoBall[i]);
        }

        HideAllGlowBall();
        for (int i = 0; i < recommandList.Count; i++)
        {
            recommandList[i].ShowGlowEffect(false);
        }

        yield return new WaitForSeconds(0.5f);

        SetGamePlayable(true);
        isGameMode = true;

        while (tutorialStep < 93)
        {
            if (!isSelectBlack)
            {
                isSelectBlack = true;
                aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
                aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1.0f) ? (1.0f - aniStateInfo.normalizedTime) : 0);
            }

            if (checkList.Count == 0 && recommandList.Count == 0)
            {
                for (int i = 0; i < tutoBall.Length; i++)
                {
                    recommandList.Add(tutoBall[i]);
                }
            }

            if (checkList.Count == 0 && recommandList.Count > 0)
            {
                HideAllGlowBall();
                for (int i = 0; i < recommandList.Count; i++)
                {
                    recommandList[i].ShowGlowEffect(false);
                }
            }

            autoFindTime = autoFindTimeMax + 2;
            yield return delayWait;
        }

        // The tutorial flags and UI are cleared first. The score counter, match-find timers, and
        // time counter are then started in that order.
        isTutorialMission = false;

        UIManager.getInstance.HideTutorialHand();
        UIManager.getInstance.HideTutorialDesc();

        UIManager.getInstance.SetActiveForceButton(true);

        StartCoroutine(ScoreCounter());
        ResetFindMatchWaitTime();
        autoFindTime = autoFindTimeMax;

        StartCoroutine(TimeCounter());
    }

    /// <summary>
    /// Runs the guided UFO tutorial, which waits until tutorialStep reaches 94. Unlike
    /// PlayTutorialFirst, it does not start ScoreCounter or TimeCounter when it finishes.
    /// </summary>
    IEnumerator PlayTutorialUFOFirst()
    {
        tutorialStep = 93;

        WaitForSeconds delayWait = new WaitForSeconds(0.5f);

        UIManager.getInstance.SetActiveBlackFrame(true);
        isTutorialMission = true;

        // Stage 17 waits 4 s before the guide appears.
        if (PlayerInfoManager.getInstance.StageNum == 17)
        {
            yield return new WaitForSeconds(4.0f);
        }
        UIManager.getInstance.SetActiveForceButton(false);

        UIManager.getInstance.SetActiveBlackFrame(false);

        UIManager.getInstance.ShowTutoSmallObject(18);


        if (!isSelectBlack)
        {
            isSelectBlack = true;
            aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
            aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1.0f) ? (1.0f - aniStateInfo.normalizedTime) : 0);
        }

        yield return new WaitForSeconds(0.5f);

        // Non-UFO balls with BallNum 2–7 fill slots 0–5. The UFO with ufoIndex 0 fills slot 6 and
        // is where the hand animation starts.
        Ball[] tutoBall = new Ball[7];
        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType < DataMaster.BallType.UFO)
            {
                if (ballList[i].BallNum == 2)
                {
                    tutoBall[0] = ballList[i];
                }
                else if (ballList[i].BallNum == 3)
                {
                    tutoBall[1] = ballList[i];
                }
                else if (ballList[i].BallNum == 4)
                {
                    tutoBall[2] = ballList[i];
                }
                else if (ballList[i].BallNum == 5)
                {
                    tutoBall[3] = ballList[i];
                }
                else if (ballList[i].BallNum == 6)
                {
                    tutoBall[4] = ballList[i];
                }
                else if (ballList[i].BallNum == 7)
                {
                    tutoBall[5] = ballList[i];
                }
            }

            if(ballList[i].BallType == DataMaster.BallType.UFO && ballList[i].ufoIndex == 0)
            {
                tutoBall[6] = ballList[i];
            }

        }


        // The hand moves from below the UFO to below ball 2, over 3 s.
        UIManager.getInstance.PlayTutorialHandMove(UIManager.getInstance.ChangeUIVector(tutoBall[6].transform.position + Vector3.down * 0.5f), UIManager.getInstance.ChangeUIVector(tutoBall[0].transform.position + Vector3.down * 0.5f), 3.0f);

        recommandList.Clear();
        for (int i = 0; i < tutoBall.Length; i++)
        {
            recommandList.Add(tutoBall[i]);
        }

        HideAllGlowBall();
        for (int i = 0; i < recommandList.Count; i++)
        {
            recommandList[i].ShowGlowEffect(false);
        }

        yield return new WaitForSeconds(0.5f);

        SetGamePlayable(true);
        isGameMode = true;

        // This loop polls every 0.5 s and refreshes glow and animation state the same way as the
        // loops in PlayTutorialFirst.
        while (tutorialStep < 94)
        {
            if (!isSelectBlack)
            {
                isSelectBlack = true;
                aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
                aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1.0f) ? (1.0f - aniStateInfo.normalizedTime) : 0);
            }

            if (checkList.Count == 0 && recommandList.Count == 0)
            {
                for (int i = 0; i < tutoBall.Length; i++)
                {
                    recommandList.Add(tutoBall[i]);
                }
            }

            if (checkList.Count == 0 && recommandList.Count > 0)
            {
                HideAllGlowBall();
                for (int i = 0; i < recommandList.Count; i++)
                {
                    recommandList[i].ShowGlowEffect(false);
                }
            }

            autoFindTime = autoFindTimeMax + 2;
            yield return delayWait;
        }

        isTutorialMission = false;

        UIManager.getInstance.HideTutorialHand();
        UIManager.getInstance.HideTutorialDesc();

        UIManager.getInstance.SetActiveForceButton(true);

        autoFindTime = autoFindTimeMax;
       
    }
}
