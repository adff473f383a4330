/*
 * Drives the in-game goal bar and the stage-clear popup of UIManager. It decides which goal
 * objects are visible, lays the active goal slots out in a centred row, and writes counts, scores
 * and limits into their labels. Hits on the boss and on UFOs show damage numbers that rise and
 * fade through uTools tweens, and a one-second coroutine hides each one again. On clearing,
 * ShowStageClearUI hides the play effects and starts two coroutines at once: one counts the score
 * up, the other reveals stars, coins and buttons in timed steps. Some methods rely on state set
 * earlier, as ShowLimitDiscount reads whichever limit label SetGameLimitUI left visible, and
 * DestroyManager stops every coroutine running on this component.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using uTools;

public partial class UIManager : MonoBehaviour
{
    /// <summary>
    /// Places each active goal slot on one row at y 50, spaced xMargin apart and centred on x 0.
    /// Slots are taken in a fixed order: ball slots first, then bomb slots, then the single slots
    /// from boss to drop. Example with targetSlotCount 4 and xMargin 100: the positions are -150,
    /// -50, 50 and 150. Active slots beyond targetSlotCount keep whatever position they had.
    /// </summary>
    public void SetPosCountSlots()
    {
        // The array is sized by targetSlotCount. For a count above 5 no case matches, so every
        // entry stays 0 and all placed slots sit at x 0. For a count of 0 nothing is placed,
        // because the first bound check breaks at once.
        float[] goalSlotPosX = new float[targetSlotCount];
        // Index of the next free position. Every block below shares it, so the order of the blocks
        // is the left-to-right order on screen.
        int count = 0;

        // Each case puts position k at (2k - (n - 1)) * xMargin / 2. Neighbours therefore sit one
        // xMargin apart and the row is symmetric around 0; for n 3, k 0 this gives -2 * xMargin /
        // 2.
        switch (targetSlotCount)
        {
            case 1: { goalSlotPosX[0] = 0; } break;
            case 2: { goalSlotPosX[0] = -1f * xMargin / 2; goalSlotPosX[1] = 1f * xMargin / 2; } break;
            case 3: { goalSlotPosX[0] = -2f * xMargin / 2; goalSlotPosX[1] = 0f; goalSlotPosX[2] = 2f * xMargin / 2; } break;
            case 4: { goalSlotPosX[0] = -3f * xMargin / 2; goalSlotPosX[1] = -1f * xMargin / 2; goalSlotPosX[2] = 1f * xMargin / 2; goalSlotPosX[3] = 3f * xMargin / 2; } break;
            case 5: { goalSlotPosX[0] = -4f * xMargin / 2; goalSlotPosX[1] = -2f * xMargin / 2; goalSlotPosX[2] = 0f; goalSlotPosX[3] = 2f * xMargin / 2; goalSlotPosX[4] = 4f * xMargin / 2; } break;
        }

        // Ball
        for (int i = 0; i < objTargetBallSlots.Length; i++)
        {
            if (objTargetBallSlots[i].activeSelf)
            {
                // This leaves only the ball loop. The bomb loop and each later block check the
                // same bound and place nothing more.
                if (count >= goalSlotPosX.Length) break;

                // The position is local, so the spacing is measured in the space of the slot's
                // parent.
                objTargetBallSlots[i].transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Bomb
        for (int i = 0; i < objTargetBombSlots.Length; i++)
        {
            if (objTargetBombSlots[i].activeSelf)
            {
                if (count >= goalSlotPosX.Length) break;

                objTargetBombSlots[i].transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }

        // Boss
        if (objTargetBossSlot.activeSelf)
        {
            // The single slots use a guard instead of a break, with the same effect: once the
            // positions run out, later active slots stay where they were.
            if (count < goalSlotPosX.Length)
            {
                objTargetBossSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Rock
        if (objTargetRockSlot.activeSelf)
        {
            if (count < goalSlotPosX.Length)
            {
                objTargetRockSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Bat
        if (objTargetBatSlot.activeSelf)
        {
            if (count < goalSlotPosX.Length)
            {
                objTargetBatSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Ghost
        if (objTargetGhostSlot.activeSelf)
        {
            if (count < goalSlotPosX.Length)
            {
                objTargetGhostSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Jelly
        if (objTargetJellySlot.activeSelf)
        {
            if (count < goalSlotPosX.Length)
            {
                objTargetJellySlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Frog
        if (objTargetFrogSlot.activeSelf)
        {
            if (count < goalSlotPosX.Length)
            {
                objTargetFrogSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Ice
        if (objTargetIceSlot.activeSelf)
        {
            if (count < goalSlotPosX.Length)
            {
                objTargetIceSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Web
        if (objTargetWebSlot.activeSelf)
        {
            if (count < goalSlotPosX.Length)
            {
                objTargetWebSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Jail
        if (objTargetJailSlot.activeSelf)
        {
            if (count < goalSlotPosX.Length)
            {
                objTargetJailSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Reaper
        if (objTargetReaperSlot.activeSelf)
        {
            if (count < goalSlotPosX.Length)
            {
                objTargetReaperSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Time Bomb
        if (objTargetTimeBombSlot.activeSelf)
        {
            if(count < goalSlotPosX.Length)
            {
                objTargetTimeBombSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // UFO
        if (objTargetUFOSlot.activeSelf)
        {
            if(count < goalSlotPosX.Length)
            {
                objTargetUFOSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Over
        if (objTargetOverSlot.activeSelf)
        {
            if(count < goalSlotPosX.Length)
            {
                objTargetOverSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
        // Drop
        if (objTargetDropSlot.activeSelf)
        {
            if(count < goalSlotPosX.Length)
            {
                objTargetDropSlot.transform.localPosition = new Vector2(goalSlotPosX[count], 50f);
                ++count;
            }
        }
    }

    /// <summary>
    /// Sets up the tutorial layout. Only the star goal stays visible and every other goal object is
    /// hidden. Of the ball slots only the last one shows, with its clear icon and the all-clear
    /// mark hidden and its count label turned on. objTargetBallSlots and objBallsClearIcon must
    /// each hold at least one entry, since their last index is read directly.
    /// </summary>
    public void SetTutoAllClear()
    {
        objGoalStar.SetActive(true);
        objGoalSpecial.SetActive(false);
        objGoalScore.SetActive(false);
        objGoalBoss.SetActive(false);
        objGoalRock.SetActive(false);
        objGoalBat.SetActive(false);
        objGoalGhost.SetActive(false);
        objGoalJelly.SetActive(false);
        objGoalFrog.SetActive(false);
        objGoalIce.SetActive(false);
        objGoalWeb.SetActive(false);
        objGoalJail.SetActive(false);
        objGoalReaper.SetActive(false);
        objGoalTimeBomb.SetActive(false);
        objGoalUFO.SetActive(false);
        objGoalOver.SetActive(false);
        objGoalCombo.SetActive(false);
        objGoalDrop.SetActive(false);

        // The loop stops one short of the end so that the last slot can be turned on separately
        // below.
        for (int i = 0; i < objTargetBallSlots.Length - 1; i++)
        {
            objTargetBallSlots[i].SetActive(false);
        }

        objTargetBallSlots[objTargetBallSlots.Length - 1].gameObject.SetActive(true);
        objBallsClearIcon[objBallsClearIcon.Length - 1].SetActive(false);
        objAllClearMark.SetActive(false);
        targetAllClearCount.gameObject.SetActive(true);
        // Stage 1 shows "30" and every other stage shows "40". The text is fixed here and is not
        // read from stage data.
        targetAllClearCount.text = PlayerInfoManager.getInstance.StageNum == 1 ? "30" : "40";
    }

    public void SetBallCount(DataMaster.BallType ballType, int value)
    {
        // The enum's integer value is used as the array index, so targetBallsCount must be ordered
        // like DataMaster.BallType.
        targetBallsCount[Convert.ToInt32(ballType)].text = string.Format("{0}", value);
    }

    /// <summary>
    /// 시간 ui 갱신
    /// </summary>
    /// <param name="second">시간</param>
    public void DrawTimeCount(double second)
    {
        timeValue.text = second.ToString();
    }

    /// <summary>
    /// 도전과제 -> 보스공 slot 점수 지정
    /// </summary>
    public void SetTargetBossCount(int count)
    {
        targetBossCount.text = string.Format("{0}", count);
    }

    /// <summary>
    /// 도전과제 -> 점수 slot 점수 지정
    /// </summary>
    public void SetTargetScore(int score)
    {
        targetScoreCount.text = score.ToString();
    }

    /// <summary>
    /// Each rank setter writes its value into one label with plain ToString, with no clamping or
    /// formatting.
    /// </summary>
    public void SetTargetRankScore(int score)
    {
        targetRankScoreCount.text = score.ToString();
    }

    public void SetTargetRankLink(int value)
    {
        targetRankLinkCount.text = value.ToString();
    }

    public void SetTargetRankCombo(int value)
    {
        targetRankComboCount.text = value.ToString();
    }

    public void SetBestRankScore(int score)
    {
        bestRankScoreCount.text = score.ToString();
    }

    public void SetBestRankLink(int value)
    {
        bestRankLinkCount.text = value.ToString();
    }

    public void SetBestRankCombo(int value)
    {
        bestRankComboCount.text = value.ToString();
    }

    public void SetTargetRankRush(int level, int score)
    {
        // Writes the level and the score into two labels in one call.
        targetRankRushLevelCount.text = level.ToString();
        targetRankRushScoreCount.text = score.ToString();
    }

    /// <summary>
    /// 도전과제 -> 콤보 slot 점수 지정
    /// </summary>
    public void SetTargetComboCount(int count)
    {
        // Values above 999 show as 999, because only three digit positions (indices 0 to 2) are
        // filled.
        if (count > 999) count = 999;
        string strCount = count.ToString();

        // Digit images fill from index 2 downward: the leading digit always goes to index 2 and
        // the unused lower indices are hidden. For example, 47 puts 4 in image 2 and 7 in image 1
        // and hides image 0, while 5 uses image 2 alone.
        if (count >= 100)
        {
            // For 472, image 2 shows 4, image 1 shows 7 and image 0 shows 2.
            int hundreds = Convert.ToInt32(strCount[0].ToString());
            int tens = Convert.ToInt32(strCount[1].ToString());
            int ones = Convert.ToInt32(strCount[2].ToString());

            imageGoalComboTexts[2].gameObject.SetActive(true);
            imageGoalComboTexts[1].gameObject.SetActive(true);
            imageGoalComboTexts[0].gameObject.SetActive(true);

            // Each digit indexes comboCountSprites directly, so that array must hold the sprites
            // for 0 to 9 in that order.
            imageGoalComboTexts[2].sprite = ResourceManager.getInstance.comboCountSprites[hundreds];
            imageGoalComboTexts[1].sprite = ResourceManager.getInstance.comboCountSprites[tens];
            imageGoalComboTexts[0].sprite = ResourceManager.getInstance.comboCountSprites[ones];
        }
        else if (count >= 10)
        {
            int tens = Convert.ToInt32(strCount[0].ToString());
            int ones = Convert.ToInt32(strCount[1].ToString());

            imageGoalComboTexts[2].gameObject.SetActive(true);
            imageGoalComboTexts[1].gameObject.SetActive(true);

            imageGoalComboTexts[2].sprite = ResourceManager.getInstance.comboCountSprites[tens];
            imageGoalComboTexts[1].sprite = ResourceManager.getInstance.comboCountSprites[ones];

            imageGoalComboTexts[0].gameObject.SetActive(false);
        }
        else
        {
            int ones = Convert.ToInt32(strCount[0].ToString());

            imageGoalComboTexts[2].gameObject.SetActive(true);

            imageGoalComboTexts[2].sprite = ResourceManager.getInstance.comboCountSprites[ones];

            imageGoalComboTexts[1].gameObject.SetActive(false);
            imageGoalComboTexts[0].gameObject.SetActive(false);
        }

        for (int i = 0; i < imageGoalComboTexts.Length; i++)
        {
            // Each image takes the pixel size of the sprite just assigned. Hidden images are
            // resized as well.
            imageGoalComboTexts[i].SetNativeSize();
        }

        // Setting any new count also hides the combo clear icon.
        obComboClearIcon.SetActive(false);
    }

    public void DestroyManager()
    {
        // Stops every coroutine on this component, such as the damage popups, the count-ups and
        // the clear-star sequence. A popup already on screen stays as it is, because the hide step
        // at the end of its coroutine no longer runs.
        StopAllCoroutines();
    }

    /// <summary>
    /// 보스 목표에 대한 UI
    /// </summary>
    public void SetBosssGoalUI(int leftBoss, int bossHp)
    {
        // Both values must be spent. With leftBoss 0 but bossHp 5, the count stays visible and the
        // clear icon stays off.
        bool isAllDestroyed = leftBoss <= 0 && bossHp <= 0;

        objBossClearIconAfter.SetActive(isAllDestroyed);
        targetBossCount.gameObject.SetActive(!isAllDestroyed);
    }

    /// <summary>
    /// 보스 HP의 Damage를 보여주는 UI
    /// </summary>
    /// <param name="ball">공</param>
    /// <param name="damage">데미지</param>
    public void ShowBossDamage(Ball ball, int damage)
    {
        // The popup starts 50 units above the ball's position as converted by ChangeUIVector and
        // rises 100 more. from and to are set before the coroutine starts, because PlayBossDamage
        // rewinds the tween to from.
        tweenPosHitBoss.from = ChangeUIVector(ball.transform.position) + Vector2.up * 50f;
        tweenPosHitBoss.to = tweenPosHitBoss.from + Vector3.up * 100f;
        targetBossHpDamage.text = string.Format("-{0}", damage);

        // The string overload stops only coroutines started by name, so this one is started by
        // name too: a hit that comes while the popup is still running ends the earlier run, whose
        // one-second timer would otherwise hide the new popup early.
        StopCoroutine("PlayBossDamage");
        StartCoroutine("PlayBossDamage");
    }

    /// <summary>
    /// 보스 HP의 Damage를 보여주기 위한 Coroutine
    /// </summary>
    private IEnumerator PlayBossDamage()
    {
        // The text is shown before the tweens restart, so it is visible from the first frame of
        // the rise and fade.
        targetBossHpDamage.gameObject.SetActive(true);

        tweenPosHitBoss.ResetToBeginning();
        tweenPosHitBoss.PlayForward();

        tweenAlphaHitBoss.ResetToBeginning();
        tweenAlphaHitBoss.PlayForward();

        // The text is hidden after a fixed second, however long the tweens are set to run.
        yield return new WaitForSeconds(1f);

        targetBossHpDamage.gameObject.SetActive(false);
    }

    /// <summary>
    /// UFO HP의 Damage를 보여주는 UI
    /// </summary>
    /// <param name="ball">공</param>
    /// <param name="damage">데미지</param>
    public void ShowUFODamage(Ball ball, int damage)
    {
        // Takes the first hidden text in the pool, so several hits can show at once. When every
        // text is already visible, the hit shows no number.
        for (int i = 0; i < targetUFOHpDamages.Length; i++)
        {
            if (!targetUFOHpDamages[i].gameObject.activeSelf)
            {
                targetUFOHpDamages[i].text = string.Format("-{0}", damage);

                StopCoroutine("PlayUFODamage");
                // The ball and the chosen text go to the coroutine, so each popup moves and hides
                // on its own.
                StartCoroutine(PlayUFODamage(ball, targetUFOHpDamages[i]));

                break;
            }
        }
    }

    /// <summary>
    /// UFO HP의 Damage를 보여주기 위한 Coroutine
    /// </summary>
    private IEnumerator PlayUFODamage(Ball ball, Text damageText)
    {
        damageText.gameObject.SetActive(true);

        // The tweens are read from the popup's own object, so each text in targetUFOHpDamages
        // needs a TweenPosition and a TweenAlpha.
        TweenPosition tweenPosUFODamage = damageText.GetComponent<TweenPosition>();
        TweenAlpha tweenAlphaUFODamage = damageText.GetComponent<TweenAlpha>();

        // Same rise as the boss popup: from 50 units above the ball to 150 above.
        tweenPosUFODamage.from = ChangeUIVector(ball.transform.position) + Vector2.up * 50f;
        tweenPosUFODamage.to = tweenPosUFODamage.from + Vector3.up * 100f;

        tweenPosUFODamage.ResetToBeginning();
        tweenPosUFODamage.PlayForward();

        tweenAlphaUFODamage.ResetToBeginning();
        tweenAlphaUFODamage.PlayForward();

        yield return new WaitForSeconds(1f);

        damageText.gameObject.SetActive(false);
    }

    /// <summary>
    /// UFO 도움말 마크 표시
    /// </summary>
    /// <param name="isOn">표시 여부</param>
    /// <param name="index">마크 번호 (마크는 imageUFOHelpMark 하나뿐이라 쓰이지 않음)</param>
    public void SetActiveHelpMark(bool isOn, int index)
    {
        imageUFOHelpMark.gameObject.SetActive(isOn);
    }

    /// <summary>
    /// UFO 도움말 마크를 월드 좌표 위에 표시
    /// </summary>
    /// <param name="pos">UFO의 월드 좌표</param>
    public void SetTargetHelpMark(Vector3 pos)
    {
        // The UFO's world position is converted with ChangeUIVector and set as the mark's local
        // position before the mark is shown.
        imageUFOHelpMark.rectTransform.localPosition = ChangeUIVector(pos);
        SetActiveHelpMark(true, 0);
    }

    /// <summary>
    /// 게임 시작시 제한된 횟수나, 시간에 의해 임박하여 표시되는 실패경고 UI
    /// </summary>
    /// <param name="limitType">제한된 타입이 횟수인지 시간인지</param>
    public void ShowWarning(DataMaster.LimitType limitType)
    {
        // A turn limit fades in a cover and a time limit plays the blink animation. Any other
        // limit type shows nothing.
        if (limitType == DataMaster.LimitType.Turn)
        {
            objLimitCover.SetActive(true);
            tweenAlphaLimitCover.ResetToBeginning();
            tweenAlphaLimitCover.PlayForward();
        }
        else if (limitType == DataMaster.LimitType.Time)
        {
            aniWarningBlink.gameObject.SetActive(true);
            aniWarningBlink.Play("BlinkAni");
        }
    }

    /// <summary>
    /// 실패경고 UI 제거하는 함수
    /// </summary>
    public void HideWarning()
    {
        // Hides both warnings whatever the limit type, so callers need not know which one is on.
        objLimitCover.SetActive(false);
        aniWarningBlink.gameObject.SetActive(false);
    }

    /// <summary>
    /// 게임 시작시 보여지는 UI인 Ready~GO 이펙트 UI 함수
    /// </summary>
    /// <param name="delayTime">지연시간</param>
    public void ShowStartUI(float delayTime = 1f)
    {
        // Only forwards the delay; the Ready and Go sequence runs in ShowStageStartEffect.
        StartCoroutine(ShowStageStartEffect(delayTime));
    }

    /// <summary>
    /// 제한 타입(횟수 or 시간)에 따른 UI 함수
    /// </summary>
    public void SetGameLimitUI(DataMaster.LimitType limitType)
    {
        // At most one of the two labels shows. A limit type other than Time or Turn hides both,
        // and ShowLimitDiscount would then count down the turn label.
        objLimitTime.SetActive(limitType == DataMaster.LimitType.Time);
        objLimitTurn.SetActive(limitType == DataMaster.LimitType.Turn);
    }

    /// <summary>
    /// 클리어 후 남은 횟수(또는 시간)가 보너스로 바뀌며 0까지 줄어드는 UI
    /// </summary>
    public void ShowLimitDiscount()
    {
        // The label shown for the stage's limit counts down from the value it shows.
        Text limitText = objLimitTime.activeSelf ? timeValue : leftTurn;
        StartCoroutine(PlayScoreUpEffect(limitText, (int)Convert.ToDouble(limitText.text), 0, false));
    }

    /// <summary>
    /// 게임 종류에 따른 목표(도전) UI 함수
    /// </summary>
    /// <param name="goalTypes">목표 타입 목록</param>
    public void SetGameGoalUI(HashSet<DataMaster.GoalType> goalTypes)
    {
        // Star and ClearAllStar share one goal object, and each other type switches its own
        // object, so an empty set hides everything.
        objGoalStar.SetActive(goalTypes.Contains(DataMaster.GoalType.Star) || goalTypes.Contains(DataMaster.GoalType.ClearAllStar));
        objGoalSpecial.SetActive(goalTypes.Contains(DataMaster.GoalType.Special));
        objGoalScore.SetActive(goalTypes.Contains(DataMaster.GoalType.Score));
        objGoalBoss.SetActive(goalTypes.Contains(DataMaster.GoalType.Boss));
        objGoalRock.SetActive(goalTypes.Contains(DataMaster.GoalType.Rock));
        objGoalBat.SetActive(goalTypes.Contains(DataMaster.GoalType.Bat));
        objGoalGhost.SetActive(goalTypes.Contains(DataMaster.GoalType.Ghost));
        objGoalJelly.SetActive(goalTypes.Contains(DataMaster.GoalType.Jelly));
        objGoalFrog.SetActive(goalTypes.Contains(DataMaster.GoalType.Frog));
        objGoalIce.SetActive(goalTypes.Contains(DataMaster.GoalType.Ice));
        objGoalWeb.SetActive(goalTypes.Contains(DataMaster.GoalType.SpiderWeb));
        objGoalJail.SetActive(goalTypes.Contains(DataMaster.GoalType.Jail));
        objGoalReaper.SetActive(goalTypes.Contains(DataMaster.GoalType.Reaper));
        objGoalTimeBomb.SetActive(goalTypes.Contains(DataMaster.GoalType.TimeBomb));
        objGoalUFO.SetActive(goalTypes.Contains(DataMaster.GoalType.UFO));
        objGoalOver.SetActive(goalTypes.Contains(DataMaster.GoalType.Over));
        objGoalCombo.SetActive(goalTypes.Contains(DataMaster.GoalType.Combo));
        objGoalDrop.SetActive(goalTypes.Contains(DataMaster.GoalType.Drop));
    }
    public void SetRankGameGoalUI(DataMaster.RankGameType type)
    {
        // The turn and time variants of a rank type show the same goal. Any unmatched type hides
        // all four objects.
        switch (type) {
            case DataMaster.RankGameType.TurnScore:
            case DataMaster.RankGameType.TimeScore:
                {
                    objGoalBestScore.SetActive(true);
                    objGoalBestLink.SetActive(false);
                    objGoalSurvive.SetActive(false);
                    objGoalBestCombo.SetActive(false);
                }
                break;

            case DataMaster.RankGameType.TurnLink:
            case DataMaster.RankGameType.TimeLink:
                {
                    objGoalBestScore.SetActive(false);
                    objGoalBestLink.SetActive(true);
                    objGoalSurvive.SetActive(false);
                    objGoalBestCombo.SetActive(false);
                }
                break;

            case DataMaster.RankGameType.Combo:
                {
                    objGoalBestScore.SetActive(false);
                    objGoalBestLink.SetActive(false);
                    objGoalSurvive.SetActive(false);
                    objGoalBestCombo.SetActive(true);
                }
                break;

            default:
                {
                    objGoalBestScore.SetActive(false);
                    objGoalBestLink.SetActive(false);
                    objGoalSurvive.SetActive(false);
                    objGoalBestCombo.SetActive(false);
                }
                break;
        }
    }
    /// <summary>
    /// 스테이지 클리어 점수 표시 UI 함수
    /// </summary>
    /// <param name="score">표시할 점수</param>
    /// <param name="starNum">보여줄 별 개수</param>
    public void ShowStageClearUI(int score, int scoreMax, int getCoin, int starNum, int preStarNum)
    {
        // Hides the in-play labels and effects first, so none of them stays over the clear popup.
        chainValue.gameObject.SetActive(false);
        scoreUpValue.gameObject.SetActive(false);

        objStageReadyEffect.SetActive(false);
        objStageGoEffect.SetActive(false);
        aniGetCoinEffect.gameObject.SetActive(false);

        SetActiveGameClearFrame(true);
        // The frame buttons stay hidden until PlayClearStars turns them on at the end of its
        // sequence.
        objClearFrameButtons.SetActive(false);

        ResetGetFeverCoinEffect();

        tweenPositionPopupClear.ResetToBeginning();
        tweenPositionPopupClear.PlayForward();

        tweenScaleStarRewardBox.ResetToBeginning();

        // Shows uiScore, not the score argument. The score argument only feeds the count-up in
        // gameClearScore.
        scoreValue.text = string.Format("{0}", uiScore);
        SetStageInfoUI(PlayerInfoManager.getInstance.StageNum);

        // At least one star is always shown on a clear.
        if(starNum < 1)
        {
            starNum = 1;
        }
        // Both coroutines start in the same frame and run side by side. The score count-up takes
        // one second, while the star sequence takes at least 1.7 seconds.
        StartCoroutine(PlayClearStars(starNum, preStarNum));

        StartCoroutine(PlayScoreUpEffect(gameClearScore, 0, score, false));

        // The text is set after the coroutine starts but before the coroutine reads it, since
        // PlayClearStars waits half a second before its first read.
        textGetFeverCoin.text = getCoin.ToString();
    }

    /// <summary>
    /// 스테이지 클리어 팝업의 별들을 순서대로 보여주는 Coroutine
    /// </summary>
    /// <param name="starCount">별 개수(1 ~ 3)</param>
    /// <param name="preStarCount">이전에 획득한 별 개수</param>
    private IEnumerator PlayClearStars(int starCount, int preStarCount)
    {
        if(starCount < 1)
        {
            starCount = 1;
        }

        tweenScaleFeverCoinText.ResetToBeginning();
        tweenAlphaFeverCoinText.ResetToBeginning();
        tweenScaleImageClear.ResetToBeginning();
        tweenAlphaImageClear.ResetToBeginning();

        // Stars earned before appear at once, and the rest are hidden so they can pop in below.
        // objImageClearStar and the two star tween arrays need at least three entries.
        for (int i = 0; i < 3; ++i)
        {
            if(i >=preStarCount)
            {
                objImageClearStar[i].SetActive(false);
            }
            else
            {
                objImageClearStar[i].SetActive(true);
            }
        }

        yield return new WaitForSeconds(0.5f);

        WaitForSeconds delay = new WaitForSeconds(0.15f);
        // Only stars with an index from preStarCount up to starCount animate, each with its coin.
        // Example: preStarCount 1 and starCount 3 show star 0 at once, then stars 1 and 2 at 0.65
        // and 0.8 seconds. The wait runs for every index, so the loop always takes 0.45 seconds.
        // When starCount is not above preStarCount, no star animates.
        for (int i = 0; i < 3; ++i)
        {
            if (i >= preStarCount && i < starCount)
            {
                objImageClearStar[i].SetActive(true);

                tweenScaleClearStars[i].ResetToBeginning();
                tweenScaleClearStars[i].PlayForward();

                tweenAlphaClearStars[i].ResetToBeginning();
                tweenAlphaClearStars[i].PlayForward();

                StartGetFeverCoinEffect(i);
            }

            yield return delay;
        }

        tweenScaleFeverCoinText.PlayForward();
        tweenAlphaFeverCoinText.PlayForward();

        objImageClear.SetActive(true);

        tweenScaleImageClear.PlayForward();
        tweenAlphaImageClear.PlayForward();

        objClearFrameButtons.SetActive(true);
        objClearGoldBonusButton.SetActive(true);

        // The coin burst plays only when the coin text set by ShowStageClearUI is not exactly "0".
        if (!textGetFeverCoin.text.Equals("0"))
        {
            aniGetCoinEffect.gameObject.SetActive(true);
            aniGetCoinEffect.Play("DestroyCoinBall Event");

            yield return new WaitForSeconds(0.33f);

            aniGetCoinEffect.gameObject.SetActive(false); // effect off
        }

        yield return new WaitForSeconds(0.75f);

        // After the last wait the flying coins are hidden and rewound, and the star reward text is
        // reset through PlayerInfoManager.
        ResetGetFeverCoinEffect();
        PlayerInfoManager.getInstance.ResetStarRewardTextGame(); // star box reset
    }

    /// <summary>
    /// 팝업창 버튼 클릭시
    /// </summary>
    public void OnClickedClearGoldButton()
    {
        // The next PlayClearStars run shows the button again.
        objClearGoldBonusButton.SetActive(false);
    }

    /// <summary>
    /// 점수 텍스트를 from에서 to까지 세어 올리는 Coroutine (to가 작으면 세어 내림)
    /// </summary>
    /// <param name="isFlag">두 호출 모두 false를 넘기며, 쓰이지 않음</param>
    private IEnumerator PlayScoreUpEffect(Text scoreText, int from, int to, bool isFlag)
    {
        // Twenty steps 0.05 seconds apart, so the count takes one second and ends on to exactly.
        const int steps = 20;
        WaitForSeconds delay = new WaitForSeconds(0.05f);
        for (int i = 0; i <= steps; i++)
        {
            // The long cast keeps (to - from) * i from overflowing int for large scores. Example
            // from 0 to 1000: step 1 gives 50, step 10 gives 500 and step 20 gives 1000. Integer
            // division rounds toward zero, so a count down from 12 to 0 still shows 12 at step 1.
            scoreText.text = (from + (long)(to - from) * i / steps).ToString();
            // There is no wait after the last value, so the coroutine ends as soon as to is
            // written.
            if (i < steps)
            {
                yield return delay;
            }
        }
    }

    /// <summary>
    /// 새로 얻은 별(index)의 피버 코인이 날아가는 효과
    /// </summary>
    public void StartGetFeverCoinEffect(int index)
    {
        // index is a star index from 0 to 2, so imageGetFeverCoin and tweenPositionGetClearCoin
        // need entries at those positions.
        imageGetFeverCoin[index].gameObject.SetActive(true);
        tweenPositionGetClearCoin[index].ResetToBeginning();
        tweenPositionGetClearCoin[index].PlayForward();
    }

    public void ResetGetFeverCoinEffect()
    {
        // Each tween is disabled, which stops it mid-flight, before it is rewound.
        // tweenPositionGetClearCoin must be at least as long as imageGetFeverCoin.
        for (int i = 0; i < imageGetFeverCoin.Length; i++)
        {
            imageGetFeverCoin[i].gameObject.SetActive(false);
            tweenPositionGetClearCoin[i].enabled = false;
            tweenPositionGetClearCoin[i].ResetToBeginning();
        }
    }

    /// <summary>
    /// 젤리 캐릭터 클리어 이펙트 (Spine)
    /// </summary>
    public void ShowClearCharEffect()
    {
        // Each character shows and plays its own animation again from the start.
        foreach (var clearChar in new[] { clearCharEffect1, clearCharEffect2, clearCharEffect3, clearCharEffect4, clearCharEffect5 })
        {
            clearChar.gameObject.SetActive(true);
            // Setting track 0 anew replaces any animation already running there. Each character
            // uses its own AnimationName and loop setting.
            clearChar.AnimationState.SetAnimation(0, clearChar.AnimationName, clearChar.loop);
        }
    }

    /// <summary>
    /// 게임 시작할 때 그 스테이지의 도전과제가 무엇인지 팝업 UI 보여주는 함수
    /// </summary>
    public void ShowMissionPlayInfo(int missionStep, bool isTutorial = false)
    {
        // Only forwards; the popup itself runs in PlayMissionInfoUI.
        StartCoroutine(PlayMissionInfoUI(missionStep, isTutorial));
    }
}
