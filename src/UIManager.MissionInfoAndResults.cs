/*
 * Drives the in-game mission briefing panel and the stage-clear, ranked-clear and game-over popups
 * of the UIManager partial class. PlayMissionInfoUI is a coroutine that reads the current stage
 * number from PlayerInfoManager and per-step mission data from DBManager. It shows only the goal
 * icons that step needs, fills in their counts from ResourceManager sprites and text, and spaces
 * them along one row. It then slides the panel in and, unless in tutorial mode, back out.
 * HideMissionInfoPopup is the matching close for the tutorial case. The other methods toggle
 * result frames, reset their contents and start their tweens, and ShowRankStageClearUI picks title
 * and grade sprites from language, rank type and score.
 */
using System.Collections;
using System.Collections.Generic;
using DataMaster;
using UnityEngine;
using UnityEngine.UI;

public partial class UIManager : MonoBehaviour
{
    #region Stage Clear

    /// <summary>
    /// Coroutine that builds and animates the mission panel for one step of the current stage.
    /// Stages above 9000 show only the rank goal, and stage 1 uses a fixed star layout with its own
    /// timing. Every other stage gets a goal row built from the step's goal types. Rank and normal
    /// stages share the final 0.4 s wait, slide-in, 2 s hold and slide-out at the end.
    /// </summary>
    private IEnumerator PlayMissionInfoUI(int missionStep, bool isTutorial = false)
    {
        SetActiveBlackFrame(true);
        objGameMissionInfoFrame.SetActive(true);
        // The in tween is reset right after activation, so during the first 0.4 s wait the panel
        // sits at the tween's start pose rather than where a previous run left it.
        tweenPosInfoIn.ResetToBeginning();

        // The limit type decides which of the time and turn objects is shown. Any type other than
        // Time or Turn hides both.
        var type = DBManager.getInstance.GetLimitType(PlayerInfoManager.getInstance.StageNum, missionStep);

        objLimitTime.gameObject.SetActive(type == LimitType.Time);
        objLimitTurn.gameObject.SetActive(type == LimitType.Turn);

        // A stage above 1 that has any steps gets the multi-mission frame. Otherwise the frame
        // depends on the limit type: the time frame for Time and the plain frame for everything
        // else.
        if (PlayerInfoManager.getInstance.StageNum > 1
            && DBManager.getInstance.GetStepCount(PlayerInfoManager.getInstance.StageNum) > 0)
            imageMissionInfoFrame.sprite = ResourceManager.getInstance.ingameMissionMultiSprite;
        else
            imageMissionInfoFrame.sprite = type == LimitType.Time
                ? ResourceManager.getInstance.ingameMissionTimeSprite
                : ResourceManager.getInstance.ingameMissionSprite;

        // The candidate frame sprites can differ in size, so the image is resized to the chosen
        // sprite's native size.
        imageMissionInfoFrame.SetNativeSize();

        // Ranked stages hide every goal group and show only the rank goal. No positions are
        // computed here; control drops straight to the shared animation at the end.
        if (PlayerInfoManager.getInstance.StageNum > 9000)
        {
            objInfoGoalStars.SetActive(false);
            objInfoGoalSpecials.SetActive(false);
            objInfoGoalScore.SetActive(false);
            objInfoGoalBoss.SetActive(false);
            objInfoGoalRock.SetActive(false);
            objInfoGoalBat.SetActive(false);
            objInfoGoalGhost.SetActive(false);
            objInfoGoalJelly.SetActive(false);
            objInfoGoalFrog.SetActive(false);
            objInfoGoalIce.SetActive(false);
            objInfoGoalWeb.SetActive(false);
            objInfoGoalJail.SetActive(false);
            objInfoGoalReaper.SetActive(false);
            objInfoGoalTimeBomb.SetActive(false);
            objInfoGoalDrop.SetActive(false);
            objInfoGoalUFO.SetActive(false);
            objInfoGoalOver.SetActive(false);
            objInfoGoalCombo.SetActive(false);

            objInfoGoalRank.SetActive(true);
        }
        else
        {
            // Stage 1 always shows the same layout: only the last star icon, with the all-clear
            // count text instead of the all-clear mark. This branch runs its own in, hold and out
            // sequence and ends with yield break, so isTutorial has no effect for stage 1.
            if (PlayerInfoManager.getInstance.StageNum == 1)
            {
                objInfoGoalStars.SetActive(true);
                objInfoGoalSpecials.SetActive(false);
                objInfoGoalScore.SetActive(false);
                objInfoGoalBoss.SetActive(false);
                objInfoGoalRock.SetActive(false);
                objInfoGoalBat.SetActive(false);
                objInfoGoalGhost.SetActive(false);
                objInfoGoalJelly.SetActive(false);
                objInfoGoalFrog.SetActive(false);
                objInfoGoalIce.SetActive(false);
                objInfoGoalWeb.SetActive(false);
                objInfoGoalJail.SetActive(false);
                objInfoGoalReaper.SetActive(false);
                objInfoGoalTimeBomb.SetActive(false);
                objInfoGoalDrop.SetActive(false);
                objInfoGoalUFO.SetActive(false);
                objInfoGoalOver.SetActive(false);
                objInfoGoalCombo.SetActive(false);

                objInfoGoalRank.SetActive(false);

                // The loop stops one short of the end because the last star image is the single
                // all-stars icon, and only that one stays visible here.
                for (var i = 0; i < imageGoalInfoStars.Length - 1; i++)
                    imageGoalInfoStars[i].gameObject.SetActive(false);

                imageGoalInfoStars[imageGoalInfoStars.Length - 1].gameObject.SetActive(true);

                objAllClearMarkInfo.SetActive(false);

                targetGoalInfoAllClearCount.gameObject.SetActive(true);
                targetGoalInfoAllClearCount.text = PlayerInfoManager.getInstance.StageNum == 1 ? "30" : "40";

                yield return new WaitForSeconds(0.4f);

                tweenPosInfoIn.ResetToBeginning();
                tweenPosInfoIn.PlayForward();

                yield return new WaitForSeconds(2f);

                tweenPosInfoOut.ResetToBeginning();
                tweenPosInfoOut.PlayForward();

                yield return new WaitForSeconds(0.4f);
                objGameMissionInfoFrame.SetActive(false);

                yield break;
            }
            
            // These two objects are set the other way round in the stage 1 branch, so they are
            // switched back for every other stage.
            objAllClearMarkInfo.SetActive(true);
            targetGoalInfoAllClearCount.gameObject.SetActive(false);
            
            // Each goal group below is shown when its goal type is in this collection. Star and
            // ClearAllStar share one group.
            var types = DBManager.getInstance.GetGoalType(PlayerInfoManager.getInstance.StageNum, missionStep);

            objInfoGoalStars.SetActive(types.Contains(GoalType.Star) || types.Contains(GoalType.ClearAllStar));
            objInfoGoalSpecials.SetActive(types.Contains(GoalType.Special));
            objInfoGoalScore.SetActive(types.Contains(GoalType.Score));
            objInfoGoalBoss.SetActive(types.Contains(GoalType.Boss));
            objInfoGoalRock.SetActive(types.Contains(GoalType.Rock));
            objInfoGoalBat.SetActive(types.Contains(GoalType.Bat));
            objInfoGoalGhost.SetActive(types.Contains(GoalType.Ghost));
            objInfoGoalJelly.SetActive(types.Contains(GoalType.Jelly));
            objInfoGoalFrog.SetActive(types.Contains(GoalType.Frog));
            objInfoGoalIce.SetActive(types.Contains(GoalType.Ice));
            objInfoGoalWeb.SetActive(types.Contains(GoalType.SpiderWeb));
            objInfoGoalJail.SetActive(types.Contains(GoalType.Jail));
            objInfoGoalReaper.SetActive(types.Contains(GoalType.Reaper));
            objInfoGoalTimeBomb.SetActive(types.Contains(GoalType.TimeBomb));
            objInfoGoalDrop.SetActive(types.Contains(GoalType.Drop));
            objInfoGoalUFO.SetActive(types.Contains(GoalType.UFO));
            objInfoGoalOver.SetActive(types.Contains(GoalType.Over));
            objInfoGoalCombo.SetActive(types.Contains(GoalType.Combo));

            // The rank goal belongs only to stages above 9000, so it is hidden for normal stages.
            objInfoGoalRank.SetActive(false);

            // goalCount counts how many icons need a slot in the row. It is raised once per shown
            // star, special and other icon goal, and it later picks the spacing in goalPos. The
            // score and combo goals below add nothing to it and take no slot.
            var goalCount = 0;

            if (types.Contains(GoalType.Star) || types.Contains(GoalType.ClearAllStar))
            {
                var starCounts = DBManager.getInstance.GetStarGoalList(PlayerInfoManager.getInstance.StageNum, missionStep);
                var allClearStars = DBManager.getInstance.GetClearStarList(PlayerInfoManager.getInstance.StageNum, missionStep);

                var isExistCount = false;
                var isExistAllClear = false;

                // isExistAllGoal starts true and becomes false at the first zero in allClearStars.
                // When it stays true, every per-star icon is hidden and only the all-stars icon is
                // shown, counting as one goal. An empty allClearStars also keeps it true.
                var isExistAllGoal = true;

                for (var i = 0; i < allClearStars.Length; i++)
                {
                    if (allClearStars[i] == 0)
                    {
                        isExistAllGoal = false;
                        break;
                    }
                }

                // Both starCounts and allClearStars are read by index up to
                // imageGoalInfoStars.Length - 2, so each needs at least that many entries.
                // Example: starCounts {5,0,0}, allClearStars {1,0,2}, with four star images. Star
                // 0 shows "5" plus its all-clear mark, star 1 is hidden, star 2 shows only its
                // mark, and goalCount becomes 2.
                for (var i = 0; i < imageGoalInfoStars.Length - 1; i++)
                {
                    isExistCount = starCounts[i] > 0;
                    isExistAllClear = allClearStars[i] > 0;

                    if (isExistAllGoal)
                    {
                        imageGoalInfoStars[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        if (isExistCount || isExistAllClear)
                        {
                            goalCount++;
                            imageGoalInfoStars[i].gameObject.SetActive(true);
                            // The count text is only visible when the star has a count goal, but
                            // the text is filled in either way, so a hidden label still holds the
                            // DB value.
                            textGoalInfoStarsCount[i].gameObject.SetActive(isExistCount);
                            textGoalInfoStarsCount[i].text = $"{starCounts[i]}";
                            objStarAllClearMarkInfo[i].gameObject.SetActive(isExistAllClear);
                        }
                        else
                        {
                            imageGoalInfoStars[i].gameObject.SetActive(false);
                        }
                    }
                }

                // The last star image is the all-stars icon. It is shown exactly when every entry
                // of allClearStars is non-zero, and in that case it is the only star slot counted.
                imageGoalInfoStars[imageGoalInfoStars.Length - 1].gameObject.SetActive(isExistAllGoal);
                if (isExistAllGoal) goalCount++;
            }

            if (types.Contains(GoalType.Special))
            {
                // specialCounts is indexed up to textGoalInfoSpecialsCount.Length - 1, and
                // imageGoalInfoSpecials is indexed the same way. Each special with a positive
                // count gets its own icon and its own slot.
                var specialCounts = DBManager.getInstance.GetSpecialGoalList(PlayerInfoManager.getInstance.StageNum, missionStep);

                var isExistCount = false;

                for (var i = 0; i < textGoalInfoSpecialsCount.Length; i++)
                {
                    isExistCount = specialCounts[i] > 0;

                    imageGoalInfoSpecials[i].gameObject.SetActive(isExistCount);

                    if (isExistCount)
                    {
                        goalCount++;

                        textGoalInfoSpecialsCount[i].text = $"{specialCounts[i]}";
                    }
                }
            }

            if (types.Contains(GoalType.Score))
            {
                // The score goal only fills its text and takes no slot in the positioned row.
                textGoalInfoScoreCount.text = $"{DBManager.getInstance.GetGoalScore(PlayerInfoManager.getInstance.StageNum, missionStep)}";
            }
            
            if (types.Contains(GoalType.Combo))
            {
                // The combo goal is drawn with one digit sprite per image and is clamped to 999
                // because there are three digit images.
                var count = DBManager.getInstance.GetComboGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);
                 
                if (count > 999)
                    count = 999;

                var countString = count.ToString();

                // The first digit always goes into image 2, the next into image 1 and the last
                // into image 0, and any unused lower images are hidden. For 125, image 2 gets 1,
                // image 1 gets 2 and image 0 gets 5. For 42, image 2 gets 4, image 1 gets 2 and
                // image 0 is hidden. Each digit char is turned into an int and used as an index
                // into comboCountSprites.
                if (count >= 100)
                {
                    var hunValue = System.Convert.ToInt32(countString[0].ToString());
                    var tenValue = System.Convert.ToInt32(countString[1].ToString());
                    var onValue = System.Convert.ToInt32(countString[2].ToString());

                    imageGoalComboInfoTexts[2].gameObject.SetActive(true);
                    imageGoalComboInfoTexts[1].gameObject.SetActive(true);
                    imageGoalComboInfoTexts[0].gameObject.SetActive(true);

                    imageGoalComboInfoTexts[2].sprite = ResourceManager.getInstance.comboCountSprites[hunValue];
                    imageGoalComboInfoTexts[1].sprite = ResourceManager.getInstance.comboCountSprites[tenValue];
                    imageGoalComboInfoTexts[0].sprite = ResourceManager.getInstance.comboCountSprites[onValue];
                }
                else if (count >= 10)
                {
                    var tenValue = System.Convert.ToInt32(countString[0].ToString());
                    var onValue = System.Convert.ToInt32(countString[1].ToString());

                    imageGoalComboInfoTexts[2].gameObject.SetActive(true);
                    imageGoalComboInfoTexts[1].gameObject.SetActive(true);

                    imageGoalComboInfoTexts[2].sprite = ResourceManager.getInstance.comboCountSprites[tenValue];
                    imageGoalComboInfoTexts[1].sprite = ResourceManager.getInstance.comboCountSprites[onValue];

                    imageGoalComboInfoTexts[0].gameObject.SetActive(false);
                }
                else
                {
                    var onValue = System.Convert.ToInt32(countString[0].ToString());

                    imageGoalComboInfoTexts[2].gameObject.SetActive(true);
                    imageGoalComboInfoTexts[2].sprite = ResourceManager.getInstance.comboCountSprites[onValue];

                    imageGoalComboInfoTexts[1].gameObject.SetActive(false);
                    imageGoalComboInfoTexts[0].gameObject.SetActive(false);
                }

                // Digit sprites can differ in width, so each image is resized to its sprite.
                for (var i = 0; i < imageGoalComboInfoTexts.Length; i++)
                {
                    imageGoalComboInfoTexts[i].SetNativeSize();
                }
            }

            if (types.Contains(GoalType.Boss))
            {
                // Boss type 'B' picks icon 1 and 'C' picks icon 2. Any other boss type falls
                // through to the special boss type, where 'A', 'B' and 'C' pick icons 3, 4 and 5,
                // and anything else picks icon 0.
                switch (DBManager.getInstance.GetBossType(PlayerInfoManager.getInstance.StageNum, missionStep))
                {
                    case 'B':
                        imageGoalInfoBoss.sprite = ResourceManager.getInstance.goalInfoBossIconSprites[1];
                        break;
                    case 'C':
                        imageGoalInfoBoss.sprite = ResourceManager.getInstance.goalInfoBossIconSprites[2];
                        break;
                    default:
                        switch (DBManager.getInstance.GetSpecialBossType(PlayerInfoManager.getInstance.StageNum, missionStep))
                        {
                            case 'A':
                                imageGoalInfoBoss.sprite = ResourceManager.getInstance.goalInfoBossIconSprites[3];
                                break;
                            case 'B':
                                imageGoalInfoBoss.sprite = ResourceManager.getInstance.goalInfoBossIconSprites[4];
                                break;
                            case 'C':
                                imageGoalInfoBoss.sprite = ResourceManager.getInstance.goalInfoBossIconSprites[5];
                                break;
                            default:
                                imageGoalInfoBoss.sprite = ResourceManager.getInstance.goalInfoBossIconSprites[0];
                                break;
                        }
                        break;
                }

                imageGoalInfoBoss.SetNativeSize();

                goalCount++;
                // The boss always takes one slot, whatever its count.
                textGoalInfoBossCount.text = $"{DBManager.getInstance.GetBossCount(PlayerInfoManager.getInstance.StageNum, missionStep)}";
            }

            if (types.Contains(GoalType.Rock))
            {
                textGoalInfoRockCount.text = $"{DBManager.getInstance.GetRockGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep)}";
                goalCount++;
            }

            if (types.Contains(GoalType.Bat))
            {
                textGoalInfoBatCount.text = $"{DBManager.getInstance.GetBatGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep)}";
                goalCount++;
            }

            if (types.Contains(GoalType.Ghost))
            {
                textGoalInfoGhostCount.text = $"{DBManager.getInstance.GetGhostGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep)}";
                goalCount++;
            }

            if (types.Contains(GoalType.Jelly))
            {
                textGoalInfoJellyCount.text = $"{DBManager.getInstance.GetJellyGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep)}";
                goalCount++;
            }

            if (types.Contains(GoalType.Frog))
            {
                textGoalInfoFrogCount.text = $"{DBManager.getInstance.GetFrogGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep)}";
                goalCount++;
            }

            if (types.Contains(GoalType.Ice))
            {
                textGoalInfoIceCount.text = $"{DBManager.getInstance.GetIceGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep)}";
                goalCount++;
            }

            if (types.Contains(GoalType.SpiderWeb))
            {
                textGoalInfoWebCount.text = $"{DBManager.getInstance.GetWebGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep)}";
                goalCount++;
            }

            if (types.Contains(GoalType.Jail))
            {
                textGoalInfoJailCount.text = $"{DBManager.getInstance.GetJailGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep)}";
                goalCount++;
            }

            if (types.Contains(GoalType.Reaper))
            {
                textGoalInfoReaperCount.text = $"{DBManager.getInstance.GetReaperGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep)}";
                goalCount++;
            }

            if (types.Contains(GoalType.TimeBomb))
            {
                textGoalInfoTimeBombCount.text = $"{DBManager.getInstance.GetTimeBombGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep)}";
                goalCount++;
            }

            if (types.Contains(GoalType.Drop))
            {
                textGoalInfoDropCount.text = $"{DBManager.getInstance.GetDropGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep)}";
                goalCount++;
            }

            if (types.Contains(GoalType.UFO))
            {
                // The UFO entries are summed into one total shown on a single icon. For example,
                // {2,3,1} shows "6".
                var ufoCounts = DBManager.getInstance.GetUFOGoalList(PlayerInfoManager.getInstance.StageNum, missionStep);

                var ufoTotalCount = 0;

                for (var i = 0; i < ufoCounts.Length; i++)
                    ufoTotalCount += ufoCounts[i];

                textGoalInfoUFOCount.text = $"{ufoTotalCount}";

                goalCount++;
            }

            if (types.Contains(GoalType.Over))
            {
                // overCount is the number shown as text, while grade picks the icon sprite.
                var overCount = DBManager.getInstance.GetOverGoal(PlayerInfoManager.getInstance.StageNum, missionStep);

                var grade = DBManager.getInstance.GetOverCount(PlayerInfoManager.getInstance.StageNum, missionStep);

                var index = 0;

                // Grades 4 to 15 map to sprite index grade - 4, so 4 becomes 0 and 15 becomes 11.
                // Grades 20, 25 and 30 map to 12, 13 and 14. Any other grade leaves index at 0.
                switch (grade)
                {
                    case 4:
                        index = 0;
                        break;
                    case 5:
                        index = 1;
                        break;
                    case 6:
                        index = 2;
                        break;
                    case 7:
                        index = 3;
                        break;
                    case 8:
                        index = 4;
                        break;
                    case 9:
                        index = 5;
                        break;
                    case 10:
                        index = 6;
                        break;
                    case 11:
                        index = 7;
                        break;
                    case 12:
                        index = 8;
                        break;
                    case 13:
                        index = 9;
                        break;
                    case 14:
                        index = 10;
                        break;
                    case 15:
                        index = 11;
                        break;
                    case 20:
                        index = 12;
                        break;
                    case 25:
                        index = 13;
                        break;
                    case 30:
                        index = 14;
                        break;
                }

                imageOverGoalInfo.sprite = ResourceManager.getInstance.overGoalSprite[index];

                imageOverGoalInfo.SetNativeSize();

                textGoalInfoOverCount.text = $"{overCount}";

                goalCount++;
            }

            // Sets the x offsets for the row, centred on 0. Two goals sit at ±75, three at -150, 0
            // and 150, four at 60 spacing, and five at 90 spacing. With zero goals the array is
            // empty, and every placement check below fails.
            var goalPos = new int[goalCount];
            // posIndex walks goalPos in a fixed order: stars, specials, boss, rock, bat, ghost,
            // jelly, frog, ice, web, jail, reaper, time bomb, drop, UFO, over. This is the same
            // order in which goalCount was raised.
            var posIndex = 0;

            switch (goalCount)
            {
                case 1:
                    goalPos[0] = 0;
                    break;
                case 2:
                    goalPos[0] = -75;
                    goalPos[1] = 75;
                    break;
                case 3:
                    goalPos[0] = -150;
                    goalPos[1] = 0;
                    goalPos[2] = 150;
                    break;
                case 4:
                    goalPos[0] = -180;
                    goalPos[1] = -60;
                    goalPos[2] = 60;
                    goalPos[3] = 180;
                    break;
                case 5:
                    goalPos[0] = -180;
                    goalPos[1] = -90;
                    goalPos[2] = 0;
                    goalPos[3] = 90;
                    goalPos[4] = 180;
                    break;
            }

            // The outer posIndex check skips the whole loop once every slot is used. Each
            // placement sets x from goalPos and forces y to 0.
            if (types.Contains(GoalType.Star) || types.Contains(GoalType.ClearAllStar))
            {
                if (posIndex < goalPos.Length)
                {
                    for (var i = 0; i < imageGoalInfoStars.Length; i++)
                    {
                        // Only star icons left active by the loop above take a slot, and that
                        // includes the last "all stars" icon when isExistAllGoal is true. The
                        // posIndex check stops any further assignment once every slot is used.
                        if (imageGoalInfoStars[i].gameObject.activeSelf && posIndex < goalPos.Length)
                        {
                            imageGoalInfoStars[i].rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                            posIndex++;
                        }
                    }
                }
            }

            if (types.Contains(GoalType.Special))
            {
                if (posIndex < goalPos.Length)
                {
                    // Only special icons left active by the count loop above take a slot, in array
                    // order.
                    for (var i = 0; i < imageGoalInfoSpecials.Length; i++)
                    {
                        if (imageGoalInfoSpecials[i].gameObject.activeSelf && posIndex < goalPos.Length)
                        {
                            imageGoalInfoSpecials[i].rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                            posIndex++;
                        }
                    }
                }
            }

            // Every single-icon goal from here on takes the next free slot when one is left. Its
            // icon is moved on its own rect, while the goal group was toggled earlier.
            if (types.Contains(GoalType.Boss))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoBoss.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.Rock))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoRock.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.Bat))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoBat.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.Ghost))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoGhost.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.Jelly))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoJelly.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.Frog))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoFrog.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.Ice))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoIce.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.SpiderWeb))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoWeb.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.Jail))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoJail.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.Reaper))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoReaper.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.TimeBomb))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoTimeBomb.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.Drop))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoDrop.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.UFO))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoUFO.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }

            if (types.Contains(GoalType.Over))
            {
                if (posIndex < goalPos.Length)
                {
                    imageGoalInfoOver.rectTransform.localPosition = new Vector2(goalPos[posIndex], 0);
                    posIndex++;
                }
            }
        }

        // Shared ending for ranked and normal stages: after a 0.4 s wait the panel slides in.
        yield return new WaitForSeconds(0.4f);

        tweenPosInfoIn.ResetToBeginning();
        tweenPosInfoIn.PlayForward();

        // In tutorial mode the coroutine ends with the panel still shown, and HideMissionInfoPopup
        // closes it later.
        if (!isTutorial)
        {
            yield return new WaitForSeconds(2f);

            tweenPosInfoOut.ResetToBeginning();
            tweenPosInfoOut.PlayForward();

            yield return new WaitForSeconds(0.4f);
            // The frame is switched off 0.4 s after the out tween starts, so the tween can play
            // before the object is deactivated.
            objGameMissionInfoFrame.SetActive(false);
        }
    }

    /// <summary>
    /// Public entry for closing the mission panel, mainly after a tutorial run. The coroutine runs
    /// on this MonoBehaviour, so it stops if the manager is disabled.
    /// </summary>
    public void HideMissionInfoPopup() => StartCoroutine(PlayHideMissionInfoPopup());

    /// <summary>
    /// Plays the out tween and then deactivates the frame after the same 0.4 s delay that
    /// PlayMissionInfoUI uses.
    /// </summary>
    private IEnumerator PlayHideMissionInfoPopup()
    {
        tweenPosInfoOut.ResetToBeginning();
        tweenPosInfoOut.PlayForward();

        yield return new  WaitForSeconds(0.4f);
        objGameMissionInfoFrame.SetActive(false);
    }
    
    public void SetActiveGameClearFrame(bool isOn)
    {
        objGameClearFrame.SetActive(isOn);
    }

    public void SetActiveRankGameClearFrame(bool isOn)
    {
        objRankGameClearFrame.SetActive(isOn);
    }

    /// <summary>
    /// activeSelf reports the frame's own active flag, whether or not its parents are active.
    /// </summary>
    public bool IsActivedClearPopup()
    {
        return objGameClearFrame.activeSelf;
    }

    public bool IsActivedRankClearPopup()
    {
        return objRankGameClearFrame.activeSelf;
    }

    /// <summary>
    /// Closes the normal clear popup and switches off every clear-star object, so the next showing
    /// starts with no stars lit.
    /// </summary>
    public void HideStageClearUI()
    {
        SetActiveAllBlackFrame(false);
        SetActiveGameClearFrame(false);

        for (var i = 0; i < objImageClearStar.Length; i++)
            objImageClearStar[i].SetActive(false);
    }

    /// <summary>
    /// Turns on the record effect that ShowRankStageClearUI switches off on its new-record path.
    /// </summary>
    public void ShowRankRecordEffect()
    {
        objRankRecordEffect.SetActive(true);
    }

    /// <summary>
    /// Restarts the fade tween for the new-record mark from its start.
    /// </summary>
    public void StartTweenAlphaRankNewMark()
    {
        tweenAlphaNewRecordAfter.ResetToBeginning();
        tweenAlphaNewRecordAfter.PlayForward();
    }

    /// <summary>
    /// Opens the ranked result popup. The score counts up from 0, and the best score shows the new
    /// score when isNewRecord is true, otherwise scoreMax. Rank types 5 and above get no title or
    /// grade lookup, so grade stays 0 and grade mark 0 is shown.
    /// </summary>
    public void ShowRankStageClearUI(RankGameType type, bool isNewRecord, int score, int scoreMax)
    {
        // Background and frame are switched on before the contents are filled, and the popup's
        // position tween starts last.
        SetActiveAllBlackFrame(true);
        SetActiveRankGameClearFrame(true);
        
        // The displayed score counts up from 0 to score in a coroutine, while the rest of the
        // popup is set up at once.
        StartCoroutine(PlayScoreUpEffect(textRankModeClearScore, 0, score, false));

        textRankModeClearBestScore.text = isNewRecord ? score.ToString() : scoreMax.ToString();

        objRankModeClearNew.gameObject.SetActive(isNewRecord);
        objRankModeClearEffect.gameObject.SetActive(isNewRecord);

        if (isNewRecord)
        {
            // On a new record the record effect starts hidden, and ShowRankRecordEffect can turn
            // it on later.
            objRankRecordEffect.SetActive(false);

            tweenAlphaNewRecord.ResetToBeginning();
            tweenAlphaNewRecord.PlayForward();

            tweenScaleNewRecord.ResetToBeginning();
            tweenScaleNewRecord.PlayForward();

            tweenAlphaNewRecordGrade.ResetToBeginning();
            tweenAlphaNewRecordGrade.PlayForward();

            tweenScaleNewRecordGrade.ResetToBeginning();
            tweenScaleNewRecordGrade.PlayForward();

            tweenScaleNewRecordEffect.ResetToBeginning();
            tweenScaleNewRecordEffect.PlayForward();
        }
        else
        {
            // Without a new record the mark is set back to full white and unit scale, so it is not
            // left at the alpha or scale of an earlier showing.
            imageRankModeClearMark.color = Color.white;
            imageRankModeClearMark.transform.localScale = Vector3.one;
        }

        var grade = 0;

        // The title sprite arrays are indexed by (int)type, so only types below End get a title
        // and a grade. The language chooses the Korean, Japanese or English title set, and every
        // other language uses English.
        if (type < RankGameType.End)
        {
            switch (PlayerInfoManager.getInstance.LangType)
            {
                case DataMaster.LanguageType.Korean:
                    imageRankModeClearTitle.sprite = ResourceManager.getInstance.rankModeTitleKRSprites[(int) type];
                    break;
                case DataMaster.LanguageType.Japanese:
                    imageRankModeClearTitle.sprite = ResourceManager.getInstance.rankModeTitleJPSprites[(int)type];
                    break;
                default:
                    imageRankModeClearTitle.sprite = ResourceManager.getInstance.rankModeTitleENSprites[(int) type];
                    break;
            }

            imageRankModeClearTitle.SetNativeSize();

            grade = PlayerInfoManager.getInstance.GetRankGrade(type, score);
        }

        // Grades 0 to 9 index both the big mark and the percentage sprites. A grade outside that
        // range hides both images instead.
        if (grade >= 0 && grade < 10)
        {
            imageRankModeClearMark.gameObject.SetActive(true);
            imageRankModeClearPer.gameObject.SetActive(true);

            imageRankModeClearMark.sprite = ResourceManager.getInstance.rankModeMarkBigSprites[grade];
            imageRankModeClearPer.sprite = ResourceManager.getInstance.rankModePerSprites[grade];

            imageRankModeClearMark.SetNativeSize();
            imageRankModeClearPer.SetNativeSize();
        }
        else
        {
            imageRankModeClearMark.gameObject.SetActive(false);
            imageRankModeClearPer.gameObject.SetActive(false);
        }

        tweenPositionPopupRankClear.ResetToBeginning();
        tweenPositionPopupRankClear.PlayForward();
    }

    /// <summary>
    /// Closes the ranked result popup. The tweens and score effect started in ShowRankStageClearUI
    /// are not reset here.
    /// </summary>
    public void HideRankStageClearUI()
    {
        SetActiveAllBlackFrame(false);
        SetActiveRankGameClearFrame(false);
    }

    #endregion

    #region Game Over

    /// <summary>
    /// Before the game-over frame appears, the chain and score pop-ups and the ready and go effects
    /// are hidden so none of them stay over the popup.
    /// </summary>
    public void ShowGameOverUI()
    {
        SetActiveAllBlackFrame(true);

        chainValue.gameObject.SetActive(false);
        scoreUpValue.gameObject.SetActive(false);
        objStageReadyEffect.SetActive(false);
        objStageGoEffect.SetActive(false);

        objGameOverFrame.SetActive(true);

        // The popup slides in from its tween start position each time it is shown.
        tweenPositionPopupGameOver.ResetToBeginning();
        tweenPositionPopupGameOver.PlayForward();
    }

    /// <summary>
    /// Closes the game-over popup by switching off the shared background and the frame.
    /// </summary>
    public void HideGameOverUI()
    {
        SetActiveAllBlackFrame(false);
        objGameOverFrame.SetActive(false);
    }

    /// <summary>
    /// Reports only the frame's own active flag, which ShowGameOverUI and HideGameOverUI set.
    /// </summary>
    public bool IsActivedGameOverPopup()
    {
        return objGameOverFrame.activeSelf;
    }

    #endregion
}
