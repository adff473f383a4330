/*
 * Builds and resets the in-game HUD: score text, score-bar stars, combo and chain effects, the
 * bomb-spawn preview and the mission goal slots. Init must run first. It stops coroutines, zeroes
 * the score and slot counters, and hides or resets each panel, tween and popup. The Init*Slots
 * methods then each show or hide one kind of goal slot and add one to targetSlotCount for every
 * slot they show. Scores flow through DrawScore, which both the absolute and the incremental paths
 * use to write the same number into the main score text and the rank score text. Short-lived
 * effects run as coroutines that switch objects on, wait, and switch them off again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using uTools;
using System;
using System.Collections.Generic;
using DataMaster;

public partial class UIManager : MonoBehaviour
{
    #region RefObjects

    /// <summary>
    /// Unity fills these serialized arrays from the Inspector, so the sizes given here are only
    /// defaults; the per-enum sizes document how many entries the slot methods below expect.
    /// </summary>
    [SerializeField]
    private Text[] targetBallsCount = new Text [Convert.ToInt32(BallType.End)];  //미션 구슬 카운트
    [SerializeField]
    private Text[] targetBombsCount = new Text [Convert.ToInt32(BombType.End)];  //미션 폭탄 카운트
    [SerializeField]
    private Text[] textGoalInfoStarsCount = new Text [Convert.ToInt32(BallType.End)];  //미션 정보 구슬 카운트
    [SerializeField]
    private Text[] textGoalInfoSpecialsCount = new Text [Convert.ToInt32(BombType.End)];  //미션 정보 폭탄 카운트

    [SerializeField]
    private Text[] textItemCount = new Text[Convert.ToInt32(ItemType.End)];  //아이템 개수
    [SerializeField]
    private Text textJumpCount;  //6번째 아이템(ItemType.End) 개수, 점프 버튼 위
    [SerializeField]
    private Image[] imageScoreStars = new Image[3];  //레벨바 별
    [SerializeField]
    private Image[] imageGoalInfoStars = new Image [Convert.ToInt32(BallType.End) + 1];  //미션 정보 구슬
    [SerializeField]
    private Image[] imageGoalInfoSpecials = new Image [Convert.ToInt32(BombType.End)];  //미션 정보 폭탄
    [SerializeField]
    private Image[] imageGetFeverCoin = new Image[3];  //피버코인 획득 이미지

    [SerializeField]
    private GameObject[] objImageClearStar = new GameObject[3];   //성공시 레벨바 별
    /// <summary>
    /// This array and objBallsClearIcon hold one entry per ball colour plus one more;
    /// InitBallCountSlots treats the last entry as the slot shown when every star goal is already
    /// cleared.
    /// </summary>
    [SerializeField]
    private GameObject[] objTargetBallSlots = new GameObject[Convert.ToInt32(BallType.End)+1];   //미션 구슬 슬롯
    [SerializeField]
    private GameObject[] objTargetBombSlots = new GameObject[Convert.ToInt32(BombType.End)];      //미션 폭탄 슬롯
    [SerializeField]
    private GameObject[] objBallsClearIcon = new GameObject[Convert.ToInt32(BallType.End) + 1];  //구슬 미션 성공시 공
    [SerializeField]
    private GameObject[] objBombsClearIcon = new GameObject[Convert.ToInt32(BombType.End)];  //폭탄 미션 성공시 공

    [SerializeField]
    private GameObject[] objItemLockImage = new GameObject[Convert.ToInt32(ItemType.End)];   //아이템 자물쇠
    [SerializeField]
    private GameObject[] objItemUnLockImage = new GameObject[Convert.ToInt32(ItemType.End)]; //활성화 아이템 표시
    [SerializeField]
    private GameObject[] objItemUseButton = new GameObject[Convert.ToInt32(ItemType.End)];   // 아이템 사용 버튼
    [SerializeField]
    private GameObject[] objItemCancelImage = new GameObject[Convert.ToInt32(ItemType.End)]; // 아이템 사용 못함 표시
    [SerializeField]
    private GameObject[] objItemChargeImage = new GameObject[Convert.ToInt32(ItemType.End)]; // 아이템 파는 버튼
    [SerializeField]
    private GameObject[] objStarAllClearMarks = new GameObject[Convert.ToInt32(BallType.End)];  //모든 별 획득시 표시
    [SerializeField]
    private GameObject[] objStarAllClearMarkInfo = new GameObject[Convert.ToInt32(BallType.End)];  //모든 별 획득시 표시

    [SerializeField]
    private GameObject[] objMissionStepLock = new GameObject[2];    //미션 진행도 자물쇠
    [SerializeField]
    private GameObject[] objMissionStepMark = new GameObject[3];    //미션 진행도 활성화 표시
    [SerializeField]
    private GameObject[] objMissionStepClearIcon = new GameObject[3];    //미션 진행도 클리어 표시


    Stack<GameObject> scoreUpEffectList = new Stack<GameObject>();
    Stack<GameObject> releaseEffectList = new Stack<GameObject>();

    [SerializeField]
    private uTweenScale[] tweenScaleClearStars = new uTweenScale[3];             //클리어 후 레벨바 별
    [SerializeField]
    private uTweenAlpha[] tweenAlphaClearStars = new uTweenAlpha[3];             //클리어 후 레벨바 별

    [SerializeField]
    private uTweenScale[] targetStarScales = new uTweenScale[Convert.ToInt32(BallType.End)];
    [SerializeField]
    private TweenScale[] targetSpecialScales = new TweenScale[Convert.ToInt32(BombType.End)];

    [SerializeField]
    private uTweenPosition[] tweenPositionGetClearCoin = new uTweenPosition[3];   //클리어 후 받는 피버 코인 돌아가는 방향
    [SerializeField]
    private TweenPosition[] tweenPositionGetStarReward = new TweenPosition[3];

    #endregion

    #region Variables

    private System.Random rand = new System.Random();

    #endregion

    #region Properties

    /// <summary>
    /// Lazily finds the scene's UIManager on first access and caches it in instance, so later calls
    /// skip the scene search; if no UIManager exists yet, FindObjectOfType yields null and the next
    /// access searches again.
    /// </summary>
    public static UIManager getInstance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(UIManager)) as UIManager;
            }
            return instance;
        }
    }


    public int UiScore
    {
        get { return uiScore; }
    }

    public int UiScoreMax
    {
        get { return uiScoreMax; }
    }

    #endregion

    #region Functions

    void Start()
    {
    }

    /// <summary>
    /// Returns the HUD to its start-of-stage state; the Init*Slots methods rely on it having zeroed
    /// targetSlotCount first, otherwise slot counts from the previous stage would accumulate.
    /// </summary>
    public void Init()
    {
        // Stops effect coroutines such as PlayChainEffect or ShowUIEffect so none of them can
        // switch an object on or off after the reset below has set it.
        this.StopAllCoroutines();

        uiScore = 0;
        uiScoreMax = 1;
        uiOverCountMax = 0;
        uiOverCount = 0;
        // Each Init*Slots call adds one here per goal slot it shows, so this must start from zero
        // before they run.
        targetSlotCount = 0;

        // Stores the reciprocal of the canvas scale; a canvas scaled to 0.5 gives sizeFix 2.
        sizeFix = 1 / canvas.GetComponent<RectTransform>().localScale.x;

        chainValue.text = "+1";
        scoreValue.text = "0";
        scoreUpValue.text = "0";

        // One wait object is built here and kept in a field so it can be yielded repeatedly
        // without creating a new one each time.
        goalCountDelay = new WaitForSeconds(0.75f);

        //모든 UI 초기화
        SetActiveMainUI(true);
        chainValue.gameObject.SetActive(false);
        scoreUpValue.gameObject.SetActive(false);
        aniWarningBlink.gameObject.SetActive(false);

        SetActiveForceButtonEffect(false);

        // One item button per item type, matching the item arrays.
        for (int i = 0; i < Convert.ToInt32(ItemType.End); i++)
        {
            // Turns off the highlight effect on every item button, one call per ItemType before
            // End.
            SetItemButtonEffect(i, false);
        }

        objImageClear.SetActive(false);
        objClearFrameButtons.SetActive(false);
        objFeverEffect.SetActive(false);
        objStageReadyEffect.SetActive(false);
        objStageGoEffect.SetActive(false);
        objRankGameWinText.SetActive(false);
        objGameMissionInfoFrame.SetActive(false);
        objGameTutorialFrame.SetActive(false);

        objScoreClearIcon.SetActive(false);
        objBossClearIconBefore.SetActive(false);
        objBossClearIconAfter.SetActive(false);
        objJellyClearIcon.SetActive(false);
        objDropClearIcon.SetActive(false);
        objUFOClearIcon.SetActive(false);
        objOverClearIcon.SetActive(false);
        obComboClearIcon.SetActive(false);
        objLimitCover.SetActive(false);

        SetActiveMissionStepFrame(true);
        objComboEffect.SetActive(false);
        objTimeWarnChar.SetActive(false);

        // Hides the tutorial hand's parent object, so the whole hand frame disappears rather than
        // just the tweened hand.
        tweenPosTutorialHand.transform.parent.gameObject.SetActive(false);
        objTutoFocusHandFrame.SetActive(false);
        objRankRecordEffect.SetActive(false);

        targetBossHpDamage.gameObject.SetActive(false);
        objAllClearMark.SetActive(true);
        targetAllClearCount.gameObject.SetActive(false);

        for (int i = 0; i < targetUFOHpDamages.Length; i++)
        {
            targetUFOHpDamages[i].gameObject.SetActive(false);
        }

        SetActiveFeverHand(false);
        SetActiveHelpMark(false, 0);
        SetActiveTimeUpText(false);
        SetActiveMissionFailText(false);
        SetActiveLevelUpText(false);
        SetActiveTipPopup(false);
		
		SetActiveTopFrameBack(true);

        ResetGameUIAnim();
        OnFinishedMoveMinusEffect();

        PlayerInfoManager.getInstance.HideChargePopup();
        PlayerInfoManager.getInstance.HideItemAddPopup();
        PlayerInfoManager.getInstance.HideErrorPopup();
        PlayerInfoManager.getInstance.HideGoldRewardPopup();
        PlayerInfoManager.getInstance.HideRewardStepPopup();
        PlayerInfoManager.getInstance.HideStarRewardPopup();

        HideTutoFocusObject();
        HideBornBomb();
        HideGameOverUI();
        HideGamePauseUI();
        HideGameContinueUI();
        HideStageClearUI();
        HideRankStageClearUI();
        HideItemInfoFrame();
        HideTutoMissionInfoHand();

        // Clears leftover release, score and chain effects so nothing from the last stage stays on
        // screen.
        ClearAllReleaseEffect();
        ClearAllScoreUI();
        ClearChainEffect();

        SetActiveClearText(false);
        // Each tween is disabled and rewound so it does not run on its own and starts from its
        // first frame the next time it is played.
        tweenPosInfoIn.enabled = false;
        tweenPosInfoIn.ResetToBeginning();
        tweenPosInfoOut.enabled = false;
        tweenPosInfoOut.ResetToBeginning();
        tweenPosTutoIn.enabled = false;
        tweenPosTutoIn.ResetToBeginning();
        tweenPosTutoOut.enabled = false;
        tweenPosTutoOut.ResetToBeginning();
        tweenAlphaNewRecordAfter.enabled = false;
        tweenAlphaNewRecord.enabled = false;
        tweenAlphaNewRecord.ResetToBeginning();

        ResetScoreBarStar();

        SetActiveAllBlackFrame(false);

        // English gets the EN sprite and every other language falls back to the KR sprite;
        // SetNativeSize then resizes the image to match the chosen sprite.
        imageMultiLangMissonFail.sprite        = PlayerInfoManager.getInstance.LangType == LanguageType.English ? ResourceManager.getInstance.levelFailTextEN    : ResourceManager.getInstance.levelFailTextKR;
        imageMultiLangMissonFail.SetNativeSize();
        imageMultiLangNoLink.sprite            = PlayerInfoManager.getInstance.LangType == LanguageType.English ? ResourceManager.getInstance.noLinkPokkiTextEN    : ResourceManager.getInstance.noLinkPokkiTextKR;
        imageMultiLangNoLink.SetNativeSize();
        imageMultiRankChallange.sprite        = PlayerInfoManager.getInstance.LangType == LanguageType.English ? ResourceManager.getInstance.challengeTextEN    : ResourceManager.getInstance.challengeTextKR;
        imageMultiRankChallange.SetNativeSize();
    }

    #endregion

    #region Effect

    /// <summary>
    /// Shows ui for delayTime seconds and then hides it; ui.gameObject on a GameObject is the
    /// object itself.
    /// </summary>
    IEnumerator ShowUIEffect(GameObject ui, float delayTime)
    {
        ui.gameObject.SetActive(true);
        yield return new WaitForSeconds(delayTime);
        ui.gameObject.SetActive(false);
    }

    /// <summary>
    /// With a positive delayTime it shows the ready image, plays the ready sound and waits, then
    /// swaps to the go image with the go sound for one second. With zero or a negative delay, the
    /// ready image and both the ready and go sounds are skipped, but the stage-start sound still
    /// plays and the go image still shows for one second.
    /// </summary>
    IEnumerator ShowStageStartEffect(float delayTime = 1.0f)
    {
        objStageReadyEffect.SetActive(delayTime > 0.0f);
        if (delayTime > 0.0f)
        {
            AudioManager.getInstance.PlayReadySE();
        }
        yield return new WaitForSeconds(delayTime);
        AudioManager.getInstance.PlayStageStartSE();
        objStageReadyEffect.SetActive(false);
        objStageGoEffect.SetActive(true);
        if (delayTime > 0.0f)
        {
            AudioManager.getInstance.PlayGoSE();
        }
        yield return new WaitForSeconds(1.0f);
        objStageGoEffect.SetActive(false);
    }

    /// <summary>
    /// After half a second the floating score text is hidden and its object is pushed back onto
    /// scoreUpEffectPool, ready to be reused.
    /// </summary>
    IEnumerator DrawScoreUpPlay(Text score)
    {
        yield return new WaitForSeconds(0.5f);
        score.gameObject.SetActive(false);
        scoreUpEffectPool.Push(score.gameObject);
    }

    /// <summary>
    /// Sets the score absolutely rather than adding to it, and writes the same string into both the
    /// main score text and the rank score text.
    /// </summary>
    public void DrawScore(int value = 1)
    {
        uiScore = value;
        this.targetRankScoreCount.text = this.scoreValue.text = uiScore.ToString();
    }

    public void ResetScoreBarStar()
    {
        for (int i = 0; i < imageScoreStars.Length; i++)
        {
            imageScoreStars[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Star 2 is hidden once leftTime drops to 4 or below, and star 1 once it drops to 2 or below;
    /// star 0 is never touched here. For example, leftTime 3 hides star 2 but keeps star 1. Only
    /// stars that are currently active are switched off.
    /// </summary>
    public void ShowScoreBarStar(int leftTime = 1)
    {
        if (imageScoreStars[1].gameObject.activeSelf && leftTime <= 2 )
        {
            imageScoreStars[1].gameObject.SetActive(false);
        }

        if (imageScoreStars[2].gameObject.activeSelf && leftTime <= 4)
        {
            imageScoreStars[2].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Deactivates the slider star group.
    /// </summary>
    public void ShowScoreBarStar(bool isOn)
    {
        objSliderStars.SetActive(false);
    }

    public void DrawClearScore(int value = 1)
    {
        gameClearScore.text = value.ToString();
    }

    /// <summary>
    /// Shows the score goal's clear icon and blanks the score goal count text.
    /// </summary>
    public void SetClearScoreGoalUI()
    {
        this.objScoreClearIcon.SetActive(true);
        this.targetScoreCount.text = string.Empty;
    }

    /// <summary>
    /// Uses the orange jump sprite when isOn is true and the yellow one otherwise; SetNativeSize
    /// refits the image to the sprite.
    /// </summary>
    public void SetJumpButtonUI(bool isOn)
    {
        imageJumpButton.sprite = isOn ? ResourceManager.getInstance.buttonJumpSpriteOrange : ResourceManager.getInstance.buttonJumpSpriteYellow;
        imageJumpButton.SetNativeSize();
    }

    public void ShowRankTopMark(bool isOn)
    {
        objRankTopMark.SetActive(isOn);
    }

    /// <summary>
    /// Adds value to the running score and routes the total through DrawScore. For example, a score
    /// of 120 with value 30 becomes 150 in both texts.
    /// </summary>
    public void DrawScoreWithEffect(int value = 1)
    {
        uiScore += value;
        DrawScore(uiScore);
    }

    /// <summary>
    /// Shows a "+count" preview above a world position, then starts its position, alpha and scale
    /// tweens from their beginnings together.
    /// </summary>
    public void DrawScoreUpExpect(int count, Vector2 pos)
    {
        scoreUpValue.gameObject.SetActive(true);
        scoreUpValue.text = string.Format("+{0}", count);

        // Lifts the anchor 0.75 world units before converting it to UI space; the position tween
        // then rises a further 100 UI units from there.
        pos = pos + (Vector2.up * 0.75f);
        Vector2 scorePos = ChangeUIVector(pos);

        this.tweenPositionScoreUpExpect.from = scorePos;
        this.tweenPositionScoreUpExpect.to = scorePos + Vector2.up * 100;

        this.tweenPositionScoreUpExpect.ResetToBeginning();
        this.tweenPositionScoreUpExpect.PlayForward();

        this.tweenAlphaScoreUpExpect.ResetToBeginning();
        this.tweenAlphaScoreUpExpect.PlayForward();

        this.tweenScaleScoreUpExpect.ResetToBeginning();
        this.tweenScaleScoreUpExpect.PlayForward();
    }

    /// <summary>
    /// Chains a second leg onto the position tween, starting where the first leg ended and heading
    /// to the fixed UI point (310, 545).
    /// </summary>
    public void OnFinishedScoreUpExpectTweenPos()
    {
        this.tweenPositionScoreUpExpect.from = this.tweenPositionScoreUpExpect.to;
        this.tweenPositionScoreUpExpect.to = new Vector2(310, 545);

        this.tweenPositionScoreUpExpect.ResetToBeginning();
        this.tweenPositionScoreUpExpect.PlayForward();
    }

    /// <summary>
    /// Disabling the position tween stops any further movement once the fade has ended.
    /// </summary>
    public void OnFinishedScoreUpExpectTweenAlpha()
    {
        this.tweenPositionScoreUpExpect.enabled = false;
    }

    public void HideBornBomb()
    {
        this.ImageBornBomb.gameObject.SetActive(false);
    }

    /// <summary>
    /// Picks the bomb-spawn preview sprite from the ball count. Below 6 the preview is hidden and
    /// the method returns without moving it. Counts of 6–7 use sprite 0, 8–9 use sprite 1, 10–14
    /// use sprite 2, and 15 or more use sprite 3. For example, 9 balls shows sprite 1.
    /// </summary>
    public void SetBombBornExpect(int ballCount, Vector2 pos)
    {
        if (ballCount < 6)
        {
            HideBornBomb();
            return;
        }
        else if (ballCount < 8)
        {
            this.ImageBornBomb.sprite = ResourceManager.getInstance.iconBombBornSprite[0];
            ImageBornBomb.SetNativeSize();
            this.ImageBornBomb.gameObject.SetActive(true);
        }
        else if (ballCount < 10)
        {
            this.ImageBornBomb.sprite = ResourceManager.getInstance.iconBombBornSprite[1];
            ImageBornBomb.SetNativeSize();
            this.ImageBornBomb.gameObject.SetActive(true);
        }
        else if (ballCount < 15)
        {
            this.ImageBornBomb.sprite = ResourceManager.getInstance.iconBombBornSprite[2];
            ImageBornBomb.SetNativeSize();
            this.ImageBornBomb.gameObject.SetActive(true);
        }
        else if (ballCount >= 15)
        {
            this.ImageBornBomb.sprite = ResourceManager.getInstance.iconBombBornSprite[3];
            ImageBornBomb.SetNativeSize();
            this.ImageBornBomb.gameObject.SetActive(true);
        }

        // Offsets the preview slightly right and 1.1 world units up from the given position before
        // converting it into the image's local UI position.
        pos = pos + new Vector2(0.02f, 1.1f);
        this.ImageBornBomb.rectTransform.localPosition = ChangeUIVector(pos);
    }

    public void SetMaxScore(int value)
    {
        uiScoreMax = value;
    }

    public void ResetUIScore()
    {
        uiScore = 0;
    }

    public void ShowChainEffect(KillEffectType type, BallType ballType)
    {
        // Every type past White (not a colour) shares the White character sprite.
        // chainEffectCharSprites is indexed by the enum value, one entry per colour.
        if(ballType > BallType.White)
        {
            ballType = BallType.White;
        }

        // The sprite array is indexed by the enum's integer value, so a sprite must exist for
        // every value from the first colour up to White.
        this.imageChainCharEffect.sprite = ResourceManager.getInstance.chainEffectCharSprites[Convert.ToInt32(ballType)];
        this.imageChainCharEffect.SetNativeSize();

		this.imageChainEffect.sprite = ResourceManager.getInstance.chainEffectSprites[Convert.ToInt32(type)];
        imageChainEffect.SetNativeSize();

		// Each call stops the earlier run, so its ClearChainEffect cannot hide the newer effect
		// before its 1.5 seconds are up.
		StopCoroutine("PlayChainEffect");
		// Starting the coroutine by name is what lets the string form of StopCoroutine above find
		// and stop the earlier run.
		StartCoroutine("PlayChainEffect");
    }

    /// <summary>
    /// Rewinds and replays the chain image's position and alpha tweens, keeps the image visible for
    /// 1.5 seconds, then hides it through ClearChainEffect.
    /// </summary>
    IEnumerator PlayChainEffect()
    {
        this.imageChainEffect.gameObject.SetActive(true);
        //uTweenPosition위치 초기화
        this.tweenPosChainEffect.ResetToBeginning();
        this.tweenPosChainEffect.PlayForward();

        //uTweenAlpha 초기화
        this.tweenAlphaChainEffect.ResetToBeginning();
        this.tweenAlphaChainEffect.PlayForward();

        yield return new WaitForSeconds(1.5f);

        ClearChainEffect();
    }

    /// <summary>
    /// Shows the combo frame and spells the count with digit sprites from comboCountSprites.
    /// imageComboTexts[2] always holds the leftmost digit, and unused lower slots are hidden. When
    /// isOn is false only the frame is hidden, and the digit images keep whatever they last showed.
    /// </summary>
    public void SetComboEffect(bool isOn, int count = 0)
    {
        objComboEffect.SetActive(isOn);

        if (isOn)
        {
            // Caps the display at three digits, so a combo of 1200 shows as 999.
            if (count > 999)
            {
                count = 999;
            }

            string countText = count.ToString();

            // Each digit character becomes a sprite index. For 247, slot 2 gets sprite 2, slot 1
            // gets sprite 4 and slot 0 gets sprite 7; for 47, slot 2 gets 4, slot 1 gets 7 and
            // slot 0 is hidden.
            if (count >= 100)
            {
                int hundreds = Convert.ToInt32(countText[0].ToString());
                int tens = Convert.ToInt32(countText[1].ToString());
                int ones = Convert.ToInt32(countText[2].ToString());

                this.imageComboTexts[2].gameObject.SetActive(true);
                this.imageComboTexts[1].gameObject.SetActive(true);
                this.imageComboTexts[0].gameObject.SetActive(true);

                this.imageComboTexts[2].sprite = ResourceManager.getInstance.comboCountSprites[hundreds];
                this.imageComboTexts[1].sprite = ResourceManager.getInstance.comboCountSprites[tens];
                this.imageComboTexts[0].sprite = ResourceManager.getInstance.comboCountSprites[ones];
            }
            else if (count >= 10)
            {
                int tens = Convert.ToInt32(countText[0].ToString());
                int ones = Convert.ToInt32(countText[1].ToString());

                this.imageComboTexts[2].gameObject.SetActive(true);
                this.imageComboTexts[1].gameObject.SetActive(true);

                this.imageComboTexts[2].sprite = ResourceManager.getInstance.comboCountSprites[tens];
                this.imageComboTexts[1].sprite = ResourceManager.getInstance.comboCountSprites[ones];
                this.imageComboTexts[0].gameObject.SetActive(false);
            }
            else
            {
                int ones = Convert.ToInt32(countText[0].ToString());

                this.imageComboTexts[2].gameObject.SetActive(true);
                this.imageComboTexts[2].sprite = ResourceManager.getInstance.comboCountSprites[ones];
                this.imageComboTexts[1].gameObject.SetActive(false);
                this.imageComboTexts[0].gameObject.SetActive(false);
            }

            // Refits every digit image to its sprite, including hidden ones, then replays the
            // scale pop from the start.
            for (int i = 0; i < imageComboTexts.Length; i++)
            {
                imageComboTexts[i].SetNativeSize();
            }

            tweenScaleComboText.ResetToBeginning();
            tweenScaleComboText.PlayForward();
        }
    }

    public void ClearChainEffect()
    {
        this.imageChainEffect.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets up the ball-colour goal slots from per-colour goal counts and cleared-star counts; both
    /// arrays need at least one entry per colour slot. A colour slot is shown when the stage is not
    /// in all-star-clear mode and the colour has either a goal or a cleared star.
    /// </summary>
    public void InitBallCountSlots(int[] goalCounts, int[] clearCounts)
    {
        bool isAllStarClear = true;
        bool hasTargetCount = false;
        bool isClearTargetStar = false;

        // All-star-clear mode holds only when every entry of clearCounts is nonzero; one zero
        // turns it off, and an empty array leaves it on.
        for (int i = 0; i < clearCounts.Length; i++)
        {
            if (clearCounts[i] == 0)
            {
                isAllStarClear = false;
                break;
            }
        }

        // Stops one short of the end because the last slot is the all-star slot, handled after the
        // loop.
        for (int i = 0; i < objTargetBallSlots.Length-1; i++)
        {
            //미션 기본 목표수 있는지
            hasTargetCount = goalCounts[i] > 0;
            //미션 별 클리어 했는지
            isClearTargetStar = clearCounts[i] > 0;

            //모든 별 획득 모드가 아니고 기본 목표 수나 클리어 표시가 모두 아니면 비활성
            if (!isAllStarClear && (hasTargetCount || isClearTargetStar))
            {
                objTargetBallSlots[i].SetActive(true);
                objBallsClearIcon[i].SetActive(false);
                targetSlotCount++;

                // A colour with a cleared star shows the all-clear mark, and its count text
                // appears only if it also has a goal. For example, goal 0 and clear 2 shows the
                // mark with no count.
                objStarAllClearMarks[i].SetActive(isClearTargetStar);
                this.targetBallsCount[i].gameObject.SetActive(hasTargetCount);
            }
            else
            {
                objTargetBallSlots[i].SetActive(false);
            }
        }

        // The all-star slot's clear icon is hidden whatever the mode, and the slot itself follows
        // isAllStarClear; when shown it takes a place in the row.
        objBallsClearIcon[objBallsClearIcon.Length - 1].SetActive(false);
        objTargetBallSlots[objTargetBallSlots.Length - 1].gameObject.SetActive(isAllStarClear);
        if (isAllStarClear) targetSlotCount++;
    }

    /// <summary>
    /// Shows one slot for each bomb type with a positive goal, hides its clear icon and adds to
    /// targetSlotCount; goalCount needs at least as many entries as there are bomb slots.
    /// </summary>
    public void InitBombCountSlots(int[] goalCount)
    {
        for (int i = 0; i < objTargetBombSlots.Length; i++)
        {
            if (goalCount[i] > 0)
            {
                objTargetBombSlots[i].SetActive(true);
                objBombsClearIcon[i].SetActive(false);
                targetSlotCount++;
            }
            else
            {
                objTargetBombSlots[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// With bosses left, shows the boss slot with the remaining count and picks the icon from
    /// bossType.
    /// </summary>
    public void InitBossHpSlots(int leftBoss, char bossType)
    {
        if (leftBoss > 0)
        {
            objTargetBossSlot.gameObject.SetActive(true);
            targetSlotCount++;
            objBossClearIconAfter.SetActive(false);
            targetBossCount.text = leftBoss.ToString();

            // '1' and '2' map to icons 1 and 2, and 'A', 'B' and 'C' map to 3, 4 and 5; any other
            // character, such as '0' or 'D', uses icon 0.
            switch(bossType)
            {
                case '1':
                    imageGoalBossIcon.sprite = ResourceManager.getInstance.goalInfoBossIconSprites[1];
                    break;
                case '2':
                    imageGoalBossIcon.sprite = ResourceManager.getInstance.goalInfoBossIconSprites[2];
                    break;
                case 'A':
                    imageGoalBossIcon.sprite = ResourceManager.getInstance.goalInfoBossIconSprites[3];
                    break;
                case 'B':
                    imageGoalBossIcon.sprite = ResourceManager.getInstance.goalInfoBossIconSprites[4];
                    break;
                case 'C':
                    imageGoalBossIcon.sprite = ResourceManager.getInstance.goalInfoBossIconSprites[5];
                    break;
                default:
                    imageGoalBossIcon.sprite = ResourceManager.getInstance.goalInfoBossIconSprites[0];
                    break;
            }

            imageGoalBossIcon.SetNativeSize();
        }
        else
        {
            objTargetBossSlot.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the rock slot only for a positive count, hides its clear icon so the goal starts
    /// uncleared, and counts the slot; zero or a negative count just hides the slot. The slot
    /// methods that follow use the same pattern.
    /// </summary>
    public void InitRockCountSlots(int rockCount)
    {
        if (rockCount > 0)
        {
            objTargetRockSlot.SetActive(true);
            objRockClearIcon.SetActive(false);
            targetSlotCount++;
        }
        else
        {
            objTargetRockSlot.SetActive(false);
        }
    }

    /// <summary>
    /// A count of 0 leaves targetSlotCount unchanged, so only shown slots are counted.
    /// </summary>
    public void InitBatCountSlots(int batCount)
    {
        if (batCount > 0)
        {
            objTargetBatSlot.SetActive(true);
            objBatClearIcon.SetActive(false);
            targetSlotCount++;
        }
        else
        {
            objTargetBatSlot.SetActive(false);
        }
    }

    public void InitGhostCountSlots(int ghostCount)
    {
        if (ghostCount > 0)
        {
            objTargetGhostSlot.SetActive(true);
            objGhostClearIcon.SetActive(false);
            targetSlotCount++;
        }
        else
        {
            objTargetGhostSlot.SetActive(false);
        }
    }

    /// <summary>
    /// Follows the same show-and-count rule for the jelly goal.
    /// </summary>
    public void InitJellyCountSlots(int count)
    {
        if (count > 0)
        {
            objTargetJellySlot.gameObject.SetActive(true);            
            objJellyClearIcon.SetActive(false);
            targetSlotCount++;
        }
        else
        {
            objTargetJellySlot.gameObject.SetActive(false);
        }
    }    

    public void InitFrogCountSlots(int count)
    {
        if (count > 0)
        {
            objTargetFrogSlot.gameObject.SetActive(true);            
            objFrogClearIcon.SetActive(false);
            targetSlotCount++;
        }
        else
        {
            objTargetFrogSlot.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Follows the same show-and-count rule for the ice goal.
    /// </summary>
    public void InitIceCountSlots(int count)
    {
        if (count > 0)
        {
            objTargetIceSlot.gameObject.SetActive(true);
            objIceClearIcon.SetActive(false);
            targetSlotCount++;
        }
        else
        {
            objTargetIceSlot.gameObject.SetActive(false);
        }
    }

    public void InitWebCountSlots(int count)
    {
        if (count > 0)
        {
            objTargetWebSlot.gameObject.SetActive(true);
            objWebClearIcon.SetActive(false);
            targetSlotCount++;
        }
        else
        {
            objTargetWebSlot.gameObject.SetActive(false);
        }
    }

    public void InitJailCountSlots(int count)
    {
        if (count > 0)
        {
            objTargetJailSlot.gameObject.SetActive(true);
            objJailClearIcon.SetActive(false);
            targetSlotCount++;
        }
        else
        {
            objTargetJailSlot.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Follows the same show-and-count rule for the reaper goal.
    /// </summary>
    public void InitReaperCountSlots(int count)
    {
        if (count > 0)
        {
            objTargetReaperSlot.gameObject.SetActive(true);
            objReaperClearIcon.SetActive(false);
            targetSlotCount++;
        }
        else
        {
            objTargetReaperSlot.gameObject.SetActive(false);
        }
    }

    public void InitTimeBombCountSlots(int count)
    {
        if (count > 0)
        {
            objTargetTimeBombSlot.gameObject.SetActive(true);
            objTimeBombClearIcon.SetActive(false);
            targetSlotCount++;
        }
        else
        {
            objTargetTimeBombSlot.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Follows the same show-and-count rule for the drop goal.
    /// </summary>
    public void InitDropCountSlots(int count)
    {
        if (count > 0)
        {
            objTargetDropSlot.gameObject.SetActive(true);
            objDropClearIcon.SetActive(false);
            targetSlotCount++;
        }
        else
        {
            objTargetDropSlot.SetActive(false);
        }
    }

    public void InitUFOCountSlots(int count)
    {
        if (count > 0)
        {
            objTargetUFOSlot.gameObject.SetActive(true);
            objUFOClearIcon.SetActive(false);
            targetSlotCount++;
        }
        else
        {
            objTargetUFOSlot.SetActive(false);
        }
    }

	/// <summary>
	/// Shows the over-count goal slot and picks its sprite from overCountLine, then updates the
	/// link gauge icon through SetOverLinkGaugeIcon.
	/// </summary>
	public void InitOverCountSlots (int count, int overCountLine = 4)
	{
		if (count > 0)
		{
            int imageIndex = 0;

            switch (overCountLine)
            {
                case 4: imageIndex = 0; break;
                case 5: imageIndex = 1; break;
                case 6: imageIndex = 2; break;
                case 7: imageIndex = 3; break;
                case 8: imageIndex = 4; break;
                case 9: imageIndex = 5; break;
                case 10: imageIndex = 6; break;
                case 11: imageIndex = 7; break;
                case 12: imageIndex = 8; break;
                case 13: imageIndex = 9; break;
                case 14: imageIndex = 10; break;
                case 15: imageIndex = 11; break;
                case 20: imageIndex = 12; break;
                case 25: imageIndex = 13; break;
                case 30: imageIndex = 14; break;
            }

			this.imageOverGoal.sprite = ResourceManager.getInstance.overGoalSprite[imageIndex];
			this.imageOverGoal.SetNativeSize();

			this.objTargetOverSlot.gameObject.SetActive(true);
			this.objOverClearIcon.SetActive(false);
			SetOverLinkGaugeIcon();
			targetSlotCount++;
		}
		else
		{
			objTargetOverSlot.SetActive(false);
		}
	}	

    #endregion
}
