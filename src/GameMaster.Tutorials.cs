/*
 * Runs GameMaster's scripted tutorials as coroutines that share the tutorialStep and
 * isTutorialMission fields. Each one sets a starting step, spawns a fixed layout of balls, bombs,
 * a UFO or a boss at height 4, and shows numbered tutorial panels through UIManager. It then polls
 * tutorialStep on a short cached wait until the step passes a threshold; in most cases code
 * outside these coroutines raises it. During bomb steps, a hand pointer follows the first live
 * Bomb in ballList on every tick. Each sequence clears isTutorialMission when it finishes, and
 * most hand control back through ShowStartUI or SetGamePlayable. The file also holds the
 * row-layout helpers for tutorial balls and the pause, resume, tip and close-tutorial button
 * handlers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using DataMaster;

#pragma warning disable 109
#pragma warning disable 108
#pragma warning disable 219
#pragma warning disable 168

public partial class GameMaster : MonoBehaviour
{
    /// <summary>
    /// UFO tutorial, steps 41 to 46. Two rounds of yellow balls with a small UFO come first. Then a
    /// 9-HP UFO appears with one small, one medium and one large bomb, and each bomb is pointed at
    /// in turn. At the end the player gets 3000 points and the first live UFO takes 99 damage.
    /// </summary>
    IEnumerator PlayTutorialUFO()
    {
        UIManager.getInstance.SetActiveAllMissionClearMark(false);

        Init();

        // Ball rebirth, the force button and item buttons 0 to 4 are switched off here, and
        // nothing in this coroutine switches them back on.
        isEnableRebornBall = false;
        UIManager.getInstance.SetActiveForceButton(false);
        for (int i = 0; i < 5; i++)
        {
            UIManager.getInstance.SetItemButton(i, false);
        }

        // tuto1
        isTutorialMission = true;
        tutorialStep = 41;
        // The chained assignment sets all three UFO counters to 3. The slot display and the goal
        // count are then built from that value.
        leftUFO = leftUFOCountAll = leftUFOMax = 3;

        UIManager.getInstance.InitUFOCountSlots(leftUFO);
        UIManager.getInstance.ChangeUFOGoalCount(leftUFO, false);

        yield return new WaitForSeconds(0.5f);

        // One cached 0.1 s wait is shared by every polling loop below, so each loop checks
        // tutorialStep about ten times a second.
        WaitForSeconds delayWait = new WaitForSeconds(0.1f);
        // This coroutine does not wait for the spawner. The game becomes playable and the music
        // starts while the three yellow balls and the 3-HP UFO are still being placed.
        StartCoroutine(CreateTutorialUFONBalls(3));

        SetGamePlayable(true);
        isGameMode = true;
        StartCoroutine(ScoreCounter());

        ChangeUFOGoalCount(0);
        PlayGameMusic();

        yield return new WaitForSeconds(1.5f);

        UIManager.getInstance.ShowTutoObject(15);
        UIManager.getInstance.SetActiveBlackFrame(false);

        // Nothing in this coroutine raises tutorialStep, so these loops only end when other code
        // advances the step to 42.
        while (tutorialStep < 42)
        {
            yield return delayWait;
        }
        UIManager.getInstance.HideTutoObject();
        yield return new WaitForSeconds(1.5f);
        // The second round passes count 4, which makes CreateTutorialUFONBalls insert a 4-HP UFO
        // between the second and third yellow balls.
        StartCoroutine(CreateTutorialUFONBalls(4));
        yield return new WaitForSeconds(1.5f);

        UIManager.getInstance.ShowTutoObject(16);
        UIManager.getInstance.SetActiveBlackFrame(false);
        while (tutorialStep < 43)
        {
            yield return delayWait;
        }

        UIManager.getInstance.HideTutoObject();
        yield return new WaitForSeconds(1.5f);


        // ufoHpMax is assigned right before each CreateUFOBall call in this file: 9 here, and 4 or
        // 3 in CreateTutorialUFONBalls.
        ufoHpMax = 9;
        Ball ufoBall = CreateUFOBall(0);
        ufoBall.transform.localPosition = new Vector2(0, 4);
        yield return new WaitForSeconds(0.5f);

        Ball targetBall = null;

        CreateBomb(new Vector2(-0.7f, 4), DataMaster.BombType.BombS);
        CreateBomb(new Vector2(0, 4), DataMaster.BombType.BombM);
        CreateBomb(new Vector2(0.7f, 4), DataMaster.BombType.BombL);
        yield return new WaitForSeconds(1.5f);

        UIManager.getInstance.ShowTutoObject(17);
        UIManager.getInstance.SetActiveBlackFrame(false);

        // Picks the first live Bomb in ballList. The hand starts on it, and the wait loop moves
        // the hand each tick to the bomb's current position, converted to UI space.
        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType == BallType.Bomb && !ballList[i].IsDead)
            {
                targetBall = ballList[i];
                break;
            }
        }

        if (targetBall)
        {
            UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
        }
        while (tutorialStep < 44)
        {
            if (targetBall)
            {
                UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
            }
            yield return delayWait;
        }

        // The search is repeated for steps 45 and 46, so once a bomb is used the next live one is
        // picked. targetBall is not reset first, so if no live bomb is found it still holds the
        // previous pick.
        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType == BallType.Bomb && !ballList[i].IsDead)
            {
                targetBall = ballList[i];
                break;
            }
        }

        if (targetBall)
        {
            UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
        }
        while (tutorialStep < 45)
        {
            if (targetBall)
            {
                UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
            }
            yield return delayWait;
        }
        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType == BallType.Bomb && !ballList[i].IsDead)
            {
                targetBall = ballList[i];
                break;
            }
        }

        if (targetBall)
        {
            UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
        }
        while (tutorialStep < 46)
        {
            if (targetBall)
            {
                UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
            }
            yield return delayWait;
        }

        // Step 46 ends bomb practice: 3000 points are added, the panel is hidden, and after 0.5 s
        // the black frame comes back on.
        AddScore(3000);
        UIManager.getInstance.HideTutoObject();
        yield return new WaitForSeconds(0.5f);
        UIManager.getInstance.SetActiveBlackFrame(true);

        // targetBall is cleared first, so a bomb left over from the steps above is never passed to
        // DamageToUFO.
        targetBall = null;
        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType == BallType.UFO && !ballList[i].IsDead)
            {
                targetBall = ballList[i];
                break;
            }
        }

        if (targetBall)
        {
            // DamageToUFO receives 99 against the UFO that was created with ufoHpMax 9.
            DamageToUFO(targetBall, 99);
        }

        isTutorialMission = false;
    }
    /// <summary>
    /// Boss tutorial, steps 51 to 58. Seven yellow balls and a boss set to 30 HP appear. Bombs come
    /// in three rounds: three BombS, then two BombM, then one BombL, with one step per bomb (53 to
    /// 58). The player then gets 3000 points, and HitBoss(999) runs if the boss is still alive.
    /// </summary>
    IEnumerator PlayTutorialBoss()
    {
        UIManager.getInstance.SetActiveAllMissionClearMark(false);

        Init();

        isEnableRebornBall = false;

        WaitForSeconds delayWait = new WaitForSeconds(0.1f);

        UIManager.getInstance.SetActiveForceButton(false);
        for (int i = 0; i < 5; i++)
        {
            UIManager.getInstance.SetItemButton(i, false);
        }

        // tuto2
        isTutorialMission = true;
        tutorialStep = 51;

        yield return new WaitForSeconds(0.5f);
        // With count 7, CreateTutorialBalls places yellow balls at x = -2.1, -1.4, -0.7, 0, 0.7,
        // 1.4 and 2.1.
        StartCoroutine(CreateTutorialBalls(7));
        PlayGameMusic();
        yield return new WaitForSeconds(0.5f);
        CreateBossBall();
        // bossHp is assigned after CreateBossBall. So 30 is the value shown in the UI and checked
        // before the final HitBoss.
        bossHp = 30;
        ChangeBossHpUI(bossHp);

        SetGamePlayable(true);
        isGameMode = true;
        StartCoroutine(ScoreCounter());

        yield return new WaitForSeconds(1.5f);

        UIManager.getInstance.ShowTutoObject(8);
        UIManager.getInstance.SetActiveBlackFrame(false);

        while (tutorialStep < 52)
        {
            yield return delayWait;
        }
        UIManager.getInstance.HideTutoObject();
        CreateBomb(new Vector2(-0.7f, 4), DataMaster.BombType.BombS);
        CreateBomb(new Vector2(0, 4), DataMaster.BombType.BombS);
        CreateBomb(new Vector2(0.7f, 4), DataMaster.BombType.BombS);

        yield return new WaitForSeconds(1.5f);

        // Panel 9 is reused for all three bomb rounds. Each round re-searches for the first live
        // Bomb before starting the hand.
        UIManager.getInstance.ShowTutoObject(9);
        UIManager.getInstance.SetActiveBlackFrame(false);

        Ball targetBall = null;
        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType == BallType.Bomb && !ballList[i].IsDead)
            {
                targetBall = ballList[i];
                break;
            }
        }

        if (targetBall)
        {
            UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
        }
        while (tutorialStep < 53)
        {
            if (targetBall)
            {
                UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
            }
            yield return delayWait;
        }
        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType == BallType.Bomb && !ballList[i].IsDead)
            {
                targetBall = ballList[i];
                break;
            }
        }

        if (targetBall)
        {
            UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
        }
        while (tutorialStep < 54)
        {
            if (targetBall)
            {
                UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
            }
            yield return delayWait;
        }
        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType == BallType.Bomb && !ballList[i].IsDead)
            {
                targetBall = ballList[i];
                break;
            }
        }

        if (targetBall)
        {
            UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
        }
        while (tutorialStep < 55)
        {
            if (targetBall)
            {
                UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
            }
            yield return delayWait;
        }
        // Between rounds the hand is stopped and the panel hidden. The next round's bombs then get
        // 1.5 s to appear before the hand is restarted.
        UIManager.getInstance.StopTutorialHandClick();
        UIManager.getInstance.HideTutoObject();
        CreateBomb(new Vector2(-0.7f, 4), DataMaster.BombType.BombM);
        CreateBomb(new Vector2(0.7f, 4), DataMaster.BombType.BombM);

        yield return new WaitForSeconds(1.5f);

        UIManager.getInstance.ShowTutoObject(9);
        UIManager.getInstance.SetActiveBlackFrame(false);

        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType == BallType.Bomb && !ballList[i].IsDead)
            {
                targetBall = ballList[i];
                break;
            }
        }

        if (targetBall)
        {
            UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
        }
        while (tutorialStep < 56)
        {
            if (targetBall)
            {
                UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
            }
            yield return delayWait;
        }

        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType == BallType.Bomb && !ballList[i].IsDead)
            {
                targetBall = ballList[i];
                break;
            }
        }

        if (targetBall)
        {
            UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
        }
        while (tutorialStep < 57)
        {
            if (targetBall)
            {
                UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
            }
            yield return delayWait;
        }

        UIManager.getInstance.StopTutorialHandClick();
        UIManager.getInstance.HideTutoObject();
        CreateBomb(new Vector2(0f, 4), DataMaster.BombType.BombL);

        yield return new WaitForSeconds(1.5f);

        UIManager.getInstance.ShowTutoObject(9);
        UIManager.getInstance.SetActiveBlackFrame(false);
        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType == BallType.Bomb && !ballList[i].IsDead)
            {
                targetBall = ballList[i];
                break;
            }
        }

        if (targetBall)
        {
            UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
        }
        while (tutorialStep < 58)
        {
            if (targetBall)
            {
                UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
            }
            yield return delayWait;
        }

        AddScore(3000);
        UIManager.getInstance.StopTutorialHandClick();
        UIManager.getInstance.HideTutoObject();

        yield return new WaitForSeconds(0.5f);
        UIManager.getInstance.SetActiveBlackFrame(true);
        yield return new WaitForSeconds(0.5f);

        // The final hit runs only while the boss object exists and bossHp is above zero. A boss
        // already brought to zero by the bombs is not hit again.
        if (bossBall && bossHp > 0)
        {
            HitBoss(999);
        }
        isTutorialMission = false;
    }

    /// <summary>
    /// Force-button tutorial. With the black frame on, it waits 3.5 s in total, then shows the
    /// force button at front depth with panel 35. It sets step 8 and waits for step 9. Afterwards
    /// it restores the button depth, removes the frame, makes the game playable and shows the start
    /// UI.
    /// </summary>
    IEnumerator PlayTutorialForceButton()
    {
        isTutorialMission = true;
        UIManager.getInstance.SetActiveForceButton(false);
        WaitForSeconds delayWait = new WaitForSeconds(0.1f);
        tutorialStep = 7;
        UIManager.getInstance.SetActiveBlackFrame(true);
        yield return new WaitForSeconds(1f);

        yield return new WaitForSeconds(2.5f);
        UIManager.getInstance.SetActiveForceButton(true);
        UIManager.getInstance.MoveFrontDepthForceButton();

        UIManager.getInstance.ShowTutoObject(35);
        // The step moves from 7 to 8 only after the button and panel are visible. The loop below
        // then needs other code to raise it to 9.
        tutorialStep = 8;

        while (tutorialStep < 9)
        {
            yield return delayWait;
        }

        UIManager.getInstance.MoveDefaultDepthForceButton();
        UIManager.getInstance.HideTutoObject();
        UIManager.getInstance.SetActiveBlackFrame(false);
        isTutorialMission = false;
        SetGamePlayable(true);
        yield return new WaitForSeconds(0.5f);
        UIManager.getInstance.SetActiveBlackFrame(false);
        // Start UI gets a 1 s argument in Unlimited limit mode and 0 otherwise.
        UIManager.getInstance.ShowStartUI(limitType == LimitType.Unlimited ? 1f : 0);
    }
    /// <summary>
    /// Focus tutorial, steps 11 to 12. After 4 s it shows focus panel 7, and after 2 s more it
    /// enables the tutobox button. Once the step reaches 12 it hides the panel, shows the start UI,
    /// and only then makes the game playable.
    /// </summary>
    IEnumerator PlayTutorialFocus()
    {
        WaitForSeconds delayWait = new WaitForSeconds(0.1f);
        tutorialStep = 11;
        isTutorialMission = true;
        yield return new WaitForSeconds(4f);
        UIManager.getInstance.ShowTutoFocusObject(7);
        yield return new WaitForSeconds(2f);
        objTutoboxButton.SetActive(true);
        while (tutorialStep < 12)
        {
            yield return delayWait;
        }

        UIManager.getInstance.HideTutoFocusObject();
        UIManager.getInstance.SetActiveBlackFrame(false);

        isTutorialMission = false;

        UIManager.getInstance.ShowStartUI(limitType == LimitType.Unlimited ? 1f : 0);
        // In Unlimited mode play begins 1 s later, matching the 1 s passed to ShowStartUI above.
        if(limitType == LimitType.Unlimited)
        {
            yield return new WaitForSeconds(1f);
        }
        SetGamePlayable(true);
    }
    /// <summary>
    /// Item tutorial, steps 61 to 64. After focus panel 6 is dismissed, Bomb item mode is switched
    /// on. The hand first points at a live ball with BallNum 26 and Hp 0 (until step 63), then at a
    /// live Bomb with Hp 0 (until step 64). At the end one bomb item may be granted.
    /// </summary>
    IEnumerator PlayTutorialItem()
    {
        WaitForSeconds delayWait = new WaitForSeconds(0.1f);
        tutorialStep = 61;
        isTutorialMission = true;
        yield return new WaitForSeconds(4f);
        UIManager.getInstance.ShowTutoFocusObject(6);
        // A zero-second wait still suspends the coroutine, so the tutobox button is enabled on a
        // later frame than the focus panel.
        yield return new WaitForSeconds(0f);
        objTutoboxButton.SetActive(true);

        while (tutorialStep < 62)
        {
            yield return delayWait;
        }

        // Item mode is turned on directly with ItemType.Bomb. Item button 3's effect is then set
        // from isUseItemMode, which is now true.
        itemType = ItemType.Bomb;
        isUseItemMode = true;
        SetGamePlayable(true);
        UIManager.getInstance.SetItemButtonEffect(3, isUseItemMode);

        UIManager.getInstance.HideTutoFocusObject();

        UIManager.getInstance.ShowTutoObject(32);
        UIManager.getInstance.HideTutoImageText();
        UIManager.getInstance.HideTutorialDesc();

        UIManager.getInstance.SetActiveBlackFrame(false);

        Ball targetBall = null;

        for (int i = 0; i < ballList.Count; i++)
        {
            // BallType < BallType.End limits the match to enum values ordered before End. Only a
            // live ball with BallNum 26 and Hp 0 is accepted.
            if (ballList[i].BallType < BallType.End && ballList[i].BallNum == 26 && !ballList[i].IsDead && ballList[i].Hp == 0)
            {
                targetBall = ballList[i];
                break;
            }
        }

        if (targetBall)
        {
            UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
        }
        while (tutorialStep < 63)
        {
            if (targetBall)
            {
                UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
            }
            yield return delayWait;
        }
        UIManager.getInstance.HideTutorialHand();
        yield return new WaitForSeconds(0.5f);

        // targetBall is cleared before the Bomb search. If no Bomb with Hp 0 is found, the hand is
        // not restarted and the loop just waits for step 64.
        targetBall = null;
        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType == BallType.Bomb && !ballList[i].IsDead && ballList[i].Hp == 0)
            {
                targetBall = ballList[i];
                break;
            }
        }

        if (targetBall)
        {
            UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
        }
        while (tutorialStep < 64)
        {
            if (targetBall)
            {
                UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
            }
            yield return delayWait;
        }

        UIManager.getInstance.HideTutoObject();
        yield return new WaitForSeconds(0.5f);

        // A single bomb item is granted only when isNewStageClear is set and PlayerInfoManager's
        // Item4Count is zero. ResetItemCountText runs after this, so the displayed counts are
        // refreshed.
        if (isNewStageClear && PlayerInfoManager.getInstance.Item4Count == 0)
        {
            PlayerInfoManager.getInstance.AddItemCount(ItemType.Bomb, 1);
        }

        ResetItemCountText();
        isTutorialMission = false;
        UIManager.getInstance.ShowStartUI(limitType == LimitType.Unlimited ? 1f : 0);
    }

    /// <summary>
    /// Box tutorial, steps 81 to 82. It finds a ball, turns it into a BombL, and reads touches
    /// itself until the player presses and releases that ball. The bomb is then queued on bombList
    /// and BombPlay is started. Play resumes and the select-black animation is reversed.
    /// </summary>
    IEnumerator PlayTutorialBox()
    {
        // The poll interval here is 0.02 s rather than 0.1 s, because this loop also reads touch
        // input on every tick.
        WaitForSeconds delayWait = new WaitForSeconds(0.02f);
        tutorialStep = 81;
        isTutorialMission = true;
        SetGamePlayable(false);
        UIManager.getInstance.SetActiveBlackFrame(true);

        yield return new WaitForSeconds(0.5f);

        Ball targetBall = null;

        for (int i = 0; i < ballList.Count; i++)
        {
            if (ballList[i].BallType < BallType.End && ballList[i].BallNum == 26 && !ballList[i].IsDead && ballList[i].Hp == 0)
            {
                targetBall = ballList[i];
                break;
            }
        }

        // Fallback: if no live ball with BallNum 26 and Hp 0 exists, take the first live ball with
        // BallNum 21 to 29 (both bounds exclusive) and Hp 0.
        if (!targetBall)
        {
            for (int i = 0; i < ballList.Count; i++)
            {
                if (ballList[i].BallType < BallType.End && ballList[i].BallNum > 20 && ballList[i].BallNum < 30 && !ballList[i].IsDead && ballList[i].Hp == 0)
                {
                    targetBall = ballList[i];
                    break;
                }
            }
        }

        if (targetBall)
        {
            AudioManager.getInstance.PlayBombBornSE();
            targetBall.ChangeBallType(BombType.BombL);

            // The effect object comes from bombSPool and is recorded in bombSEffectList.
            // PlayBombEffect is given BombType.BombS here even though the ball was changed to
            // BombL.
            GameObject bombEffect = bombSPool.Pop();
            if (bombEffect)
            {
                bombSEffectList.Push(bombEffect);
                bombEffect.transform.position = targetBall.transform.position;
                StartCoroutine(PlayBombEffect(bombEffect, DataMaster.BombType.BombS));
            }

            yield return new WaitForSeconds(0.5f);
            UIManager.getInstance.SetActiveBlackFrame(false);

            UIManager.getInstance.PlayTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));
            UIManager.getInstance.ShowTutoFocusHandFrame();
            UIManager.getInstance.HideTutoImageText();
            UIManager.getInstance.HideTutorialDesc();
            objTutoFrameButton.SetActive(false);

        }

        yield return new WaitForSeconds(0.5f);

        // If no target was found, the loop exits after one delay tick through the break below. The
        // tutorial then ends without queuing a bomb.
        while (tutorialStep < 82)
        {
            yield return delayWait;

            if (targetBall)
            {
                UIManager.getInstance.SetPositionTutorialHandClick(UIManager.getInstance.ChangeUIVector(targetBall.transform.position));

                // Only a touch that begins on targetBall counts. The raycast uses mask 1024, which
                // is layer 10 only, and expects the Ball on the collider's parent.
                if (Input.touchCount > 0 && !isTouched)
                {
                    if (Input.touchCount > 0)
                    {
                        clickPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                    }

                    hit = Physics2D.Raycast(clickPos, Vector2.zero, Mathf.Infinity, 1024);
                    if (hit && hit.collider)
                    {
                        touchBall = hit.collider.transform.parent.GetComponent<Ball>();
                        if (touchBall && touchBall == targetBall)
                        {
                            isTouched = true;
                            SetBombArea(targetBall);
                        }

                    }
                }

                // isTouched and touchBall are fields rather than locals. Releasing every touch
                // sets step 82 and removes the bomb area. While the touch is held, ShowBombArea
                // runs only if the touched ball is now a Bomb.
                if (isTouched)
                {
                    if (Input.touchCount < 1)
                    {
                        isTouched = false;
                        tutorialStep = 82;
                        DisableBombArea(targetBall);
                    }
                    else
                    {
                        if (touchBall && touchBall.BallType == BallType.Bomb)
                        {
                            ShowBombArea();
                        }
                    }
                }
            }
            else
            {
                break;
            }
        }

        // DisableBombArea already ran on release, so SetBombArea is applied again before the bomb
        // is pushed to bombList and BombPlay is started.
        if (targetBall && targetBall.BallType == BallType.Bomb)
        {
            bombList.Push(targetBall);
            SetBombArea(targetBall);
            StartCoroutine(BombPlay());
        }

        UIManager.getInstance.SetActiveTutorialFrame(false);
        UIManager.getInstance.SetActiveBlackFrame(false);

        SetGamePlayable(true);

        isTutorialMission = false;
        UIManager.getInstance.ShowStartUI(limitType == LimitType.Unlimited ? 1f : 0);
        isSelectBlack = false;
        // Starts SelectBlack_Re at the mirror of SelectBlack's progress. For example, SelectBlack
        // at normalizedTime 0.3 starts the reverse at 0.7. If SelectBlack has finished (time 1 or
        // more), or another state is playing, the reverse starts at 0.
        aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
        aniSelectBlack.Play("SelectBlack_Re", 0, aniStateInfo.IsName("SelectBlack") ? (aniStateInfo.normalizedTime < 1f ? 1f - aniStateInfo.normalizedTime : 0) : 0);
    }
    /// <summary>
    /// Lays out seven balls at y = 4, at x = -2.4, -1.7, -1, 0, 1, 1.7 and 2.4. Step 0 gives yellow
    /// at indices 0 to 2, a link ball at 3 and blue at 4 to 6. Step 1 uses a white ball at index 3
    /// instead of the link ball. Any other step creates nothing.
    /// </summary>
    IEnumerator CreateItemTutorialBalls(int step = 0)
    {
        Ball ball = null;
        WaitForSeconds delay = new WaitForSeconds(0f);

        if (step == 0)
        {
            for (int i = 0; i < 7; i++)
            {
                if (i != 3)
                {
                    ball = CreateTypeBall(i < 4 ? BallType.Yellow : BallType.Blue);
                }
                else
                {
                    ball = CreateLinkBall();
                }

                switch (i)
                {
                    case 0:
                        ball.transform.localPosition = new Vector2(-2.4f, 4);
                        break;
                    case 1:
                        ball.transform.localPosition = new Vector2(-1.7f, 4);
                        break;
                    case 2:
                        ball.transform.localPosition = new Vector2(-1f, 4);
                        break;
                    case 3:
                        ball.transform.localPosition = new Vector2(0, 4);
                        break;
                    case 4:
                        ball.transform.localPosition = new Vector2(1, 4);
                        break;
                    case 5:
                        ball.transform.localPosition = new Vector2(1.7f, 4);
                        break;
                    case 6:
                        ball.transform.localPosition = new Vector2(2.4f, 4);
                        break;
                }
                // Each ball is added to ballList only after the yield, so for one frame it exists
                // but is not in the list.
                yield return delay;
                ballList.Add(ball);
            }
        }
        else if (step == 1)
        {
            for (int i = 0; i < 7; i++)
            {
                if (i < 3)
                {
                    ball = CreateTypeBall(DataMaster.BallType.Yellow);
                }
                else if (i > 3)
                {
                    ball = CreateTypeBall(DataMaster.BallType.Blue);
                }
                else
                {
                    ball = CreateTypeBall(DataMaster.BallType.White);
                }

                switch (i)
                {
                    case 0:
                        ball.transform.localPosition = new Vector2(-2.4f, 4);
                        break;
                    case 1:
                        ball.transform.localPosition = new Vector2(-1.7f, 4);
                        break;
                    case 2:
                        ball.transform.localPosition = new Vector2(-1f, 4);
                        break;
                    case 3:
                        ball.transform.localPosition = new Vector2(0, 4);
                        break;
                    case 4:
                        ball.transform.localPosition = new Vector2(1, 4);
                        break;
                    case 5:
                        ball.transform.localPosition = new Vector2(1.7f, 4);
                        break;
                    case 6:
                        ball.transform.localPosition = new Vector2(2.4f, 4);
                        break;
                }
                yield return delay;
                ballList.Add(ball);
            }
        }
    }
    /// <summary>
    /// Builds a row of yellow balls spaced 0.7 apart, starting at -Truncate(count / 2) × 0.7. For
    /// count 7 this gives -2.1 to 2.1, centred. For count 4 it gives -1.4, -0.7, 0 and 0.7, one
    /// step off centre. Each ball is added to ballList before the yield.
    /// </summary>
    IEnumerator CreateTutorialBalls(int count)
    {
        Ball ball = null;
        float posX = -(float)Math.Truncate(count * 0.5f) * 0.7f;
        WaitForSeconds delay = new WaitForSeconds(0f);
        for (int i = 0; i < count; i++)
        {
            ball = CreateTypeBall(DataMaster.BallType.Yellow);
            ball.transform.localPosition = new Vector2(posX, 4);
            ballList.Add(ball);
            posX += 0.7f;
            yield return delay;
        }
    }

    /// <summary>
    /// Places yellow balls plus a UFO in a row, starting at x = -Truncate((count + 1) / 2) × 0.7.
    /// For count 3: yellow at -1.4, -0.7 and 0, then a 3-HP UFO at 0.7. For count 4: yellow at -1.4
    /// and -0.7, a 4-HP UFO at 0, then yellow at 0.7 and 1.4. Other counts spawn no UFO and no help
    /// mark.
    /// </summary>
    IEnumerator CreateTutorialUFONBalls(int count)
    {
        Ball ball = null;
        Ball ufoBall = null;
        float posX = -(float)Math.Truncate((count + 1) * 0.5f) * 0.7f;
        WaitForSeconds delay = new WaitForSeconds(0f);

        for (int i = 0; i < count; i++)
        {
            if (count == 4)
            {
                if (i == 2)
                {
                    ufoHpMax = 4;
                    ufoBall = CreateUFOBall(0);
                    ufoBall.transform.localPosition = new Vector2(posX, 4);
                    posX += 0.7f;
                }
            }

            ball = CreateTypeBall(DataMaster.BallType.Yellow);
            ball.transform.localPosition = new Vector2(posX, 4);
            ballList.Add(ball);
            posX += 0.7f;
            yield return delay;
        }

        if (count == 3)
        {
            ufoHpMax = 3;
            ufoBall = CreateUFOBall(0);
            ufoBall.transform.localPosition = new Vector2(posX, 4);
        }

        // When a UFO was spawned, the help mark is set on its position 20 times at 0.05 s
        // intervals. This starts 2 s after the last ball and lasts about 1 s.
        yield return new WaitForSeconds(0.5f);

        if (ufoBall)
        {
            yield return new WaitForSeconds(1.5f);
            WaitForSeconds delayUFO = new WaitForSeconds(0.05f);
            int markCount = 0;
            while (markCount < 20)
            {
                UIManager.getInstance.SetTargetHelpMark(ufoBall.transform.position);
                markCount++;
                yield return delayUFO;
            }
        }
    }

    /// <summary>
    /// Pause and resume respond only while isGameMode is true.
    /// </summary>
    public void OnClickedPauseButton()
    {
        if (isGameMode)
        {
            Pause();
        }
    }

    public void OnClickedResumeButton()
    {
        if (isGameMode)
        {
            Resume();
        }

    }

    /// <summary>
    /// Tips can open during play or while the game-over or continue popup is up, but not during
    /// fever time. Changing and closing tips use the same gate without the fever check.
    /// </summary>
    public void OnClickedShowTip()
    {
        if (isGameMode || UIManager.getInstance.IsActivedGameOverPopup() || UIManager.getInstance.IsActivedContinuePopup())
        {
            if (!isFeverTime)
            {
                UIManager.getInstance.SetActiveTipPopup(true);
            }
        }
    }

    public void OnClickedChangeTip()
    {
        if (isGameMode || UIManager.getInstance.IsActivedGameOverPopup() || UIManager.getInstance.IsActivedContinuePopup())
        {
            UIManager.getInstance.ChangeTipFrame();
        }
    }

    public void OnClickedCloseTip()
    {
        if (isGameMode || UIManager.getInstance.IsActivedGameOverPopup() || UIManager.getInstance.IsActivedContinuePopup())
        {
            UIManager.getInstance.SetActiveTipPopup(false);
        }
    }

    /// <summary>
    /// Calls SetGameTimePass(true) before hiding the current tutorial panel.
    /// </summary>
    public void OnClickCloseTutorialButton()
    {
        SetGameTimePass(true);
        UIManager.getInstance.HideTutoObject();
    }
}
