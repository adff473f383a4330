using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 게임 운영 마스터 클래스: 스테이지 진행(시작, 제한, 점수, 미션 스텝, 피버와 클리어, 실패, 이어하기)
/// </summary>
public partial class GameMaster : MonoBehaviour
{
    #region Start & Mission Step

    /// <summary>
    /// 스테이지 시작 처리</br>
    /// The board of step 0 is built, then play starts. A lesson that StartGame started just before
    /// has already set isTutorialMission and enables play itself; the counters start when it ends,
    /// unless the lesson started them itself (the guided first links do).
    /// </summary>
    private IEnumerator StartProcess()
    {
        bool isLesson = isTutorialMission;
        isCounting = false;

        PlayerInfoManager.getInstance.SetScore(0);
        UIManager.getInstance.SetActiveAllMissionClearMark(false);
        Init();

        SetBallTypePercent();
        yield return StartCoroutine(CreateBalls());
        CreateFirstDropBall();

        // The first boss falls onto the new board; HitBoss sends each next one.
        if (leftBoss > 0)
        {
            CreateBossBall();
        }

        AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.stage_Start, PlayerInfoManager.getInstance.StageNum);
        PlayGameMusic();

        if (isLesson)
        {
            while (isTutorialMission)
            {
                yield return null;
            }

            if (isCounting)
            {
                yield break;
            }

            isGameMode = true;
        }
        else
        {
            yield return StartCoroutine(PlayStartUI());
        }

        StartCoroutine(ScoreCounter());
        StartCoroutine(TimeCounter());
    }

    /// <summary>
    /// Ready~Go 연출 후 플레이 시작. Play starts with Go, one second after Ready.
    /// </summary>
    private IEnumerator PlayStartUI()
    {
        UIManager.getInstance.ShowStartUI();

        yield return new WaitForSeconds(1f);

        SetGamePlayable(true);
        isGameMode = true;
    }

    /// <summary>
    /// 다음 미션 스텝 진행: the step's goals, limit and obstacles on the board that stays
    /// </summary>
    private void NextMission()
    {
        missionStep++;
        StartCoroutine(PlayNextMission());
    }

    private IEnumerator PlayNextMission()
    {
        // Stage 1 shows its lesson again on a later step (PlayTutorial swaps in panel 38 there); the
        // lesson enables play itself.
        bool isLesson = PlayerInfoManager.getInstance.StageNum == 1 && !MenuManager.getInstance.debugMode;

        UIManager.getInstance.SetActiveBlackFrame(false);
        UIManager.getInstance.SetActiveAllMissionClearMark(false);
        UIManager.getInstance.SetMissionStepUI(missionStep, missionStepMax);

        // Init keeps the board and the limit on a later step, so the step's own turns and seconds
        // are set here. The score and counters of the stage run on.
        Init();
        ResetTurn();
        ResetTimer();

        if (isLesson)
        {
            StartCoroutine(PlayTutorial(0));
        }

        SetBallTypePercent();
        yield return StartCoroutine(CreateBalls());
        CreateFirstDropBall();

        isGameMode = true;

        if (!isLesson)
        {
            yield return StartCoroutine(PlayStartUI());
        }
    }

    /// <summary>
    /// The first drop falls onto the new board; each collected drop sends the next one
    /// (OnColEnterDropBall).
    /// </summary>
    private void CreateFirstDropBall()
    {
        if (dropGoalCountAll > 0)
        {
            CreateDropBall();
        }
    }

    private void PlayGameMusic()
    {
        AudioManager.getInstance.PlayMainGameBgm();
    }

    #endregion

    #region Limit

    private void ResetTurn()
    {
        leftTurn = DBManager.getInstance.GetTurnCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        UIManager.getInstance.DrawLeftTurn(leftTurn);
    }

    private void ResetTimer()
    {
        leftTime = DBManager.getInstance.GetTimeCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        UIManager.getInstance.DrawTimeCount(leftTime);
    }

    /// <summary>
    /// 턴 1회 소모: time bombs count down, the warning shows from 5 turns left, and the last turn
    /// ends the stage. Once the stage is cleared (bonus bombs, fever) no turn is spent.
    /// </summary>
    private void FinishTurn()
    {
        if (isStageClear)
        {
            return;
        }

        for (int i = 0; i < tBombList.Count; i++)
        {
            if (tBombList[i] && !tBombList[i].IsDead)
            {
                tBombList[i].BombTimeDiscount();
            }
        }

        if (limitType != DataMaster.LimitType.Turn || leftTurn <= 0)
        {
            return;
        }

        leftTurn--;
        UIManager.getInstance.DrawLeftTurn(leftTurn);

        if (leftTurn <= 5)
        {
            ShowWarningEffect();
        }

        if (leftTurn == 0)
        {
            StartCoroutine(PlayLimitOver());
        }
    }

    /// <summary>
    /// 시간 제한 카운터: one second off each second of play, the warning from 10 seconds left, and
    /// the end at 0. The clock stands still outside play (lesson, pause, popups, clear, fever).
    /// </summary>
    private IEnumerator TimeCounter()
    {
        if (limitType != DataMaster.LimitType.Time)
        {
            yield break;
        }

        WaitForSeconds delay = new WaitForSeconds(1f);
        while (leftTime > 0)
        {
            yield return delay;

            if (!isGameMode || !isPlayable || isStageClear || isWaitGameOver)
            {
                continue;
            }

            leftTime--;
            UIManager.getInstance.DrawTimeCount(leftTime);

            if (leftTime <= 10)
            {
                ShowWarningEffect();
            }
        }

        StartCoroutine(PlayLimitOver());
    }

    /// <summary>
    /// 제한 소진 처리</br>
    /// Touches stop at once, but the end waits for the running bombs and destroys: the last link
    /// can still meet the goals, and then the clear goes on instead. A rank game ends with its
    /// result; a story stage offers to continue.
    /// </summary>
    private IEnumerator PlayLimitOver()
    {
        isWaitGameOver = true;

        WaitForSeconds delay = new WaitForSeconds(0.2f);
        do
        {
            yield return delay;
        } while (isBombPlaying || isDestroyPlaying);

        if (isStageClear)
        {
            isWaitGameOver = false;
            yield break;
        }

        if (rankGameType != DataMaster.RankGameType.End)
        {
            FinishRankGame();
            yield break;
        }

        SetGamePlayable(false);
        HideWarningEffect();
        UIManager.getInstance.ClearChainEffect();

        if (limitType == DataMaster.LimitType.Time)
        {
            AudioManager.getInstance.PlayTimeUpSE();
            UIManager.getInstance.SetTimeUpTextAnim();
        }
        else
        {
            UIManager.getInstance.SetMissionFailTextAnim();
        }

        yield return new WaitForSeconds(1.5f);

        UIManager.getInstance.SetActiveTimeUpText(false);
        UIManager.getInstance.SetActiveMissionFailText(false);

        AudioManager.getInstance.PlayContinueBgm();
        UIManager.getInstance.ShowGameContinueUI(limitType);
    }

    private void ShowWarningEffect()
    {
        if (isWarning)
        {
            return;
        }

        isWarning = true;
        UIManager.getInstance.ShowWarning(limitType);
        AudioManager.getInstance.PlayWarningSE();
    }

    private void HideWarningEffect()
    {
        isWarning = false;
        UIManager.getInstance.HideWarning();
        AudioManager.getInstance.StopWarningSE();
    }

    private void ResetShuffleGauge()
    {
        shuffleGaugeValue = 0f;
        UIManager.getInstance.DrawShuffleGauge(shuffleGaugeValue);
    }

    #endregion

    #region Score & Coin

    /// <summary>
    /// 게임 진행 카운터 (0.05초 단위)</br>
    /// While the stage is in play: a combo (time stages) ends when no link came within comboTimeMax
    /// ticks, and after autoFindTimeMax idle seconds a group of linkable balls glows as a hint.
    /// </summary>
    private IEnumerator ScoreCounter()
    {
        isCounting = true;
        WaitForSeconds delay = new WaitForSeconds(0.05f);
        int tick = 0;

        while (true)
        {
            yield return delay;

            if (!isGameMode || !isPlayable || isFeverTime || isStageClear || isWaitGameOver)
            {
                continue;
            }

            // Each link sets comboTimeCounter to comboTimeMax; the combo ends when it runs out.
            if (isComboMode && comboCount > 0)
            {
                comboTimeCounter--;
                if (comboTimeCounter <= 0)
                {
                    comboCount = 0;
                    UIManager.getInstance.SetComboEffect(false);
                }
            }

            tick++;
            if (tick < 20)
            {
                continue;
            }

            tick = 0;

            // A negative autoFindTime means the hint is shown; the next touch resets it.
            if (checkList.Count > 0 || autoFindTime < 0)
            {
                continue;
            }

            autoFindTime--;
            if (autoFindTime < 0)
            {
                ShowRecommandBalls();
            }
        }
    }

    /// <summary>
    /// 자동 힌트: the first group of one colour whose balls lie within link distance (1.2) of one
    /// another and that is long enough to match glows until the next touch. With none, the force
    /// button lights up for a shake that costs nothing.
    /// </summary>
    private void ShowRecommandBalls()
    {
        recommandList.Clear();

        for (int i = 0; i < ballList.Count && recommandList.Count == 0; i++)
        {
            if (!IsRecommandBall(ballList[i], ballList[i].BallType))
            {
                continue;
            }

            recommandGroup.Clear();
            recommandGroup.Add(ballList[i]);

            for (int j = 0; j < recommandGroup.Count; j++)
            {
                for (int k = 0; k < ballList.Count; k++)
                {
                    if (!recommandGroup.Contains(ballList[k]) && IsRecommandBall(ballList[k], ballList[i].BallType) &&
                        Vector2.Distance(recommandGroup[j].transform.localPosition, ballList[k].transform.localPosition) <= 1.2f)
                    {
                        recommandGroup.Add(ballList[k]);
                    }
                }
            }

            if (recommandGroup.Count >= matchSuccessCount)
            {
                recommandList.AddRange(recommandGroup);
            }
        }

        HideAllGlowBall();
        for (int i = 0; i < recommandList.Count; i++)
        {
            recommandList[i].ShowGlowEffect(false);
        }

        if (recommandList.Count == 0)
        {
            UIManager.getInstance.SetActiveForceButtonEffect(true);
        }
    }

    private bool IsRecommandBall(Ball ball, DataMaster.BallType type)
    {
        return ball && !ball.IsDead && ball.BallType < DataMaster.BallType.End && ball.BallType == type && ball.lockCount == 0;
    }

    private void AddScore(int score)
    {
        PlayerInfoManager.getInstance.AddScore(score);
        UIManager.getInstance.DrawScore(PlayerInfoManager.getInstance.Score);
        ChangeScoreGoalCount();
    }

    /// <summary>
    /// 볼 소거 점수: 10 a ball, times the chain length past two. 3 balls give 30, 5 give 150, 8 give 480.
    /// </summary>
    private int GetBallsScore(int ballCount)
    {
        return ballCount * 10 * Mathf.Max(1, ballCount - 2);
    }

    /// <summary>
    /// 코인 획득: paid as gold at once and counted for the clear popup.
    /// </summary>
    private void GetCoin(int coin)
    {
        getCoin += coin;
        PlayerInfoManager.getInstance.AddGold(coin);
    }

    #endregion

    #region Fever & End

    /// <summary>
    /// 피버(포키) 타임 후 게임 클리어</br>
    /// For five seconds a touched bomb goes off at once and a held ball pops its group; then the
    /// bombs left go off and the stage clears.
    /// </summary>
    private void GameSetReady()
    {
        StartCoroutine(PlayFeverTime());
    }

    private IEnumerator PlayFeverTime()
    {
        isFeverTime = true;
        isWaitGameOver = false;

        UIManager.getInstance.SetActiveBlackFrame(false);
        UIManager.getInstance.SetFeverTimeTextAnim();
        UIManager.getInstance.SetActiveFeverHand(true);
        aniPokkiTime.gameObject.SetActive(true);
        AudioManager.getInstance.PlayPokkiTimeSE();
        SetGamePlayable(true);

        yield return new WaitForSeconds(5f);

        SetGamePlayable(false);
        UIManager.getInstance.SetActiveFeverHand(false);
        UIManager.getInstance.SetActiveFeverTimeText(false);
        aniPokkiTime.gameObject.SetActive(false);
        AudioManager.getInstance.PlayFeverOverSE();

        yield return StartCoroutine(ClearAllBombPlay());
    }

    /// <summary>
    /// 남은 폭탄 모두 터트린 후 클리어(결과) 처리: the end of fever time and a rank game given up.
    /// A bomb gone in an earlier blast is skipped.
    /// </summary>
    private IEnumerator ClearAllBombPlay()
    {
        WaitForSeconds delay = new WaitForSeconds(0.2f);
        SetGamePlayable(false);

        List<Ball> bombs = ballList.FindAll(ball => ball && !ball.IsDead && ball.BallType == DataMaster.BallType.Bomb);
        for (int i = 0; i < bombs.Count; i++)
        {
            while (isBombPlaying || isDestroyPlaying)
            {
                yield return delay;
            }

            if (!bombs[i] || bombs[i].IsDead || bombs[i].BallType != DataMaster.BallType.Bomb)
            {
                continue;
            }

            bombList.Push(bombs[i]);
            yield return StartCoroutine(BombPlay());
        }

        while (isBombPlaying || isDestroyPlaying)
        {
            yield return delay;
        }

        yield return new WaitForSeconds(0.5f);

        GameClear();
    }

    /// <summary>
    /// 게임 오버: the popup, the fail event, and one more fail for the rehab boost of the next try.
    /// </summary>
    private void GameOver()
    {
        isGameMode = false;
        SetGamePlayable(false);
        HideWarningEffect();

        AudioManager.getInstance.PlayFailBgm();
        UIManager.getInstance.ShowGameOverUI();

        AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.stage_Gameover, PlayerInfoManager.getInstance.StageNum);

        PlayerPrefs.SetInt("FailCount", PlayerPrefs.GetInt("FailCount", 0) + 1);
        PlayerPrefs.Save();
    }

    private void Retry()
    {
        StartGame();
    }

    /// <summary>
    /// 이어하기 (광고 시청 또는 골드 지불)</br>
    /// 5 more turns or 15 more seconds. Each continue counts as a retry: it costs a star at the clear,
    /// and a rank game offers only the first one.
    /// </summary>
    public void Continue(bool isAd)
    {
        if (isAd)
        {
            AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Continue_UI_ad, PlayerInfoManager.getInstance.StageNum);
        }

        // The five rank continue events follow the RankGameType order.
        if (rankGameType != DataMaster.RankGameType.End)
        {
            AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Rank_MoveScore_Continue + (int)rankGameType, 0);
        }

        UIManager.getInstance.HideGameContinueUI();
        UIManager.getInstance.SetActiveAllBlackFrame(false);

        retryCount++;

        if (limitType == DataMaster.LimitType.Time)
        {
            leftTime += 15;
            UIManager.getInstance.DrawTimeCount(leftTime);
            StartCoroutine(TimeCounter());
        }
        else
        {
            leftTurn += 5;
            UIManager.getInstance.DrawLeftTurn(leftTurn);
        }

        HideWarningEffect();
        PlayGameMusic();

        isStageClear = false;
        isWaitGameOver = false;
        SetGamePlayable(true);
    }

    #endregion
}
