using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Random = UnityEngine.Random;
#if UNITY_EDITOR
using UnityEditor;
#endif

public partial class GameMaster : MonoBehaviour
{
    public void OnClickedAddForceButton(bool isCost = false)//모두날리기
    {
        if (isTutorialMission && tutorialStep == 8)//튜토 스킵조건
        {
        }
        else if (!isPlayable || !isGameMode || checkList.Count > 0 || isFeverTime || isWaitGameOver)
        {
            return;
        }

        if (isTutorialMission && tutorialStep == 8)
        {
            tutorialStep++; //튜토+1
        }

        if (!UIManager.getInstance.IsActivedForceButtonEffect() && isClearAllStarGoal && !isTutorialMission)
        {
            //스타제거 조건 충족&&튜토 아닐시 지우개 아이템 소모
            if (PlayerInfoManager.getInstance.Item6Count < 1)
            {
                PlayerInfoManager.getInstance.ShowItemAddPopup(DataMaster.ItemType.End);
                return;
            }
            PlayerInfoManager.getInstance.UseItem(DataMaster.ItemType.End);
            item6UseCount++;
            UIManager.getInstance.SetItemCountText(DataMaster.ItemType.End, PlayerInfoManager.getInstance.Item6Count);
            UIManager.getInstance.ShowMoveMinusEffect(false);//켜져있으면 이펙트 끄기
        }
        else if (UIManager.getInstance.IsActivedForceButtonEffect() || !isClearAllStarGoal ||
            isTutorialMission)////지우개 지울게없을시
        {
            if (!UIManager.getInstance.IsActivedForceButtonEffect() && !isClearAllStarGoal)
            {
                UIManager.getInstance.ShowMoveMinusEffect(true);
                FinishTurn();
            }
        }
        ResetFindMatchWaitTime();
        UIManager.getInstance.SetActiveForceButtonEffect(false);
        foreach (var ball in ballList)//공 제거(힘주기)
        {
            if (!ball)
            {
                continue;
            }
            Rigidbody2D rb = ball.GetComponent<Rigidbody2D>();
            if (rb)
            {
                rb.AddForce(new Vector2(0.75f, 1.5f) * -(ball.transform.localPosition.y - 3.5f));
                rb.MoveRotation(rb.rotation - 10f * Time.fixedDeltaTime);
            }
        }
    }

    private void AddTutorialStep()
    {
        tutorialStep++;
    }

    public void OnClickedFocusBoxButton()
    {
        AddTutorialStep();
        objTutoboxButton.SetActive(false);
    }

    public void OnClickedTutoFrameButton()
    {
        if (!objTutoFrameButton.activeSelf)
        {
            return;
        }

        AddTutorialStep();
        objTutoFrameButton.SetActive(false);
    }

    public void OnClickedContinueButton()
    {
        int continueCost = rankGameType == DataMaster.RankGameType.End ? 500 : 1000;
        if (PlayerInfoManager.getInstance.Gold >= continueCost)
        {
            AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Continue_UI_gold, PlayerInfoManager.getInstance.StageNum);
            PlayerInfoManager.getInstance.UseGold(continueCost);
            Continue(false);
        }
        else
        {
            PlayerInfoManager.getInstance.ShowChargePopup();
        }
    }

    public void OnClickedNextStageButton()
    {
        AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Clear_UI_Next, PlayerInfoManager.getInstance.StageNum);
        if (PlayerInfoManager.getInstance.StageNum >= 2000)
        {
            MenuManager.getInstance.OnClickStageEndButton();
        }
        else
        {
            StartCoroutine(PlayOpenNextStageInfo());
        }
    }

    public void OnClickedCloseClearUIButton()
    {
        AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Clear_UI_Close, PlayerInfoManager.getInstance.StageNum);
    }

    public void OnClickedRetryButton()
    {
        AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Fail_UI_ReGame, PlayerInfoManager.getInstance.StageNum);
        if (PlayerInfoManager.getInstance.StageNum > 2)
        {
            AdManager.getInstance.LoadInterstitialRankAD();
        }
        Retry();
    }

    public void OnClickedGiveUpButton()
    {
        UIManager.getInstance.HideGameContinueUI();
        if (rankGameType != DataMaster.RankGameType.End)
        {
            UIManager.getInstance.SetActiveAllBlackFrame(false);
            StartCoroutine(ClearAllBombPlay());
        }
        else
        {
            AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Continue_UI_GiveUp, PlayerInfoManager.getInstance.StageNum);
            retryCount = -1;
            GameOver();
        }
    }

    public void OnClickedCloseFailUIButton()
    {
        AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.Stage_Fail_UI_Close, PlayerInfoManager.getInstance.StageNum);
    }

    public void OnClickedShowMyRankButton()
    {
        switch (rankGameType)
        {
            case DataMaster.RankGameType.TurnScore:
                GPGManager.getInstance.ShowLeaderBoardRankTurnScore();
                break;
            case DataMaster.RankGameType.TurnLink:
                GPGManager.getInstance.ShowLeaderBoardRankTurnLink();
                break;
            case DataMaster.RankGameType.TimeScore:
                GPGManager.getInstance.ShowLeaderBoardRankTimeScore();
                break;
            case DataMaster.RankGameType.TimeLink:
                GPGManager.getInstance.ShowLeaderBoardRankTimeLink();
                break;
            case DataMaster.RankGameType.Combo:
                GPGManager.getInstance.ShowLeaderBoardRankCombo();
                break;
        }
    }

    public void OnClickedUseItemButton(int index)
    {
        if (isTutorialMission)
        {
            if (tutorialStep == 31)
            {
                AddTutorialStep();
                isUseItemMode = true;
                itemType = DataMaster.ItemType.Rainbow;
                UIManager.getInstance.SetItemButtonEffect(1, isUseItemMode);
            }
            else if (tutorialStep == 21)
            {
                AddTutorialStep();
            }

            return;
        }

        if (!isPlayable || !isGameMode || checkList.Count > 0 || isFeverTime)
        {
            return;
        }

        if (isUseItemMode)
        {
            if ((int)itemType == index)
            {
                CancelUseItem();
                return;
            }
            else
            {
                CancelUseItem();
            }
        }

        switch (index)
        {
            case 0:
                if (PlayerInfoManager.getInstance.Item1Count < 1 && !MenuManager.getInstance.debugMode)
                {
                    PlayerInfoManager.getInstance.ShowItemAddPopup((DataMaster.ItemType)index);
                    return;
                }
                break;
            case 1:
                if (PlayerInfoManager.getInstance.Item2Count < 1 && !MenuManager.getInstance.debugMode)
                {
                    PlayerInfoManager.getInstance.ShowItemAddPopup((DataMaster.ItemType)index);
                    return;
                }
                break;
            case 2:
                if (PlayerInfoManager.getInstance.Item3Count < 1 && !MenuManager.getInstance.debugMode)
                {
                    PlayerInfoManager.getInstance.ShowItemAddPopup((DataMaster.ItemType)index);
                    return;
                }
                break;
            case 3:
                if (PlayerInfoManager.getInstance.Item4Count < 1 && !MenuManager.getInstance.debugMode)
                {
                    PlayerInfoManager.getInstance.ShowItemAddPopup((DataMaster.ItemType)index);
                    return;
                }
                break;
            case 4:
                if (PlayerInfoManager.getInstance.Item5Count < 1 && !MenuManager.getInstance.debugMode)
                {
                    PlayerInfoManager.getInstance.ShowItemAddPopup((DataMaster.ItemType)index);
                    return;
                }
                break;
        }

        if (index >= 0 && index < 5)
        {
            itemType = (DataMaster.ItemType)index;
            isUseItemMode = !isUseItemMode;
            UIManager.getInstance.SetItemButtonEffect(index, isUseItemMode);
            UIManager.getInstance.ShowItemInfoFrame(itemType);
            UIManager.getInstance.HideTutoObject();
        }
        else
        {
            CancelUseItem();
        }
    }
}
