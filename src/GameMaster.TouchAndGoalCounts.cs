/*
 * Reads the touch state on each call and turns it into board actions. While a finger is down it
 * finds the ball under the finger. That ball may be selected as a bomb, receive the active item,
 * extend or trim the chain of marked balls, or, in fever time, be destroyed along with its
 * matching group. When the finger lifts, queued bombs fire, the chain is matched if it holds
 * enough countable balls, and all marks are cleared. Fields such as isTouched, touchBall,
 * checkList, bombList and lastCheckBall carry state between calls, so the press, drag and release
 * branches depend on what earlier calls set. The remaining methods share one pattern: unless their
 * goal is flagged clear, they lower a remaining goal count by value, clamp it at zero and send the
 * result to UIManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System;
using DataMaster;
using Facebook.Unity;

public partial class GameMaster : MonoBehaviour
{
    /// <summary>
    /// 터치 관련 체크하고 클라에서 처리
    /// </summary>
    private void CheckTouchInput()
    {
        // The press branch runs whenever at least one finger is down. The drag and release
        // handling further down runs after it in the same call and is keyed off isTouched, so a
        // single call can both pick a ball and act on the drag.
        if (Input.touchCount > 0)
        {
            // isTouched stays true across calls while the finger is held. The boss and UFO
            // targeting flags are therefore reset only on the first call of a new touch, not on
            // every drag call, and a UFO picked earlier in the same touch keeps isTargetUFO set.
            if (!isTouched)
            {
                isTouched = true;
                isTargetBoss = false;
                isTargetUFO = false;
            }
            // Only finger index 0 is read, so a second finger does not move the selection point.
            if (Input.touchCount > 0)
            {
                // ScreenToWorldPoint turns the pixel position into world space. Because clickPos
                // is a field that is refreshed on every call, the raycast below always tests the
                // latest position of the first finger.
                clickPos = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            }

            // With direction Vector2.zero and infinite distance, the cast acts as a point test and
            // returns the collider lying under clickPos. The mask 1024 has a single bit set, so
            // only colliders on that one layer can be hit.
            hit = Physics2D.Raycast(clickPos, Vector2.zero, Mathf.Infinity, 1024);

            // RaycastHit2D converts to true only when something was hit. The collider check also
            // protects the parent lookup on the next line.
            if (hit && hit.collider)
            {
                // The Ball component is read from the parent of the hit collider's transform, so
                // the collider must sit on a child of the ball object. If the parent has no Ball,
                // touchBall becomes null and the block is skipped. touchBall is only assigned
                // here, so a miss keeps the previous value.
                touchBall = hit.collider.transform.parent.GetComponent<Ball>();
                // Dead balls are ignored, so a ball already being removed can never be added to a
                // chain, queued as a bomb or targeted by an item.
                if (touchBall && !touchBall.IsDead)
                {
                    // Touching any live ball pushes back the idle hint timer. A negative
                    // autoFindTime is restarted through ResetFindMatchWaitTime, and a running
                    // value below autoFindTimeMax is raised to the maximum. Example: with a
                    // maximum of 5 and a current value of 1.2, the touch sets it back to 5.
                    if (autoFindTime < 0)
                    {
                        ResetFindMatchWaitTime();
                    }
                    else
                    {
                        if (autoFindTime < autoFindTimeMax)
                        {
                            autoFindTime = autoFindTimeMax;
                        }
                    }

                    // A non-empty bombList means a bomb was picked earlier and is still waiting.
                    // While it waits, touching a ball that is not the bomb cancels the bomb
                    // selection and never starts a chain in the same call.
                    if (bombList.Count > 0)
                    {
                        // The cancel depends on lastCheckBall still being the queued bomb, which
                        // the bomb path below sets. It hides the fire mark, empties bombList,
                        // removes the area highlight and hides every glow. In tutorial missions
                        // the bomb selection is never cancelled this way.
                        if (!isTutorialMission && touchBall != lastCheckBall && lastCheckBall.BallType == BallType.Bomb)
                        {
                            lastCheckBall.HideBombFireMark();
                            bombList.Clear();
                            DisableBombArea(lastCheckBall);
                            HideAllGlowBall();
                        }
                    }
                    else
                    {
                        // && binds tighter than ||, so this accepts types from 0 up to and
                        // including Bomb, plus Link and UFO. Rock is handled by the else-if
                        // further down. Any other type goes straight to the item-mode cancel at
                        // the end of the block.
                        if (touchBall.BallType >= 0 && touchBall.BallType <= BallType.Bomb || touchBall.BallType == BallType.Link || touchBall.BallType == BallType.UFO)
                        {
                            // An unmarked ball is a new pick. Touching a ball that is already
                            // marked goes to the backtrack branch near the end, which trims the
                            // chain instead of growing it.
                            if (!touchBall.IsMarked)
                            {
                                // Bomb balls never enter checkList. They either take a hammer hit
                                // in item mode or are queued in bombList.
                                if (touchBall.BallType == BallType.Bomb)
                                {
                                    // 아이템 모드
                                    if (isUseItemMode)
                                    {
                                        // With the hammer, the bomb ball is removed without
                                        // exploding. A small bomb effect is shown, the ball is
                                        // killed, and it is then reborn or destroyed according to
                                        // isEnableRebornBall.
                                        if (itemType == ItemType.Hammer)
                                        {
                                            // bombSPool.Pop can return null, for example when the
                                            // pool is empty. In that case no effect is shown, but
                                            // the ball is still killed. A popped effect is pushed
                                            // on bombSEffectList and then animated by the
                                            // PlayBombEffect coroutine.
                                            GameObject effBomb = bombSPool.Pop();
                                            if (effBomb != null)
                                            {
                                                bombSEffectList.Push(effBomb);
                                                effBomb.transform.position = touchBall.transform.position;
                                                StartCoroutine(PlayBombEffect(effBomb, BombType.BombS));
                                            }
                                            KillBall(touchBall);
                                            if (isEnableRebornBall)
                                            {
                                                RebornBall(touchBall);
                                            }
                                            else
                                            {
                                                DestroyBall(touchBall);
                                            }

                                            // Item use is recorded in three places: OnUsedItem for
                                            // the game state, PlayerInfoManager.UseItem for the
                                            // stored count, and the UI text, which is refreshed
                                            // from Item1Count, the counter paired with the hammer
                                            // here.
                                            OnUsedItem(itemType);

                                            PlayerInfoManager.getInstance.UseItem(itemType);
                                            UIManager.getInstance.SetItemCountText(itemType, PlayerInfoManager.getInstance.Item1Count);
                                        }
                                        else
                                        {
                                            // Any item other than the hammer is refused on a bomb
                                            // ball. Outside tutorials the item mode is cancelled,
                                            // and BlockTouchBall is called on the bomb in every
                                            // case.
                                            if (!isTutorialMission)
                                            {
                                                CancelUseItem();
                                            }

                                            touchBall.BlockTouchBall();
                                        }
                                    }
                                    else
                                    {
                                        // Without an item, a bomb is queued only when no bomb is
                                        // currently exploding and it is not already queued.
                                        // Holding the finger on the same bomb across calls
                                        // therefore pushes it only once.
                                        if (!isBombPlaying && !bombList.Contains(touchBall))
                                        {
                                            // Setting lastCheckBall to the bomb lets the cancel
                                            // check above recognise the pending bomb when a
                                            // different ball is touched later in this touch.
                                            lastCheckBall = touchBall;
                                            bombList.Push(touchBall);
                                            SetBombArea(touchBall);

                                            // In fever time the bomb explodes at once through the
                                            // BombPlay coroutine. Otherwise it only shows a fire
                                            // mark and explodes when the finger lifts, in the
                                            // release branch below.
                                            if (isFeverTime)
                                            {
                                                StartCoroutine(BombPlay());
                                            }
                                            else
                                            {
                                                touchBall.ShowBombFireMark();
                                            }

                                            // Once a selection is made, the force-button highlight
                                            // is switched off.
                                            UIManager.getInstance.SetActiveForceButtonEffect(false);
                                        }
                                    }
                                }
                                else
                                {
                                    // Chain extension: checkList already holds at least one ball,
                                    // so the new ball must be compatible with the current chain
                                    // end and adjacent to it.
                                    if (checkList.Count > 0 && touchBall.BallType != BallType.Bomb)
                                    {
                                        // The chain end is read from checkList rather than from
                                        // lastCheckBall, because the bomb path can leave
                                        // lastCheckBall pointing at a ball outside the chain.
                                        lastCheckBall = checkList[checkList.Count - 1];
                                        // The new ball is accepted if any clause holds. Matching
                                        // colour types qualify, but two UFO or two Link balls do
                                        // not match by type alone. A non-reaper Link on either
                                        // side matches any non-reaper ball. A reaper Link accepts
                                        // a colour only while its isJailComp entry for that
                                        // colour's integer value is false; the Length test keeps
                                        // that index in range. The checkList[0] and checkList[1]
                                        // tests keep the colour consistent with the chain's first
                                        // balls. UFOs match each other when their UFOType values
                                        // are equal, and a UFO matches a colour equal to its
                                        // UFOType.
                                        if (
                                            lastCheckBall.BallType == touchBall.BallType && lastCheckBall.BallType != BallType.UFO && lastCheckBall.BallType != BallType.Link ||
                                            lastCheckBall.BallType == BallType.Link && !lastCheckBall.isReaperBall && !touchBall.isReaperBall ||
                                            touchBall.BallType == BallType.Link && !touchBall.isReaperBall && !lastCheckBall.isReaperBall ||
                                            touchBall.BallType < BallType.End && lastCheckBall.BallType == BallType.Link && lastCheckBall.isReaperBall && lastCheckBall.isJailComp.Length > Convert.ToInt32(touchBall.BallType) && !lastCheckBall.isJailComp[Convert.ToInt32(touchBall.BallType)] && (checkList.Count <= 0 || checkList.Count > 0 && (checkList[0].BallType == touchBall.BallType || checkList[0].BallType == BallType.UFO && checkList[0].UFOType == touchBall.BallType || checkList[0].isReaperBall && touchBall.BallType < BallType.End && checkList[0].isJailComp.Length > Convert.ToInt32(touchBall.BallType) && !checkList[0].isJailComp[Convert.ToInt32(touchBall.BallType)] && (checkList.Count == 1 || checkList.Count > 1 && checkList[1].BallType == touchBall.BallType))) ||
                                            touchBall.BallType == BallType.Link && touchBall.isReaperBall && lastCheckBall.BallType < BallType.End && touchBall.isJailComp.Length > Convert.ToInt32(lastCheckBall.BallType) && !touchBall.isJailComp[Convert.ToInt32(lastCheckBall.BallType)] ||
                                            touchBall.BallType == BallType.UFO && lastCheckBall.BallType == BallType.UFO && lastCheckBall.UFOType == touchBall.UFOType ||
                                            lastCheckBall.BallType == BallType.UFO && (touchBall.BallType != BallType.UFO && touchBall.BallType == lastCheckBall.UFOType || touchBall.BallType == BallType.Link && touchBall.isReaperBall && touchBall.isJailComp.Length > Convert.ToInt32(lastCheckBall.UFOType) && !touchBall.isJailComp[Convert.ToInt32(lastCheckBall.UFOType)]) ||
                                            touchBall.BallType == BallType.UFO && (lastCheckBall.BallType != BallType.UFO && lastCheckBall.BallType == touchBall.UFOType || lastCheckBall.BallType == BallType.Link && lastCheckBall.isReaperBall && lastCheckBall.isJailComp.Length > Convert.ToInt32(touchBall.UFOType) && !lastCheckBall.isJailComp[Convert.ToInt32(touchBall.UFOType)]) && (checkList.Count <= 0 || checkList.Count > 0 && (checkList[0].BallType == touchBall.UFOType || checkList[0].BallType == BallType.UFO && checkList[0].UFOType == touchBall.UFOType || checkList[0].isReaperBall && touchBall.UFOType < BallType.End && checkList[0].isJailComp.Length > Convert.ToInt32(touchBall.UFOType) && !checkList[0].isJailComp[Convert.ToInt32(touchBall.UFOType)] && (checkList.Count == 1 || checkList.Count > 1 && checkList[1].BallType == touchBall.UFOType)))
                                        )
                                        {
                                            // Adjacency is a plain local-space distance: centres
                                            // at most 1.2 apart can link. Example: balls at (0,0)
                                            // and (1,0.6) are about 1.17 apart and link, while
                                            // (0,0) and (1.2,0.5) are 1.3 apart and do not.
                                            if (Vector2.Distance(lastCheckBall.transform.localPosition, touchBall.transform.localPosition) <= 1.2f)
                                            {
                                                // In tutorial missions each tutorialStep listed
                                                // below accepts only certain balls. Every nested
                                                // ladder returns, ignoring the touch, unless BallNum
                                                // is one of its numbers. A step not listed here
                                                // places no limit on chain extension.
                                                if (isTutorialMission)
                                                {
                                                    int ballNum = touchBall.BallNum;
                                                    // Step 91 depends on missionStep: stage 0 allows
                                                    // balls 23 to 25, and any other stage allows 26 to
                                                    // 29.
                                                    if (tutorialStep == 91)
                                                    {
                                                        if (missionStep == 0)
                                                        {
                                                            if (ballNum != 23)
                                                            {
                                                                if (ballNum != 24)
                                                                {
                                                                    if (ballNum != 25)
                                                                    {
                                                                        return;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (ballNum != 26)
                                                            {
                                                                if (ballNum != 27)
                                                                {
                                                                    if (ballNum != 28)
                                                                    {
                                                                        if (ballNum != 29)
                                                                        {
                                                                            return;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (tutorialStep == 92 || tutorialStep == 95)
                                                    {
                                                        // Steps 92 and 95 allow balls 2 through 8.
                                                        if (ballNum != 2)
                                                        {
                                                            if (ballNum != 3)
                                                            {
                                                                if (ballNum != 4)
                                                                {
                                                                    if (ballNum != 5)
                                                                    {
                                                                        if (ballNum != 6)
                                                                        {
                                                                            if (ballNum != 7)
                                                                            {
                                                                                if (ballNum != 8)
                                                                                {
                                                                                    return;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (tutorialStep == 93)
                                                    {
                                                        // Step 93 allows balls 2 through 7, or the UFO whose
                                                        // ufoIndex is 0, whatever its BallNum.
                                                        if (ballNum != 2)
                                                        {
                                                            if (ballNum != 3)
                                                            {
                                                                if (ballNum != 4)
                                                                {
                                                                    if (ballNum != 5)
                                                                    {
                                                                        if (ballNum != 6)
                                                                        {
                                                                            if (ballNum != 7)
                                                                            {
                                                                                if (touchBall.BallType != BallType.UFO || touchBall.ufoIndex != 0)
                                                                                {
                                                                                    return;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (tutorialStep == 94)
                                                    {
                                                        // Step 94 allows balls 23 through 29.
                                                        if (ballNum != 23)
                                                        {
                                                            if (ballNum != 24)
                                                            {
                                                                if (ballNum != 25)
                                                                {
                                                                    if (ballNum != 26)
                                                                    {
                                                                        if (ballNum != 27)
                                                                        {
                                                                            if (ballNum != 28)
                                                                            {
                                                                                if (ballNum != 29)
                                                                                {
                                                                                    return;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (tutorialStep == 96)
                                                    {
                                                        // Step 96 allows balls 23 to 25 only.
                                                        if (ballNum != 23)
                                                        {
                                                            if (ballNum != 24)
                                                            {
                                                                if (ballNum != 25)
                                                                {
                                                                    return;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (tutorialStep == 97)
                                                    {
                                                        // Step 97 allows balls 23 to 26, or the UFO with
                                                        // ufoIndex 0 as long as its lockCount is still above
                                                        // zero.
                                                        if (ballNum != 23)
                                                        {
                                                            if (ballNum != 24)
                                                            {
                                                                if (ballNum != 25)
                                                                {
                                                                    if (ballNum != 26)
                                                                    {
                                                                        if (touchBall.BallType != BallType.UFO || touchBall.ufoIndex != 0 || touchBall.lockCount <= 0)
                                                                        {
                                                                            return;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (tutorialStep == 98)
                                                    {
                                                        // Step 98 allows balls 32 to 34 or any reaper ball.
                                                        if (ballNum != 32)
                                                        {
                                                            if (ballNum != 33)
                                                            {
                                                                if (ballNum != 34)
                                                                {
                                                                    if (!touchBall.isReaperBall)
                                                                    {
                                                                        return;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (tutorialStep == 99)
                                                    {
                                                        // Step 99 allows balls 2 through 8 and ball 15.
                                                        if (ballNum != 2)
                                                        {
                                                            if (ballNum != 3)
                                                            {
                                                                if (ballNum != 4)
                                                                {
                                                                    if (ballNum != 5)
                                                                    {
                                                                        if (ballNum != 6)
                                                                        {
                                                                            if (ballNum != 7)
                                                                            {
                                                                                if (ballNum != 8)
                                                                                {
                                                                                    if (ballNum != 15)
                                                                                    {
                                                                                        return;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // The Contains test keeps a ball from appearing
                                                // twice in checkList, even if this path is reached
                                                // again for the same ball.
                                                if (!checkList.Contains(touchBall))
                                                {
                                                    checkList.Add(touchBall);
                                                }
                                                // A colour ball passes its type to DisableCheckCol.
                                                // A Link calls EnableCheckCol, because it can be
                                                // followed by any non-reaper type. A UFO only sets
                                                // isTargetUFO.
                                                if (touchBall.BallType >= 0 && touchBall.BallType < BallType.End)
                                                {
                                                    DisableCheckCol(touchBall.BallType);
                                                }
                                                else if (touchBall.BallType == BallType.Link)
                                                {
                                                    EnableCheckCol();
                                                }
                                                else if (touchBall.BallType == BallType.UFO)
                                                {
                                                    isTargetUFO = true;
                                                }

                                                // The line sound plays before MarkBall. The boss,
                                                // rock and seed checks that follow then run against
                                                // the chain as it stands after this ball was added.
                                                AudioManager.getInstance.PlayLineSE();
                                                MarkBall(touchBall);

                                                // Each target check runs only when that target
                                                // exists: a boss with bossHp above zero, rocks in
                                                // rockList, or seed balls in seedBallList. When none
                                                // of these is on the board, the checks are skipped.
                                                if (bossHp > 0)
                                                {
                                                    CheckAllAttackBoss();
                                                }

                                                if (rockList.Count > 0)
                                                {
                                                    CheckAllAttackRock();
                                                }

                                                if (seedBallList.Count > 0)
                                                {
                                                    CheckAllAttackSeed();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // This branch is the first pick of a chain, with checkList
                                        // empty. In fever time nothing is picked here, because the
                                        // drag branch below destroys balls directly.
                                        if (!isFeverTime)
                                        {
                                            // In item mode, the first ball touched becomes the
                                            // item target. checkCancel records whether the item
                                            // was consumed, and after the switch that choice leads
                                            // to either OnUsedItem or CancelUseItem.
                                            if (isUseItemMode)
                                            {
                                                bool checkCancel = false;
                                                switch (itemType)
                                                {
                                                    // Rainbow works only on a colour ball with Hp 0 and
                                                    // turns it into a Link ball. Any other ball returns
                                                    // early, which leaves item mode on so the player can
                                                    // touch another ball.
                                                    case ItemType.Rainbow:
                                                        if (touchBall.Hp == 0 && touchBall.BallType < BallType.End)
                                                        {
                                                            if (isTutorialMission)
                                                            {
                                                                // In tutorials, Rainbow is accepted only at step 32
                                                                // on a White ball. That path records the use and
                                                                // advances the step without reducing the stored item
                                                                // count.
                                                                if (tutorialStep != 32 || touchBall.BallType != BallType.White)
                                                                {
                                                                    return;
                                                                }
                                                            }

                                                            AudioManager.getInstance.PlayLinkBallSE();
                                                            ChangeToLinkBall(touchBall, true);


                                                            if (isTutorialMission)
                                                            {
                                                                OnUsedItem(itemType);
                                                                AddTutorialStep();
                                                                return;
                                                            }
                                                            else
                                                            {
                                                                // Outside tutorials, the stored count is reduced,
                                                                // item2UseCount tracks uses in this game, and the UI
                                                                // shows Item2Count.
                                                                checkCancel = true;

                                                                PlayerInfoManager.getInstance.UseItem(itemType);
                                                                item2UseCount++;
                                                                UIManager.getInstance.SetItemCountText(itemType, PlayerInfoManager.getInstance.Item2Count);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            return;
                                                        }
                                                        break;
                                                    // The hammer acts on colour balls, reaper Links and
                                                    // UFOs. A plain Link or any other kind returns
                                                    // early, keeping item mode on. In tutorials, only
                                                    // step 22 on a colour ball with Hp 0 is allowed.
                                                    case ItemType.Hammer:
                                                        if (isTutorialMission)
                                                        {
                                                            if (tutorialStep != 22 || touchBall.Hp != 0 || touchBall.BallType >= BallType.End)
                                                            {
                                                                return;
                                                            }
                                                        }

                                                        if (touchBall.BallType < BallType.End)
                                                        {
                                                            GameObject hammerEffect = bombSPool.Pop();
                                                            if (hammerEffect != null)
                                                            {
                                                                bombSEffectList.Push(hammerEffect);
                                                                hammerEffect.transform.position = touchBall.transform.position;
                                                                StartCoroutine(PlayBombEffect(hammerEffect, BombType.BombS));
                                                            }

                                                            // A colour ball with Hp above zero receives Hp + 1
                                                            // AttackJelly calls; for example, Hp 2 gives three
                                                            // calls. A ball with Hp 0 is passed straight to
                                                            // BreakBall instead.
                                                            if (touchBall.Hp > 0)
                                                            {
                                                                int hits = touchBall.Hp + 1;
                                                                for (int i = 0; i < hits; i++)
                                                                {
                                                                    AttackJelly(touchBall, false);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                BreakBall(touchBall, true);
                                                            }
                                                        }
                                                        else if (touchBall.BallType == BallType.Link)
                                                        {
                                                            // A reaper Link loses one lock per hammer hit while
                                                            // reaperLockCount is above 3, and its HP display and
                                                            // damage number are updated. At 3 or below it goes
                                                            // to DamageToReaper with BallType.End as the type
                                                            // argument. Example: a count of 5 becomes 4, while a
                                                            // count of 3 goes to DamageToReaper.
                                                            if (touchBall.isReaperBall)
                                                            {
                                                                GameObject hammerEffect = bombSPool.Pop();
                                                                if (hammerEffect != null)
                                                                {
                                                                    bombSEffectList.Push(hammerEffect);
                                                                    hammerEffect.transform.position = touchBall.transform.position;
                                                                    StartCoroutine(PlayBombEffect(hammerEffect, BombType.BombS));
                                                                }

                                                                if (touchBall.reaperLockCount > 3)
                                                                {
                                                                    touchBall.reaperLockCount--;

                                                                    ChangeUFOHpUI(touchBall, touchBall.reaperLockCount);
                                                                    UIManager.getInstance.ShowUFODamage(touchBall, 1);
                                                                }
                                                                else
                                                                {
                                                                    DamageToReaper(touchBall, BallType.End);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                return;
                                                            }
                                                        }
                                                        else if (touchBall.BallType == BallType.UFO)
                                                        {
                                                            GameObject hammerEffect = bombSPool.Pop();
                                                            if (hammerEffect != null)
                                                            {
                                                                bombSEffectList.Push(hammerEffect);
                                                                hammerEffect.transform.position = touchBall.transform.position;
                                                                StartCoroutine(PlayBombEffect(hammerEffect, BombType.BombS));
                                                            }

                                                            // UFOs follow the same pattern. With more than 3
                                                            // locks, DamageLockCount lowers the count and the
                                                            // display is refreshed. With 1 to 3 locks, or none,
                                                            // DamageToUFO deals 1.
                                                            if (touchBall.lockCount > 0)
                                                            {
                                                                if (touchBall.lockCount > 3)
                                                                {
                                                                    touchBall.DamageLockCount();

                                                                    ChangeUFOHpUI(touchBall, touchBall.lockCount);
                                                                    UIManager.getInstance.ShowUFODamage(touchBall, 1);
                                                                }
                                                                else
                                                                {
                                                                    DamageToUFO(touchBall, 1);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                DamageToUFO(touchBall, 1);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            return;
                                                        }

                                                        // This point is reached only when one of the three
                                                        // branches above acted. The sound plays first, then
                                                        // the tutorial or stored-count bookkeeping follows.
                                                        AudioManager.getInstance.PlayHammerSE();

                                                        if (isTutorialMission)
                                                        {
                                                            OnUsedItem(itemType);
                                                            AddTutorialStep();
                                                            return;
                                                        }
                                                        else
                                                        {
                                                            // Hammer uses in normal play are counted in
                                                            // item1UseCount and shown from Item1Count.
                                                            checkCancel = true;

                                                            PlayerInfoManager.getInstance.UseItem(itemType);
                                                            item1UseCount++;
                                                            UIManager.getInstance.SetItemCountText(itemType, PlayerInfoManager.getInstance.Item1Count);
                                                        }

                                                        // After the board has been hit, CheckCompleteAll
                                                        // runs, but only outside tutorials, because the
                                                        // tutorial path returned above.
                                                        CheckCompleteAll();
                                                        break;
                                                    // Pallette acts only on colour types: other types
                                                    // return early. Every ball in ballList of the
                                                    // touched type is affected, including the touched
                                                    // ball itself.
                                                    case ItemType.Pallette:
                                                        if (touchBall.BallType >= BallType.End)
                                                        {
                                                            return;
                                                        }

                                                        if (isTutorialMission)
                                                        {
                                                            // In tutorials, Pallette needs step 22 and a touched
                                                            // ball with Hp 0.
                                                            if (tutorialStep != 22 || touchBall.Hp != 0)
                                                            {
                                                                return;
                                                            }
                                                        }

                                                        bool isDestroy = false;
                                                        // Matching balls are collected into a separate stack
                                                        // first, so the attack loop does not iterate
                                                        // ballList itself while balls are being broken.
                                                        Stack<Ball> destroyList = new Stack<Ball>();

                                                        // The Unity bool conversion skips null entries and
                                                        // destroyed objects in ballList.
                                                        foreach (Ball ball in ballList)
                                                        {
                                                            if (ball && ball.BallType == touchBall.BallType)
                                                            {
                                                                destroyList.Push(ball);
                                                            }
                                                        }

                                                        foreach (Ball ball in destroyList)
                                                        {
                                                            // Unlike the hammer path, BreakBall runs after the
                                                            // jelly hits as well, so every collected ball has
                                                            // BreakBall called on it whatever its Hp. Example: a
                                                            // ball with Hp 1 gets two AttackJelly calls followed
                                                            // by BreakBall.
                                                            if (ball.Hp > 0)
                                                            {
                                                                int hits = ball.Hp + 1;
                                                                for (int i = 0; i < hits; i++)
                                                                {
                                                                    AttackJelly(ball, false);
                                                                }
                                                            }
                                                            BreakBall(ball, true);
                                                        }

                                                        if (isDestroy)
                                                        {
                                                            AudioManager.getInstance.PlayGetCoinSE();
                                                        }
                                                        // The colour-light sound plays on every Pallette use
                                                        // that gets this far.
                                                        AudioManager.getInstance.PlayColorLightSE();

                                                        if (isTutorialMission)
                                                        {
                                                            OnUsedItem(itemType);
                                                            AddTutorialStep();
                                                            return;
                                                        }
                                                        else
                                                        {
                                                            checkCancel = true;

                                                            PlayerInfoManager.getInstance.UseItem(itemType);
                                                            // Pallette uses are counted in item3UseCount and
                                                            // shown from Item3Count.
                                                            item3UseCount++;
                                                            UIManager.getInstance.SetItemCountText(itemType, PlayerInfoManager.getInstance.Item3Count);
                                                        }

                                                        CheckCompleteAll();
                                                        break;
                                                    // The Bomb item turns a colour ball with Hp 0 into
                                                    // an item bomb. Any other ball returns early. In
                                                    // tutorials it is accepted only at step 62.
                                                    case ItemType.Bomb:
                                                        if (touchBall.Hp == 0 && touchBall.BallType < BallType.End)
                                                        {
                                                            if (isTutorialMission)
                                                            {
                                                                if (tutorialStep != 62)
                                                                {
                                                                    return;
                                                                }
                                                            }

                                                            AudioManager.getInstance.PlayLinkBallSE();
                                                            ChangeToItemBomb(touchBall);


                                                            if (isTutorialMission)
                                                            {
                                                                OnUsedItem(itemType);
                                                                AddTutorialStep();
                                                                return;
                                                            }
                                                            else
                                                            {
                                                                checkCancel = true;

                                                                PlayerInfoManager.getInstance.UseItem(itemType);
                                                                // Bomb item uses are counted in item4UseCount and
                                                                // shown from Item4Count.
                                                                item4UseCount++;
                                                                UIManager.getInstance.SetItemCountText(itemType, PlayerInfoManager.getInstance.Item4Count);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            return;
                                                        }
                                                        break;
                                                    // BombM works like the Bomb item, but it calls
                                                    // ChangeToItemBombM, shares the step 62 tutorial
                                                    // gate, and counts into item5UseCount with
                                                    // Item5Count.
                                                    case ItemType.BombM:
                                                        if (touchBall.Hp == 0 && touchBall.BallType < BallType.End)
                                                        {
                                                            if (isTutorialMission)
                                                            {
                                                                if (tutorialStep != 62)
                                                                {
                                                                    return;
                                                                }
                                                            }

                                                            AudioManager.getInstance.PlayLinkBallSE();
                                                            ChangeToItemBombM(touchBall);


                                                            if (isTutorialMission)
                                                            {
                                                                OnUsedItem(itemType);
                                                                AddTutorialStep();
                                                                return;
                                                            }
                                                            else
                                                            {
                                                                checkCancel = true;

                                                                PlayerInfoManager.getInstance.UseItem(itemType);
                                                                item5UseCount++;
                                                                UIManager.getInstance.SetItemCountText(itemType, PlayerInfoManager.getInstance.Item5Count);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            return;
                                                        }
                                                        break;
                                                }

                                                // If the item type has no case in the switch,
                                                // checkCancel stays false, so the mode is cancelled
                                                // without using the item.
                                                if (checkCancel)
                                                {
                                                    OnUsedItem(itemType);
                                                }
                                                else
                                                {
                                                    CancelUseItem();
                                                }
                                            }
                                            else
                                            {
                                                // Outside item mode in tutorials, the first ball of
                                                // a chain is limited by the BallNum lists for steps
                                                // 91, 92 and 93 only. Steps 94 to 99 place no limit
                                                // on the first pick.
                                                if (isTutorialMission)
                                                {
                                                    int ballNum = touchBall.BallNum;
                                                    // This mirrors step 91 of the extension path: balls
                                                    // 23 to 25 at missionStep 0, otherwise 26 to 29.
                                                    if (tutorialStep == 91)
                                                    {
                                                        if (missionStep == 0)
                                                        {
                                                            if (ballNum != 23)
                                                            {
                                                                if (ballNum != 24)
                                                                {
                                                                    if (ballNum != 25)
                                                                    {
                                                                        return;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (ballNum != 26)
                                                            {
                                                                if (ballNum != 27)
                                                                {
                                                                    if (ballNum != 28)
                                                                    {
                                                                        if (ballNum != 29)
                                                                        {
                                                                            return;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (tutorialStep == 92)
                                                    {
                                                        // Step 92 allows balls 2 through 8 as the first
                                                        // pick.
                                                        if (ballNum != 2)
                                                        {
                                                            if (ballNum != 3)
                                                            {
                                                                if (ballNum != 4)
                                                                {
                                                                    if (ballNum != 5)
                                                                    {
                                                                        if (ballNum != 6)
                                                                        {
                                                                            if (ballNum != 7)
                                                                            {
                                                                                if (ballNum != 8)
                                                                                {
                                                                                    return;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else if (tutorialStep == 93)
                                                    {
                                                        // Step 93 allows balls 2 through 7 or the UFO with
                                                        // ufoIndex 0.
                                                        if (ballNum != 2)
                                                        {
                                                            if (ballNum != 3)
                                                            {
                                                                if (ballNum != 4)
                                                                {
                                                                    if (ballNum != 5)
                                                                    {
                                                                        if (ballNum != 6)
                                                                        {
                                                                            if (ballNum != 7)
                                                                            {
                                                                                if (touchBall.BallType != BallType.UFO || touchBall.ufoIndex != 0)
                                                                                {
                                                                                    return;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // The first ball opens the chain with no adjacency
                                                // or compatibility test, and lastCheckBall is set to
                                                // the new chain end. Unlike the extension path,
                                                // there is no Contains test here, because checkList
                                                // is empty.
                                                lastCheckBall = touchBall;
                                                checkList.Add(touchBall);

                                                // DisableCheckCol is applied for a colour ball. A
                                                // Link that opens the chain does not call
                                                // EnableCheckCol here.
                                                if (touchBall.BallType >= 0 && touchBall.BallType < BallType.End)
                                                {
                                                    DisableCheckCol(touchBall.BallType);
                                                }

                                                if (touchBall.BallType == BallType.UFO)
                                                {
                                                    isTargetUFO = true;
                                                }

                                                MarkBall(touchBall);

                                                if (bossHp > 0)
                                                {
                                                    CheckAllAttackBoss();
                                                }

                                                if (rockList.Count > 0)
                                                {
                                                    CheckAllAttackRock();
                                                }

                                                if (seedBallList.Count > 0)
                                                {
                                                    CheckAllAttackSeed();
                                                }

                                                // The force-button highlight is hidden, and a colour
                                                // ball plays its voice clip, using the type's
                                                // integer value as the index.
                                                UIManager.getInstance.SetActiveForceButtonEffect(false);

                                                if (touchBall.BallType >= 0 && touchBall.BallType < BallType.End)
                                                {
                                                    AudioManager.getInstance.PlayBallCharSE(Convert.ToInt32(touchBall.BallType));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Backtracking: touching an already marked ball while the chain
                                // holds two or more balls removes the last ball, unless the
                                // touched ball is that last one. Only one ball is removed per
                                // call. Example: with chain A,B,C and the finger on A, this call
                                // removes C and the next call removes B.
                                if (checkList.Count > 1)
                                {
                                    lastCheckBall = checkList[checkList.Count - 1];
                                    if (lastCheckBall != touchBall)
                                    {
                                        UnMarkBall(lastCheckBall);
                                        checkList.RemoveAt(checkList.Count - 1);
                                        // The new last ball receives focus. A Link chain end
                                        // re-enables the check through EnableCheckCol, because any
                                        // non-reaper type may follow it.
                                        FocusBall(checkList[checkList.Count - 1]);

                                        if (checkList[checkList.Count - 1].BallType == BallType.Link)
                                        {
                                            EnableCheckCol();
                                        }

                                        // The boss, rock and seed checks run again so they reflect
                                        // the shorter chain.
                                        if (bossHp > 0)
                                        {
                                            CheckAllAttackBoss();
                                        }

                                        if (rockList.Count > 0)
                                        {
                                            CheckAllAttackRock();
                                        }

                                        if (seedBallList.Count > 0)
                                        {
                                            CheckAllAttackSeed();
                                        }

                                        // UFO 체크 해제
                                        if (lastCheckBall.BallType == BallType.UFO)
                                        {
                                            // lastCheckBall still refers to the ball just removed,
                                            // so the flag is cleared when that removed ball was a
                                            // UFO.
                                            isTargetUFO = false;
                                        }
                                    }
                                }
                            }
                        }
                        else if (touchBall.BallType == BallType.Rock)
                        {
                            // Rocks never join a chain. Fever time breaks them directly, and in
                            // item mode only the hammer acts on them through AttackRock. Other
                            // items do nothing to a rock.
                            if (isFeverTime)
                            {
                                BreakRock(touchBall);
                            }
                            else if (isUseItemMode)
                            {
                                if (itemType == ItemType.Hammer)
                                {
                                    AudioManager.getInstance.PlayHammerSE();
                                    AttackRock(touchBall);
                                    GameObject hammerEffect = bombSPool.Pop();
                                    if (hammerEffect != null)
                                    {
                                        bombSEffectList.Push(hammerEffect);
                                        hammerEffect.transform.position = touchBall.transform.position;
                                        StartCoroutine(PlayBombEffect(hammerEffect, BombType.BombS));
                                    }
                                    // A hammer hit on a rock reduces the stored count and
                                    // refreshes the Item1Count text, but it does not call
                                    // OnUsedItem or add to item1UseCount.
                                    PlayerInfoManager.getInstance.UseItem(itemType);
                                    UIManager.getInstance.SetItemCountText(itemType, PlayerInfoManager.getInstance.Item1Count);

                                    CheckCompleteAll();
                                }
                            }
                        }

                        // This line is reached after every touch on a live ball that did not
                        // return early. Outside tutorials it ends item mode, so an item lasts for
                        // one touch whether it was used, refused or had no effect.
                        if (isUseItemMode)
                        {
                            if (!isTutorialMission)
                            {
                                CancelUseItem();
                            }
                        }
                    }
                }
            }
        }

        // Release and drag handling run on every call while a touch is active, including the call
        // that set isTouched at the top.
        if (isTouched)
        {
            // 뗄 때 하는 동작
            if (Input.touchCount < 1)
            {
                // On release, isTouched is cleared first, so the next press starts a new touch.
                // Queued bombs then explode unless an explosion is already running.
                isTouched = false;
                if (!isBombPlaying)
                {
                    if (bombList.Count > 0)
                    {
                        StartCoroutine(BombPlay());
                    }
                }
                if (checkList.Count > 0)
                {
                    // matchCheckCount counts only plain chain balls; UFOs, reaper balls and balls
                    // with a non-zero lockCount are left out. MatchCheck runs only when the count
                    // reaches matchSuccessCount. Example: with matchSuccessCount 3, a chain of two
                    // colour balls and a UFO counts 2 and is not matched.
                    matchCheckCount = 0;

                    for (int i = 0; i < checkList.Count; i++)
                    {
                        if (checkList[i].BallType != BallType.UFO && !checkList[i].isReaperBall && checkList[i].lockCount == 0)
                        {
                            matchCheckCount++;
                        }
                    }

                    if (matchCheckCount >= matchSuccessCount)
                    {
                        MatchCheck();
                    }
                }
                if (checkList.Count > 0)
                {
                    // UnMarkAll runs after MatchCheck, so each chain is unmarked on release
                    // whether or not it matched.
                    UnMarkAll();
                }
                if (seedCheckList.Count > 0)
                {
                    // Seed attacks prepared during the drag are cancelled when the finger lifts.
                    CancelAttackSeed();
                }
                // The idle timer restarts and EnableCheckCol runs, so the next touch does not
                // inherit the colour restriction from this chain.
                ResetFindMatchWaitTime();
                EnableCheckCol();
                if (isSelectBlack)
                {
                    isSelectBlack = false;
                    aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
                    // The reverse clip starts at the point that mirrors the forward clip's
                    // progress. Example: a forward normalizedTime of 0.3 starts SelectBlack_Re at
                    // 0.7. If the forward clip has finished or a different state is playing, it
                    // starts at 0.
                    aniSelectBlack.Play("SelectBlack_Re", 0, ((aniStateInfo.IsName("SelectBlack") && aniStateInfo.normalizedTime < 1f) ? (1f - aniStateInfo.normalizedTime) : 0f));
                }
            }
            // 뗄 때 까지의 과정 동작
            else
            {
                // touchBall keeps the last ball hit even when this call's raycast missed. It is
                // not cleared on release either, so it may refer to a ball from an earlier touch.
                if (touchBall)
                {
                    if (touchBall.BallType == BallType.Bomb)
                    {
                        if (!isFeverTime)
                        {

                            // Outside fever time, holding a queued bomb keeps its blast area
                            // shown.
                            ShowBombArea();
                        }
                    }
                    else if (touchBall.BallType < BallType.End || (isFeverTime && (touchBall.BallType == BallType.Link || touchBall.BallType == BallType.UFO)))
                    {
                        if (isFeverTime)
                        {
                            // In fever time the finger sweeps across the board. Each live,
                            // unmarked ball under it triggers a group destruction, but only when
                            // no destruction is playing and deadList is empty, so sweeps cannot
                            // overlap.
                            if (!isDestroyPlaying && deadList.Count == 0 &&
                                touchBall && !touchBall.IsDead && !touchBall.IsMarked)
                            {
                                if (touchBall.BallType < BallType.End || touchBall.BallType == BallType.Link || touchBall.BallType == BallType.UFO)
                                {
                                    DestroyMatchBalls(touchBall);
                                    // The score is read from deadList.Count right after
                                    // DestroyMatchBalls, before the DestroyBallPlay coroutine
                                    // plays out the removal.
                                    AddScore(GetBallsScore(deadList.Count));
                                    StartCoroutine(DestroyBallPlay(deadList, true, false));
                                }
                            }
                        }
                        else
                        {
                            // While the finger stays on a marked ball, the match glow is refreshed
                            // every 20 calls. findMatchDelay counts down, and at zero it is reset
                            // to 20, the unchecked glows are hidden, and GlowMatchBall runs for
                            // the ball.
                            if (touchBall.IsMarked && !touchBall.IsDead)
                            {
                                findMatchDelay--;
                                if (findMatchDelay <= 0)
                                {
                                    findMatchDelay = 20;
                                    HideAllUnCheckedGlowBall();
                                    GlowMatchBall(touchBall);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 기본 볼 골 개수 변경
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    private void ChangeGoalCount(BallType type, int value)
    {
        // In the all-clear tutorial, one shared counter is reduced whatever the type. It is
        // reduced only while above zero and is then clamped, so it never stays negative. Example:
        // 2 with value 5 gives -3, which is clamped to 0.
        if (isTutoAllClear)
        {
            if (clearAllStarGoalCount > 0)
            {
                clearAllStarGoalCount -= value;
            }

            if (clearAllStarGoalCount < 0)
            {
                clearAllStarGoalCount = 0;
            }

            // The UI receives the clamped value on every call, even when the count was already 0.
            UIManager.getInstance.ChangeAllStarGoalCount(clearAllStarGoalCount, true);
        }
        else
        {
            // Outside that tutorial, nothing changes once the star goal is flagged clear or while
            // isClearAllStarGoal is false.
            if (isClearStarGoal || (!isClearAllStarGoal))
            {
                return;
            }

            // The BallType's integer value indexes starGoalCounts. Any type whose value is at or
            // past the array length is ignored instead of throwing.
            int index = Convert.ToInt32(type);

            if (index >= starGoalCounts.Length)
            {
                return;
            }

            // The count is reduced and then clamped. Example: 3 minus 2 gives 1, and 1 minus 2
            // gives -1, which is clamped to 0.
            if (starGoalCounts[index] > 0)
            {
                starGoalCounts[index] -= value;
            }

            if (starGoalCounts[index] < 0)
            {
                starGoalCounts[index] = 0;
            }

            UIManager.getInstance.ChangeStarGoalCount(type, starGoalCounts[index], true);
        }
    }

    /// <summary>
    /// 폭탄 골 개수 변경
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    private void ChangeBombGoalCount(BombType type, int value = 1)
    {
        // Once the special goal is flagged clear, bomb counts stop changing and the UI is not
        // updated.
        if (isClearSpecialGoal)
        {
            return;
        }

        // There is no bounds check here, so every BombType passed in must have a slot in
        // bombGoalCounts.
        int index = Convert.ToInt32(type);

        // value defaults to 1, so each bomb that is counted removes one from its type's remaining
        // goal.
        if (bombGoalCounts[index] > 0)
        {
            bombGoalCounts[index] -= value;
        }

        if (bombGoalCounts[index] < 0)
        {
            bombGoalCounts[index] = 0;
        }

        UIManager.getInstance.ChangeBombCount(type, bombGoalCounts[index]);
    }

    /// <summary>
    /// 날아간 풍선 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeOverGoalCount(int value = 1)
    {
        // Once the over goal is flagged clear, leftOver stops changing.
        if (isClearOverGoal)
        {
            return;
        }

        // leftOver is reduced only while positive and clamped at zero, so a count already at 0
        // stays 0 and the UI still receives 0.
        if (leftOver > 0)
        {
            leftOver -= value;
        }

        if (leftOver < 0)
        {
            leftOver = 0;
        }

        UIManager.getInstance.ChangeOverGoalCount(leftOver, true);
    }

    /// <summary>
    /// 개구리 골 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeFrogGoalCount(int value = 1)
    {
        // Once the frog goal is clear, leftFrogCount stops changing.
        if (isClearFrogGoal)
        {
            return;
        }

        // The count is reduced and clamped: leftFrogCount 1 with value 3 ends at 0.
        if (leftFrogCount > 0)
        {
            leftFrogCount -= value;
        }

        if (leftFrogCount < 0)
        {
            leftFrogCount = 0;
        }

        UIManager.getInstance.ChangeFrogGoalCount(leftFrogCount, true);
    }

    /// <summary>
    /// 얼음 골 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeIceGoalCount(int value = 1)
    {
        // Once the ice goal is clear, leftIceCount stops changing.
        if (isClearIceGoal)
        {
            return;
        }

        // The ice count follows the same reduce-and-clamp pattern, with a default step of 1.
        if (leftIceCount > 0)
        {
            leftIceCount -= value;
        }

        if (leftIceCount < 0)
        {
            leftIceCount = 0;
        }

        UIManager.getInstance.ChangeIceGoalCount(leftIceCount, true);
    }

    /// <summary>
    /// 거미줄 골 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeWebGoalCount(int value = 1)
    {
        // Once the web goal is clear, leftWebCount stops changing.
        if (isClearWebGoal)
        {
            return;
        }

        // The web count follows the same pattern: 4 with the default value becomes 3.
        if (leftWebCount > 0)
        {
            leftWebCount -= value;
        }

        if (leftWebCount < 0)
        {
            leftWebCount = 0;
        }

        UIManager.getInstance.ChangeWebGoalCount(leftWebCount, true);
    }

    /// <summary>
    /// 감옥 골 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeJailGoalCount(int value = 1)
    {
        // Once the jail goal is clear, leftJailCount stops changing.
        if (isClearJailGoal)
        {
            return;
        }

        // The jail count is reduced by value only while positive, then clamped at zero.
        if (leftJailCount > 0)
        {
            leftJailCount -= value;
        }

        if (leftJailCount < 0)
        {
            leftJailCount = 0;
        }

        UIManager.getInstance.ChangeJailGoalCount(leftJailCount, true);
    }

    /// <summary>
    /// 사신 골 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeReaperGoalCount(int value = 1)
    {
        // Once the reaper goal is clear, leftReaperCount stops changing.
        if (isClearReaperGoal)
        {
            return;
        }

        // The reaper count follows the same reduce-and-clamp pattern, so it never goes below zero.
        if (leftReaperCount > 0)
        {
            leftReaperCount -= value;
        }

        if (leftReaperCount < 0)
        {
            leftReaperCount = 0;
        }

        UIManager.getInstance.ChangeReaperGoalCount(leftReaperCount, true);
    }

    /// <summary>
    /// 타임밤 골 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeTimeBombGoalCount(int value = 1)
    {
        // Once the time-bomb goal is clear, leftTimeBombCount stops changing.
        if (isClearTimeBombGoal)
        {
            return;
        }

        // The time-bomb count is reduced and clamped; 2 with value 2 gives 0.
        if (leftTimeBombCount > 0)
        {
            leftTimeBombCount -= value;
        }

        if (leftTimeBombCount < 0)
        {
            leftTimeBombCount = 0;
        }

        UIManager.getInstance.ChangeTimeBombGoalCount(leftTimeBombCount, true);
    }

    /// <summary>
    /// 스코어 골 개수 변경
    /// </summary>
    private void ChangeScoreGoalCount()
    {
        // Once the score goal is clear, the target display is no longer updated.
        if (isClearScoreGoal)
        {
            return;
        }

        // The displayed target is scoreGoal minus the current Score, with no clamp. Example: a
        // goal of 5000 with a score of 5600 sends -600 unless isClearScoreGoal was set first.
        UIManager.getInstance.SetTargetScore(scoreGoal - PlayerInfoManager.getInstance.Score);
    }

    /// <summary>
    /// 돌 골 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeRockGoalCount(int value = 1)
    {
        // Once the rock goal is clear, rockGoalCount stops changing.
        if (isClearRockGoal)
        {
            return;
        }

        // The rock count is reduced by value while positive, then clamped at zero before the UI
        // update.
        if (rockGoalCount > 0)
        {
            rockGoalCount -= value;
        }

        if (rockGoalCount < 0)
        {
            rockGoalCount = 0;
        }

        UIManager.getInstance.ChangeRockGoalCount(rockGoalCount, true);
    }

    /// <summary>
    /// 박쥐 골 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeBatGoalCount(int value = 1)
    {
        // Once the bat goal is clear, batGoalCount stops changing.
        if (isClearBatGoal)
        {
            return;
        }

        // The bat count follows the same pattern: 1 with the default value becomes 0.
        if (batGoalCount > 0)
        {
            batGoalCount -= value;
        }

        if (batGoalCount < 0)
        {
            batGoalCount = 0;
        }

        UIManager.getInstance.ChangeBatGoalCount(batGoalCount, true);
    }

    /// <summary>
    /// 유령 골 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeGhostGoalCount(int value = 1)
    {
        // Once the ghost goal is clear, ghostGoalCount stops changing.
        if (isClearGhostGoal)
        {
            return;
        }

        // The ghost count is reduced while positive and clamped at zero.
        if (ghostGoalCount > 0)
        {
            ghostGoalCount -= value;
        }

        if (ghostGoalCount < 0)
        {
            ghostGoalCount = 0;
        }

        UIManager.getInstance.ChangeGhostGoalCount(ghostGoalCount, true);
    }

    /// <summary>
    /// 젤리 골 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeJellyGoalCount(int value = 1)
    {
        // Once the jelly goal is clear, jellyGoalCount stops changing.
        if (isClearJellyGoal)
        {
            return;
        }

        // The jelly count follows the same pattern: 5 with value 7 gives -2, which is clamped to
        // 0.
        if (jellyGoalCount > 0)
        {
            jellyGoalCount -= value;
        }

        if (jellyGoalCount < 0)
        {
            jellyGoalCount = 0;
        }

        UIManager.getInstance.ChangeJellyGoalCount(jellyGoalCount, true);
    }

    /// <summary>
    /// 물방울 골 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeDropGoalCount(int value = 1)
    {
        // Once the drop goal is clear, dropGoalCount stops changing.
        if (isClearDropGoal)
        {
            return;
        }

        // The drop count is reduced and clamped in the same way as the other goal counters.
        if (dropGoalCount > 0)
        {
            dropGoalCount -= value;
        }

        if (dropGoalCount < 0)
        {
            dropGoalCount = 0;
        }

        UIManager.getInstance.ChangeDropGoalCount(dropGoalCount, true);
    }


    /// <summary>
    /// UFO 골 개수 변경
    /// </summary>
    /// <param name="value"></param>
    private void ChangeUFOGoalCount(int value = 1)
    {
        // Once the UFO goal is clear, leftUFO stops changing.
        if (isClearUFOGoal)
        {
            return;
        }

        // leftUFO is reduced by value only while positive and clamped at zero, so the UI never
        // receives a negative UFO count.
        if (leftUFO > 0)
        {
            leftUFO -= value;
        }

        if (leftUFO < 0)
        {
            leftUFO = 0;
        }

        UIManager.getInstance.ChangeUFOGoalCount(leftUFO, true);
    }
}
