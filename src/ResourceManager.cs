/*
 * Holds the game's sprite references in one scene component, so other scripts reach them through
 * one static accessor. Every field is a serialized Sprite or Sprite array whose contents are
 * assigned in the Unity inspector. The class loads nothing itself and never chooses between
 * sprites. Related art sits in parallel fields, such as EN, KR and JP versions of the same text
 * image, and callers pick the field and index they need. Access goes through getInstance, which
 * finds the component in the loaded scenes on first use and caches it in a static field.
 */
using UnityEngine;

/// <summary>
/// The component must sit on an active GameObject in a loaded scene, because getInstance finds it
/// only by searching the scene.
/// </summary>
public class ResourceManager : MonoBehaviour {

	/// <summary>
	/// Static cache shared by every caller, null until getInstance first finds a component. Unity's
	/// overloaded == treats a destroyed object as null, so if the cached component is destroyed
	/// with its scene, the next access searches again instead of returning the dead reference.
	/// </summary>
	private static ResourceManager instance;
	
	/// <summary>
	/// Array initializers like this one only set the length shown when the component is first added
	/// or reset. Once inspector values are saved in a scene or prefab, deserialization replaces the
	/// array, so code reading bombSprites must not assume it has exactly four entries.
	/// </summary>
	[SerializeField]
	public Sprite[] bombSprites = new Sprite[4];

	[SerializeField]
	public Sprite bombGlowSprite;

	[SerializeField]
	public Sprite timeBombGlowSprite;

	[SerializeField]
	public Sprite ballLinkSprite;

	/// <summary>
	/// No initializer here, so the length comes entirely from what was assigned in the inspector.
	/// The same holds for the other arrays declared without a size, such as reaperBallKeySprites,
	/// tutotialImage and the rank-mode arrays.
	/// </summary>
	[SerializeField]
	public Sprite[] ballUFOSprites;

	[SerializeField]
	public Sprite ballUFOGlowSprite;

	[SerializeField]
	public Sprite ballUFOCompSprite;

	/// <summary>
	/// ballCoversA and ballCoversB are separate from the single ballCoverA and ballCoverB fields
	/// below. Filling one in the inspector does not fill the other.
	/// </summary>
	[SerializeField]
	public Sprite[] ballCoversA = new Sprite[5];
	
	[SerializeField]
	public Sprite[] ballCoversB = new Sprite[5];

	[SerializeField]
	public Sprite ballCoverA;
	
	[SerializeField]
	public Sprite ballCoverB;

	/// <summary>
	/// The three frog arrays start with different lengths: 15, 10 and 5. An index that is valid for
	/// ballFrogASprites, say 12, is out of range for ballFrogBSprites and ballFrogCSprites and
	/// throws IndexOutOfRangeException there.
	/// </summary>
	[SerializeField]
	public Sprite[] ballFrogASprites = new Sprite[15];

	[SerializeField]
	public Sprite[] ballFrogBSprites = new Sprite[10];

	[SerializeField]
	public Sprite[] ballFrogCSprites = new Sprite[5];

	[SerializeField]
	public Sprite ballFrogIcon;

	[SerializeField]
	public Sprite ballLockIconSprite;

	[SerializeField]
	public Sprite timeBombIconSprite;

	[SerializeField]
	public Sprite[] ballWebASprites = new Sprite[5];
	
	[SerializeField]
	public Sprite[] ballWebBSprites = new Sprite[5];

	[SerializeField]
	public Sprite[] ballLockBallSprites = new Sprite[5];

	[SerializeField]
	public Sprite[] timeBombSprites = new Sprite[5];

	[SerializeField]
	public Sprite[] timeBombFrontSprites = new Sprite[5];

	[SerializeField]
	public Sprite webSprite;

	[SerializeField]
	public Sprite batSprite;

	[SerializeField]
	public Sprite ghostSprite;

	[SerializeField]
	public Sprite[] rockSprites = new Sprite[4];
	
	[SerializeField]
	public Sprite[] rock2Sprites = new Sprite[4];

	[SerializeField]
	public Sprite rockGlowSprite;

	[SerializeField]
	public Sprite rock2GlowSprite;

	/// <summary>
	/// iceSprites starts with seven slots and snowSprites with three, so the two cannot share an
	/// index past 2.
	/// </summary>
	[SerializeField]
	public Sprite[] iceSprites = new Sprite[7];
	
	[SerializeField]
	public Sprite[] snowSprites = new Sprite[3];

	[SerializeField]
	public Sprite iceGlowSprite;

	[SerializeField]
	public Sprite iceDiffuseSprite;

	[SerializeField]
	public Sprite ballSnowGlowSprite;

	[SerializeField]
	public Sprite[] seedBallSprites = new Sprite[4];

	[SerializeField]
	public Sprite seedBallIcon;

	[SerializeField]
	public Sprite seedGroundSprite;

	[SerializeField]
	public Sprite ballJailGlowSprite;

	[SerializeField]
	public Sprite ballJellyGlowSprite;

	[SerializeField]
	public Sprite ballFrogGlowSprite;

	[SerializeField]
	public Sprite reaperBallSprite;

	[SerializeField]
	public Sprite reaperIconSprite;

	[SerializeField]
	public Sprite ballReaperGlowSprite;

	/// <summary>
	/// ballSprites, ballFrontSprites, ballGlowSprites and ballReleaseSprites all start with five
	/// slots. A caller using one index across all four relies on each being filled to the same
	/// length, in the same order, in the inspector.
	/// </summary>
	[SerializeField]
	public Sprite[] ballSprites = new Sprite[5];

	[SerializeField]
	public Sprite[] ballFrontSprites = new Sprite[5];

	[SerializeField]
	public Sprite[] ballGlowSprites = new Sprite[5];

	[SerializeField]
	public Sprite[] ballReleaseSprites = new Sprite[5];

	[SerializeField]
	public Sprite[] reaperBallKeySprites;

	[SerializeField]
	public Sprite[] bombIconSprites = new Sprite[4];

	[SerializeField]
	public Sprite itemBombSprite;

	/// <summary>
	/// The boss arrays start with 3, 5 and 5 slots, so an index of 3 or 4 works for bossBSprites
	/// and bossCSprites but not for bossASprites.
	/// </summary>
	[SerializeField]
	public Sprite[] bossASprites = new Sprite[3];
	
	[SerializeField]
	public Sprite[] bossBSprites = new Sprite[5];
	
	[SerializeField]
	public Sprite[] bossCSprites = new Sprite[5];

	[SerializeField]
	public Sprite bossGlowSprite;

	[SerializeField]
	public Sprite[] bossShieldSprites = new Sprite[3];

	[SerializeField]
	public Sprite[] chainEffectSprites = new Sprite[4];

	[SerializeField]
	public Sprite[] chainEffectCharSprites = new Sprite[5];

	[SerializeField]
	public Sprite[] heartCountSprites = new Sprite[3];

	[SerializeField]
	public Sprite[] countSprites = new Sprite[10];

	[SerializeField]
	public Sprite[] comboCountSprites = new Sprite[10];

	/// <summary>
	/// clearTypeTimeSprites and clearTypeTurnSprites both start with 20 slots. The time and turn
	/// variants are kept apart, so the caller chooses the array before indexing it.
	/// </summary>
	[SerializeField]
	public Sprite[] clearTypeTimeSprites = new Sprite[20];

	[SerializeField]
	public Sprite[] clearTypeTurnSprites = new Sprite[20];

	[SerializeField]
	public Sprite[] itemInfoFrames = new Sprite[5];

	[SerializeField]
	public Sprite[] itemNames = new Sprite[5];

	[SerializeField]
	public Sprite[] itemIcons = new Sprite[5];
	
	[SerializeField]
	public Sprite[] itemTexts = new Sprite[5];

	[SerializeField]
	public Sprite[] itemEffectTexts = new Sprite[5];

	[SerializeField]
	public Sprite[] getCoinSprites = new Sprite[7];

	[SerializeField]
	public Sprite[] overGoalSprite = new Sprite[15];

	[SerializeField]
	public Sprite[] ufoHitBallSprites = new Sprite[5];

	[SerializeField]
	public Sprite[] iconBombBornSprite = new Sprite[4];

	[SerializeField]
	public Sprite[] stageUnlockSprites = new Sprite[2];

	/// <summary>
	/// The five stageUnlockChar arrays are separate fields of three slots each, not one
	/// two-dimensional array. A caller that selects by number has to map that number to a field
	/// itself.
	/// </summary>
	[SerializeField]
	public Sprite[] stageUnlockChar1Sprites = new Sprite[3];

	[SerializeField]
	public Sprite[] stageUnlockChar2Sprites = new Sprite[3];

	[SerializeField]
	public Sprite[] stageUnlockChar3Sprites = new Sprite[3];

	[SerializeField]
	public Sprite[] stageUnlockChar4Sprites = new Sprite[3];

	[SerializeField]
	public Sprite[] stageUnlockChar5Sprites = new Sprite[3];

	/// <summary>
	/// Each on/off pair is just two images. This class stores no on/off setting, so whoever shows
	/// the toggle decides which sprite matches the current state.
	/// </summary>
	[SerializeField]
	public Sprite bgmOnSprite;

	[SerializeField]
	public Sprite bgmOffSprite;

	[SerializeField]
	public Sprite SEOnSprite;

	[SerializeField]
	public Sprite SEOffSprite;

	[SerializeField]
	public Sprite bgm2OnSprite;
	
	[SerializeField]
	public Sprite bgm2OffSprite;
	
	[SerializeField]
	public Sprite SE2OnSprite;
	
	[SerializeField]
	public Sprite SE2OffSprite;

	[SerializeField]
	public Sprite LoginSprite;
	
	[SerializeField]
	public Sprite LogoutSprite;

	[SerializeField]
	public Sprite[] tutotialImage;

	[SerializeField]
	public Sprite[] tutotialImageSmall;
	
	[SerializeField]
	public Sprite normalModeBG;

	[SerializeField]
	public Sprite normal2ModeBG;

	[SerializeField]
	public Sprite normal3ModeBG;

	[SerializeField]
	public Sprite normal4ModeBG;

	[SerializeField]
	public Sprite itemCountSpriteThree;
	
	[SerializeField]
	public Sprite itemCountSpriteFive;

	[SerializeField]
	public Sprite overIconSprite;

	[SerializeField]
	public Sprite ufoStartMark;

	[SerializeField]
	public Sprite ufoCompMark;

	[SerializeField]
	public Sprite ufoHitMark;

	[SerializeField]
	public Sprite buttonSpriteBlue;
	
	[SerializeField]
	public Sprite buttonSpriteYellow;
	
	[SerializeField]
	public Sprite buttonJumpSpriteYellow;

	[SerializeField]
	public Sprite buttonJumpSpriteOrange;

	[SerializeField]
	public Sprite handClickSmallSprite;

	[SerializeField]
	public Sprite handClickBigSprite;

	[SerializeField]
	public Sprite coinIconSprite;

	[SerializeField]
	public Sprite ingameMissionSprite;
	
	[SerializeField]
	public Sprite ingameMissionTimeSprite;

	[SerializeField]
	public Sprite ingameMissionMultiSprite;

	[SerializeField]
	public Sprite missionWinNormalSprite;
	
	[SerializeField]
	public Sprite missionWinHardSprite;

	[SerializeField]
	public Sprite[] goalInfoBossIconSprites;

	[SerializeField]
	public Sprite[] tipSprites;
	
	[SerializeField]
	public Sprite[] tutoInfoSprites;

	[SerializeField]
	public Sprite buttonNextSprite;

	[SerializeField]
	public Sprite buttonPlaySprite;

	[SerializeField]
	public Sprite[] starRewardCardSprites;

	[SerializeField]
	public Sprite starRewardBoxOpenSprite;
	
	[SerializeField]
	public Sprite starRewardBoxCloseSprite;

	[SerializeField]
	public Sprite RewardCoinSprite;

	[SerializeField]
	public Sprite RewardCoin2Sprite;

	[SerializeField]
	public Sprite RewardContinueTimeSprite;
	
	[SerializeField]
	public Sprite RewardContinueTurnSprite;

	[SerializeField]
	public Sprite rankComplete;

	[SerializeField]
	public Sprite rankSuccess;

	/// <summary>
	/// The rank-mode title comes as three parallel arrays, one per language suffix. An index means
	/// the same mode in all three only if the inspector order matches across them.
	/// </summary>
	[SerializeField]
	public Sprite[] rankModeTitleENSprites;

	[SerializeField]
	public Sprite[] rankModeTitleKRSprites;

	[SerializeField]
	public Sprite[] rankModeTitleJPSprites;

	[SerializeField]
	public Sprite[] rankModeMarkBigSprites;

	[SerializeField]
	public Sprite[] rankModeMarkSmallSprites;

	[SerializeField]
	public Sprite[] rankModePerSprites;

	[SerializeField]
	public Sprite shuffleMinisTurnSprite;

	[SerializeField]
	public Sprite shuffleMinisSprite;

	[SerializeField]
	public Sprite titleLogoSpriteEN;

	[SerializeField]
	public Sprite titleLogoSpriteJP;

	[SerializeField]
	public Sprite titleLogoTextEN;
	
	[SerializeField]
	public Sprite titleLogoTextKR;

	[SerializeField]
	public Sprite titleLogoTextJP;

	/// <summary>
	/// From here on, most text images appear as EN, KR and JP triples of separate fields. Nothing
	/// here picks a language, so each caller selects the suffix, and adding a language means adding
	/// one field per text and updating those callers.
	/// </summary>
	[SerializeField]
	public Sprite playButtonTextEN;
	
	[SerializeField]
	public Sprite playButtonTextKR;
	
	[SerializeField]
	public Sprite playButtonTextJP;
	
	[SerializeField]
	public Sprite retryButtonTextEN;
	
	[SerializeField]
	public Sprite retryButtonTextKR;
	
	[SerializeField]
	public Sprite retryButtonTextJP;
	
	[SerializeField]
	public Sprite resumeButtonTextEN;
	
	[SerializeField]
	public Sprite resumeButtonTextKR;
	
	[SerializeField]
	public Sprite resumeButtonTextJP;
	
	[SerializeField]
	public Sprite startGameButtonTextEN;
	
	[SerializeField]
	public Sprite startGameButtonTextKR;
	
	[SerializeField]
	public Sprite startGameButtonTextJP;
	
	[SerializeField]
	public Sprite nextButtonTextEN;
	
	[SerializeField]
	public Sprite nextButtonTextKR;
	
	[SerializeField]
	public Sprite nextButtonTextJP;
	
	[SerializeField]
	public Sprite rankButtonTextEN;
	
	[SerializeField]
	public Sprite rankButtonTextKR;
	
	[SerializeField]
	public Sprite rankButtonTextJP;
	
	[SerializeField]
	public Sprite rankButtonOpenTextEN;
	
	[SerializeField]
	public Sprite rankButtonOpenTextKR;
	
	[SerializeField]
	public Sprite rankButtonOpenTextJP;
	
	[SerializeField]
	public Sprite rankSelectTitleTextEN;
	
	[SerializeField]
	public Sprite rankSelectTitleTextKR;
	
	[SerializeField]
	public Sprite rankSelectTitleTextJP;
	
	[SerializeField]
	public Sprite rankSelectMoveScoreTextEN;
	
	[SerializeField]
	public Sprite rankSelectMoveScoreTextKR;
	
	[SerializeField]
	public Sprite rankSelectMoveScoreTextJP;
	
	[SerializeField]
	public Sprite rankSelectMoveLinkTextEN;
	
	[SerializeField]
	public Sprite rankSelectMoveLinkTextKR;
	
	[SerializeField]
	public Sprite rankSelectMoveLinkTextJP;
	
	[SerializeField]
	public Sprite rankSelectTimeScoreTextEN;
	
	[SerializeField]
	public Sprite rankSelectTimeScoreTextKR;
	
	[SerializeField]
	public Sprite rankSelectTimeScoreTextJP;
	
	[SerializeField]
	public Sprite rankSelectTimeLinkTextEN;
	
	[SerializeField]
	public Sprite rankSelectTimeLinkTextKR;
	
	[SerializeField]
	public Sprite rankSelectTimeLinkTextJP;
	
	[SerializeField]
	public Sprite rankSelectComboTextEN;
	
	[SerializeField]
	public Sprite rankSelectComboTextKR;
	
	[SerializeField]
	public Sprite rankSelectComboTextJP;

	[SerializeField]
	public Sprite rankTargetScoreTextEN;
	
	[SerializeField]
	public Sprite rankTargetScoreTextKR;
	
	[SerializeField]
	public Sprite rankTargetScoreTextJP;
	
	[SerializeField]
	public Sprite rankTargetLinkTextEN;
	
	[SerializeField]
	public Sprite rankTargetLinkTextKR;
	
	[SerializeField]
	public Sprite rankTargetLinkTextJP;
	
	[SerializeField]
	public Sprite rankTargetComboTextEN;
	
	[SerializeField]
	public Sprite rankTargetComboTextKR;
	
	[SerializeField]
	public Sprite rankTargetComboTextJP;

	[SerializeField]
	public Sprite adButtonTextEN;
	
	[SerializeField]
	public Sprite adButtonTextKR;
	
	[SerializeField]
	public Sprite adButtonTextJP;

	/// <summary>
	/// The continue-ad images are split by both mode, turn or time, and language, giving six
	/// fields. The caller has to pick the right combination.
	/// </summary>
	[SerializeField]
	public Sprite rankContinueAdTurnEN;
	
	[SerializeField]
	public Sprite rankContinueAdTurnKR;
	
	[SerializeField]
	public Sprite rankContinueAdTurnJP;
	
	[SerializeField]
	public Sprite rankContinueAdTimeEN;
	
	[SerializeField]
	public Sprite rankContinueAdTimeKR;
	
	[SerializeField]
	public Sprite rankContinueAdTimeJP;

	//en
	[SerializeField]
	public Sprite dailyTextEN;
	
	[SerializeField]
	public Sprite laterTextEN;

	[SerializeField]
	public Sprite levelFailTextEN;

	[SerializeField]
	public Sprite missionOutTextEN;
	
	[SerializeField]
	public Sprite challengeTextEN;
	
	[SerializeField]
	public Sprite newRankModeOpenTextEN;
	
	[SerializeField]
	public Sprite newRankModeTextEN;
	
	[SerializeField]
	public Sprite newStarTextEN;

	[SerializeField]
	public Sprite noLinkPokkiTextEN;
	
	[SerializeField]
	public Sprite QuitGameTextEN;
	
	[SerializeField]
	public Sprite rateTextEN;
	
	[SerializeField]
	public Sprite reviewTextEN;

	[SerializeField]
	public Sprite optionLangEN;
	
	[SerializeField]
	public Sprite loadQuestionEN;
	
	[SerializeField]
	public Sprite loadSuccessEN;

	[SerializeField]
	public Sprite saveSuccessEN;
	
	[SerializeField]
	public Sprite errorTextEN;

	[SerializeField]
	public Sprite removeAdsTextEN;
	
	[SerializeField]
	public Sprite ownedTextEN;
	
	[SerializeField]
	public Sprite restoreTextEN;

	//kr
	[SerializeField]
	public Sprite dailyTextKR;
	
	[SerializeField]
	public Sprite laterTextKR;

	[SerializeField]
	public Sprite levelFailTextKR;

	[SerializeField]
	public Sprite missionOutTextKR;
	
	[SerializeField]
	public Sprite challengeTextKR;
	
	[SerializeField]
	public Sprite newRankModeOpenTextKR;
	
	[SerializeField]
	public Sprite newRankModeTextKR;
	
	[SerializeField]
	public Sprite newStarTextKR;

	[SerializeField]
	public Sprite noLinkPokkiTextKR;
	
	[SerializeField]
	public Sprite QuitGameTextKR;
	
	[SerializeField]
	public Sprite rateTextKR;
	
	[SerializeField]
	public Sprite reviewTextKR;

	[SerializeField]
	public Sprite optionLangKR;
	
	/// <summary>
	/// The KR block goes from optionLangKR straight to errorTextKR and has no counterparts for
	/// loadQuestionEN, loadSuccessEN or saveSuccessEN. This class provides only EN versions of
	/// those three, and none of the fields after rankContinueAdTimeJP have a JP version.
	/// </summary>
	[SerializeField]
	public Sprite errorTextKR;

	[SerializeField]
	public Sprite removeAdsTextKR;
	
	[SerializeField]
	public Sprite ownedTextKR;
	
	[SerializeField]
	public Sprite restoreTextKR;

	/// <summary>
	/// Lazy accessor that every caller shares. There is no setter, so the cached reference is
	/// always whatever the scene search returned.
	/// </summary>
	public static ResourceManager getInstance {
		get {
			// This check uses Unity's overloaded equality, so it is true both before the first
			// lookup and after the cached component has been destroyed.
			if (instance == null) {
				// FindObjectOfType searches the loaded scenes for an active component of this
				// type, which costs far more than reading a field; that is why the result is
				// cached. If several ResourceManagers exist, the one returned first is kept. If
				// none exists, the result is null, instance stays null, and every later call
				// searches again.
				instance = FindObjectOfType(typeof(ResourceManager)) as ResourceManager;
			}
			
			// The result can be null when no active ResourceManager is loaded, so callers must
			// either guarantee one is in the scene or check the result.
			return instance;
		}
	}
	
	/// <summary>
	/// Start does no setup and does not assign instance. The static reference is filled only by the
	/// lazy lookup in getInstance, on its first call.
	/// </summary>
	private void Start() {		
	}
}
