/*
 * Keeps the player's persistent state (gold, six item counts, star-reward progress, best ranked
 * records, language and the ad-removal flag) in fields, and drives the popups that spend or grant
 * it. Every mutator writes the new value to PlayerPrefs and saves at once, so each field and its
 * stored key stay matched. Awake picks the language first; Start then calls Init, which reloads
 * everything else and pushes it into the UI. Other scripts reach the scene instance through
 * getInstance for purchases, item use, star rewards and score. Update sends the Escape key to the
 * open popup in a fixed priority order, which differs between gameplay and menu, with a
 * half-second real-time lockout between presses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Wiggle;
using DataMaster;
using FTRuntime;
using EP;
using uTools;
using UnityEngine.Purchasing;

/// <summary>
/// A single scene component that holds both the player data and the Inspector references to its
/// popups; the methods below use those references directly, so each one a method touches has to be
/// assigned.
/// </summary>
public class PlayerInfoManager : MonoBehaviour
{
    /// <summary>
    /// Cached result of the scene search in getInstance; it stays null until that getter first
    /// finds a component.
    /// </summary>
    private static PlayerInfoManager instance;

    /// <summary>
    /// Shown and hidden by moving its local position, not by toggling it active; see ShowHeartUI
    /// and HideHeartUI.
    /// </summary>
    [SerializeField]
    private GameObject objHeartUI; // 플레이어 정보 UI.

    [SerializeField]
    private GameObject objChargePopup; // 충전 팝업.

    [SerializeField]
    private GameObject objItemAddPopup; // 아이템 추가 팝업.

    [SerializeField]
    private GameObject objOptionPopup; // 설정 팝업.

    [SerializeField]
    private GameObject objOptionLangPopup; // 설정 언어 팝업.

    [SerializeField]
    private GameObject objErrorPopup; // 관리 팝업.

    [SerializeField]
    private GameObject objRewardStepPopup; // 보상 팝업.

    [SerializeField]
    private GameObject objGoldRewardPopup; // 하트 충전 팝업.

    [SerializeField]
    private GameObject objStarRewardPopup; // 선물 팝업.

    [SerializeField]
    public GameObject objErrorWall; // Unity IAP 인앱결제 팝업 차단 벽.

    [SerializeField]
    private GameObject objStoreAdButton;

    [SerializeField]
    private GameObject objStarRewardOKButton; // 선물 오케이.

    [SerializeField]
    private GameObject objStarRewardCloseButton; // 선물 종료.

    [SerializeField]
    private GameObject objStarRewardIconMark; // 선물 보상 아이콘 기호

    /// <summary>
    /// Together with the menu and stage buttons below, moved off-screen or back on by SetRemoveAds
    /// according to the ad-removal flag.
    /// </summary>
    [SerializeField]
    private GameObject objiAPButton;

    [SerializeField]
    private GameObject objiAPMenuButton;

    [SerializeField]
    private GameObject objiAPStageButton;

    /// <summary>
    /// Its IAPButton component supplies the product id that CheckHaveRemoveAds looks up when
    /// iAPButtonAdRemove is unassigned.
    /// </summary>
    [SerializeField]
    private GameObject objiAPCheckButton;
    #region 이미지
    [SerializeField]
    private Text textGoldCount;
    [SerializeField]
    private Text textUseGoldCount;
    [SerializeField]
    private Image imageErrorText;
    [SerializeField]
    private Image imageItemName;
    [SerializeField]
    private Image imageItemIcon;
    [SerializeField]
    private Image imageItemText;
    [SerializeField]
    private Image imageItemCost;
    /// <summary>
    /// One image per reward card. PlayShowStarRewardPopup and PlayOpenStarRewardPopup loop over
    /// this array and use the same index into both tween arrays below, so those arrays need at
    /// least as many entries.
    /// </summary>
    [SerializeField]
    private Image[] imageStarRewardCards;
    [SerializeField]
    private Image imageStarRewardBox;
    [SerializeField]
    private Image imageRewardStepBox;
    [SerializeField]
    private Image imageRewardGoldIcon;
    /// <summary>
    /// Indexed by the integer value of ItemType in ShowItemAddPopup; textItemText is read with the
    /// same index, so it must be at least as long as this array.
    /// </summary>
    [SerializeField] private Text[] textItemName;
    [SerializeField] private Text[] textItemText;
    [SerializeField] private Text textstarRewardMain;
    [SerializeField] private Text textstarRewardGame;
    /// <summary>
    /// Cached IAPButton for the ad-removal product; when it is left empty, CheckHaveRemoveAds fills
    /// it from objiAPCheckButton on first use.
    /// </summary>
    [SerializeField] private IAPButton iAPButtonAdRemove;

    #endregion

    #region 애니메이션
    [SerializeField]
    private uTweenPosition tweenPositionPopupItemAdd;
    [SerializeField]
    private TweenPosition[] tweenPositionStarRewardCards;
    [SerializeField]
    private TweenScale[] tweenScaleStarRewardCards;
    [SerializeField]
    private TweenScale tweenScaleStarRewardBoxEffect;
    [SerializeField]
    private TweenScale tweenScaleStarRewardIconEffect;
    /// <summary>
    /// Scrolled back to the top each time the charge popup opens.
    /// </summary>
    [SerializeField]
    private ScrollRect scrollViewStore;
    #endregion

    /// <summary>
    /// True for 0.5 s of real time after each handled Escape press, so a held key acts at most once
    /// per half second; it is serialized, but Awake clears it.
    /// </summary>
    [SerializeField]
    private bool isClickDelay; // 클릭 딜레이 체크.

    /// <summary>
    /// The item chosen in the item-add popup, used later by the recharge button and
    /// OnSuccessRechargedItem. It starts as ItemType.End, which every item switch here treats as
    /// the sixth item slot, Item6.
    /// </summary>
    private DataMaster.ItemType selectedItem = DataMaster.ItemType.End; // 선택된 아이템 타입.

    #region 플레이어 기본 정보
    /// <summary>
    /// Loaded from the RemoveAds key in Init; only a stored 1 counts as true.
    /// </summary>
    bool isRemovedAds = false;

    // 스테이지 변수.
    int stageNum = 0;

    // 게임 변수.
    int gold = 0; // 골드.
    int score = 0; // 게임 중 점수.
    bool isGaming = false; // 게임 중 체크.
    bool isBackKeyBlock = false; // BackKey 체크.

    // 아이템 변수.
    int item1Count = 0;
    int item2Count = 0;
    int item3Count = 0;
    int item4Count = 0;
    int item5Count = 0;
    int item6Count = 0;

    // 선물.
    int starRewardCount = 0; // 선물 현재 수치.
    /// <summary>
    /// How many star-reward boxes have been opened; it picks the goal for the next box: 0 needs 5
    /// stars, 1 needs 15, 2 needs 30, 3 needs 50, and 4 or more need 100. The same table appears in
    /// SetStarReward, UseStarReward, ShowStarRewardPopup and both in-game text methods, so a change
    /// must be made in all of them.
    /// </summary>
    int starRewardCountNum = 0; // 선물 오픈수
    /// <summary>
    /// Star count for display only, shown in the in-game label; during play it can run ahead of
    /// starRewardCount, and it is never written to PlayerPrefs.
    /// </summary>
    int starRewardTextGameValue = 0;

    // 순위전.
    int rankRecordTurnScore = 0;
    int rankRecordTurnLink = 0;
    int rankRecordTimeScore = 0;
    int rankRecordTimeLink = 0;
    int rankRecordCombo = 0;

    #endregion

    /// <summary>
    /// Set in Awake through SetLanguage. The error, restore and owned-product popups use English
    /// art only for LanguageType.English and Korean art for every other value.
    /// </summary>
    DataMaster.LanguageType langType;

    #region Getter/Setter
    /// <summary>
    /// Searches the scene on first use and caches the result. While no active PlayerInfoManager
    /// exists it returns null and searches again on the next call.
    /// </summary>
    public static PlayerInfoManager getInstance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(PlayerInfoManager)) as PlayerInfoManager;
            }

            return instance;
        }
    }
    public bool IsRemovedAds { get { return isRemovedAds; } }

    public int StageNum
    {
        get
        {
            return stageNum;
        }
    }

    /// <summary>
    /// Read-only; every change goes through ChangeGoldCount, which caps the value and saves it.
    /// </summary>
    public int Gold
    {
        get
        {
            return gold;
        }
    }

    public int Score
    {
        get
        {
            return score;
        }
    }

    /// <summary>
    /// Chooses between the gameplay and menu behaviour in Update, the popup methods and the coin
    /// art; besides Awake, only this setter writes it.
    /// </summary>
    public bool IsGaming
    {
        get
        {
            return isGaming;
        }
        set
        {
            isGaming = value;
        }
    }

    /// <summary>
    /// While true, Update ignores Escape entirely and starts no click delay.
    /// </summary>
    public bool IsBackKeyBlock
    {
        get
        {
            return isBackKeyBlock;
        }
        set
        {
            isBackKeyBlock = value;
        }
    }

    /// <summary>
    /// Item1Count to Item6Count belong to Hammer, Rainbow, Pallette, Bomb, BombM and End in that
    /// order, the same slots as the PlayerPrefs keys Item1 to Item6.
    /// </summary>
    public int Item1Count
    {
        get
        {
            return item1Count;
        }
    }
    public int Item2Count
    {
        get
        {
            return item2Count;
        }
    }
    public int Item3Count
    {
        get
        {
            return item3Count;
        }
    }
    public int Item4Count
    {
        get
        {
            return item4Count;
        }
    }
    public int Item5Count
    {
        get
        {
            return item5Count;
        }
    }
    public int Item6Count
    {
        get
        {
            return item6Count;
        }
    }

    public int StarRewardCount
    {
        get
        {
            return starRewardCount;
        }
    }

    public int StarRewardCountNum
    {
        get
        {
            return starRewardCountNum;
        }
    }

    public int RankRecordTurnScore
    {
        get
        {
            return rankRecordTurnScore;
        }
    }
    public int RankRecordTurnLink
    {
        get
        {
            return rankRecordTurnLink;
        }
    }
    public int RankRecordTimeScore
    {
        get
        {
            return rankRecordTimeScore;
        }
    }
    public int RankRecordTimeLink
    {
        get
        {
            return rankRecordTimeLink;
        }
    }
    public int RankRecordCombo
    {
        get
        {
            return rankRecordCombo;
        }
    }

    /// <summary>
    /// The setter changes only the field; unlike SetLanguage it does not write the Language key, so
    /// the value is not kept for the next launch.
    /// </summary>
    public DataMaster.LanguageType LangType
    {
        get
        {
            return langType;
        }
        set
        {
            langType = value;
        }
    }
    #endregion

    /// <summary>
    /// Runs before Start, so the language is settled before Init loads the rest of the player data.
    /// </summary>
    void Awake()
    {
        // -1 means no language has been stored yet.
        int langCode = PlayerPrefs.GetInt("Language", -1);

        if(langCode == -1) // Not found lang
        {
            // Maps the device language to a LanguageType. Chinese and ChineseSimplified both map
            // to simplified Chinese, and any language not listed falls back to English.
            switch(Application.systemLanguage)
            {
                case SystemLanguage.English:
                    langCode = Convert.ToInt32(LanguageType.English);
                    break;
                case SystemLanguage.Korean:
                    langCode = Convert.ToInt32(LanguageType.Korean);
                    break;
                case SystemLanguage.Arabic:
                    langCode = Convert.ToInt32(LanguageType.Arabic);
                    break;
                case SystemLanguage.ChineseSimplified:
                case SystemLanguage.Chinese:
                    langCode = Convert.ToInt32(LanguageType.ChineseSm);
                    break;
                case SystemLanguage.ChineseTraditional:
                    langCode = Convert.ToInt32(LanguageType.ChineseTr);
                    break;
                case SystemLanguage.French:
                    langCode = Convert.ToInt32(LanguageType.French);
                    break;
                case SystemLanguage.German:
                    langCode = Convert.ToInt32(LanguageType.German);
                    break;
                case SystemLanguage.Indonesian:
                    langCode = Convert.ToInt32(LanguageType.Indonesian);
                    break;
                case SystemLanguage.Italian:
                    langCode = Convert.ToInt32(LanguageType.Italian);
                    break;
                case SystemLanguage.Japanese:
                    langCode = Convert.ToInt32(LanguageType.Japanese);
                    break;
                case SystemLanguage.Portuguese:
                    langCode = Convert.ToInt32(LanguageType.Portuguese);
                    break;
                case SystemLanguage.Russian:
                    langCode = Convert.ToInt32(LanguageType.Russian);
                    break;
                case SystemLanguage.Spanish:
                    langCode = Convert.ToInt32(LanguageType.Spanish);
                    break;
                case SystemLanguage.Thai:
                    langCode = Convert.ToInt32(LanguageType.Thai);
                    break;
                case SystemLanguage.Vietnamese:
                    langCode = Convert.ToInt32(LanguageType.Vietnamese);
                    break;
                default:
                    langCode = Convert.ToInt32(LanguageType.English);
                    break;
            }
        }


        // 언어 설정.
        SetLanguage(langCode);

        // Resets the runtime flags; isClickDelay is serialized, so an Inspector value would
        // otherwise carry into play.
        isClickDelay = false;
        isGaming = false;
        isBackKeyBlock = false;
    }

    /// <summary>
    /// Runs after Awake, so LangType is already set when Init loads data and, through SetRemoveAds,
    /// calls AdManager.getInstance.
    /// </summary>
    void Start()
    {
        Init();
    }

    /// <summary>
    /// 기본 정보 입력.
    /// </summary>
    public void Init()
    {
        // 플레이어 정보 읽기.
        gold = PlayerPrefs.GetInt("Gold", 0);
        // A missing key reads as 0, so a fresh install starts with no gold, no items and no star
        // progress.
        item1Count = PlayerPrefs.GetInt("Item1", 0);
        item2Count = PlayerPrefs.GetInt("Item2", 0);
        item3Count = PlayerPrefs.GetInt("Item3", 0);
        item4Count = PlayerPrefs.GetInt("Item4", 0);
        item5Count = PlayerPrefs.GetInt("Item5", 0);
        item6Count = PlayerPrefs.GetInt("Item6", 0);
        starRewardCount = PlayerPrefs.GetInt("StarReward", 0);
        starRewardCountNum = PlayerPrefs.GetInt("StarRewardNum", 0);

        // 광고 제거 여부
        isRemovedAds = PlayerPrefs.GetInt("RemoveAds", 0) == 1;

        // 랭킹전 기록 가져오기
        rankRecordTurnScore = PlayerPrefs.GetInt("RankRecordTurnScore", 0);
        rankRecordTurnLink = PlayerPrefs.GetInt("RankRecordTurnLink", 0);
        rankRecordTimeScore = PlayerPrefs.GetInt("RankRecordTimeScore", 0);
        rankRecordTimeLink = PlayerPrefs.GetInt("RankRecordTimeLink", 0);
        rankRecordCombo = PlayerPrefs.GetInt("RankRecordCombo", 0);

        // Pushes the loaded values into the UI. SetStarReward also writes the StarReward key back
        // and resets the in-game counter. SetRemoveAds places the purchase buttons and passes the
        // flag to AdManager, and when the flag is true it also hides all ads.
        SetGoldUI(gold);
        SetStarReward(starRewardCount);
        SetRemoveAds(isRemovedAds);

    }

    /// <summary>
    /// 스테이지 정보 입력.
    /// </summary>
    /// <param name="stageNum">스테이지 번호.</param>
    public void InitStageInfo(int stageNum = 1)
    {
        // Starts a stage with a score of zero; called with no argument, it selects stage 1.
        this.stageNum = stageNum;
        this.score = 0;
    }


    /// <summary>
    /// 점수 획득.
    /// </summary>
    /// <param name="value">획득할 점수.</param>
    public void AddScore(int value)
    {
        // None of the three score methods checks bounds, so MinusScore can take the score below
        // zero. The score lives only in memory and is never saved.
        score += value;
    }


    /// <summary>
    /// 점수 설정.
    /// </summary>
    /// <param name="value">설정할 점수.</param>
    public void SetScore(int value)
    {
        score = value;
    }


    /// <summary>
    /// 점수 감소.
    /// </summary>
    /// <param name="value">감소할 점수.</param>
    public void MinusScore(int value)
    {
        score -= value;
    }

    /// <summary>
    /// 순위 점수 설정.
    /// </summary>
    /// <param name="type">순위전 종류</param>
    /// <param name="value">설정할 점수</param>
    public void SetRankScore(RankGameType type, int value)
    {
        // Overwrites the stored record without comparing it with the old one, so the caller
        // decides whether the value is a new best. An unlisted RankGameType changes nothing, but
        // Save still runs.
        switch (type)
        {
            case RankGameType.TurnScore:
                rankRecordTurnScore = value;
                PlayerPrefs.SetInt("RankRecordTurnScore", rankRecordTurnScore);
                break;
            case RankGameType.TurnLink:
                rankRecordTurnLink = value;
                PlayerPrefs.SetInt("RankRecordTurnLink", rankRecordTurnLink);
                break;
            case RankGameType.TimeScore:
                rankRecordTimeScore = value;
                PlayerPrefs.SetInt("RankRecordTimeScore", rankRecordTimeScore);
                break;
            case RankGameType.TimeLink:
                rankRecordTimeLink = value;
                PlayerPrefs.SetInt("RankRecordTimeLink", rankRecordTimeLink);
                break;
            case RankGameType.Combo:
                rankRecordCombo = value;
                PlayerPrefs.SetInt("RankRecordCombo", rankRecordCombo);
                break;
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 남은 시간에 따른 별 개수.
    /// </summary>
    /// <param name="leftTime">남은 시간.</param>
    /// <returns>별 개수.</returns>
    public int GetStarNum(int leftTime)
    {
        // Maps remaining time to 1 to 3 stars. A time of 3 or more gives 3, exactly 2 gives 2, and
        // 1, 0 or any negative value gives 1, so the result is never 0. For example, leftTime 2
        // fails the first test and passes the second.
        int starNum = 0;

        if (leftTime >= 3)
        {
            starNum = 3;
        }
        else if (leftTime < 3 && leftTime >= 2)
        {
            starNum = 2;
        }
        else
        {
            starNum = 1;
        }

        return starNum;
    }

    /// <summary>
    /// Handles Escape, which is also the Android back key. Input.GetKey is true on every frame the
    /// key is held, so isClickDelay is what turns a held key into one action per 0.5 s.
    /// </summary>
    void Update()
    {
        // BackKey
        if (!isClickDelay && Input.GetKey(KeyCode.Escape))
        {
            // Checked before the delay starts, so a blocked press leaves no lockout behind.
            if (isBackKeyBlock) return;

            // Started before the branching, so the lockout applies whichever popup is handled
            // below.
            StartCoroutine(PlayClickDelayCheck()); // 클릭 딜레이.

            // During gameplay, the first open popup in this chain is handled, starting with the
            // pause popup; if none is open, the game pauses. Only one branch runs per press, so
            // reordering the chain changes which popup a press closes when several are open.
            if (isGaming) // 게임 중일 경우.
            {

                // Both calls run in this order: the tip closes first, then the game resumes.
                if (UIManager.getInstance.IsActivedPausePopup())
                {
                    GameMaster.getInstance.OnClickedCloseTip();
                    GameMaster.getInstance.OnClickedResumeButton();
                }
                else if (IsActivedChargePopup())
                {
                    HideChargePopup();
                }
                else if (IsActivedRewardStepPopup())
                {
                    HideRewardStepPopup();
                }
                else if(IsActivedGoldRewardPopup())
                {
                    HideGoldRewardPopup();
                }
                else if(IsActivedStarRewardPopup())
                {
                    HideStarRewardPopup();
                }
                else if(IsActivedErrorPopup())
                {
                    HideErrorPopup();
                }
                else if (IsActivedItemAddPopup())
                {
                    HideItemAddPopup();
                }
                else if (UIManager.getInstance.IsActivedTipPopup())
                {
                    GameMaster.getInstance.OnClickedCloseTip();
                }
                else if (UIManager.getInstance.IsActivedClearPopup())
                {
                    // Clear, game-over and ranked-clear popups end the stage, while continue and
                    // ranked-continue popups give up; the same calls repeat in the branches below.
                    MenuManager.getInstance.OnClickStageEndButton();
                }
                else if (UIManager.getInstance.IsActivedContinuePopup())
                {
                    GameMaster.getInstance.OnClickedGiveUpButton();
                }
                else if (UIManager.getInstance.IsActivedRankClearPopup())
                {
                    MenuManager.getInstance.OnClickStageEndButton();
                }
                else if (UIManager.getInstance.IsActivedRankContinuePopup())
                {
                    GameMaster.getInstance.OnClickedGiveUpButton();
                }
                else if (UIManager.getInstance.IsActivedGameOverPopup())
                {
                    MenuManager.getInstance.OnClickStageEndButton();
                }
                else if (MenuManager.getInstance.IsActivedEventPopup())
                {
                    MenuManager.getInstance.OnClickedCloseReviewPopup();
                }
                else if (MenuManager.getInstance.IsActivedInfoPopup())
                {
                    OnClickedCloseReadyInfoButton();
                }
                else if (MenuManager.getInstance.IsActivedInfoRankPopup())
                {
                    OnClickedCloseReadyInfoRankButton();
                }
                else if (UIManager.getInstance.IsActivedTutorialFrame() && GameMaster.getInstance.IsTutorialMission && GameMaster.getInstance.IsActiveTutoFrameButton())
                {
                    // Escape presses the tutorial frame button only when the frame, the tutorial
                    // mission and the frame button are all active.
                    GameMaster.getInstance.OnClickedTutoFrameButton();
                }
                else
                {
                    // Nothing above was open, so Escape opens the pause popup.
                    GameMaster.getInstance.OnClickedPauseButton();
                }
            }
            else // Menu.
            {
                // The menu uses the same first-match order, starting with this class's popups and
                // then MenuManager's; when nothing is open, Escape offers the exit popup.
                if (IsActivedChargePopup())
                {
                    HideChargePopup();
                }
                else if(IsActivedRewardStepPopup())
                {
                    HideRewardStepPopup();
                }
                else if (IsActivedGoldRewardPopup())
                {
                    HideGoldRewardPopup();
                }
                else if (IsActivedStarRewardPopup())
                {
                    // In the menu, the star-reward popup ignores Escape while its box animation
                    // runs, because both the OK and close buttons are hidden then; the gameplay
                    // branch above closes it without this check.
                    if (IsActivedStarRewardButton())
                        HideStarRewardPopup();
                }
                else if (IsActivedErrorPopup())
                {
                    HideErrorPopup();
                }
                else if (IsActivedItemAddPopup()) // If item add popup is actived.
                {
                    HideItemAddPopup();
                }
                else if (MenuManager.getInstance.IsActivedRewardPopup()) // If reward popup is actived.
                {
                    MenuManager.getInstance.OnClickedCloseRewardButton();
                }
                else if(MenuManager.getInstance.IsActivedTutoInfoPopup())
                {
                    MenuManager.getInstance.HideTutoInfoPopup();
                }
                else if (MenuManager.getInstance.IsActivedExitPopup()) // If quit popup is actived.
                {
                    // On the title screen, the quit popup closes only while the title button is
                    // active, and the heart UI is hidden with it, since opening the popup below
                    // also showed the heart UI.
                    if (MenuManager.getInstance.IsActiveTitleUI())
                    {
                        if (MenuManager.getInstance.IsActiveTitleButton())
                        {
                            MenuManager.getInstance.OnClickedCloseQuitPopupButton();
                            HideHeartUI();
                        }
                    }
                    else
                        MenuManager.getInstance.OnClickedCloseQuitPopupButton();
                }
                else if (MenuManager.getInstance.IsActivedInfoRankPopup())
                {
                    MenuManager.getInstance.OnClickedHideInfoRankButton();
                }
                else if (MenuManager.getInstance.IsActivedRankSelectPopup())
                {
                    MenuManager.getInstance.OnClickedHideRankGameSelectButton();
                }
                else if (MenuManager.getInstance.IsActivedPopup()) // If info popup is actived.
                {
                    MenuManager.getInstance.OnClickClosePopupButton();
                }
                else // else quit project.
                {
                    // On the title screen, the exit popup opens only while the title button is
                    // active, together with the heart UI; elsewhere it opens alone.
                    if (MenuManager.getInstance.IsActiveTitleUI())
                    {
                        if (MenuManager.getInstance.IsActiveTitleButton())
                        {
                            ShowHeartUI();
                            MenuManager.getInstance.ShowExitGamePopup();
                        }
                    }
                    else
                        MenuManager.getInstance.ShowExitGamePopup();
                }
            }
        }
    }

    /// <summary>
    /// Uses real time, so the lockout lasts 0.5 s whatever Time.timeScale is, including 0.
    /// </summary>
    IEnumerator PlayClickDelayCheck()
    {
        isClickDelay = true;
        yield return new WaitForSecondsRealtime(0.5f);
        isClickDelay = false;
    }

    private void GetBackGroundTimeHeart()
    {
    }


    /// <summary>
    /// 언어 설정.
    /// </summary>
    /// <param name="index">언어 코드.</param>
    public void SetLanguage(int index)
    {
        // Saves the code at once, then casts it to LanguageType without a range check. Awake calls
        // this on every launch, so a language detected on first run is saved from then on.
        PlayerPrefs.SetInt("Language", index);
        PlayerPrefs.Save();
        langType = (DataMaster.LanguageType)index;
    }

    /// <summary>
    /// 영어 설정.
    /// </summary>
    public void SetEnglish()
    {
        // The same steps as SetLanguage with the English code; SetKorean below does the same for
        // Korean.
        int code = Convert.ToInt32(DataMaster.LanguageType.English);
        PlayerPrefs.SetInt("Language", code);
        PlayerPrefs.Save();
        langType = (DataMaster.LanguageType)code;
    }


    /// <summary>
    /// 한국어 설정.
    /// </summary>
    public void SetKorean()
    {
        int code = Convert.ToInt32(DataMaster.LanguageType.Korean);
        PlayerPrefs.SetInt("Language", code);
        PlayerPrefs.Save();
        langType = (DataMaster.LanguageType)code;
    }

    /// <summary>
    /// 매니저의 모든 코루틴 정지.
    /// </summary>
    public void DestroyManager()
    {
        // Stops every coroutine started on this component, including the click delay and both
        // star-reward popup sequences.
        StopAllCoroutines();
    }

    /// <summary>
    /// 골드 UI수치 설정.
    /// </summary>
    /// <param name="count"></param>
    private void SetGoldUI(int count)
    {
        // Only updates the label; the stored gold is changed by ChangeGoldCount.
        textGoldCount.text = count.ToString();
    }

    /// <summary>
    /// Public entry that sets gold to an absolute amount; it goes through the same cap and save as
    /// AddGold and UseGold.
    /// </summary>
    public void ChangeGold(int count)
    {
        ChangeGoldCount(count);

    }

    /// <summary>
    /// 골드 수치 설정.
    /// </summary>
    /// <param name="count"></param>
    private void ChangeGoldCount(int count)
    {
        // Caps gold at two billion, just under int.MaxValue. There is no lower bound here, so
        // callers keep gold from going negative, as UseGold does. For example, 2,000,000,500 is
        // stored as 2,000,000,000.
        if (count > 2000000000) // Limit.
        {
            count = 2000000000;
        }

        this.gold = count;
        SetGoldUI(this.gold);
        // The label is updated before the save, and every gold change is saved immediately.
        PlayerPrefs.SetInt("Gold", gold);
        PlayerPrefs.Save();

    }


    /// <summary>
    /// 아이템 사용.
    /// </summary>
    /// <param name="type">아이템 타입.</param>
    public void UseItem(DataMaster.ItemType type)
    {
        // Spends one item. When the count is already below 1 it returns before anything is saved.
        // It does not update the in-game count label.
        switch (type)
        {
            case DataMaster.ItemType.Hammer: // 망치.
                if (item1Count < 1) return;
                item1Count--;
                PlayerPrefs.SetInt("Item1", item1Count);
                break;
            case DataMaster.ItemType.Rainbow: // 무지개.
                if (item2Count < 1) return;
                item2Count--;
                PlayerPrefs.SetInt("Item2", item2Count);
                break;
            case DataMaster.ItemType.Pallette: // 팔레트.
                if (item3Count < 1) return;
                item3Count--;
                PlayerPrefs.SetInt("Item3", item3Count);
                break;
            case DataMaster.ItemType.Bomb: // 폭탄.
                if (item4Count < 1) return;
                item4Count--;
                PlayerPrefs.SetInt("Item4", item4Count);
                break;
            case DataMaster.ItemType.BombM: // 폭탄 M.
                if (item5Count < 1) return;
                item5Count--;
                PlayerPrefs.SetInt("Item5", item5Count);
                break;
            // ItemType.End is the sixth item, stored under Item6.
            case DataMaster.ItemType.End: // 정지.
                if (item6Count < 1) return;
                item6Count--;
                PlayerPrefs.SetInt("Item6", item6Count);
                break;
        }
        PlayerPrefs.Save();
    }

    #region 아이템 추가
    /// <summary>
    /// '아이템 충전' 버튼 클릭시 호출됨.
    /// </summary>
    public void OnClickedReChargeButton()
    {
        // Recharges the item that ShowItemAddPopup stored when the popup opened.
        ReChargeItem(selectedItem);
    }

    /// <summary>
    /// Closes the popup, plays a sound and updates the in-game count label. It reads selectedItem,
    /// not the type passed to ReChargeItem, so the label matches only when ReChargeItem was called
    /// with selectedItem.
    /// </summary>
    public void OnSuccessRechargedItem()
    {
        this.HideItemAddPopup();
        AudioManager.getInstance.PlayRankPopupOpenSE();
        switch (this.selectedItem)
        {
            case ItemType.Hammer:
                UIManager.getInstance.SetItemCountText(this.selectedItem, this.item1Count);
                break;
            case ItemType.Rainbow:
                UIManager.getInstance.SetItemCountText(this.selectedItem, this.item2Count);
                break;
            case ItemType.Pallette:
                UIManager.getInstance.SetItemCountText(this.selectedItem, this.item3Count);
                break;
            case ItemType.Bomb:
                UIManager.getInstance.SetItemCountText(this.selectedItem, this.item4Count);
                break;
            case ItemType.BombM:
                UIManager.getInstance.SetItemCountText(this.selectedItem, this.item5Count);
                break;
            case ItemType.End:
                UIManager.getInstance.SetItemCountText(this.selectedItem, this.item6Count);
                break;
        }
    }

    /// <summary>
    /// (소지 X) 아이템 충전 팝업에서 선택한 아이템을 충전.
    /// </summary>
    /// <param name="type">충전할 아이템 타입.</param>
    public void ReChargeItem(DataMaster.ItemType type)
    {
        // Refills an item only when none is held; if the count is above 0 it returns at once. With
        // enough gold it sets the count through MaxItemCount, spends the price and updates the UI;
        // otherwise it opens the charge popup so gold can be bought. Prices are Hammer 500,
        // Rainbow 1000, Pallette 1500, Bomb 3000, BombM 2000 and End 1500, and ShowItemAddPopup
        // displays the same numbers.
        switch (type)
        {
            case ItemType.Hammer:
                if (item1Count > 0)
                    return;

                if (gold >= 500)
                {
                    // The item is granted before gold is spent; the gold test above guarantees
                    // UseGold succeeds, so both happen together. For example, with 700 gold a
                    // Hammer refill sets the count to 3 and leaves 200 gold.
                    this.MaxItemCount(type);
                    UseGold(500);
                    this.OnSuccessRechargedItem();
                }
                else
                {
                    ShowChargePopup();
                }
                break;
            case ItemType.Rainbow:
                if (item2Count > 0)
                    return;

                if (gold >= 1000)
                {
                    this.MaxItemCount(type);
                    UseGold(1000);
                    this.OnSuccessRechargedItem();
                }
                else
                {
                    ShowChargePopup();
                }
                break;
            case ItemType.Pallette:
                if (item3Count > 0)
                    return;

                if (gold >= 1500)
                {
                    this.MaxItemCount(type);
                    UseGold(1500);
                    this.OnSuccessRechargedItem();
                }
                else
                {
                    ShowChargePopup();
                }
                break;
            case ItemType.Bomb:
                if (item4Count > 0)
                    return;

                if (gold >= 3000)
                {
                    this.MaxItemCount(type);
                    UseGold(3000);
                    this.OnSuccessRechargedItem();
                }
                else
                {
                    ShowChargePopup();
                }
                break;
            case ItemType.BombM:
                if (item5Count > 0)
                    return;

                if (gold >= 2000)
                {
                    this.MaxItemCount(type);
                    UseGold(2000);
                    this.OnSuccessRechargedItem();
                }
                else
                {
                    ShowChargePopup();
                }
                break;
            case ItemType.End:
                if (item6Count > 0)
                    return;

                if (gold >= 1500)
                {
                    this.MaxItemCount(type);
                    UseGold(1500);
                    this.OnSuccessRechargedItem();
                }
                else
                {
                    ShowChargePopup();
                }
                break;
        }
    }

    /// <summary>
    /// 아이템 지정 갯수로 설정.
    /// </summary>
    /// <param name="type">설정 할 아이템 타입.</param>
    public void MaxItemCount(DataMaster.ItemType type)
    {
        // Sets rather than adds: each item becomes 3, except End, which becomes 5, matching the
        // three- and five-count images in ShowItemAddPopup.
        switch (type)
        {
            case DataMaster.ItemType.Hammer:
                item1Count = 3;
                PlayerPrefs.SetInt("Item1", item1Count);
                break;
            case DataMaster.ItemType.Rainbow:
                item2Count = 3;
                PlayerPrefs.SetInt("Item2", item2Count);
                break;
            case DataMaster.ItemType.Pallette:
                item3Count = 3;
                PlayerPrefs.SetInt("Item3", item3Count);
                break;
            case DataMaster.ItemType.Bomb:
                item4Count = 3;
                PlayerPrefs.SetInt("Item4", item4Count);
                break;
            case DataMaster.ItemType.BombM:
                item5Count = 3;
                PlayerPrefs.SetInt("Item5", item5Count);
                break;
            case DataMaster.ItemType.End:
                item6Count = 5;
                PlayerPrefs.SetInt("Item6", item6Count);
                break;
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 아이템 갯수 늘리기.
    /// </summary>
    /// <param name="type">늘릴 아이템 타입.</param>
    /// <param name="count">일단 더할 갯수.</param>
    public void AddItemCount(DataMaster.ItemType type, int count = 1)
    {
        // Adds count to the item and saves. The count is not checked, so a negative value lowers
        // the item, and no cap applies. UseStarReward and BuyItem grant items through this method.
        switch (type)
        {
            case DataMaster.ItemType.Hammer:
                item1Count += count;
                PlayerPrefs.SetInt("Item1", item1Count);
                break;
            case DataMaster.ItemType.Rainbow:
                item2Count += count;
                PlayerPrefs.SetInt("Item2", item2Count);
                break;
            case DataMaster.ItemType.Pallette:
                item3Count += count;
                PlayerPrefs.SetInt("Item3", item3Count);
                break;
            case DataMaster.ItemType.Bomb:
                item4Count += count;
                PlayerPrefs.SetInt("Item4", item4Count);
                break;
            case DataMaster.ItemType.BombM:
                item5Count += count;
                PlayerPrefs.SetInt("Item5", item5Count);
                break;
            case DataMaster.ItemType.End:
                item6Count += count;
                PlayerPrefs.SetInt("Item6", item6Count);
                break;
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Overwrites the count with the given value and saves; when no count is passed, the default of
    /// 1 is used.
    /// </summary>
    public void SetItemCount(DataMaster.ItemType type, int count = 1)
    {
        switch (type)
        {
            case DataMaster.ItemType.Hammer:
                item1Count = count;
                PlayerPrefs.SetInt("Item1", item1Count);
                break;
            case DataMaster.ItemType.Rainbow:
                item2Count = count;
                PlayerPrefs.SetInt("Item2", item2Count);
                break;
            case DataMaster.ItemType.Pallette:
                item3Count = count;
                PlayerPrefs.SetInt("Item3", item3Count);
                break;
            case DataMaster.ItemType.Bomb:
                item4Count = count;
                PlayerPrefs.SetInt("Item4", item4Count);
                break;
            case DataMaster.ItemType.BombM:
                item5Count = count;
                PlayerPrefs.SetInt("Item5", item5Count);
                break;
            case DataMaster.ItemType.End:
                item6Count = count;
                PlayerPrefs.SetInt("Item6", item6Count);
                break;
        }
        PlayerPrefs.Save();
    }
    #endregion

    #region 골드 추가

    /// <summary>
    /// 골드 증가.
    /// </summary>
    /// <param name="count">일단 더할 갯수.</param>
    public void AddGold(int count = 1)
    {
        // Goes through ChangeGoldCount, so the sum is capped at two billion and saved. For
        // example, 1,999,999,000 plus 5,500 is stored as 2,000,000,000.
        ChangeGoldCount(gold + count);
    }

    public void UseGold(int count = 1)
    {
        // Returns silently when gold is 0 or less or the spend would go below zero, so a caller
        // that needs to know must check gold first, as ReChargeItem does. For example, with 300
        // gold a spend of 500 leaves gold at 300.
        if (gold <= 0 || (gold - count) < 0) return;
        ChangeGoldCount(gold - count);
    }

    #endregion

    #region 별보상 추가, 사용, 팝업
    /// <summary>
    /// 별 보상 개수 설정.
    /// </summary>
    /// <param name="count"></param>
    public void SetStarReward(int count = 1)
    {
        // Sets the saved star count and resets the in-game counter to it, which discards any
        // unsaved progress shown by ChangeStarRewardTextGame.
        starRewardCount = starRewardTextGameValue = count;
        PlayerPrefs.SetInt("StarReward", starRewardCount);
        PlayerPrefs.Save();

        bool isClear = false;

        // Shows the count against the current box's goal and decides whether the box can be
        // opened. For example, with starRewardCountNum 1 and 17 stars, both labels read 17 /15 and
        // isClear is true.
        switch (starRewardCountNum)
        {
            case 0:
                textstarRewardGame.text = textstarRewardMain.text = string.Format("{0} /{1}", starRewardCount, 5);
                isClear = starRewardCount >= 5;
                break;
            case 1:
                textstarRewardGame.text = textstarRewardMain.text = string.Format("{0} /{1}", starRewardCount, 15);
                isClear = starRewardCount >= 15;
                break;
            case 2:
                textstarRewardGame.text = textstarRewardMain.text = string.Format("{0} /{1}", starRewardCount, 30);
                isClear = starRewardCount >= 30;
                break;
            case 3:
                textstarRewardGame.text = textstarRewardMain.text = string.Format("{0} /{1}", starRewardCount, 50);
                isClear = starRewardCount >= 50;
                break;
            default:
                textstarRewardGame.text = textstarRewardMain.text = string.Format("{0} /{1}", starRewardCount, 100);
                isClear = starRewardCount >= 100;
                break;
        }

        // The mark and the pulsing icon tween follow isClear. The tween is reset on every call and
        // replayed only when the box can be opened; otherwise it rests at its start.
        this.objStarRewardIconMark.SetActive(isClear);

        this.tweenScaleStarRewardIconEffect.enabled = isClear;
        this.tweenScaleStarRewardIconEffect.ResetToBeginning();
        if(isClear)
        {
            this.tweenScaleStarRewardIconEffect.PlayForward();
        }
    }

    /// <summary>
    /// Adds to the saved count through SetStarReward, so the label, the save and the clear mark all
    /// update.
    /// </summary>
    public void AddStarReward(int count = 1)
    {
        SetStarReward(starRewardCount + count);
    }

    /// <summary>
    /// 별 보상 사용.
    /// </summary>
    public void UseStarReward()
    {
        // Opens one box if enough stars are held; otherwise it returns with nothing changed. The
        // goal is spent and the surplus carried over, then two cards are drawn, granted
        // immediately, and the reveal animation starts.
        int maxValue = 0;

        switch(starRewardCountNum)
        {
            case 0:
                maxValue = 5;
                break;
            case 1:
                maxValue = 15;
                break;
            case 2:
                maxValue = 30;
                break;
            case 3:
                maxValue = 50;
                break;
            default:
                maxValue = 100;
                break;
        }

        if (starRewardCount < maxValue)
        {
            return;
        }
        
        // The box counter rises before SetStarReward runs, so the label shows the surplus against
        // the next goal. For example, 17 stars at counter 1 become counter 2 with 2 stars, and the
        // label reads 2 /30.
        starRewardCountNum++;
        PlayerPrefs.SetInt("StarRewardNum", starRewardCountNum);
        PlayerPrefs.Save();
        SetStarReward(starRewardCount - maxValue);

        int[] rewardCards = new int[2]; // 아이템 랜덤

        // The first card rolls in 0 to 6199: card 0 on 200 values, 1 on 500, 2 on 1000, 3 on 2000
        // and 4 on the remaining 2500, so card 5 can never come first.
        int roll = UnityEngine.Random.Range(0, 6200);

        if (roll < 200)
        {
            rewardCards[0] = 0;
        }
        else if (roll >= 200 && roll < 700)
        {
            rewardCards[0] = 1;
        }
        else if (roll >= 700 && roll < 1700)
        {
            rewardCards[0] = 2;
        }
        else if (roll >= 1700 && roll < 3700)
        {
            rewardCards[0] = 3;
        }
        else
        {
            rewardCards[0] = 4;
        }

        // The second card rolls over a wider range, 0 to 9199, whose extra 3000 values give card
        // 5.
        roll = UnityEngine.Random.Range(0, 9200);

        if (roll < 200)
        {
            rewardCards[1] = 0;
        }
        else if (roll >= 200 && roll < 700)
        {
            rewardCards[1] = 1;
        }
        else if (roll >= 700 && roll < 1700)
        {
            rewardCards[1] = 2;
        }
        else if (roll >= 1700 && roll < 3700)
        {
            rewardCards[1] = 3;
        }
        else if (roll >= 3700 && roll < 6200)
        {
            rewardCards[1] = 4;
        }
        else
        {
            rewardCards[1] = 5;
        }

        // Keeps the two cards different: on a tie, the second moves up by one. The first card is
        // at most 4, so the second stays within 1 to 5; for example, two 4s make the second a 5,
        // the gold card.
        if (rewardCards[0] == rewardCards[1])
        {
            rewardCards[1]++;
        }

        // Cards 0 to 4 give one BombM, Pallette, Rainbow, Hammer or End; 5 or any other value
        // gives 100 gold. Rewards are saved here, before the animation, so stopping the popup
        // early loses nothing.
        for (int i = 0; i < rewardCards.Length; i++)
        {
            switch (rewardCards[i])
            {
                case 0:
                    AddItemCount(DataMaster.ItemType.BombM, 1);
                    break;
                case 1:
                    AddItemCount(DataMaster.ItemType.Pallette, 1);
                    break;
                case 2:
                    AddItemCount(DataMaster.ItemType.Rainbow, 1);
                    break;
                case 3:
                    AddItemCount(DataMaster.ItemType.Hammer, 1);
                    break;
                case 4:
                    AddItemCount(DataMaster.ItemType.End, 1);
                    break;
                default:
                    AddGold(100);
                    break;
            }
        }

        // The same two values choose the card sprites, so the pictures match the rewards.
        StartCoroutine(PlayOpenStarRewardPopup(rewardCards[0],rewardCards[1]));
    }

    /// <summary>
    /// 별보상 팝업 보여줌.
    /// </summary>
    public void ShowStarRewardPopup()
    {
        // Uses the same goal table as UseStarReward and opens the popup only when the box can be
        // opened; otherwise the click does nothing.
        int maxValue = 0;

        switch (starRewardCountNum)
        {
            case 0:
                maxValue = 5;
                break;
            case 1:
                maxValue = 15;
                break;
            case 2:
                maxValue = 30;
                break;
            case 3:
                maxValue = 50;
                break;
            default:
                maxValue = 100;
                break;
        }

        if (starRewardCount < maxValue)
        {
            return;
        }

        StartCoroutine(PlayShowStarRewardPopup());

    }
    /// <summary>
    /// Shows the closed box with the cards and both buttons hidden. After 0.6 s it plays the box
    /// sound, and 0.2 s later it reveals the OK button. WaitForSeconds uses scaled time, so the
    /// sequence stalls while Time.timeScale is 0.
    /// </summary>
    IEnumerator PlayShowStarRewardPopup()
    {
        objStarRewardPopup.SetActive(true);
        objStarRewardOKButton.SetActive(false);
        objStarRewardCloseButton.SetActive(false);
        imageStarRewardBox.sprite = ResourceManager.getInstance.starRewardBoxCloseSprite;
        tweenScaleStarRewardBoxEffect.ResetToBeginning();
        tweenScaleStarRewardBoxEffect.enabled = false;

        for(int i = 0; i < imageStarRewardCards.Length; i++)
        {
            tweenScaleStarRewardCards[i].ResetToBeginning();
            tweenPositionStarRewardCards[i].ResetToBeginning();
            imageStarRewardCards[i].gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(0.6f);
        AudioManager.getInstance.PlayGiftBoxInSE();
        yield return new WaitForSeconds(0.2f);

        objStarRewardOKButton.SetActive(true);
    }

    /// <summary>
    /// After 0.2 s it swaps in the open box, then reveals each card 0.2 s apart with its scale and
    /// move tweens, and shows the close button 0.8 s after the last card. Values 0 to 4 pick
    /// sprites 0 to 4; 5 or anything higher, including the defaults 5 and 6, uses sprite 5.
    /// </summary>
    IEnumerator PlayOpenStarRewardPopup(int firstCard = 5, int secondCard = 6)
    {
        yield return new WaitForSeconds(0.2f);
        AudioManager.getInstance.PlayGiftBoxOpenSE();
        imageStarRewardBox.sprite = ResourceManager.getInstance.starRewardBoxOpenSprite;
        tweenScaleStarRewardBoxEffect.ResetToBeginning();
        tweenScaleStarRewardBoxEffect.PlayForward();
        for(int i = 0; i < imageStarRewardCards.Length; i++)
        {
            // The first image shows firstCard, and every later image shows secondCard.
            switch (i == 0 ? firstCard : secondCard)
            {
                case 0:
                    imageStarRewardCards[i].sprite = ResourceManager.getInstance.starRewardCardSprites[0];
                    break;
                case 1:
                    imageStarRewardCards[i].sprite = ResourceManager.getInstance.starRewardCardSprites[1];
                    break;
                case 2:
                    imageStarRewardCards[i].sprite = ResourceManager.getInstance.starRewardCardSprites[2];
                    break;
                case 3:
                    imageStarRewardCards[i].sprite = ResourceManager.getInstance.starRewardCardSprites[3];
                    break;
                case 4:
                    imageStarRewardCards[i].sprite = ResourceManager.getInstance.starRewardCardSprites[4];
                    break;
                default:
                    imageStarRewardCards[i].sprite = ResourceManager.getInstance.starRewardCardSprites[5];
                    break;
            }
            imageStarRewardCards[i].gameObject.SetActive(true);
            tweenScaleStarRewardCards[i].ResetToBeginning();
            tweenScaleStarRewardCards[i].PlayForward();
            tweenPositionStarRewardCards[i].ResetToBeginning();
            tweenPositionStarRewardCards[i].PlayForward();
            yield return new WaitForSeconds(0.2f);
        }
        yield return new WaitForSeconds(0.8f);

        objStarRewardCloseButton.SetActive(true);
    }

    /// <summary>
    /// 별보상 팝업 숨김.
    /// </summary>
    public void HideStarRewardPopup()
    {
        // Hides only the popup object; an open animation already running keeps going and can still
        // turn the close button on.
        objStarRewardPopup.SetActive(false);
    }


    /// <summary>
    /// 별보상 버튼 클릭시 팝업 보여줌.
    /// </summary>
    public void OnClickedGetStarReward()
    {
        ShowStarRewardPopup();
    }

    /// <summary>
    /// 선물 오픈 버튼 클릭시.
    /// </summary>
    public void OnClickedOpenStarReward()
    {
        // Hides both buttons first, which also makes Escape in the menu ignore this popup until
        // the close button returns at the end of the animation.
        objStarRewardOKButton.SetActive(false);
        objStarRewardCloseButton.SetActive(false);
        UseStarReward();
    }


    /// <summary>
    /// 별보상 팝업에서 닫기 버튼 클릭시.
    /// </summary>
    public void OnClickedCloseStarReward()
    {
        HideStarRewardPopup();
    }
    #endregion

    /// <summary>
    /// 별 보상 인 게임 처리.
    /// </summary>
    /// <param name="value"></param>
    public void ChangeStarRewardTextGame(int value = 0)
    {
        // Adds to the display counter only and redraws the in-game label against the current goal.
        // Nothing is saved, and the menu label stays unchanged; the default of 0 just redraws.
        starRewardTextGameValue += value;
        switch (starRewardCountNum)
        {
            case 0:
                textstarRewardGame.text = string.Format("{0} /{1}", starRewardTextGameValue, 5);
                break;
            case 1:
                textstarRewardGame.text = string.Format("{0} /{1}", starRewardTextGameValue, 15);
                break;
            case 2:
                textstarRewardGame.text = string.Format("{0} /{1}", starRewardTextGameValue, 30);
                break;
            case 3:
                textstarRewardGame.text = string.Format("{0} /{1}", starRewardTextGameValue, 50);
                break;
            default:
                textstarRewardGame.text = string.Format("{0} /{1}", starRewardTextGameValue, 100);
                break;
        }
    }
    /// <summary>
    /// Drops unsaved in-game progress by copying the saved count back and redrawing the in-game
    /// label.
    /// </summary>
    public void ResetStarRewardTextGame()
    {
        starRewardTextGameValue = starRewardCount;
        switch (starRewardCountNum)
        {
            case 0:
                textstarRewardGame.text = string.Format("{0} /{1}", starRewardTextGameValue, 5);
                break;
            case 1:
                textstarRewardGame.text = string.Format("{0} /{1}", starRewardTextGameValue, 15);
                break;
            case 2:
                textstarRewardGame.text = string.Format("{0} /{1}", starRewardTextGameValue, 30);
                break;
            case 3:
                textstarRewardGame.text = string.Format("{0} /{1}", starRewardTextGameValue, 50);
                break;
            default:
                textstarRewardGame.text = string.Format("{0} /{1}", starRewardTextGameValue, 100);
                break;
        }
    }

    /// <summary>
    /// 하트 UI 보여줌.
    /// </summary>
    public void ShowHeartUI()
    {
        // Shows the heart UI by moving it to y 500, but does nothing in debug mode; HideHeartUI
        // always moves it off-screen to y 2500.
        if (MenuManager.getInstance.debugMode) return;

        objHeartUI.transform.localPosition = new Vector3(-170f, 500f);
    }

    /// <summary>
    /// 하트 UI 숨김.
    /// </summary>
    public void HideHeartUI()
    {
        objHeartUI.transform.localPosition = new Vector3(-170f, 2500f);
    }

    /// <summary>
    /// 충전 팝업 보여줌.
    /// </summary>
    public void ShowChargePopup()
    {
        // During play, stops game time and shows the black frame before the store appears. It also
        // rechecks ad removal, which can move the purchase buttons, and scrolls the store to the
        // top, normalized position 1.
        objChargePopup.SetActive(true);
        if (isGaming)
        {
            GameMaster.getInstance.SetGameTimePass(false); // 게임 정지.
            UIManager.getInstance.SetActiveAllBlackFrame(true);
        }
        CheckHaveRemoveAds();
        ShowHeartUI(); // 하트 UI 표시.
        objStoreAdButton.SetActive(true);

        this.scrollViewStore.verticalNormalizedPosition = 1.0f;
    }

    /// <summary>
    /// 충전 팝업 숨김.
    /// </summary>
    public void HideChargePopup()
    {
        // During play, the black frame and heart UI are removed only when none of the popups
        // listed below still needs them.
        objChargePopup.SetActive(false);
        if (isGaming)
        {
            if (
                !UIManager.getInstance.IsActivedClearPopup() &&
                !UIManager.getInstance.IsActivedContinuePopup() &&
                !UIManager.getInstance.IsActivedGameOverPopup() &&
                !UIManager.getInstance.IsActivedRankClearPopup() &&
                !UIManager.getInstance.IsActivedRankContinuePopup() &&
                !MenuManager.getInstance.IsActivedInfoPopup() &&
                !IsActivedItemAddPopup()
                )
            {
                UIManager.getInstance.SetActiveAllBlackFrame(false);
                HideHeartUI();
            }

            // Game time stays stopped while the item-add popup is open, because HideItemAddPopup
            // is what restarts it.
            if (!objItemAddPopup.activeSelf) // 아이템 추가 팝업이 가시화되어있지 않을때만 적용.
                GameMaster.getInstance.SetGameTimePass(true); // 게임 재생.    
        }
    }

    /// <summary>
    /// This method, ShowRestorePopup and ShowErrorPopup share one error popup with different text
    /// images. English uses the EN image and every other language the KR one, and SetNativeSize
    /// then fits the image to its sprite.
    /// </summary>
    private void ShowOwnedProductPopup()
    {
        this.objErrorPopup.SetActive(true);
        this.imageErrorText.sprite = this.LangType == LanguageType.English ? ResourceManager.getInstance.ownedTextEN : ResourceManager.getInstance.ownedTextKR;
        this.imageErrorText.SetNativeSize();
    }

    private void ShowRestorePopup()
    {
        this.objErrorPopup.SetActive(true);
        this.imageErrorText.sprite = this.LangType == LanguageType.English ? ResourceManager.getInstance.restoreTextEN : ResourceManager.getInstance.restoreTextKR;
        this.imageErrorText.SetNativeSize();        
    }

    /// <summary>
    /// 에러 팝업 보여줌.
    /// </summary>
    public void ShowErrorPopup()
    {
        objErrorPopup.SetActive(true);
        imageErrorText.sprite = this.LangType == LanguageType.English ? ResourceManager.getInstance.errorTextEN : ResourceManager.getInstance.errorTextKR;
        imageErrorText.SetNativeSize();
    }

    public void ShowGoldRewardPopup()
    {
        objGoldRewardPopup.SetActive(true);
        // The coin icon differs between gameplay and the menu.
        imageRewardGoldIcon.sprite = isGaming ? ResourceManager.getInstance.RewardCoin2Sprite : ResourceManager.getInstance.RewardCoinSprite;
        imageRewardGoldIcon.SetNativeSize();
    }

    public void HideGoldRewardPopup()
    {
        objGoldRewardPopup.SetActive(false);
    }

    /// <summary>
    /// Sets the ad request type to HeartCharge and shows the reward step popup with the matching
    /// coin art; no ad loads until OnClickedRewardToBonusGoldButton.
    /// </summary>
    public void OnClickedRewardToGoldButton()
    {
        AdManager.getInstance.SetAdRequestType(DataMaster.AdRequestType.HeartCharge);
        imageRewardStepBox.sprite = isGaming ? ResourceManager.getInstance.RewardCoin2Sprite : ResourceManager.getInstance.RewardCoinSprite;
        imageRewardStepBox.SetNativeSize();
        ShowRewardStepPopup();
    }

    /// <summary>
    /// Closes the step popup and sets the request type before LoadRewardAD is called; the continue
    /// button below differs only in requesting ContinueGame.
    /// </summary>
    public void OnClickedRewardToBonusGoldButton()
    {
        HideRewardStepPopup();
        AdManager.getInstance.SetAdRequestType(DataMaster.AdRequestType.HeartCharge);
        AdManager.getInstance.LoadRewardAD();
    }

    public void OnClickedRewardToContinueButton()
    {
        HideRewardStepPopup();
        AdManager.getInstance.SetAdRequestType(DataMaster.AdRequestType.ContinueGame);
        AdManager.getInstance.LoadRewardAD();
    }

    public void ShowRewardStepPopup()
    {
        objRewardStepPopup.SetActive(true);
    }

    public void HideRewardStepPopup()
    {
        objRewardStepPopup.SetActive(false);
    }

    public void HideErrorPopup()
    {
        objErrorPopup.SetActive(false);
    }

    /// <summary>
    /// 아이템 추가 팝업 보여줌.
    /// </summary>
    /// <param name="type"></param>
    public void ShowItemAddPopup(DataMaster.ItemType type)
    {
        // During play, stops game time and input and shows the heart UI; HideItemAddPopup reverses
        // each step. The type is stored in selectedItem for the recharge button.
        if (isGaming) // 게임 중일 경우.
        {
            UIManager.getInstance.SetActiveAllBlackFrame(true);
            GameMaster.getInstance.SetGameTimePass(false); // 게임 Pass.
            GameMaster.getInstance.SetGamePlayable(false);
            ShowHeartUI();
        }

        objItemAddPopup.SetActive(true);


        tweenPositionPopupItemAdd.ResetToBeginning();
        tweenPositionPopupItemAdd.PlayForward();
        selectedItem = type;
        // The enum value doubles as the index into the name, text and icon arrays; for example, a
        // value of 2 shows the third entry of each.
        int itemIndex = (int)type;


        // The displayed prices match what ReChargeItem charges; End shows the five-count image
        // because MaxItemCount gives it 5.
        switch (type)
        {
            case DataMaster.ItemType.Hammer:
                textUseGoldCount.text = 500.ToString();
                imageItemCost.sprite = ResourceManager.getInstance.itemCountSpriteThree;
                break;
            case DataMaster.ItemType.Rainbow:
                textUseGoldCount.text = 1000.ToString();
                imageItemCost.sprite = ResourceManager.getInstance.itemCountSpriteThree;
                break;
            case DataMaster.ItemType.Pallette:
                textUseGoldCount.text = 1500.ToString();
                imageItemCost.sprite = ResourceManager.getInstance.itemCountSpriteThree;
                break;
            case DataMaster.ItemType.Bomb:
                textUseGoldCount.text = 3000.ToString();
                imageItemCost.sprite = ResourceManager.getInstance.itemCountSpriteThree;
                break;
            case DataMaster.ItemType.BombM:
                textUseGoldCount.text = 2000.ToString();
                imageItemCost.sprite = ResourceManager.getInstance.itemCountSpriteThree;
                break;
            case DataMaster.ItemType.End:
                textUseGoldCount.text = 1500.ToString();
                imageItemCost.sprite = ResourceManager.getInstance.itemCountSpriteFive;
                break;
        }
        for (int i = 0; i < textItemName.Length; i++)
        {
            textItemName[i].gameObject.SetActive(itemIndex == i);
            textItemText[i].gameObject.SetActive(itemIndex == i);
        }
        // The icon changes only when the index fits the icon array; otherwise the previous sprite
        // remains.
        if (itemIndex < ResourceManager.getInstance.itemIcons.Length)
        {
            imageItemIcon.sprite = ResourceManager.getInstance.itemIcons[itemIndex];
        }

        imageItemName.SetNativeSize();
        imageItemIcon.SetNativeSize();
        imageItemText.SetNativeSize();
        imageItemCost.SetNativeSize();
    }

    /// <summary>
    /// 아이템 추가 팝업 숨김.
    /// </summary>
    public void HideItemAddPopup()
    {
        // During play, removes the black frame, restarts game time and input, and hides the heart
        // UI, reversing ShowItemAddPopup.
        if (isGaming) // 게임 중일 경우.
        {
            UIManager.getInstance.SetActiveAllBlackFrame(false);
            GameMaster.getInstance.SetGameTimePass(true); // 게임 Pass.
            GameMaster.getInstance.SetGamePlayable(true);
            HideHeartUI();
        }
        objItemAddPopup.SetActive(false);
        
    }

    /// <summary>
    /// 충전 팝업이 활성화 되어있는지 여부.
    /// </summary>
    /// <returns></returns>
    public bool IsActivedChargePopup()
    {
        // These checks read activeSelf, the object's own flag, and Update relies on them to decide
        // which popup Escape closes.
        return objChargePopup.activeSelf;
    }

    public bool IsActivedGoldRewardPopup()
    {
        return objGoldRewardPopup.activeSelf;
    }

    public bool IsActivedRewardStepPopup()
    {
        return objRewardStepPopup.activeSelf;
    }

    public bool IsActivedStarRewardPopup()
    {
        return objStarRewardPopup.activeSelf;
    }

    public bool IsActivedErrorPopup()
    {
        return objErrorPopup.activeSelf;
    }

    /// <summary>
    /// 아이템 팝업이 활성화 되어있는지 여부.
    /// </summary>
    /// <returns></returns>
    public bool IsActivedItemAddPopup()
    {
        return objItemAddPopup.activeSelf;
    }

    /// <summary>
    /// 별보상 팝업의 버튼이 활성화 되어있는지 여부.
    /// </summary>
    /// <returns></returns>
    public bool IsActivedStarRewardButton()
    {
        // True once either button is on; both are off while the box is opening.
        return objStarRewardOKButton.activeSelf || objStarRewardCloseButton.activeSelf;
    }

    /// <summary>
    /// Any failed purchase shows the generic error popup.
    /// </summary>
    public void BuyItemFailed()
    {
        ShowErrorPopup();
    }

    /// <summary>
    /// Grants the content of a completed Unity IAP purchase by product id: gold packs add gold,
    /// packages add gold and items, and remove_ads sets the ad flag. Every grant saves at once
    /// through AddGold or AddItemCount, and each case sends a purchase event to AppsFlyer with a
    /// fixed revenue string in USD. An unknown id does nothing.
    /// </summary>
    public void BuyItem(Product product)
    {
        switch (product.definition.id)
        {
            // 골드 충전.
            case "gold_01":
                AddGold(1000);
                AppsFlyer.trackRichEvent(AFInAppEvents.PURCHASE, new System.Collections.Generic.Dictionary<string, string>()
                {
                    { AFInAppEvents.CONTENT_ID, product.definition.id },
                    { AFInAppEvents.CONTENT_TYPE, product.definition.id },
                    { AFInAppEvents.REVENUE, "0.99" },
                    { AFInAppEvents.CURRENCY, "USD" }
                });
                break;
            case "gold_02":
                AddGold(5500);
                AppsFlyer.trackRichEvent(AFInAppEvents.PURCHASE, new System.Collections.Generic.Dictionary<string, string>()
                {
                    { AFInAppEvents.CONTENT_ID, product.definition.id },
                    { AFInAppEvents.CONTENT_TYPE, product.definition.id },
                    { AFInAppEvents.REVENUE, "4.99" },
                    { AFInAppEvents.CURRENCY, "USD" }
                });
                break;
            case "gold_03":
                AddGold(12000);
                AppsFlyer.trackRichEvent(AFInAppEvents.PURCHASE, new System.Collections.Generic.Dictionary<string, string>()
                {
                    { AFInAppEvents.CONTENT_ID, product.definition.id },
                    { AFInAppEvents.CONTENT_TYPE, product.definition.id },
                    { AFInAppEvents.REVENUE, "9.99" },
                    { AFInAppEvents.CURRENCY, "USD" }
                });
                break;
            case "gold_04":
                AddGold(39000);
                AppsFlyer.trackRichEvent(AFInAppEvents.PURCHASE, new System.Collections.Generic.Dictionary<string, string>()
                {
                    { AFInAppEvents.CONTENT_ID, product.definition.id },
                    { AFInAppEvents.CONTENT_TYPE, product.definition.id },
                    { AFInAppEvents.REVENUE, "29.99" },
                    { AFInAppEvents.CURRENCY, "USD" }
                });
                break;
            case "gold_05":
                AddGold(200000);
                AppsFlyer.trackRichEvent(AFInAppEvents.PURCHASE, new System.Collections.Generic.Dictionary<string, string>()
                {
                    { AFInAppEvents.CONTENT_ID, product.definition.id },
                    { AFInAppEvents.CONTENT_TYPE, product.definition.id },
                    { AFInAppEvents.REVENUE, "89.99" },
                    { AFInAppEvents.CURRENCY, "USD" }
                });
                break;
            // 패키지 충전.
            case "package_01":
                // package_01 adds 2000 gold, 3 End, 3 Hammer and 2 of each other item; the next
                // two packages follow the same pattern with larger amounts.
                AddGold(2000);
                AddItemCount(DataMaster.ItemType.End, 3);
                AddItemCount(DataMaster.ItemType.Hammer, 3);
                AddItemCount(DataMaster.ItemType.Rainbow, 2);
                AddItemCount(DataMaster.ItemType.Pallette, 2);
                AddItemCount(DataMaster.ItemType.Bomb, 2);
                AddItemCount(DataMaster.ItemType.BombM, 2);
                AppsFlyer.trackRichEvent(AFInAppEvents.PURCHASE, new System.Collections.Generic.Dictionary<string, string>()
                {
                    { AFInAppEvents.CONTENT_ID, product.definition.id },
                    { AFInAppEvents.CONTENT_TYPE, product.definition.id },
                    { AFInAppEvents.REVENUE, "4.49" },
                    { AFInAppEvents.CURRENCY, "USD" }
                });
                break;
            case "package_02":
                AddGold(5000);
                AddItemCount(DataMaster.ItemType.End, 10);
                AddItemCount(DataMaster.ItemType.Hammer, 10);
                AddItemCount(DataMaster.ItemType.Rainbow, 3);
                AddItemCount(DataMaster.ItemType.Pallette, 3);
                AddItemCount(DataMaster.ItemType.Bomb, 3);
                AddItemCount(DataMaster.ItemType.BombM, 3);
                AppsFlyer.trackRichEvent(AFInAppEvents.PURCHASE, new System.Collections.Generic.Dictionary<string, string>()
                {
                    { AFInAppEvents.CONTENT_ID, product.definition.id },
                    { AFInAppEvents.CONTENT_TYPE, product.definition.id },
                    { AFInAppEvents.REVENUE, "8.99" },
                    { AFInAppEvents.CURRENCY, "USD" }
                });
                break;
            case "package_03":
                AddGold(20000);
                AddItemCount(DataMaster.ItemType.End, 20);
                AddItemCount(DataMaster.ItemType.Hammer, 20);
                AddItemCount(DataMaster.ItemType.Rainbow, 10);
                AddItemCount(DataMaster.ItemType.Pallette, 10);
                AddItemCount(DataMaster.ItemType.Bomb, 10);
                AddItemCount(DataMaster.ItemType.BombM, 10);
                AppsFlyer.trackRichEvent(AFInAppEvents.PURCHASE, new System.Collections.Generic.Dictionary<string, string>()
                {
                    { AFInAppEvents.CONTENT_ID, product.definition.id },
                    { AFInAppEvents.CONTENT_TYPE, product.definition.id },
                    { AFInAppEvents.REVENUE, "26.99" },
                    { AFInAppEvents.CURRENCY, "USD" }
                });
                break;

            // 광고 제거.
            case "remove_ads":
                // The purchase event is sent only if ads were not already removed, but
                // SetRemoveAds runs either way.
                if(!this.IsRemovedAds)
                {
                    AppsFlyer.trackRichEvent(AFInAppEvents.PURCHASE, new System.Collections.Generic.Dictionary<string, string>()
                    {
                        { AFInAppEvents.CONTENT_ID, product.definition.id },
                        { AFInAppEvents.CONTENT_TYPE, product.definition.id },
                        { AFInAppEvents.REVENUE, "2.99" },
                        { AFInAppEvents.CURRENCY, "USD" }
                    });
                }
                // 광고 제거 처리.
                SetRemoveAds(true);
                break;
        }
    }

    /// <summary>
    /// Matches the flag to the store receipt for the ad-removal product. It returns early when ads
    /// are already removed, when no IAPButton can be found, or when the store has no such product.
    /// Otherwise SetRemoveAds follows hasReceipt, so without a receipt the purchase buttons stay on
    /// screen.
    /// </summary>
    public void CheckHaveRemoveAds(bool isRestore = false)
    {
        if (this.isRemovedAds)
            return;

        if (!this.iAPButtonAdRemove)
        {
            this.iAPButtonAdRemove = this.objiAPCheckButton.GetComponent<IAPButton>();
        }

        if (!this.iAPButtonAdRemove)
            return;
        Product product = CodelessIAPStoreListener.Instance.GetProduct(this.iAPButtonAdRemove.productId);
        if (null == product)
            return;

        // The restore message appears only when a restore request finds a receipt.
        if (isRestore && product.hasReceipt)
            this.ShowRestorePopup();

        SetRemoveAds(product.hasReceipt);
    }

    /// <summary>
    /// Reacts only when ads are already removed, telling the player the product is owned.
    /// </summary>
    public void OnClickedRemoveAdsButton()
    {
        if (this.isRemovedAds)
        {
            ShowOwnedProductPopup();
        }
    }

    /// <summary>
    /// Runs only while ads are still shown; CheckHaveRemoveAds then removes them if a receipt
    /// exists.
    /// </summary>
    public void OnClickedRestoreBuyButton()
    {
        if (this.isRemovedAds)
            return;

        CheckHaveRemoveAds(true);
    }

    /// <summary>
    /// Only true is saved. Passing false changes the field and buttons for this session but leaves
    /// any stored 1, which Init reads back on the next launch.
    /// </summary>
    private void SetRemoveAds(bool isOn)
    {
        if (isOn)
        {
            PlayerPrefs.SetInt("RemoveAds", 1);
            PlayerPrefs.Save();
            AdManager.getInstance.HideAllAds();
        }

        this.isRemovedAds = isOn;
        // Buttons are hidden by moving them to y 2500 and shown at fixed positions: the main
        // button at y -701, the menu button at (-180, 345) and the stage button at (-290, 735).
        this.objiAPButton.transform.localPosition = Vector2.up * ((isOn) ? 2500f : -701f);
        this.objiAPMenuButton.transform.localPosition = new Vector2(-180f, ((isOn) ? 2500f : 345f));
        this.objiAPStageButton.transform.localPosition = new Vector2(-290f, ((isOn) ? 2500f : 735f));
        AdManager.getInstance.SetRemoveAds(isOn);

    }

    /// <summary>
    /// 설정 팝업 보여줌.
    /// </summary>
    public void ShowOptionPopup()
    {
        // Opening the option popup always closes the language popup inside it.
        objOptionPopup.SetActive(true);
        objOptionLangPopup.SetActive(false);
    }

    /// <summary>
    /// 설정 팝업 숨김.
    /// </summary>
    public void HideOptionPopup()
    {
        objOptionPopup.SetActive(false);
        objOptionLangPopup.SetActive(false);
    }


    /// <summary>
    /// 설정 언어 팝업 보여줌.
    /// </summary>
    public void ShowOptionLangPopup()
    {
        objOptionLangPopup.SetActive(true);
    }

    public void OnClickedGoRankGame()
    {
    }

    /// <summary>
    /// 설정 언어 팝업 숨김.
    /// </summary>
    public void HideOptionLangPopup()
    {
        objOptionLangPopup.SetActive(false);
    }

    /// <summary>
    /// 순위 점수에 따른 등급 반환.
    /// </summary>
    /// <param name="type">순위전 종류.</param>
    /// <param name="scoreRank">순위 점수.</param>
    /// <returns>등급 0~ 9</returns>
    public int GetRankGrade(RankGameType type, int scoreRank = -1)
    {

        // Returns a grade from 0, the best, to 9. With the default of -1, the stored record for
        // the mode is used, and a stored 0 returns -1, meaning no record yet. An explicit 0 grades
        // as 9. Each mode has its own thresholds, tested from the highest down, and an unknown
        // mode returns 9.
        switch (type)
        {
            case RankGameType.TurnScore:
                if (scoreRank == -1)
                {
                    if (rankRecordTurnScore == 0) return -1;
                    scoreRank = rankRecordTurnScore;
                }

                // For example, a TurnScore of 12000 fails the 30000, 21000 and 15000 tests and
                // passes 10000, giving grade 3; anything below 3500 is grade 9.
                if (scoreRank >= 30000)
                {
                    return 0;
                }
                else if (scoreRank < 30000 && scoreRank >= 21000)
                {
                    return 1;
                }
                else if (scoreRank < 21000 && scoreRank >= 15000)
                {
                    return 2;
                }
                else if (scoreRank < 15000 && scoreRank >= 10000)
                {
                    return 3;
                }
                else if (scoreRank < 10000 && scoreRank >= 8000)
                {
                    return 4;
                }
                else if (scoreRank < 8000 && scoreRank >= 6000)
                {
                    return 5;
                }
                else if (scoreRank < 6000 && scoreRank >= 5000)
                {
                    return 6;
                }
                else if (scoreRank < 5000 && scoreRank >= 4000)
                {
                    return 7;
                }
                else if (scoreRank < 4000 && scoreRank >= 3500)
                {
                    return 8;
                }
                else
                {
                    return 9;
                }
            case RankGameType.TurnLink:
                if (scoreRank == -1)
                {
                    if (rankRecordTurnLink == 0) return -1;
                    scoreRank = rankRecordTurnLink;
                }

                // TurnLink and TimeLink use the same thresholds, from 41 down to 11.
                if (scoreRank >= 41)
                {
                    return 0;
                }
                else if (scoreRank < 41 && scoreRank >= 35)
                {
                    return 1;
                }
                else if (scoreRank < 35 && scoreRank >= 30)
                {
                    return 2;
                }
                else if (scoreRank < 30 && scoreRank >= 26)
                {
                    return 3;
                }
                else if (scoreRank < 26 && scoreRank >= 22)
                {
                    return 4;
                }
                else if (scoreRank < 22 && scoreRank >= 19)
                {
                    return 5;
                }
                else if (scoreRank < 19 && scoreRank >= 17)
                {
                    return 6;
                }
                else if (scoreRank < 17 && scoreRank >= 15)
                {
                    return 7;
                }
                else if (scoreRank < 15 && scoreRank >= 11)
                {
                    return 8;
                }
                else
                {
                    return 9;
                }
            case RankGameType.TimeScore:
                if (scoreRank == -1)
                {
                    if (rankRecordTimeScore == 0) return -1;
                    scoreRank = rankRecordTimeScore;
                }

                // TimeScore thresholds run from 15000 down to 1500; for example, 5000 is below
                // 5500 and at least 4500, giving grade 5.
                if (scoreRank >= 15000)
                {
                    return 0;
                }
                else if (scoreRank < 15000 && scoreRank >= 11000)
                {
                    return 1;
                }
                else if (scoreRank < 11000 && scoreRank >= 8000)
                {
                    return 2;
                }
                else if (scoreRank < 8000 && scoreRank >= 6500)
                {
                    return 3;
                }
                else if (scoreRank < 6500 && scoreRank >= 5500)
                {
                    return 4;
                }
                else if (scoreRank < 5500 && scoreRank >= 4500)
                {
                    return 5;
                }
                else if (scoreRank < 4500 && scoreRank >= 3500)
                {
                    return 6;
                }
                else if (scoreRank < 3500 && scoreRank >= 2500)
                {
                    return 7;
                }
                else if (scoreRank < 2500 && scoreRank >= 1500)
                {
                    return 8;
                }
                else
                {
                    return 9;
                }
            case RankGameType.TimeLink:
                if (scoreRank == -1)
                {
                    if (rankRecordTimeLink == 0) return -1;
                    scoreRank = rankRecordTimeLink;
                }

                if (scoreRank >= 41)
                {
                    return 0;
                }
                else if (scoreRank < 41 && scoreRank >= 35)
                {
                    return 1;
                }
                else if (scoreRank < 35 && scoreRank >= 30)
                {
                    return 2;
                }
                else if (scoreRank < 30 && scoreRank >= 26)
                {
                    return 3;
                }
                else if (scoreRank < 26 && scoreRank >= 22)
                {
                    return 4;
                }
                else if (scoreRank < 22 && scoreRank >= 19)
                {
                    return 5;
                }
                else if (scoreRank < 19 && scoreRank >= 17)
                {
                    return 6;
                }
                else if (scoreRank < 17 && scoreRank >= 15)
                {
                    return 7;
                }
                else if (scoreRank < 15 && scoreRank >= 11)
                {
                    return 8;
                }
                else
                {
                    return 9;
                }
            case RankGameType.Combo:
                if (scoreRank == -1)
                {
                    if (rankRecordCombo == 0) return -1;
                    scoreRank = rankRecordCombo;
                }

                // For example, a Combo of 70 is below 80 and at least 65, giving grade 3.
                if (scoreRank >= 115)
                {
                    return 0;
                }
                else if (scoreRank < 115 && scoreRank >= 95)
                {
                    return 1;
                }
                else if (scoreRank < 95 && scoreRank >= 80)
                {
                    return 2;
                }
                else if (scoreRank < 80 && scoreRank >= 65)
                {
                    return 3;
                }
                else if (scoreRank < 65 && scoreRank >= 50)
                {
                    return 4;
                }
                else if (scoreRank < 50 && scoreRank >= 40)
                {
                    return 5;
                }
                else if (scoreRank < 40 && scoreRank >= 35)
                {
                    return 6;
                }
                else if (scoreRank < 35 && scoreRank >= 30)
                {
                    return 7;
                }
                else if (scoreRank < 30 && scoreRank >= 25)
                {
                    return 8;
                }
                else
                {
                    return 9;
                }
            default:
                return 9;
        }
    }

    /// <summary>
    /// 게임 시작 전 정보 팝업의 닫기버튼 클릭시 호출.
    /// </summary>
    public void OnClickedCloseReadyInfoButton()
    {
        // Logs the close with the current stage and closes the popup. During play it also ends the
        // stage and then turns the black frame back on, after the stage-end call.
        AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.stage_Mission_UI_Close, StageNum);
        MenuManager.getInstance.OnClickClosePopupButton();

        if (isGaming)
        {
            MenuManager.getInstance.OnClickStageEndButton();
            UIManager.getInstance.SetActiveAllBlackFrame(true);
        }
        
    }

    /// <summary>
    /// 게임 시작 전 순위전 정보 팝업의 닫기버튼 클릭시 호출.
    /// </summary>
    public void OnClickedCloseReadyInfoRankButton()
    {
        // During play, closing the ranked info popup also closes the general popup and ends the
        // stage, leaving the black frame on.
        MenuManager.getInstance.OnClickedHideInfoRankButton();

        if (isGaming)
        {
            MenuManager.getInstance.OnClickClosePopupButton();
            MenuManager.getInstance.OnClickStageEndButton(); // 메뉴 시퀀스로 이동
            UIManager.getInstance.SetActiveAllBlackFrame(true);
        }
    }

    /// <summary>
    /// 게임 시작 전 정보 팝업의 게임 시작 버튼 클릭시 호출.
    /// </summary>
    public void OnClickedStageStartButton()
    {
        // Logs the start before branching. During play GameMaster starts the next stage after the
        // popup closes; from the menu, MenuManager starts the stage.
        AnalyticsManager.getInstance.SendAnalyticsEvent(AnalyticsManager.AnalyticsType.stage_Mission_UI_Start, getInstance.StageNum);

        if (isGaming)
        {
            MenuManager.getInstance.OnClickClosePopupButton();
            GameMaster.getInstance.StartNextStage();
        }
        else
            MenuManager.getInstance.StageStart();
    }

    /// <summary>
    /// 다음 스테이지 번호로 설정.
    /// </summary>
    public void SetNextStageInit()
    {
        // Only advances the stage number; unlike InitStageInfo, it does not reset the score.
        stageNum++;
    }

    /// <summary>
    /// Hides the store ad button; ShowChargePopup turns it back on the next time the store opens.
    /// </summary>
    public void OnClickedStoreAdButton()
    {
        this.objStoreAdButton.SetActive(false);
    }
}
