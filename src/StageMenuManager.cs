/*
 * Drives the stage-select map visuals. ShootingStarRandomizer loops a coroutine that fires a
 * position tween across the screen at random heights and random intervals. SlotStage renders one
 * stage button. Its Init reads saved stars from GameProgress and reads goal, limit, step and boss
 * data from DBManager. It then picks one goal icon by a fixed priority, sets the background
 * through SetGradeStar and sets the lock state. Clicking an unlocked slot passes its stage number
 * to MenuManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uTools;

#region ShootingStar
/// <summary>
/// Nothing plays until Init is called, since Start is empty. tweenPos must be assigned in the
/// Inspector.
/// </summary>
public class ShootingStarRandomizer : MonoBehaviour
{
    // - Disabling & Enabling Methods
    private void Start()
    {
    }

    private void OnDisable()
    {
        // Stops the loop when hidden. Init must be called again to restart it, because nothing
        // restarts the coroutine on enable.
        StopAllCoroutines();
    }

    public void Init()
    {
        // Stopping first keeps repeated Init calls from running several loops that fight over the
        // same tween.
        StopAllCoroutines();
        StartCoroutine(PlayShootingStarEffect());
    }

    // - Coroutine Methods
    private IEnumerator PlayShootingStarEffect()
    {
        // activeSelf is only checked between cycles. Deactivation mid-cycle is handled by
        // OnDisable stopping the coroutine.
        while (gameObject.activeSelf == true)
        {
            // Wait
            var delay = UnityEngine.Random.Range(0f, 2f);
            yield return new WaitForSeconds(delay);

            // The star moves 920 units left and 1012 down from a random start height. For fromY =
            // 500 it goes from (460, 500) to (-460, -512).
            float fromY = UnityEngine.Random.Range(282f, 750f);
            tweenPos.from = new Vector3(460f, fromY, 0);
            tweenPos.to = new Vector3(-460f, fromY - 1012f, 0);
            tweenPos.duration = 0.5f;
            // Rewinding before PlayForward makes each cycle start from the new from position
            // rather than where the last run ended.
            tweenPos.ResetToBeginning();
            tweenPos.PlayForward();

            // Wait Again
            delay = UnityEngine.Random.Range(4f, 6f);
            // One full cycle lasts about 4.5 to 8.5 seconds: 0 to 2 s before the streak, 0.5 s of
            // motion, then 4 to 6 s after.
            yield return new WaitForSeconds(delay);
        }
    }

    [SerializeField]
    private uTweenPosition tweenPos;
    [SerializeField]
    private GameObject objStar;
}
#endregion
public class SlotStage : MonoBehaviour
{
    public bool IsUnlock { get { return this.isUnlock; } }

    [SerializeField]
    public Image imageBackground;
    [SerializeField]
    private Image imageGoalIcon;
    [SerializeField]
    private Text textStageLevel;
    /// <summary>
    /// Set true by SetUnlock(true), by SetReadyStage, or by Init when at least one star is saved.
    /// Only a true value lets a click open the info popup.
    /// </summary>
    [SerializeField]
    private bool isUnlock = false;
    [SerializeField]
    private int stageNum = 0;
    public int StageNum { get { return this.stageNum; } }
    /// <summary>
    /// The saved progress for this stage, which Init also passes directly to SetGradeStar as the
    /// grade.
    /// </summary>
    [SerializeField]
    private int starCount = 0;
    public int StarCount { get { return this.starCount; } }

    #region Unity Method
    /// <summary>
    /// Use this for initialization
    /// </summary>
    private void Start()
    {
    }
    #endregion

    #region User Method
    /// <summary>
    /// Star에 따른 짱구 등급 Area 활성화
    /// </summary>
    /// <param name="grade">Star Count</param>
    public void SetGradeStar(int grade)
    {
        // Grade 0 and any value outside 1 to 3 fall back to the plain stage sprite. Grades 1, 2
        // and 3 pick index 0, 1 or 2 from one of five character sprite sets.
        switch (grade)
        {
            case 0: //기본 스테이지
                imageBackground.sprite = ResourceManager.getInstance.stageUnlockSprites[0];
                break;
            case 1: //준비
                {
                    // The remainder cycles the five character sets across consecutive stages, so
                    // stageNum 7 gives 7 % 5 = 2 and selects the third set. A negative stageNum
                    // gives a negative remainder that matches no case, leaving the sprite
                    // unchanged.
                    switch (this.stageNum % 5)
                    {
                        case 0:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar1Sprites[0];
                            break;
                        case 1:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar2Sprites[0];
                            break;
                        case 2:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar3Sprites[0];
                            break;
                        case 3:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar4Sprites[0];
                            break;
                        case 4:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar5Sprites[0];
                            break;
                    }
                }
                break;
            case 2: //클리어
                {
                    switch (this.stageNum % 5)
                    {
                        case 0:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar1Sprites[1];
                            break;
                        case 1:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar2Sprites[1];
                            break;
                        case 2:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar3Sprites[1];
                            break;
                        case 3:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar4Sprites[1];
                            break;
                        case 4:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar5Sprites[1];
                            break;
                    }
                }
                break;
            case 3: //올클리어
                {
                    switch (this.stageNum % 5)
                    {
                        case 0:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar1Sprites[2];
                            break;
                        case 1:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar2Sprites[2];
                            break;
                        case 2:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar3Sprites[2];
                            break;
                        case 3:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar4Sprites[2];
                            break;
                        case 4:
                            imageBackground.sprite = ResourceManager.getInstance.stageUnlockChar5Sprites[2];
                            break;
                    }
                }
                break;
            default:
                imageBackground.sprite = ResourceManager.getInstance.stageUnlockSprites[0];
                break;
        }
        // Resizes the Image so the slot takes the pixel size of whichever sprite was chosen.
        imageBackground.SetNativeSize();
    }

    public void SetReadyStage()
    {
        // Uses index 1 of the plain set, distinct from index 0 used by grade 0 and Reset. The call
        // below also unlocks the slot so it can be clicked.
        this.imageBackground.sprite = ResourceManager.getInstance.stageUnlockSprites[1];
        this.imageBackground.SetNativeSize();

        SetUnlock(true);
    }

    /// <summary>
    /// 활성화 여부
    /// </summary>
    /// <param name="isOn">활성화 상태</param>
    public void SetUnlock(bool isOn)
    {
        isUnlock = isOn;
    }
    #endregion

    /// <summary>
    /// 초기화
    /// </summary>
    public void Init(int stageNum = 0)
    {
        // Stage numbers above 2000 hide the slot and return early, keeping the previous slot state.
        if (stageNum > 2000)
        {
            this.gameObject.SetActive(false);
            return;
        }
        else
        {
            this.gameObject.SetActive(true);
        }

        // The slot starts locked until the star count at the end of Init decides otherwise.
        this.isUnlock = false;

        this.stageNum = stageNum;
        this.starCount = GameProgress.getInstance.GetData(this.stageNum);

        // The goal icon and the stage label are both filled only when a goal icon Image is
        // assigned.
        if (this.imageGoalIcon)
        {
            var limitType = DBManager.getInstance.GetLimitType(this.stageNum);

            // End marks "not chosen yet". Each check below fires only while the value is still
            // End, so when a stage lists several goals, the first match in this order wins.
            DataMaster.GoalType targetType = DataMaster.GoalType.End;
            //1. 골
            var goalTypes = DBManager.getInstance.GetGoalType(this.stageNum);
            if (goalTypes != null && goalTypes.Count > 0)
            {
                //1. ClearAllStar는 우선해서 설정.
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.ClearAllStar))
                {
                    targetType = DataMaster.GoalType.ClearAllStar;
                }
                //2. 캐릭터 감옥 깨기
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Jail))
                {
                    targetType = DataMaster.GoalType.Jail;
                }

                //3. 보스 개수
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Boss))
                {
                    targetType = DataMaster.GoalType.Boss;
                }

                //4. 별 개수
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Drop))
                {
                    targetType = DataMaster.GoalType.Drop;
                }

                //5. 콤보
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Combo))
                {
                    targetType = DataMaster.GoalType.Combo;
                }

                //6. UFO
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.UFO))
                {
                    targetType = DataMaster.GoalType.UFO;
                }

                //7. 특별블록
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Special))
                {
                    targetType = DataMaster.GoalType.Special;
                }

                //8. 오버 쿨링
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Over))
                {
                    targetType = DataMaster.GoalType.Over;
                }

                //9. 스코어
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Score))
                {
                    targetType = DataMaster.GoalType.Score;
                }

                //10. 스타
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Star))
                {
                    targetType = DataMaster.GoalType.Star;
                }

                //11. 장애물--------------------------------------
                //자시 귀신/박쥐 다같이 사용 중.
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Ghost))
                {
                    // A stage whose goals include Ghost therefore shows the Bat icon.
                    targetType = DataMaster.GoalType.Bat;
                }

                //박쥐
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Bat))
                {
                    targetType = DataMaster.GoalType.Bat;
                }

                //젤리
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Jelly))
                {
                    targetType = DataMaster.GoalType.Jelly;
                }

                //바위
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Rock))
                {
                    targetType = DataMaster.GoalType.Rock;
                }

                //얼음
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Ice))
                {
                    targetType = DataMaster.GoalType.Ice;
                }

                //개구리
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Frog))
                {
                    targetType = DataMaster.GoalType.Frog;
                }

                //저승사자
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.Reaper))
                {
                    targetType = DataMaster.GoalType.Reaper;
                }

                //거미줄
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.SpiderWeb))
                {
                    targetType = DataMaster.GoalType.SpiderWeb;
                }

                //타임폭탄
                if (targetType == DataMaster.GoalType.End && goalTypes.Contains(DataMaster.GoalType.TimeBomb))
                {
                    targetType = DataMaster.GoalType.TimeBomb;
                }

                //체크 타입이 없으면 넘버 표시
                if(targetType == DataMaster.GoalType.End)
                {
                    targetType = DataMaster.GoalType.Score;
                }
                //오프닝 있으면 메뉴에서는 숫자 아이콘으로 교체
                if (DBManager.getInstance.GetStepCount(this.stageNum) > 0)
                {
                    targetType = DataMaster.GoalType.End;
                }

                //2. 계산결과 출력
                int typeIndex = (int)targetType;
                if(targetType == DataMaster.GoalType.Boss)
                {
                    var bossMode = DBManager.getInstance.GetBossType(this.stageNum);
                    switch(bossMode)
                    {
                        case 'B':
                            typeIndex = 20;
                            break;
                        case 'C':
                            typeIndex = 21;
                            break;
                    }
                }

                if (this.imageGoalIcon)
                {
                    // The index must fit both arrays. If it does not, the previous sprite stays
                    // and only the resize below runs.
                    if (this.imageGoalIcon && ResourceManager.getInstance.clearTypeTimeSprites.Length > typeIndex && ResourceManager.getInstance.clearTypeTurnSprites.Length > typeIndex)
                    {
                        if (this.stageNum == 1)
                        {
                            // Stage 1 always shows turn icon 9, whatever its limit type, provided
                            // the bounds check passed.
                            this.imageGoalIcon.sprite = ResourceManager.getInstance.clearTypeTurnSprites[9];
                        }
                        else
                        {
                            // Time-limited stages use the time icon set, and every other limit
                            // type uses the turn set.
                            this.imageGoalIcon.sprite = limitType == DataMaster.LimitType.Time ? ResourceManager.getInstance.clearTypeTimeSprites[typeIndex] : ResourceManager.getInstance.clearTypeTurnSprites[typeIndex];
                        }
                    }
                    this.imageGoalIcon.SetNativeSize();
                }
            }

            this.textStageLevel.text = this.stageNum.ToString();
        }

        // The star count doubles as the grade, so 0 stars gives the plain sprite and counts above
        // 3 fall to the default case.
        SetGradeStar(this.starCount);

        // Stages with no saved stars stay locked; SetReadyStage is the other path that unlocks a
        // slot.
        SetUnlock(this.starCount > 0);
    }

    /// <summary>
    /// 다음 재시작을 위한 초기화
    /// </summary>
    public void Reset()
    {
        // Restores the plain sprite and the locked state without touching stageNum or starCount,
        // so Init must run again to show saved progress.
        SetGradeStar(0);
        SetUnlock(false);
    }

    public void OnClickedOpenPopupInfoButton()
    {
        // Clicks on locked slots are ignored.
        if (this.isUnlock == true)
        {
            MenuManager.getInstance.OnClickedPopupItemButton(this.stageNum);
        }
    }
}
