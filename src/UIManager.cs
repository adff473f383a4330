/*
 * Holds the UIManager MonoBehaviour's references to the in-game UI and a few runtime counters. The
 * references cover Unity UI Text and Image components, GameObjects, Spine SkeletonAnimation
 * components, Animators, Buttons, RectTransforms and tween components. Unity fills each
 * [SerializeField] field from the serialized scene or prefab before Awake runs. The private fields
 * without that attribute are not serialized and start at their C# defaults: null, 0 or 0f. None of
 * the members shown here run logic; they are state that UIManager methods read and write.
 */
using UnityEngine;
using uTools;
using UnityEngine.UI;
using Spine;
using Spine.Unity;
using Spine.Unity.Modules;

public partial class UIManager : MonoBehaviour
{
    /// <summary>
    /// A static field has one slot shared by every UIManager instance. It holds a single reference
    /// at a time and stays null until code assigns it. Unity never serializes static fields, so the
    /// Inspector cannot set it.
    /// </summary>
    private static UIManager instance;

    /// <summary>
    /// Private fields marked [SerializeField] show in the Inspector and are saved with the scene,
    /// but other classes cannot reach them. Renaming one drops its saved assignment unless the old
    /// name is kept with FormerlySerializedAs.
    /// </summary>
    [SerializeField] private Canvas canvas;
    /// <summary>
    /// A CanvasScaler scales every UI element under its Canvas. Changing its settings shifts the
    /// on-screen size of all the Text and Image references below together.
    /// </summary>
    [SerializeField] private CanvasScaler canvasScaler;    

    /// <summary>
    /// An unassigned Text reference is null at runtime. Setting its text property then throws, so
    /// each slot in this group has to be wired in the scene.
    /// </summary>
    [SerializeField] private Text scoreValue;
    [SerializeField] private Text scoreUpValue;
    [SerializeField] private Text playLevelValue;
    [SerializeField] private Text timeValue;
    [SerializeField] private Text chainValue;
    [SerializeField] private Text gameClearScore;
    [SerializeField] private Text leftTurn;

    /// <summary>
    /// These Text slots sit apart from the per-kind counters that follow, though they share the
    /// target prefix.
    /// </summary>
    [SerializeField] private Text targetAllClearCount;
    [SerializeField] private Text targetBossCount;
    [SerializeField] private Text targetScoreCount;
    [SerializeField] private Text targetBossHpDamage;
    /// <summary>
    /// Unity serializes this array with the length set in the Inspector. An empty array holds no
    /// elements, and any index at or past that length throws IndexOutOfRangeException.
    /// </summary>
    [SerializeField] private Text[] targetUFOHpDamages;


    /// <summary>
    /// The Rock through Over names recur in parallel groups of Text, Image, GameObject and
    /// TweenScale fields. Each entry is a separate Inspector slot. Adding another kind therefore
    /// means adding a field to each matching group and assigning all of them in the scene.
    /// </summary>
    [SerializeField] private Text targetRockCount;
    [SerializeField] private Text targetBatCount;
    [SerializeField] private Text targetGhostCount;
    [SerializeField] private Text targetJellyCount;
    [SerializeField] private Text targetFrogCount;
    [SerializeField] private Text targetIceCount;
    [SerializeField] private Text targetWebCount;
    [SerializeField] private Text targetJailCount;
    [SerializeField] private Text targetReaperCount;
    [SerializeField] private Text targetTimeBombCount;
    [SerializeField] private Text targetDropCount;
    [SerializeField] private Text targetUFOCount;
    [SerializeField] private Text targetOverCount;
    [SerializeField] private Text targetRankScoreCount;
    [SerializeField] private Text targetRankLinkCount;
    [SerializeField] private Text targetRankComboCount;

    /// <summary>
    /// The bestRank fields mirror the targetRank Score, Link and Combo fields above them. Each is
    /// still its own Text reference.
    /// </summary>
    [SerializeField] private Text bestRankScoreCount;
    [SerializeField] private Text bestRankLinkCount;
    [SerializeField] private Text bestRankComboCount;

    /// <summary>
    /// Only Score and Level appear in this pair, unlike the Score, Link and Combo triples above.
    /// </summary>
    [SerializeField] private Text targetRankRushScoreCount;
    [SerializeField] private Text targetRankRushLevelCount;

    /// <summary>
    /// The GoalInfo Text group starts with a target-prefixed name and then switches to the text
    /// prefix. Use each name exactly as declared when wiring or referencing it.
    /// </summary>
    [SerializeField] private Text targetGoalInfoAllClearCount;
    [SerializeField] private Text textGoalInfoScoreCount;
    [SerializeField] private Text textGoalInfoBossCount;
    [SerializeField] private Text textGoalInfoRockCount;
    [SerializeField] private Text textGoalInfoBatCount;
    [SerializeField] private Text textGoalInfoGhostCount;
    [SerializeField] private Text textGoalInfoJellyCount;
    [SerializeField] private Text textGoalInfoFrogCount;
    [SerializeField] private Text textGoalInfoIceCount;
    [SerializeField] private Text textGoalInfoWebCount;
    [SerializeField] private Text textGoalInfoJailCount;
    [SerializeField] private Text textGoalInfoReaperCount;
    [SerializeField] private Text textGoalInfoTimeBombCount;
    [SerializeField] private Text textGoalInfoDropCount;
    [SerializeField] private Text textGoalInfoUFOCount;
    [SerializeField] private Text textGoalInfoOverCount;

    /// <summary>
    /// Each of these is an independent Text reference. Assigning one has no effect on the others.
    /// </summary>
    [SerializeField] private Text textGetFeverCoin;
    [SerializeField] private Text textOverLinkGauge;
    [SerializeField] private Text textOverLinkGaugeMax;
    [SerializeField] private Text textTutorialFocusBox;
    [SerializeField] private Text textNewItemText;
    [SerializeField] private Text textItemInfoDesc;
    [SerializeField] private Text textTutorialDesc;
    [SerializeField] private Text textTutoMissionInfo;

    /// <summary>
    /// The RankMode Clear and Continue pairs each have a score field and a best-score field.
    /// Writing to one of a pair leaves its partner unchanged.
    /// </summary>
    [SerializeField] private Text textRankModeClearScore;
    [SerializeField] private Text textRankModeClearBestScore;
    [SerializeField] private Text textRankModeContinueBestScore;
    [SerializeField] private Text textRankModeContinueScore;
    [SerializeField] private Text textRankModeContinueDesc;
    /// <summary>
    /// This field is public, so Unity serializes it without an attribute and any other class can
    /// read or replace the reference at runtime.
    /// </summary>
    public Text textMission;

    /// <summary>
    /// The name starts with an upper-case letter, unlike the neighbouring Image fields. Serialized
    /// data is keyed by this exact name.
    /// </summary>
    [SerializeField] private Image ImageBornBomb;

    /// <summary>
    /// The three Shuffle Image references are separate components. A fill or colour change on one
    /// does not carry over to the others.
    /// </summary>
    [SerializeField] private Image imageShuffleGauge;
    [SerializeField] private Image imageShuffleGaugeRed;
    [SerializeField] private Image imageShuffleText;

    /// <summary>
    /// The GoalInfo Image group begins with Boss and then follows the same Rock through Over order
    /// as the Text group above.
    /// </summary>
    [SerializeField] private Image imageGoalInfoBoss;
    [SerializeField] private Image imageGoalInfoRock;
    [SerializeField] private Image imageGoalInfoBat;
    [SerializeField] private Image imageGoalInfoGhost;
    [SerializeField] private Image imageGoalInfoJelly;
    [SerializeField] private Image imageGoalInfoFrog;
    [SerializeField] private Image imageGoalInfoIce;
    [SerializeField] private Image imageGoalInfoWeb;
    [SerializeField] private Image imageGoalInfoJail;
    [SerializeField] private Image imageGoalInfoReaper;
    [SerializeField] private Image imageGoalInfoTimeBomb;
    [SerializeField] private Image imageGoalInfoDrop;
    [SerializeField] private Image imageGoalInfoUFO;
    [SerializeField] private Image imageGoalInfoOver;
    [SerializeField] private Image imageTutorialText;
    [SerializeField] private Image imageChainEffect;
    [SerializeField] private Image imageChainCharEffect;
    [SerializeField] private Image imageItemText;
    [SerializeField] private Image imageUFOHelpMark;
    [SerializeField] private Image imageOverGoal;
    [SerializeField] private Image imageOverGoalGauge;
    [SerializeField] private Image imageOverGoalInfo;
    [SerializeField] private Image imageOverGaugeIcon;
    [SerializeField] private Image imageMultiLangMissonFail;
    [SerializeField] private Image imageMultiLangNoLink;
    [SerializeField] private Image imageMultiRankChallange;
    [SerializeField] private Image imageNewItemPopup;
    [SerializeField] private Image imageFeverHand;

    /// <summary>
    /// Unity serializes these three arrays with Inspector-set lengths. The code cannot assume any
    /// two of them have equal length.
    /// </summary>
    [SerializeField] private Image[] imageComboTexts;
    [SerializeField] private Image[] imageGoalComboInfoTexts;
    [SerializeField] private Image[] imageGoalComboTexts;

    /// <summary>
    /// These single Image slots stand alone rather than in the larger goal groups.
    /// </summary>
    [SerializeField] private Image imageJumpButton;

    [SerializeField] private Image imageItemInfoFrame;
    [SerializeField] private Image imageItemInfoTitle;

    [SerializeField] private Image imageMissionInfoFrame;

    [SerializeField] private Image imageGoalBossIcon;

    [SerializeField] private Image imageTipFrame;

    [SerializeField] private Image imageRankModeClearTitle;
    [SerializeField] private Image imageRankModeClearMark;
    [SerializeField] private Image imageRankModeContinueMark;
    [SerializeField] private Image imageRankModeClearPer;
    [SerializeField] private Image imageRankGameWinText;
    [SerializeField] private Image imageRankContinueAdText;
    [SerializeField] private Image imageContinueAdText;

    /// <summary>
    /// A GameObject reference gives access to SetActive and the object's components. Destroying the
    /// object makes the reference compare equal to null in Unity.
    /// </summary>
    [SerializeField] private GameObject objLimitTime;
    [SerializeField] private GameObject objLimitTurn;

    /// <summary>
    /// The objGoal group lists the kinds in its own order, with Drop last. Declaration order only
    /// sets the Inspector layout and has no effect at runtime.
    /// </summary>
    [SerializeField] private GameObject objGoalStar;
    [SerializeField] private GameObject objGoalSpecial;
    [SerializeField] private GameObject objGoalScore;
    [SerializeField] private GameObject objGoalBoss;
    [SerializeField] private GameObject objGoalRock;
    [SerializeField] private GameObject objGoalBat;
    [SerializeField] private GameObject objGoalGhost;
    [SerializeField] private GameObject objGoalJelly;
    [SerializeField] private GameObject objGoalFrog;
    [SerializeField] private GameObject objGoalIce;
    [SerializeField] private GameObject objGoalWeb;
    [SerializeField] private GameObject objGoalJail;
    [SerializeField] private GameObject objGoalReaper;
    [SerializeField] private GameObject objGoalTimeBomb;
    [SerializeField] private GameObject objGoalUFO;
    [SerializeField] private GameObject objGoalOver;
    [SerializeField] private GameObject objGoalCombo;
    [SerializeField] private GameObject objGoalDrop;

    /// <summary>
    /// These four goal objects have no Text or Image partner among the fields declared here.
    /// </summary>
    [SerializeField] private GameObject objGoalBestScore;
    [SerializeField] private GameObject objGoalBestLink;
    [SerializeField] private GameObject objGoalSurvive;
    [SerializeField] private GameObject objGoalBestCombo;

    /// <summary>
    /// Popup frames for pause, clear, game over and continue each have a matching uTweenPosition or
    /// TweenPosition field further down. The object and its tween are separate references.
    /// </summary>
    [SerializeField] private GameObject objTopFrameBack;
    [SerializeField] private GameObject objBotFrame;
    [SerializeField] private GameObject objGoalUIFrame;
    [SerializeField] private GameObject objBlackFrame;
    [SerializeField] private GameObject objAllBlackFrame;
    [SerializeField] private GameObject objGamePauseFrame;
    [SerializeField] private GameObject objGameClearFrame;
    [SerializeField] private GameObject objRankGameClearFrame;
    [SerializeField] private GameObject objGameOverFrame;
    [SerializeField] private GameObject objGameContinueFrame;
    [SerializeField] private GameObject objRankGameContinueFrame;
    [SerializeField] private GameObject objGameTutorialFrame;
    [SerializeField] private GameObject objGameMissionInfoFrame;


    [SerializeField] private GameObject objImageClear;

    /// <summary>
    /// The slot objects follow the same Boss plus Rock through Over set as the count Text fields.
    /// Each slot object is a distinct reference from its Text counter.
    /// </summary>
    [SerializeField] private GameObject objTargetBossSlot;
    [SerializeField] private GameObject objTargetRockSlot;
    [SerializeField] private GameObject objTargetBatSlot;
    [SerializeField] private GameObject objTargetGhostSlot;
    [SerializeField] private GameObject objTargetJellySlot;
    [SerializeField] private GameObject objTargetFrogSlot;
    [SerializeField] private GameObject objTargetIceSlot;
    [SerializeField] private GameObject objTargetWebSlot;
    [SerializeField] private GameObject objTargetJailSlot;
    [SerializeField] private GameObject objTargetReaperSlot;
    [SerializeField] private GameObject objTargetTimeBombSlot;
    [SerializeField] private GameObject objTargetDropSlot;
    [SerializeField] private GameObject objTargetUFOSlot;
    [SerializeField] private GameObject objTargetOverSlot;

    /// <summary>
    /// obComboClearIcon keeps its short prefix. Its serialized name must match exactly, or the
    /// Inspector assignment is lost.
    /// </summary>
    [SerializeField] private GameObject objClearFrameButtons;
    [SerializeField] private GameObject objFeverEffect;
    [SerializeField] private GameObject objScoreClearIcon;
    [SerializeField] private GameObject objRockClearIcon;
    [SerializeField] private GameObject objBatClearIcon;
    [SerializeField] private GameObject objGhostClearIcon;
    [SerializeField] private GameObject objJellyClearIcon;
    [SerializeField] private GameObject objFrogClearIcon;
    [SerializeField] private GameObject objIceClearIcon;
    [SerializeField] private GameObject objWebClearIcon;
    [SerializeField] private GameObject objJailClearIcon;
    [SerializeField] private GameObject objReaperClearIcon;
    [SerializeField] private GameObject objTimeBombClearIcon;
    [SerializeField] private GameObject objDropClearIcon;
    [SerializeField] private GameObject objUFOClearIcon;
    [SerializeField] private GameObject objOverClearIcon;
    [SerializeField] private GameObject obComboClearIcon;
    [SerializeField] private GameObject objBossClearIconBefore;
    [SerializeField] private GameObject objBossClearIconAfter;

    /// <summary>
    /// These text and effect objects each have a distinct tween field in the position-tween group
    /// where one is declared, such as tweenPosClearTextIn and tweenPosClearTextOut. Both the object
    /// and the tween must be assigned.
    /// </summary>
    [SerializeField] private GameObject objStageReadyEffect;
    [SerializeField] private GameObject objStageGoEffect;
    [SerializeField] private GameObject objGameClearText;
    [SerializeField] private GameObject objTimeUpText;
    [SerializeField] private GameObject objMissionFailText;
    [SerializeField] private GameObject objLevelUpText;
    [SerializeField] private GameObject objRankGameWinText;

    /// <summary>
    /// Separate time and turn images exist for both the Ad and the Rank continue cases, which makes
    /// four references.
    /// </summary>
    [SerializeField] private GameObject objAdContinueTimeImage;
    [SerializeField] private GameObject objAdContinueTurnImage;
    [SerializeField] private GameObject objRankContinueTimeImage;
    [SerializeField] private GameObject objRankContinueTurnImage;

    /// <summary>
    /// The objInfoGoal group adds Stars, Specials, Combo and Rank to the Boss plus Rock through
    /// Over set.
    /// </summary>
    [SerializeField] private GameObject objInfoGoalStars;
    [SerializeField] private GameObject objInfoGoalSpecials;
    [SerializeField] private GameObject objInfoGoalScore;
    [SerializeField] private GameObject objInfoGoalBoss;
    [SerializeField] private GameObject objInfoGoalRock;
    [SerializeField] private GameObject objInfoGoalBat;
    [SerializeField] private GameObject objInfoGoalGhost;
    [SerializeField] private GameObject objInfoGoalJelly;
    [SerializeField] private GameObject objInfoGoalFrog;
    [SerializeField] private GameObject objInfoGoalIce;
    [SerializeField] private GameObject objInfoGoalWeb;
    [SerializeField] private GameObject objInfoGoalJail;
    [SerializeField] private GameObject objInfoGoalReaper;
    [SerializeField] private GameObject objInfoGoalTimeBomb;
    [SerializeField] private GameObject objInfoGoalDrop;
    [SerializeField] private GameObject objInfoGoalUFO;
    [SerializeField] private GameObject objInfoGoalOver;
    [SerializeField] private GameObject objInfoGoalCombo;
    [SerializeField] private GameObject objInfoGoalRank;

    /// <summary>
    /// Each of these effect and frame objects is an independent Inspector slot with no array
    /// grouping.
    /// </summary>
    [SerializeField] private GameObject objLimitCover;
    [SerializeField] private GameObject objSliderStars;
    [SerializeField] private GameObject objForceButtonEffect;
    [SerializeField] private GameObject objForceButtonHandEffect;

    [SerializeField] private GameObject objFocusArrow;

    [SerializeField] private GameObject objTipPopUp;
    [SerializeField] private GameObject objTextSelectPokki;
    [SerializeField] private GameObject objTextSelectPokkiClear;
    [SerializeField] private GameObject objTextSelectPokkiReplace;
    [SerializeField] private GameObject objOverLinkGauge;
    [SerializeField] private GameObject objOverLinkEffect;
    [SerializeField] private GameObject objAllClearMark;
    [SerializeField] private GameObject objAllClearMarkInfo;
    [SerializeField] private GameObject objMissionStepFrame;
    [SerializeField] private GameObject objComboEffect;
    [SerializeField] private GameObject objItemInfoFrame;
    [SerializeField] private GameObject objTutoFocusHandFrame;
    [SerializeField] private GameObject objTutoMissionInfoFocusHand;

    /// <summary>
    /// These single GameObject slots each refer to one object. None of them is shared with the
    /// groups above.
    /// </summary>
    [SerializeField] private GameObject objClearGoldBonusButton;

    [SerializeField] private GameObject objJumpCountSlot;

    [SerializeField] private GameObject objRankTopMark;

    [SerializeField] private GameObject objRankRecordEffect;

    [SerializeField] private GameObject objRankModeClearNew;
    [SerializeField] private GameObject objRankModeClearEffect;

    /// <summary>
    /// There are five separate SkeletonAnimation fields rather than an array. Code touching them
    /// must name each field, and any unassigned one is null.
    /// </summary>
    [SerializeField] private SkeletonAnimation clearCharEffect1;
    [SerializeField] private SkeletonAnimation clearCharEffect2;
    [SerializeField] private SkeletonAnimation clearCharEffect3;
    [SerializeField] private SkeletonAnimation clearCharEffect4;
    [SerializeField] private SkeletonAnimation clearCharEffect5;

    /// <summary>
    /// This GameObject reference is separate from its in and out TweenPosition fields declared
    /// further down.
    /// </summary>
    [SerializeField] private GameObject objTimeWarnChar;

    /// <summary>
    /// These pool fields are public. Other scripts can read or reassign them at runtime, and the
    /// type's declaration alone decides whether Unity serializes them.
    /// </summary>
    public GameObjectPool scoreUpEffectPool;
    public GameObjectPool starPool;

    /// <summary>
    /// A RectTransform reference is the layout transform of a UI element. Its anchoredPosition and
    /// sizeDelta are measured relative to the parent canvas, which the CanvasScaler scales.
    /// </summary>
    [SerializeField] private RectTransform transTutorialFocusBox;
    [SerializeField] private RectTransform transMoveMinusEffect;

    /// <summary>
    /// An Animator reference drives an animation controller. Triggers or states set on it have
    /// effect only while its GameObject is active.
    /// </summary>
    [SerializeField] private Animator aniGetCoinEffect;

    /// <summary>
    /// TweenAlpha and uTweenAlpha are distinct types. The Inspector accepts only a component whose
    /// type matches the field's declared type.
    /// </summary>
    [SerializeField] private TweenAlpha tweenAlphaHitBoss;
    [SerializeField] private uTweenAlpha tweenAlphaLimitCover;
    [SerializeField] private uTweenAlpha tweenAlphaImageClear;
    [SerializeField] private TweenAlpha tweenAlphaChainEffect;
    [SerializeField] private uTweenAlpha tweenAlphaFeverCoinText;
    [SerializeField] private TweenAlpha tweenAlphaScoreUpExpect;
    [SerializeField] private TweenAlpha tweenAlphaNewRecord;
    [SerializeField] private TweenAlpha tweenAlphaNewRecordAfter;
    [SerializeField] private TweenAlpha tweenAlphaNewRecordGrade;

    /// <summary>
    /// The same split applies to scale tweens. Some fields use uTweenScale and others use
    /// TweenScale, and swapping a component means matching the declared type.
    /// </summary>
    [SerializeField] private uTweenScale targetStarAllScales;
    [SerializeField] private uTweenScale tweenScaleImageClear;
    [SerializeField] private uTweenScale tweenScaleFeverCoinText;
    [SerializeField] private TweenScale tweenScaleScoreUpExpect;

    /// <summary>
    /// One TweenScale field exists for each target kind, and Boss appears here as well. The fields
    /// are listed in an order different from the count Text fields.
    /// </summary>
    [SerializeField] private TweenScale tweenScaleTargetOver;
    [SerializeField] private TweenScale tweenScaleTargetDrop;
    [SerializeField] private TweenScale tweenScaleTargetBat;
    [SerializeField] private TweenScale tweenScaleTargetGhost;
    [SerializeField] private TweenScale tweenScaleTargetIce;
    [SerializeField] private TweenScale tweenScaleTargetRock;
    [SerializeField] private TweenScale tweenScaleTargetFrog;
    [SerializeField] private TweenScale tweenScaleTargetWeb;
    [SerializeField] private TweenScale tweenScaleTargetJelly;
    [SerializeField] private TweenScale tweenScaleTargetUFO;
    [SerializeField] private TweenScale tweenScaleTargetJail;
    [SerializeField] private TweenScale tweenScaleTargetTimeBomb;
    [SerializeField] private TweenScale tweenScaleTargetReaper;
    [SerializeField] private TweenScale tweenScaleTargetBoss;

    [SerializeField] private TweenScale tweenScaleComboText;
    [SerializeField] private TweenScale tweenScaleStarRewardBox;
    [SerializeField] private TweenScale tweenScaleNewRecord;
    [SerializeField] private TweenScale tweenScaleNewRecordGrade;
    [SerializeField] private TweenScale tweenScaleNewRecordEffect;

    /// <summary>
    /// The position tweens mix TweenPosition and uTweenPosition per field. The declared type of
    /// each field decides which component can be assigned to it.
    /// </summary>
    [SerializeField] private TweenPosition tweenPosHitBoss;
    [SerializeField] private uTweenPosition tweenPosInfoIn;
    [SerializeField] private uTweenPosition tweenPosInfoOut;
    [SerializeField] private uTweenPosition tweenPosTutoIn;
    [SerializeField] private uTweenPosition tweenPosTutoOut;
    [SerializeField] private uTweenPosition tweenPosTutorialHand;
    [SerializeField] private uTweenPosition tweenPosClearTextIn;
    [SerializeField] private uTweenPosition tweenPosClearTextOut;
    [SerializeField] private uTweenPosition tweenPosFeverTextIn;
    [SerializeField] private uTweenPosition tweenPosRankGameWinTextIn;
    [SerializeField] private uTweenPosition tweenPosRankGameWinTextOut;
    [SerializeField] private uTweenPosition tweenPosMissionFailTextIn;
    [SerializeField] private uTweenPosition tweenPosLevelUpTextIn;
    [SerializeField] private TweenPosition tweenPosChainEffect;
    [SerializeField] private uTweenPosition tweenPosMoveMinusEffect;

    /// <summary>
    /// Each popup tween here corresponds by name to a frame GameObject declared above. The rank
    /// clear tween uses TweenPosition while the others use uTweenPosition.
    /// </summary>
    [SerializeField] private uTweenPosition tweenPositionPopupContinue;
    [SerializeField] private uTweenPosition tweenPositionPopupRankContinue;
    [SerializeField] private uTweenPosition tweenPositionPopupGameOver;
    [SerializeField] private uTweenPosition tweenPositionPopupPause;
    [SerializeField] private uTweenPosition tweenPositionPopupClear;
    [SerializeField] private TweenPosition tweenPositionPopupRankClear;

    [SerializeField] private uTweenPosition tweenPositionFocusArrow;

    /// <summary>
    /// The frame and chain-value tweens are uTweenPosition references held apart from the frame
    /// GameObjects themselves.
    /// </summary>
    [SerializeField] private uTweenPosition tweenPositionTopFrame;
    [SerializeField] private uTweenPosition tweenPositionBotFrame;
    [SerializeField] private uTweenPosition tweenPositionChainValue;

    [SerializeField] private TweenPosition tweenPositionScoreUpExpect;
    [SerializeField] private TweenPosition tweenPosTimeWarnCharIn;
    [SerializeField] private TweenPosition tweenPosTimeWarnCharOut;

    /// <summary>
    /// This Animator is a separate component from aniGetCoinEffect, so each has its own controller
    /// state.
    /// </summary>
    [SerializeField] private Animator aniWarningBlink;

    /// <summary>
    /// Button references expose onClick and interactable. An unassigned slot is null.
    /// </summary>
    [SerializeField] private Button buttonRetry;
    [SerializeField] private Button buttonForce;

    /// <summary>
    /// WaitForSeconds is a coroutine yield instruction. This field is private and has no
    /// SerializeField, so it is not serialized and stays null until code assigns it.
    /// </summary>
    private WaitForSeconds goalCountDelay;

    /// <summary>
    /// The score pair is not serialized and starts at 0 each time the component is created.
    /// </summary>
    private int uiScore;
    private int uiScoreMax;

    /// <summary>
    /// This counter is not serialized and starts at 0.
    /// </summary>
    private int targetSlotCount;

    /// <summary>
    /// A const is fixed at compile time and inlined where it is used. Unlike the serialized fields,
    /// it cannot be changed from the Inspector.
    /// </summary>
    private const float xMargin = 75f;
    /// <summary>
    /// This float is not serialized and starts at 0f until code assigns it.
    /// </summary>
    private float sizeFix;

    /// <summary>
    /// The Over count and its maximum are not serialized. Both start at 0 each time the component
    /// is created.
    /// </summary>
    private int uiOverCountMax;
    private int uiOverCount;

}
