/*
 * Ends a stage and tears it down. On a story clear, GameClear turns leftover turns or time plus
 * score into a grade of 1 to 3 stars. It then adds coins for newly earned star slots, writes
 * progress to PlayerPrefs and reports achievements and leaderboards; on a ranked clear it compares
 * the mode's value with the stored record instead. PlayStageClear and PlayFinishRankGame are the
 * coroutines that run first: they lock input and wait out effects, and in story mode they convert
 * leftovers into bonus score and up to five bombs before calling GameSetReady. EndStage resets
 * Time.timeScale, stops every coroutine on this component and returns balls and effects to their
 * pools or destroys them. Pause, Resume and the turn delay all rely on Time.timeScale, so every
 * scaled WaitForSeconds here stalls while the game is paused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// 게임 운영 마스터 클래스
/// </summary>
public partial class GameMaster : MonoBehaviour
{
    /// <summary>
    /// 게임 클리어 처리
    /// 스토리 게임이면 별점 계산 및 보상 UI 출력, 랭킹 게임이면 결과 연출 출력
    /// </summary>
    private void GameClear()
    {
        // isGameMode is cleared before any UI or save step, so the rest of this method runs with
        // play already marked as over.
        isGameMode = false;

        // Score pop-ups, release effects, destroy effects and bomb effects are cleared before the
        // result screens; the two local calls pop every tracked effect and hand the active ones
        // back to their pools.
        UIManager.getInstance.ClearAllScoreUI();
        UIManager.getInstance.ClearAllReleaseEffect();
        ClearAllDestroyEffect();
        ClearAllBombEffect();

        //배너 광고 재로딩
        AdManager.getInstance.LoadBannerAD();

        //스테이지 도달 관련 플랫폼 업적 콜
        switch (PlayerInfoManager.getInstance.StageNum)
        {
            // Stage-reach achievements unlock only when the cleared StageNum equals one of these
            // values exactly; stage 11 or 51, for example, unlocks nothing here. The switch runs
            // on every clear, so clearing stage 10 again sends achievement 6 again.
            case 10:
                GPGManager.getInstance.OnUnlockAchievement(6);
                break;

            case 50:
                GPGManager.getInstance.OnUnlockAchievement(7);
                break;

            case 100:
                GPGManager.getInstance.OnUnlockAchievement(8);
                break;

            case 200:
                GPGManager.getInstance.OnUnlockAchievement(9);
                break;

            case 300:
                GPGManager.getInstance.OnUnlockAchievement(10);
                break;

            case 700:
                GPGManager.getInstance.OnUnlockAchievement(11);
                break;

            case 1000:
                GPGManager.getInstance.OnUnlockAchievement(12);
                break;

            case 1300:
                GPGManager.getInstance.OnUnlockAchievement(13);
                break;

            case 1500:
                GPGManager.getInstance.OnUnlockAchievement(14);
                break;

            case 1700:
                GPGManager.getInstance.OnUnlockAchievement(15);
                break;

            case 2000:
                GPGManager.getInstance.OnUnlockAchievement(16);
                break;
        }

        // Black frames go on for both modes, before the code splits into the story path and the
        // ranked path below.
        UIManager.getInstance.SetActiveAllBlackFrame(true);

        //스토리컨텐츠에서 깬 경우에 동작(별점보상 UI 출력 및 스테이지 정보 저장)
        if (rankGameType == DataMaster.RankGameType.End)
        {
            //별점 누적 카운트 추가, 누적 100개 이상 모았으면 누적 별 업적
            int totalRescueStar = PlayerPrefs.GetInt("TotalRescueStar", 0);
            // TotalRescueStar is a running total across all story clears. It is read with a
            // default of 0 and written back before the thresholds are tested, so this clear's
            // stars already count toward them.
            totalRescueStar += rescueStarCount;
            PlayerPrefs.SetInt("TotalRescueStar", totalRescueStar);
            // Only the highest tier reached starts a coroutine, and that coroutine also sends
            // every lower tier. For example, a total of 1200 starts PlaySendAchievement(3), which
            // unlocks 3, 2 and 1. Once the total passes 100, every later story clear sends its
            // whole tier set again.
            if (totalRescueStar >= 10000)
            {
                StartCoroutine(PlaySendAchievement(5));
            }
            else if (totalRescueStar >= 5000)
            {
                StartCoroutine(PlaySendAchievement(4));
            }
            else if (totalRescueStar >= 1000)
            {
                StartCoroutine(PlaySendAchievement(3));
            }
            else if (totalRescueStar >= 500)
            {
                StartCoroutine(PlaySendAchievement(2));
            }
            else if (totalRescueStar >= 100)
            {
                StartCoroutine(PlaySendAchievement(1));
            }

            //리더보드 등록
            GPGManager.getInstance.AddScoreToLeaderBoardStage(PlayerInfoManager.getInstance.StageNum);
            // All three story leaderboards get a submission on every story clear: the stage
            // number, the current score and maxLinkCount.
            GPGManager.getInstance.AddScoreToLeaderBoardBestScore(PlayerInfoManager.getInstance.Score);
            GPGManager.getInstance.AddScoreToLeaderBoardBestLink(maxLinkCount);

            //스테이지에 정보 저장
            int beforeStar = PlayerPrefs.GetInt($"Stage_{PlayerInfoManager.getInstance.StageNum}_Star", 0);
            // clearScore counts each remaining turn as 2 and each remaining second as 1. For
            // example, 4 turns left on stage 450 with a score of 4000 gives 8+1+1 = 10 before
            // GetStarNum maps it to stars.
            int clearScore = limitType == DataMaster.LimitType.Turn ? leftTurn * 2 : leftTime;
            if (PlayerInfoManager.getInstance.StageNum > 400)
            {
                clearScore += 1;
            }
            if (PlayerInfoManager.getInstance.Score >= 3500)
            {
                clearScore += 1;
            }
            // GetStarNum turns clearScore into a star count, and the overrides below then adjust
            // that count in a fixed order.
            int currentStar = PlayerInfoManager.getInstance.GetStarNum(clearScore);

            // A ClearAllStar goal forces 3 stars whatever clearScore was. This runs before the
            // retry penalty, so a retried ClearAllStar stage ends on 2.
            if (goalTypes.Contains(DataMaster.GoalType.ClearAllStar))
            {
                currentStar = 3;
            }

            // Any number of retries removes exactly one star, not one per retry.
            if (retryCount > 0)
            {
                currentStar -= 1;
            }

            // The clamp runs last, so every clear stores and shows between 1 and 3 stars; a 1-star
            // result after a retry drops to 0 and is raised back to 1.
            if (currentStar > 3)
            {
                currentStar = 3;
            }

            if (currentStar < 1)
            {
                currentStar = 1;
            }

            //새로 얻은 별마다 코인 표시
            // Coins are shown for the star slots above the stored record, the ones SaveGameData
            // pays, using beforeStar as the previous best. For example, going from 1 star to 3 stars
            // pays 3+5 = 8, and a first clear with 3 stars pays 2+3+5 = 10.
            for (int count = 0; count < currentStar; count++)
            {
                // count is the zero-based star slot. Slots below beforeStar were earned on an
                // earlier clear and are skipped, so clearing again without beating the stored star
                // count adds nothing to getCoin.
                if (count >= beforeStar)
                {
                    switch (count)
                    {
                        case 0:
                            getCoin += 2;
                            break;

                        case 1:
                            getCoin += 3;
                            break;

                        case 2:
                            getCoin += 5;
                            break;
                    }
                }
            }

            //UI 출력
            UIManager.getInstance.ShowStageClearUI(PlayerInfoManager.getInstance.Score, scoreMax, getCoin, currentStar, beforeStar);

            //하트 출력
            PlayerInfoManager.getInstance.ShowHeartUI();

            //지정 게임 오브젝트 재생
            objMissionClearEffect.SetActive(true);

            //BGM 제어
            AudioManager.getInstance.PlayWinBgm();

            //스테이지 관련 플레이어프렙 값을 변경했으므로 즉시 로컬 디스크에 저장
            PlayerPrefs.Save();

            //스테이지 정보 저장
            SaveGameData();

            //이전 기록보다 별을 더 얻은 경우 별 갯수 차이만큼 별 보상 텍스트 갱신
            if (currentStar > beforeStar)
            {
                //차이만큼 카운팅 되도록 세팅
                PlayerInfoManager.getInstance.ChangeStarRewardTextGame(-(currentStar - beforeStar));
            }
        }
        else
        {
            //랭킹게임에서 깬 경우에 동작(별점보상 UI 출력 없음, 신기록이면 축하 이펙트)
            StartCoroutine(PlayRankGameResultEffect());
        }

        // Item analytics go out after both story and ranked clears. One event is sent for each
        // item kind used at least once, carrying the stage number; the use count itself is not
        // sent.
        if (item1UseCount > 0)
        {
            AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_item_01Hammer, PlayerInfoManager.getInstance.StageNum);
        }

        if (item2UseCount > 0)
        {
            AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_item_02Rainbow, PlayerInfoManager.getInstance.StageNum);
        }

        if (item3UseCount > 0)
        {
            AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_item_03Thunder, PlayerInfoManager.getInstance.StageNum);
        }

        if (item4UseCount > 0)
        {
            AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_item_04Bomb, PlayerInfoManager.getInstance.StageNum);
        }

        if (item5UseCount > 0)
        {
            AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_item_05Bomb2, PlayerInfoManager.getInstance.StageNum);
        }

        if (item6UseCount > 0)
        {
            AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_item_06Shuffle, PlayerInfoManager.getInstance.StageNum);
        }
    }

    /// <summary>
    /// 누적 별 갯수에 따른 업적 달성 코루틴
    /// 즉시 여러개의 업적 패킷을 보내면 1개의 업적만 동작하고 나머지는
    /// 동작을 안하기 때문에 각 패킷 대기시간을 둠
    /// </summary>
    /// <param name="startNum">시작 업적</param>
    private IEnumerator PlaySendAchievement(int startNum)
    {
        // Sends achievements from startNum down to 1, with a half-second scaled wait between
        // sends. The waits stop advancing while Time.timeScale is 0. A startNum outside 1 to 5
        // matches no case and sends nothing.
        switch (startNum)
        {
            // The top tier sends five unlocks spread over about two seconds.
            case 5:
                GPGManager.getInstance.OnUnlockAchievement(5);
                yield return new WaitForSeconds(0.5f);
                GPGManager.getInstance.OnUnlockAchievement(4);
                yield return new WaitForSeconds(0.5f);
                GPGManager.getInstance.OnUnlockAchievement(3);
                yield return new WaitForSeconds(0.5f);
                GPGManager.getInstance.OnUnlockAchievement(2);
                yield return new WaitForSeconds(0.5f);
                GPGManager.getInstance.OnUnlockAchievement(1);
                break;

            case 4:
                GPGManager.getInstance.OnUnlockAchievement(4);
                yield return new WaitForSeconds(0.5f);
                GPGManager.getInstance.OnUnlockAchievement(3);
                yield return new WaitForSeconds(0.5f);
                GPGManager.getInstance.OnUnlockAchievement(2);
                yield return new WaitForSeconds(0.5f);
                GPGManager.getInstance.OnUnlockAchievement(1);
                break;

            case 3:
                GPGManager.getInstance.OnUnlockAchievement(3);
                yield return new WaitForSeconds(0.5f);
                GPGManager.getInstance.OnUnlockAchievement(2);
                yield return new WaitForSeconds(0.5f);
                GPGManager.getInstance.OnUnlockAchievement(1);
                break;

            case 2:
                GPGManager.getInstance.OnUnlockAchievement(2);
                yield return new WaitForSeconds(0.5f);
                GPGManager.getInstance.OnUnlockAchievement(1);
                break;

            case 1:
                GPGManager.getInstance.OnUnlockAchievement(1);
                break;
        }
        // Ends the coroutine right after the switch, so no wait follows the last unlock.
        yield break;
    }

    /// <summary>
    /// 로컬 디스크에 랭킹 게임 기록 갱신
    /// </summary>
    private void SaveLocalRankGameData()
    {

    }

    /// <summary>
    /// 신기록 여부에 따른 결과 연출
    /// </summary>
    private IEnumerator PlayRankGameResultEffect()
    {
        // isNewRecord, score and scoreRecord all start at 0. A rankGameType that matches no case,
        // End included, therefore compares 0 with 0, sets no record and submits nothing to a
        // leaderboard.
        bool isNewRecord = false;
        int score = 0;
        int scoreRecord = 0;
        switch (rankGameType)
        {
            // Score modes read PlayerInfoManager.Score, link modes read maxLinkCount and Combo
            // reads maxComboCount. Each case submits to its own leaderboard and sends its clear
            // event whether or not a record is set.
            case DataMaster.RankGameType.TurnScore:
                score = PlayerInfoManager.getInstance.Score;
                scoreRecord = PlayerInfoManager.getInstance.RankRecordTurnScore;
                GPGManager.getInstance.AddScoreToLeaderBoardRankTurnScore(score);

                AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Rank_MoveScore_Clear, 0);
                break;

            case DataMaster.RankGameType.TurnLink:
                score = maxLinkCount;
                scoreRecord = PlayerInfoManager.getInstance.RankRecordTurnLink;
                GPGManager.getInstance.AddScoreToLeaderBoardRankTurnLink(score);

                AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Rank_MoveLink_Clear, 0);
                break;

            case DataMaster.RankGameType.TimeScore:
                score = PlayerInfoManager.getInstance.Score;
                scoreRecord = PlayerInfoManager.getInstance.RankRecordTimeScore;
                GPGManager.getInstance.AddScoreToLeaderBoardRankTimeScore(score);

                AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Rank_TimeScore_Clear, 0);
                break;

            case DataMaster.RankGameType.TimeLink:
                score = maxLinkCount;
                scoreRecord = PlayerInfoManager.getInstance.RankRecordTimeLink;
                GPGManager.getInstance.AddScoreToLeaderBoardRankTimeLink(score);

                AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Rank_TimeLink_Clear, 0);
                break;

            case DataMaster.RankGameType.Combo:
                score = maxComboCount;
                scoreRecord = PlayerInfoManager.getInstance.RankRecordCombo;
                GPGManager.getInstance.AddScoreToLeaderBoardRankCombo(score);

                AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Rank_Combo_Clear, 0);
                break;
        }

        //랭킹 신기록 여부 판단
        isNewRecord = score > scoreRecord;

        // A record needs strictly more than the stored value, so equalling it takes the else
        // branch. scoreRecord is read before SetRankScore, so the UI receives the previous record
        // to compare against, for example 5200 shown against an old 4800.
        if (isNewRecord)    //신기록이라면 기록 저장 및 UI 출력 후 신기록 축하 이펙트 출력
        {
            AudioManager.getInstance.PlayGradeUpSE();

            PlayerInfoManager.getInstance.SetRankScore(rankGameType, score);

            UIManager.getInstance.ShowRankStageClearUI(rankGameType, isNewRecord, score, scoreRecord);

            // The mission clear effect starts half a second after the record UI. The branch
            // without a record plays the rank win BGM instead and shows no effect.
            yield return new WaitForSeconds(0.5f);

            objMissionClearEffect.SetActive(true);
        }
        else
        {
            AudioManager.getInstance.PlayRankWinBgm();

            UIManager.getInstance.ShowRankStageClearUI(rankGameType, isNewRecord, score, scoreRecord);
        }
    }

    /// <summary>
    /// 랭킹게임 요구조건 달성으로 클리어 처리
    /// </summary>
    private void FinishRankGame()
    {
        // Runs the ranked finish flow as a coroutine so that its timed waits can span frames.
        StartCoroutine(PlayFinishRankGame());
    }

    /// <summary>
    /// 랭킹게임 종료 연출</br>
    /// 첫 도전이면 재도전 기회 1회를 위한 이어하기 UI 출력, 아니면 포기 처리
    /// </summary>
    private IEnumerator PlayFinishRankGame()
    {
        // isStageClear is set at once. ChangeRandomStarToIce checks it, so no ice conversion
        // starts after this point, and input is locked before the win banner plays.
        isStageClear = true;

        SetGamePlayable(false);

        HideWarningEffect();
        UIManager.getInstance.ClearChainEffect();
        UIManager.getInstance.SetActiveForceButtonEffect(false);
        UIManager.getInstance.SetActiveBlackFrame(true);

        // The continue UI or the give-up path comes after 0.5 s plus 1.5 s of scaled time.
        yield return new WaitForSeconds(0.5f);

        AudioManager.getInstance.PlayClearSE();
        UIManager.getInstance.SetRankGameWinTextAnim(true);

        yield return new WaitForSeconds(1.5f);
        UIManager.getInstance.SetActiveRankGameWinText(false);
        UIManager.getInstance.SetComboEffect(false, 0);

        //첫 도전인 경우
        if (retryCount == 0)
        {
            //지금까지 만들어놓은 기록과 현재 시도 기록 정보 등 출력
            switch (rankGameType)
            {
                // On a first attempt the continue UI receives the stored record and the current
                // value for the mode. The value is chosen the same way as in
                // PlayRankGameResultEffect: Score for the score modes, maxLinkCount for the link
                // modes and maxComboCount for Combo.
                case DataMaster.RankGameType.TurnScore:
                    //재도전 UI 출력
                    UIManager.getInstance.ShowGameContinueUI(limitType, rankGameType, PlayerInfoManager.getInstance.RankRecordTurnScore, PlayerInfoManager.getInstance.Score);
                    break;

                case DataMaster.RankGameType.TimeScore:
                    //재도전 UI 출력
                    UIManager.getInstance.ShowGameContinueUI(limitType, rankGameType, PlayerInfoManager.getInstance.RankRecordTimeScore, PlayerInfoManager.getInstance.Score);
                    break;

                case DataMaster.RankGameType.TurnLink:
                    //재도전 UI 출력
                    UIManager.getInstance.ShowGameContinueUI(limitType, rankGameType, PlayerInfoManager.getInstance.RankRecordTurnLink, maxLinkCount);
                    break;

                case DataMaster.RankGameType.TimeLink:
                    //재도전 UI 출력
                    UIManager.getInstance.ShowGameContinueUI(limitType, rankGameType, PlayerInfoManager.getInstance.RankRecordTimeLink, maxLinkCount);
                    break;

                case DataMaster.RankGameType.Combo:
                    //재도전 UI 출력
                    UIManager.getInstance.ShowGameContinueUI(limitType, rankGameType, PlayerInfoManager.getInstance.RankRecordCombo, maxComboCount);
                    break;

                //그 외에는 턴 점수 모드 기준으로 출력
                default:
                    // Any other rankGameType falls back to the TurnScore record paired with the
                    // current score.
                    UIManager.getInstance.ShowGameContinueUI(limitType, rankGameType, PlayerInfoManager.getInstance.RankRecordTurnScore, PlayerInfoManager.getInstance.Score);
                    break;
            }
        }
        else//기회는 1회만 주니까 재도전 2번째는 재도전에 대한 여지없이 완전히 클리어 결과창으로 넘기는 처리
            OnClickedGiveUpButton();
    }

    /// <summary>
    /// 스토리 게임(라운드 게임) 목표 달성으로 클리어 처리</br>
    /// 연쇄소거 사이사이 미션 완료 처리 UI 연출도 포함
    /// </summary>
    private void StageClear()
    {
        // Starts the story clear flow. The same flow also runs between mission steps, where it
        // moves on to the next mission instead of finishing the stage.
        StartCoroutine(PlayStageClear());
    }

    /// <summary>
    /// 스토리 게임 클리어 연출</br>
    /// 남은 미션 스텝이 있으면 다음 미션을 진행하고,
    /// 모두 달성했으면 남은 턴/시간만큼 보너스 점수와 랜덤 폭탄을 지급한 뒤에 클리어 처리
    /// </summary>
    private IEnumerator PlayStageClear()
    {
        // One WaitForSeconds instance is reused for every poll in the loop below instead of
        // creating a new one on each pass.
        WaitForSeconds delay = new WaitForSeconds(0.2f);
        // The flags and the input lock are set first, so no player input is taken while the clear
        // sequence runs.
        isStageClear = true;
        SetGamePlayable(false);
        HideWarningEffect();
        UIManager.getInstance.ClearChainEffect();
        UIManager.getInstance.SetActiveForceButtonEffect(false);
        UIManager.getInstance.SetActiveBlackFrame(true);
        UIManager.getInstance.SetComboEffect(false, 0);
        UIManager.getInstance.SetActiveTutorialFrame(false);
        UIManager.getInstance.SetActiveAllMissionClearMark(true);

        yield return new WaitForSeconds(0.2f);
        // After a 0.2 s settle, this polls every 0.2 s until both the bomb chain and the destroy
        // chain have finished. The mission check and the bonus below therefore see the board after
        // every pending clear.
        while (isBombPlaying || isDestroyPlaying)
        {
            yield return delay;
        }

        //이번 라운드에서 미션을 모두 달성한 게 아닌 경우
        if (missionStep < missionStepMax)
        {
            //사운드 재생
            AudioManager.getInstance.PlayClearSE();

            //레벨업 배너 텍스트 재생
            UIManager.getInstance.SetActiveLevelUpText(true);

            // missionStep below missionStepMax means more steps remain. A one-second level-up
            // banner plays, and NextMission then continues the same stage.
            yield return new WaitForSeconds(1f);

            //레벨업 배너 텍스트 끄기
            UIManager.getInstance.SetActiveLevelUpText(false);

            //다음 미션 준비
            NextMission();
        }
        else //이번 라운드에서 미션 목표를 모두 달성한 경우
        {
            // Only story play, where rankGameType is End, sends the stage clear analytics event.
            switch (rankGameType)
            {
                case DataMaster.RankGameType.End:
                    AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.stage_Clear_Event, PlayerInfoManager.getInstance.StageNum);
                    break;
            }

            //사운드 재생
            AudioManager.getInstance.PlayClearSE();

            yield return new WaitForSeconds(0.25f);

            //젤리 캐릭터 클리어 이펙트 재생
            UIManager.getInstance.ShowClearCharEffect();

            //미션 완료 UI 표시(스토리 게임 전용)
            UIManager.getInstance.SetMissionStepUI(missionStep + 1, missionStepMax);

            //폭탄 갯수 계산
            int bombCount = 0, bombSCount = 0, bombMCount = 0, bombLCount = 0;
            // bombCount starts as the raw leftover: remaining turns, or remaining seconds divided
            // by 3 with integer division, so 20 s gives 6. That raw value sets the bonus score
            // later; the three tiers below turn it into at most five bombs.
            if (limitType == DataMaster.LimitType.Turn)
            {
                //폭탄 갯수 계산
                bombCount = leftTurn;
                if (bombCount < 0)
                {
                    bombCount = 0;
                }

                // Above 16, bombLCount is Convert.ToInt32((n − 15) × 0.5), which rounds to the
                // nearest integer with ties to even, capped at 5. The rest of the five are BombM,
                // which leaves BombS at 0. For example, 17 gives 1 L and 4 M, 18 gives 1.5,
                // rounded to 2 L and 3 M, and 25 or more gives 5 L.
                if (bombCount > 16)
                {
                    bombLCount = System.Convert.ToInt32((bombCount - 15) * 0.5f);
                    if (bombLCount > 5)
                    {
                        bombLCount = 5;
                    }
                    else if (bombLCount < 0)
                    {
                        bombLCount = 0;
                    }

                    bombMCount = 5 - bombLCount;
                    if (bombMCount > 5)
                    {
                        bombMCount = 5;
                    }
                    else if (bombMCount < 0)
                    {
                        bombMCount = 0;
                    }

                    bombSCount = 5 - bombLCount - bombMCount;
                    if (bombSCount > 5)
                    {
                        bombSCount = 5;
                    }
                    else if (bombSCount < 0)
                    {
                        bombSCount = 0;
                    }
                }
                else if(bombCount <= 16 && bombCount > 6)
                {
                    // From 7 to 16, bombMCount is the rounded value of (n − 5) × 0.5, capped at 5,
                    // and BombS fills the rest of five. For example, 7 gives 1 M and 4 S, 8 gives
                    // 1.5, rounded to 2 M and 3 S, and 16 gives 5.5, rounded to 6 and capped to 5
                    // M and 0 S.
                    bombMCount = System.Convert.ToInt32((bombCount - 5) * 0.5f);
                    if (bombMCount > 5)
                    {
                        bombMCount = 5;
                    }
                    else if (bombMCount < 0)
                    {
                        bombMCount = 0;
                    }

                    bombSCount = 5 - bombMCount;
                    if (bombSCount > 5)
                    {
                        bombSCount = 5;
                    }
                    else if (bombSCount < 0)
                    {
                        bombSCount = 0;
                    }
                }
                else
                {
                    // At 6 or fewer only BombS is given, one per leftover up to five, so 6 gives 5
                    // and 0 gives none.
                    bombSCount = bombCount;
                    if (bombSCount > 5)
                    {
                        bombSCount = 5;
                    }

                    if (bombSCount < 0)
                    {
                        bombSCount = 0;
                    }
                }
            }
            else
            {
                //폭탄 갯수 계산
                bombCount = leftTime / 3;
                if (bombCount < 0)
                {
                    bombCount = 0;
                }

                // The tier rules match the turn branch but apply to leftTime / 3. For example, 60
                // s gives 20, so (20 − 15) × 0.5 = 2.5, which rounds to 2 L and 3 M.
                if (bombCount > 16)
                {
                    bombLCount = System.Convert.ToInt32((bombCount - 15) * 0.5f);
                    if (bombLCount > 5)
                    {
                        bombLCount = 5;
                    }
                    else if (bombLCount < 0)
                    {
                        bombLCount = 0;
                    }

                    bombMCount = 5 - bombLCount;
                    if (bombMCount > 5)
                    {
                        bombMCount = 5;
                    }
                    else if (bombMCount < 0)
                    {
                        bombMCount = 0;
                    }

                    bombSCount = 5 - bombLCount - bombMCount;
                    if (bombSCount > 5)
                    {
                        bombSCount = 5;
                    }
                    else if (bombSCount < 0)
                    {
                        bombSCount = 0;
                    }
                }
                else if (bombCount <= 16 && bombCount > 6)
                {
                    bombMCount = System.Convert.ToInt32((bombCount - 5) * 0.5f);
                    if (bombMCount > 5)
                    {
                        bombMCount = 5;
                    }
                    else if (bombMCount < 0)
                    {
                        bombMCount = 0;
                    }

                    bombSCount = 5 - bombMCount;
                    if (bombSCount > 5)
                    {
                        bombSCount = 5;
                    }
                    else if (bombSCount < 0)
                    {
                        bombSCount = 0;
                    }
                }
                else
                {
                    bombSCount = bombCount;
                    if (bombSCount > 5)
                    {
                        bombSCount = 5;
                    }

                    if (bombSCount < 0)
                    {
                        bombSCount = 0;
                    }
                }
            }

            // This 1.25 s scaled pause separates the clear character effect from the bonus score.
            yield return new WaitForSeconds(1.25f);

            //남은 턴/시간에 따른 보너스 점수
            if (goalTypes.Contains(DataMaster.GoalType.ClearAllStar))
            {
                // ClearAllStar stages add a flat 2500 on top of the leftover bonus.
                AddScore(2500);
            }
            // The bonus uses the raw leftover before bombCount is reassigned: 200 per remaining
            // turn or per three seconds, so 10 turns add 2000. bombCount then becomes the number
            // of bombs to place, which is 5 whenever the leftover was above 6.
            AddScore(bombCount * 200);

            bombCount = bombSCount + bombMCount + bombLCount;

            UIManager.getInstance.ShowLimitDiscount();

            //지급할 폭탄이 있으면 랜덤 볼에 폭탄 생성
            if (bombCount > 0 && ballList.Count > 0 && PlayerInfoManager.getInstance.StageNum != 42 && PlayerInfoManager.getInstance.StageNum != 45)
            {
                // Bomb placement is skipped on stages 42 and 45, when no bombs are due and when
                // the board is empty. The refill to totalBallCount runs only while
                // isEnableRebornBall is false, and the flag is then set, so later passes place
                // bombs on whatever balls remain.
                if (!isEnableRebornBall)
                {
                    isEnableRebornBall = true;

                    //부족한 볼 보충(1회만)
                    CreateNormalBalls(totalBallCount - ballList.Count);
                }

                UIManager.getInstance.SetActiveFeverTimeText(false);

                // The black frame is lifted while the bombs appear and is put back after the loop.
                UIManager.getInstance.SetActiveBlackFrame(false);
                int targetIndex = 0;

                for (int i = 0; i < bombCount; i++)
                {
                    // Picks a random index from Mathf.Min(7, count) up to the list size, so the
                    // first seven balls are passed over when there are more than seven. With seven
                    // or fewer both bounds equal the count, and the clamp below pulls a result at
                    // the count back to the last index.
                    targetIndex = rand.Next(Mathf.Min(7, ballList.Count), ballList.Count);
                    if (targetIndex >= ballList.Count)
                    {
                        targetIndex = ballList.Count - 1;
                    }

                    if (targetIndex < 0)
                    {
                        targetIndex = 0;
                    }

                    if (ballList.Count > targetIndex)
                    {
                        // If the pick already holds a bomb, scan forward from a random start for
                        // the first non-bomb. When every ball from that start onward is a bomb,
                        // targetIndex is left unchanged and the next fallback takes over.
                        if (ballList[targetIndex].BallType == DataMaster.BallType.Bomb)
                        {
                            int scanStart = rand.Next(0, ballList.Count);
                            for (int a = scanStart; a < ballList.Count; a++)
                            {
                                if (ballList[a].BallType != DataMaster.BallType.Bomb)
                                {
                                    targetIndex = a;
                                    break;
                                }
                            }
                        }
                    }

                    // The second fallback scans from index 14 for a non-bomb; with 14 or fewer
                    // balls this loop does not run.
                    if (ballList.Count > targetIndex)
                    {
                        if (ballList[targetIndex].BallType == DataMaster.BallType.Bomb)
                        {
                            for (int a = 14; a < ballList.Count; a++)
                            {
                                if (ballList[a].BallType != DataMaster.BallType.Bomb)
                                {
                                    targetIndex = a;
                                    break;
                                }
                            }
                        }
                    }

                    if (ballList.Count > targetIndex)
                    {
                        if (ballList[targetIndex].BallType == DataMaster.BallType.Bomb)
                        {
                            // Last fallback scans the whole list from index 0. If every ball is
                            // already a bomb, targetIndex still points at a bomb and CreateBomb is
                            // called on it anyway.
                            for (int a = 0; a < ballList.Count; a++)
                            {
                                if (ballList[a].BallType != DataMaster.BallType.Bomb)
                                {
                                    targetIndex = a;
                                    break;
                                }
                            }
                        }
                    }

                    // Bomb sizes go largest first: every BombL, then every BombM, then the else
                    // branch for all the rest. bombSCount is not decremented, because the loop
                    // bound bombCount already limits how many bombs are placed.
                    if (ballList.Count > targetIndex)
                    {
                        if (bombLCount > 0)
                        {
                            CreateBomb(ballList[targetIndex], DataMaster.BombType.BombL);
                            bombLCount--;
                        }
                        else if (bombMCount > 0)
                        {
                            CreateBomb(ballList[targetIndex], DataMaster.BombType.BombM);
                            bombMCount--;
                        }
                        else
                        {
                            CreateBomb(ballList[targetIndex], DataMaster.BombType.BombS);
                        }
                    }

                    // Bombs appear 0.2 s of scaled time apart, so five bombs take about one
                    // second.
                    yield return new WaitForSeconds(0.2f);
                }

                UIManager.getInstance.SetActiveBlackFrame(true);
            }
            else
            {
                // Without bombs, a half-second pause still comes before GameSetReady.
                yield return new WaitForSeconds(0.5f);
            }

            // GameSetReady takes over only after the final mission step; the branch for remaining
            // steps never reaches it.
            GameSetReady();
            yield break;
        }
    }

    /// <summary>
    /// 필살기 아이템 사용 취소
    /// </summary>
    private void CancelUseItem()
    {
        // ItemType.End means no item is selected, so a cancel with nothing selected returns
        // without touching the UI.
        if (itemType == DataMaster.ItemType.End)
        {
            return;
        }

        isUseItemMode = false;
        // The button effect index is itemType cast to int, so it has to be read before itemType is
        // reset to End below.
        UIManager.getInstance.SetItemButtonEffect((int)itemType, false);
        UIManager.getInstance.HideItemInfoFrame();

        itemType = DataMaster.ItemType.End;
    }

    /// <summary>
    /// 클리어 후 다음 스테이지 정보 세팅 및 광고, 리뷰 팝업 출력
    /// </summary>
    private IEnumerator PlayOpenNextStageInfo()
    {
        UIManager.getInstance.SetActiveGameClearFrame(false);

        //다음 스테이지 정보 초기화(1회만)
        if (!isOpenNextStage)
        {
            // isOpenNextStage makes SetNextStageInit run only on the first pass through this
            // coroutine while the flag stays set.
            isOpenNextStage = true;
            PlayerInfoManager.getInstance.SetNextStageInit();
        }

        //미션스텝 TutoArrow 숨기기
        objMissionStepTutoArrow.SetActive(false);

        // Interstitial ads load only after stage 3; stages 1 to 3 skip them.
        if (PlayerInfoManager.getInstance.StageNum > 3)
        {
            AdManager.getInstance.LoadInterstitialAD();
        }

        // The heart UI and the review popup wait half a second of scaled time after the clear
        // frame closes.
        yield return new WaitForSeconds(0.5f);

        PlayerInfoManager.getInstance.ShowHeartUI();

        MenuManager.getInstance.ShowReviewPopup();
    }

    /// <summary>
    /// 볼 컨트롤에 턴 딜레이 제한 걸기
    /// </summary>
    private void StartTurnDelay()
    {
        // isWaitTurnDelay stays true for 2.5 s of scaled time. While paused, with timeScale at 0,
        // the wait does not advance, so the remaining delay carries on after Resume.
        isWaitTurnDelay = true;
        StartCoroutine(PlayTurnDelayCounter());
    }

    /// <summary>
    /// 볼 컨트롤을 일정 시간만 제한
    /// </summary>
    private IEnumerator PlayTurnDelayCounter()
    {
        yield return new WaitForSeconds(2.5f);

        isWaitTurnDelay = false;
    }

    /// <summary>
    /// 다음 스테이지 시작
    /// </summary>
    public void StartNextStage()
    {
        // Public entry point that runs StartGame as it is, with no extra setup.
        StartGame();
    }

    private void Pause()
    {
        // Pause does nothing while play is already locked, which includes the clear flows that
        // disable play.
        if (!isPlayable)
        {
            return;
        }

        // Scaled time is frozen and input is locked, then the option buttons' sprites are
        // refreshed before the pause UI appears.
        SetGameTimePass(false);
        SetGamePlayable(false);

        if (isTutorialMission)
        {
            UIManager.getInstance.SetActiveTutorialFrame(false);
        }

        MenuManager.getInstance.SetOptionMusicButtonSprite();
        MenuManager.getInstance.SetOptionSEButtonSprite();

        UIManager.getInstance.ShowGamePauseUI();
    }

    private void Resume()
    {
        // Resume has no playable guard, so it unfreezes time and unlocks input whenever it is
        // called; the tutorial frame comes back only in tutorial missions.
        SetGameTimePass(true);
        SetGamePlayable(true);

        if (isTutorialMission)
        {
            UIManager.getInstance.SetActiveTutorialFrame(true);
        }

        UIManager.getInstance.HideGamePauseUI();
    }

    public void EndStage()
    {
        // timeScale is reset before anything else, so leaving a paused stage does not leave time
        // frozen.
        Time.timeScale = 1f;
        // Stops every coroutine on this component, including the clear, bomb, achievement and
        // turn-delay flows, before any objects are returned.
        StopAllCoroutines();

        PlayerInfoManager.getInstance.IsGaming = false;
        PlayerInfoManager.getInstance.IsBackKeyBlock = true;

        UIManager.getInstance.ClearAllScoreUI();
        UIManager.getInstance.ClearAllReleaseEffect();

        // Balls go back to ballPool, walls and seeds are destroyed, jail markers are reset, and
        // effects return to their pools.
        ClearAllBall();
        ClearAllWall();
        ClearAllSeed();
        ClearAllJail();
        ClearAllSeedBall();
        ClearBossBall();
        ClearAllDestroyEffect();
        ClearAllBombEffect();

        // UIManager.DestroyManager runs only after every board object and effect has been cleared.
        UIManager.getInstance.DestroyManager();

        AudioManager.getInstance.StopBgm();
    }

    public void ClearAllDestroyEffect()
    {
        BallDestroyEffect effect;
        GameObject hitEffect;

        // Each stack is emptied with Pop, and every entry leaves its tracking stack either way,
        // but only active ones get further work. Destroy effects run DestroyEffect, while hit
        // effects go back to their pool. Unity's implicit bool conversion skips objects that were
        // already destroyed.
        while (destroyEffectList.Count > 0)
        {
            // effect is null when the popped object has no BallDestroyEffect, and the check below
            // skips it.
            effect = destroyEffectList.Pop().GetComponent<BallDestroyEffect>();
            if (effect)
            {
                if (effect.gameObject.activeSelf)
                {
                    effect.DestroyEffect();
                }
            }
        }

        while (rockHitEffectList.Count > 0)
        {
            hitEffect = rockHitEffectList.Pop();
            if (hitEffect)
            {
                if (hitEffect.gameObject.activeSelf)
                {
                    rockHitEffectPool.Push(hitEffect);
                }
            }
        }

        while (seedHitEffectList.Count > 0)
        {
            hitEffect = seedHitEffectList.Pop();
            if (hitEffect)
            {
                if (hitEffect.gameObject.activeSelf)
                {
                    seedHitEffectPool.Push(hitEffect);
                }
            }
        }
    }

    public void ClearAllBombEffect()
    {
        GameObject effect;

        // Same drain pattern as ClearAllDestroyEffect for the touch effect and the four bomb
        // sizes: each tracked stack is popped until empty, and active objects return to their
        // matching pool.
        while (touchEffectList.Count > 0)
        {
            effect = touchEffectList.Pop();
            if (effect)
            {
                if (effect.activeSelf)
                {
                    touchPool.Push(effect);
                }
            }
        }

        while (bombSEffectList.Count > 0)
        {
            effect = bombSEffectList.Pop();
            if (effect)
            {
                if (effect.activeSelf)
                {
                    bombSPool.Push(effect);
                }
            }
        }

        while (bombMEffectList.Count > 0)
        {
            effect = bombMEffectList.Pop();
            if (effect)
            {
                if (effect.activeSelf)
                {
                    bombMPool.Push(effect);
                }
            }
        }

        while (bombLEffectList.Count > 0)
        {
            effect = bombLEffectList.Pop();
            if (effect)
            {
                if (effect.activeSelf)
                {
                    bombLPool.Push(effect);
                }
            }
        }

        while (bombXLEffectList.Count > 0)
        {
            effect = bombXLEffectList.Pop();
            if (effect)
            {
                if (effect.activeSelf)
                {
                    bombXLPool.Push(effect);
                }
            }
        }
    }

    private void ClearAllBall()
    {
        ReturnAllBall(ballList);
    }

    private void ClearAllSeedBall()
    {
        ReturnAllBall(seedBallList);
    }

    private void ClearBossBall()
    {
        // The boss ball is pushed back only if it exists and is active; the reference is cleared
        // in every case.
        if (bossBall && bossBall.gameObject.activeSelf)
        {
            ballPool.Push(bossBall.gameObject);
        }

        bossBall = null;
    }

    /// <summary>
    /// 리스트의 볼을 풀로 반환. A ball already pooled (inactive) is skipped, so a ball in two lists
    /// is pushed once.
    /// </summary>
    private void ReturnAllBall(List<Ball> balls)
    {
        for (int i = 0; i < balls.Count; i++)
        {
            if (balls[i] && balls[i].gameObject.activeSelf)
            {
                ballPool.Push(balls[i].gameObject);
            }
        }

        // The list is emptied after the loop, so inactive or destroyed entries are dropped from it
        // too.
        balls.Clear();
    }

    private void ClearAllWall()
    {
        DestroyAll(wallList);
    }

    private void ClearAllSeed()
    {
        DestroyAll(seedList);
    }

    private void DestroyAll(List<GameObject> objects)
    {
        // Walls and seeds are not pooled. Each live object is destroyed with Unity's Destroy,
        // which takes effect at the end of the frame, and the list is then cleared.
        for (int i = 0; i < objects.Count; i++)
        {
            if (objects[i])
            {
                Destroy(objects[i]);
            }
        }

        objects.Clear();
    }

    /// <summary>
    /// 감옥 표시 제거: the jail markers go back under objectsParent, hidden.
    /// </summary>
    private void ClearAllJail()
    {
        ResetAllJailBallUI();
    }

    public void ReturnBall(Ball ball)
    {
        if (!ball)
        {
            return;
        }

        // The ball is removed from ballList when present and pushed to ballPool regardless of its
        // active state, unlike ReturnAllBall.
        if (ballList.Contains(ball))
        {
            ballList.Remove(ball);
        }

        ballPool.Push(ball.gameObject);
    }

    public void OnColEnterDropBall(Ball ball)
    {
        // Null or dead balls are ignored.
        if (!ball || ball && ball.IsDead)
        {
            return;
        }

        //Check seed
        if (ball.Hp < 2)
        {
            // A drop ball with Hp below 2 is collected on contact, while balls at 2 or more are
            // left alone. It leaves seedBallList, is killed, scores 200 with a pop-up at its
            // position and counts one toward the drop goal.
            if (seedBallList.Contains(ball))
            {
                seedBallList.Remove(ball);
            }

            KillBall(ball);

            AudioManager.getInstance.PlaySeedSE();

            AddScore(200);
            UIManager.getInstance.ShowScoreUpUI(ball.transform.position, 200);

            DestroyBall(ball);

            UIManager.getInstance.ShowReleaseEffect(ball, null, false, false, DataMaster.BombType.End, ball.SpriteBall, false);

            // The goal count changes before CheckCompleteAll, so the completion check sees the new
            // count.
            ChangeDropGoalCount(1);

            CheckCompleteAll();

            // Another drop ball is created only while dropGoalCountAll stays above zero.
            if (dropGoalCountAll > 0)
            {
                CreateDropBall();
            }
        }
    }

    public void OnColExitDropBall(Ball ball)
    {
        if (!ball || ball && ball.IsDead)
        {
            return;
        }
    }

    private void ResetFindMatchWaitTime()
    {
        // Restarts the hint countdown at autoFindTimeMax and hides any glowing hint balls.
        autoFindTime = autoFindTimeMax;
        HideAllGlowBall();
    }

    public void SetGameTimePass(bool isOn)
    {
        // A timeScale of 0 halts physics and scaled time, and every WaitForSeconds in this class
        // uses scaled time.
        Time.timeScale = isOn ? 1f : 0f;
    }

    public void SetGamePlayable(bool isOn)
    {
        // isPlayable is the flag that Pause checks before doing anything.
        isPlayable = isOn;
    }

    public DataMaster.RankGameType GetRankGameType()
    {
        return rankGameType;
    }

    private void ChangeRandomStarToIce(Ball pivotBall, int count = 3)
    {
        // Ice conversion is refused once isStageClear is set.
        if (isStageClear)
        {
            return;
        }

        StartCoroutine(PlayChangeRandomStarToIce(pivotBall, count));
    }

    private IEnumerator PlayChangeRandomStarToIce(Ball pivotBall, int count = 3)
    {
        // The 0.01 s wait moves the overlap query to a later frame.
        yield return new WaitForSeconds(0.01f);

        // The first pass looks for plain balls within 0.6 of the pivot on physics layer 8, the
        // mask 1 << 8.
        Collider2D[] colliders = Physics2D.OverlapCircleAll(pivotBall.transform.position, .6f, 1 << 8);
        Ball nearBall = null;
        for (int i = 0; i < colliders.Length; i++)
        {
            nearBall = colliders[i].gameObject.GetComponent<Ball>();

            // Only live, plain balls with Hp 0 and a BallType below End can freeze. Balls that are
            // already ice, blocks or specials are skipped, so the same ball is not counted twice.
            if (!nearBall || nearBall && nearBall.IsDead || nearBall && nearBall.BallType >= DataMaster.BallType.End || nearBall && nearBall.Hp != 0)
            {
                continue;
            }

            nearBall.ChangeIceBlock(0, true);

            rockList.Add(nearBall);
            iceList.Add(nearBall);
            // The count check comes after the decrement, so a count of 0 or less still freezes one
            // ball before the loop stops.
            count--;

            // Each frozen ball is added to rockList and iceList and raises leftIceCount, with the
            // ice goal UI updated for each ball. For example, count 3 with only two balls in range
            // freezes two and leaves 1 for the wider search below.
            leftIceCount += 1;
            UIManager.getInstance.ChangeIceGoalCount(leftIceCount, true);
            UIManager.getInstance.ShowReleaseEffect(pivotBall, nearBall, false, true, DataMaster.BombType.End, null, false);

            if (count <= 0)
            {
                break;
            }
        }

        if (count > 0)
        {
            // The second pass doubles the radius to 1.2, which covers the inner ring again.
            colliders = Physics2D.OverlapCircleAll(pivotBall.transform.position, 1.2f, 1 << 8);
            for (int i = 0; i < colliders.Length; i++)
            {
                nearBall = colliders[i].gameObject.GetComponent<Ball>();

                if (!nearBall || nearBall && nearBall.IsDead || nearBall && nearBall.BallType >= DataMaster.BallType.End || nearBall && nearBall.Hp != 0)
                {
                    continue;
                }

                nearBall.ChangeIceBlock(0, true);

                rockList.Add(nearBall);
                iceList.Add(nearBall);
                count--;

                leftIceCount += 1;
                UIManager.getInstance.ChangeIceGoalCount(leftIceCount, true);
                UIManager.getInstance.ShowReleaseEffect(pivotBall, nearBall, false, true, DataMaster.BombType.End, null, false);

                if (count <= 0)
                {
                    break;
                }
            }
        }

        if (count > 0)
        {
            // The last pass scans ballList from the start with the same test, so any freezes still
            // due land on the earliest qualifying balls regardless of distance. When the board has
            // too few such balls, fewer than count balls freeze.
            for (int i = 0; i < ballList.Count; i++)
            {
                if (!ballList[i])
                {
                    continue;
                }

                if (ballList[i].IsDead)
                {
                    continue;
                }

                if (ballList[i].BallType < DataMaster.BallType.End && ballList[i].Hp == 0)
                {
                    ballList[i].ChangeIceBlock(0, true);

                    rockList.Add(ballList[i]);
                    iceList.Add(ballList[i]);
                    count--;

                    leftIceCount += 1;
                    UIManager.getInstance.ChangeIceGoalCount(leftIceCount, true);
                    UIManager.getInstance.ShowReleaseEffect(pivotBall, ballList[i], false, true, DataMaster.BombType.End, null, false);

                    if (count <= 0)
                    {
                        break;
                    }
                }
            }
        }
    }
}
