/*
 * Holds the state of one match-ball game session as a Unity MonoBehaviour reached through a lazily
 * found singleton: object pools, scene references, goal flags, counters and the ball lists that
 * the rest of the partial class works on. Setup methods read the current stage and mission step
 * from DBManager and apply them: the limit type, the map background, the goal set and the colour
 * weights. UIManager is updated to match. FixedUpdate polls touch input only while play is
 * allowed. GetRandomBallType draws colours from the weights SetBallTypePercent builds, so that
 * method must run first. SaveGameData turns the result into stars, coins and saved progress, and
 * it reads goalTypes, so SetGameGoalTypeMode must have run before it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public partial class GameMaster : MonoBehaviour {
    #region Singleton
    /// <summary>
    /// Cached scene instance. It stays null until getInstance first finds a GameMaster.
    /// </summary>
    private static GameMaster instance;

    /// <summary>
    /// Looks up the scene's GameMaster on first use and caches it. While none exists,
    /// FindObjectOfType returns null, so every call searches again and returns null.
    /// </summary>
    public static GameMaster getInstance {
        get {
            if(instance == null)
                instance = FindObjectOfType (typeof(GameMaster)) as GameMaster;

            return instance;
        }
    }
    #endregion

    #region Variable

    [SerializeField]
    GameObjectPool ballPool;
    [SerializeField]
    GameObjectPool sparkPool;
    [SerializeField]
    GameObjectPool touchPool;
    [SerializeField]
    GameObjectPool bombSPool;
    [SerializeField]
    GameObjectPool bombMPool;
    [SerializeField]
    GameObjectPool bombLPool;
    [SerializeField]
    GameObjectPool bombXLPool;
    [SerializeField]
    GameObjectPool rockHitEffectPool;
    [SerializeField]
    GameObjectPool seedHitEffectPool;

    [SerializeField]
    private GameObject objectsParent;
    [SerializeField]
    GameObject bombSAreaPrefab;
    [SerializeField]
    GameObject bombMAreaPrefab;
    [SerializeField]
    GameObject bombLAreaPrefab;
    [SerializeField]
    GameObject bombXLAreaPrefab;
    [SerializeField]
    GameObject objPhysicFrames;
    [SerializeField]
    GameObject objBG1Frame;
    [SerializeField]
    GameObject objBG2Frame;
    [SerializeField]
    GameObject objBG3Frame;
    [SerializeField]
    GameObject objMissionStepTutoArrow;

    /// <summary>
    /// Unity replaces these initial sizes with the serialized Inspector arrays when the scene
    /// loads, so the real lengths come from the scene.
    /// </summary>
    [SerializeField]
    GameObject[] objImageUFOHps = new GameObject[20];
    [SerializeField]
    GameObject[] objImageJailBalls = new GameObject[5];
    [SerializeField]
    GameObject objImageBossHp;

    [SerializeField]
    GameObject objShuffleGauge;
    [SerializeField]
    Wall objWall;

    [SerializeField]
    GameObject objAllClearBlock;
    [SerializeField]
    GameObject objAllClearBlockTop;

    [SerializeField]
    SpriteRenderer spriteBossHPTen;
    [SerializeField]
    SpriteRenderer spriteBossHPOne;
    [SerializeField]
    SpriteRenderer[] spriteUFOHPTens = new SpriteRenderer[20];
    [SerializeField]
    SpriteRenderer[] spriteUFOHPOnes = new SpriteRenderer[20];
    [SerializeField]
    SpriteRenderer spriteBG;

    [SerializeField]
    SpriteRenderer[] spriteJailBallA = new SpriteRenderer[5];
    [SerializeField]
    SpriteRenderer[] spriteJailBallB = new SpriteRenderer[5];
    [SerializeField]
    SpriteRenderer[] spriteJailBallC = new SpriteRenderer[5];
    [SerializeField]
    SpriteRenderer[] spriteJailBallD = new SpriteRenderer[5];
    [SerializeField]
    SpriteRenderer[] spriteJailBallE = new SpriteRenderer[5];

    [SerializeField]
    GameObject objMissionClearEffect;
    [SerializeField]
    GameObject objTouchBlockInvisibleFrame;
    [SerializeField]
    GameObject objTouchBlockBlackFrame;
    [SerializeField]
    GameObject objTutoboxButton;
    [SerializeField]
    GameObject objTutoFrameButton;

    /// <summary>
    /// Bomb type chosen for the current action. It is only stored here.
    /// </summary>
    DataMaster.BombType selectBomb;
    
    bool isTouched;
    bool isPlayable;
    bool isStageClear;
    bool isBombPlaying;
    bool isDestroyPlaying;
    bool isWarning;

    bool isClearStarGoal;
    bool isClearSpecialGoal;
    bool isClearScoreGoal;
    bool isClearBossGoal;
    bool isClearRockGoal;
    bool isClearBatGoal;
    bool isClearGhostGoal;
    bool isClearJellyGoal;
    bool isClearDropGoal;
    bool isClearUFOGoal;
    bool isClearOverGoal;
    bool isClearComboGoal;
    bool isClearAllStarGoal;
    bool isClearFrogGoal;
    bool isClearIceGoal;
    bool isClearWebGoal;
    bool isClearJailGoal;
    bool isClearReaperGoal;
    bool isClearTimeBombGoal;

    bool isTargetBoss;
    bool isTargetUFO;
    bool isHitFrog;
    bool isHitIce;
    bool isFeverTime;
    bool isEnableRebornBall;

    bool isGameMode;
    bool isWaitGameOver;
    bool isWaitTurnDelay;
    bool isUseItemMode;
    bool isOpenNextStage;

    bool isComboMode;
    bool isTutoAllClear;
    bool isTutoBomb;
    bool isSelectBlack;
    bool isFirstTutoBomb;
    bool isCounting;

    [SerializeField]
    bool isDebugMode;

    bool isNewStageClear;
    bool isTutorialMission;

    /// <summary>
    /// Working collections of balls on the board, split by the role or obstacle each list tracks.
    /// </summary>
    List<Ball> ballList = new List<Ball>();
    List<Ball> checkList = new List<Ball>();
    List<Ball> recommandList = new List<Ball>();
    List<Ball> recommandGroup = new List<Ball>();
    List<Ball> rockList = new List<Ball>();
    List<Ball> rockCheckList = new List<Ball>();
    List<Ball> seedBallList = new List<Ball>();
    List<Ball> seedCheckList = new List<Ball>();
    List<Ball> reaperList = new List<Ball>();
    List<Ball> iceList = new List<Ball>();
    List<Ball> jellyList = new List<Ball>();
    List<Ball> frogList = new List<Ball>();
    List<Ball> webList = new List<Ball>();
    List<Ball> tBombList = new List<Ball>();
    List<GameObject> wallList = new List<GameObject>();
    List<GameObject> seedList = new List<GameObject>();
    
    //Bat Targeting Sector Part
    bool[] convertibleSectorBatBox = new bool[9];
    bool[] convertibleSectorBat = new bool[9];
    bool[] convertibleSectorGhost = new bool[9];
    bool[] convertibleSectorJelly = new bool[9];
    bool[] convertibleSectorBoss = new bool[9];
    bool[] convertibleSectorUFO = new bool[9];
    bool[] convertibleSectorFrog1 = new bool[9];
    bool[] convertibleSectorFrog2 = new bool[9];
    bool[] convertibleSectorFrog3 = new bool[9];
    bool[] convertibleSectorIce1 = new bool[9];
    bool[] convertibleSectorIce2 = new bool[9];
    bool[] convertibleSectorIce3 = new bool[9];
    bool[] convertibleSectorSpiderWeb = new bool[9];
    bool[] convertibleSectorJail = new bool[9];
    bool[] convertibleSectorTimeBomb1 = new bool[9];
    bool[] convertibleSectorTimeBomb2 = new bool[9];
    bool[] convertibleSectorTimeBomb3 = new bool[9];
    bool[] convertibleSectorSnowBall = new bool[9];
    
    /// <summary>
    /// Stacks of balls and pooled effect objects waiting to be processed or reused.
    /// </summary>
    Stack<Ball> deadList = new Stack<Ball>();
    Stack<Ball> bombList = new Stack<Ball>();

    Stack<GameObject> destroyEffectList = new Stack<GameObject>();
    Stack<GameObject> touchEffectList = new Stack<GameObject>();
    Stack<GameObject> bombSEffectList = new Stack<GameObject>();
    Stack<GameObject> bombMEffectList = new Stack<GameObject>();
    Stack<GameObject> bombLEffectList = new Stack<GameObject>();
    Stack<GameObject> bombXLEffectList = new Stack<GameObject>();

    Stack<GameObject> rockHitEffectList = new Stack<GameObject>();
    Stack<GameObject> seedHitEffectList = new Stack<GameObject>();

    int bossHp;
    int leftBoss;
    int ufoHpMax;
    int leftUFOMax;
    int leftUFOCountAll;
    int leftUFO;
    int overCountLine;
    int leftOver;
    int autoFindTime;
    int autoFindTimeMax;
    int tutorialStep;
    int rockGoalCount;
    int batGoalCount;
    int ghostGoalCount;
    int jellyGoalCount;
    int dropGoalCount;
    int dropGoalCountAll;
    int dropGoalCountMax;
    int comboGoalCountMax;
    int rescueStarCount;
    int leftTime;
    int leftTurn;
    int findMatchDelay;
    int ballCreateCount;

    /// <summary>
    /// Running total of colour weights that SetBallTypePercent adds to. ballTypePerList stores its
    /// value after each colour.
    /// </summary>
    int ballTypePerSum;
    /// <summary>
    /// Cumulative weight per colour, indexed by BallType. The entry for a colour is the sum of its
    /// weight and every weight before it.
    /// </summary>
    int[] ballTypePerList = new int[Convert.ToInt32(DataMaster.BallType.End)];
    /// <summary>
    /// Planned number of balls per colour for the stage. GetRandomBallType uses it to favour
    /// colours whose count is not yet used up.
    /// </summary>
    int[] ballTypeNumList = new int[Convert.ToInt32(DataMaster.BallType.End)];
    int[] bombGoalCounts = new int[Convert.ToInt32(DataMaster.BombType.End)];
    int[] bombGoalCountsMax = new int[Convert.ToInt32(DataMaster.BombType.End)];
    int[] starGoalCounts = new int[Convert.ToInt32(DataMaster.BallType.End)];
    int[] starGoalCountsMax = new int[Convert.ToInt32(DataMaster.BallType.End)];
    int[] ufoGoalCounts = new int[Convert.ToInt32(DataMaster.BallType.End)];
    int[] jailGoalCounts = new int[Convert.ToInt32(DataMaster.BallType.End)];
    int[] timeBombGoalCounts = new int[Convert.ToInt32(DataMaster.BallType.End)];
    int[] clearStarGoalCounts = new int[Convert.ToInt32(DataMaster.BallType.End)];
    List<int> ufoEntry = new List<int>();
    List<int> timeBombEntry = new List<int>();
    String dropEntry;
    int[] bombCountDown = new int[3];

    int seCount;
    int getCoin;
    int comboCount;
    int maxComboCount;
    int comboTimeCounter;
    int comboTimeMax;
    int retryCount;
    int failCount;

    int scoreGoal;
    int scoreMax;

    int matchSuccessCount;
    int matchCheckCount;

    float shuffleGaugeValue;
    Vector2 clickPos;

    RaycastHit2D hit;

    int missionStep;
    int missionStepMax;
    int rushLevel;
    int rushScore;
    int frogCounter1;
    int frogCounter2;
    int bossCounter;
    int leftFrogCount;
    int leftIceCount;
    int leftWebCount;
    int leftJailCount;
    int leftJailCountAll;
    int leftReaperCount;
    int leftTimeBombCount;
    int leftTimeBombCountAll;
    int tutoBombCount;
    int clearAllStarGoalCount;

    int item1UseCount;
    int item2UseCount;
    int item3UseCount;
    int item4UseCount;
    int item5UseCount;
    int item6UseCount;

    int maxLinkCount;
    int totalBallCount;

    [SerializeField]
    private Animator aniHitBoss;
    [SerializeField]
    private Animator aniPokkiTime;
    [SerializeField]
    private Animator aniBombDestroy;
    [SerializeField]
    private Animator aniHitBossBomb;
    [SerializeField]
    private Animator aniSelectBlack;
    private AnimatorStateInfo aniStateInfo;

    Ball touchBall;
    Ball lastCheckBall;
    Ball bossBall;

    DataMaster.BallType lastBallType;
    DataMaster.LimitType limitType;
    /// <summary>
    /// End means no rank game. SetBallTypePercent only overrides the stage's colour weights when
    /// this holds another value.
    /// </summary>
    DataMaster.RankGameType rankGameType = DataMaster.RankGameType.End;
    DataMaster.ItemType itemType;
    DataMaster.MapType mapType;

    /// <summary>
    /// One shared generator for every random choice in the class: colour draws, shuffles and the
    /// rank-game weight presets.
    /// </summary>
    System.Random rand = new System.Random();

    /// <summary>
    /// Goals of the current stage. This is null until SetGameGoalTypeMode fills it.
    /// </summary>
    HashSet<DataMaster.GoalType> goalTypes;

    #endregion

    #region Getter/Setter
    public bool IsGameMode {
        get{ return isGameMode; }
    }

    public bool IsNewStageClear {
        get{ return isNewStageClear; }
    }

    public bool IsTutorialMission {
        get{ return isTutorialMission; }
    }
    #endregion

    #region MonoBehaviour

    void Start () {
    }

    /// <summary>
    /// Input is polled in the fixed physics step, and only while the game is playable and not
    /// waiting on game over or a turn delay.
    /// </summary>
    void FixedUpdate () {
        if(isPlayable && !isWaitGameOver && !isWaitTurnDelay) {
            CheckTouchInput();
        }
    }

    #endregion

    /// <summary>
    /// Reports whether the tutorial frame button is currently shown.
    /// </summary>
    public bool IsActiveTutoFrameButton () {
        return objTutoFrameButton.activeSelf;
    }

    #region Convert/Make
    /// <summary>
    /// Builds the per-colour cumulative weights and planned ball counts for the current stage and
    /// mission step. The weights come from the database, a rank-game preset, or a boost applied
    /// after repeated fails.
    /// </summary>
    private void SetBallTypePercent () {
        //총 볼량 세팅
        totalBallCount = DBManager.getInstance.GetBallCount(PlayerInfoManager.getInstance.StageNum, missionStep);

        // Counts the colours that have a star goal. The method computes this value but nothing
        // later in it reads it.
        int newBallNotCount = 0;
        float sumValue = 0f;

        for(int i = 0; i < starGoalCountsMax.Length; i++) {
            if(starGoalCountsMax[i] != 0)
                newBallNotCount++;
        }

        // One weight per colour in BallType order. A weight of 0 leaves that colour out of the
        // draw.
        int[] starPerList = DBManager.getInstance.GetStarPerList(PlayerInfoManager.getInstance.StageNum, missionStep);

        //2018.09.11 유저 승률 달성 조작을 위한 별 조정
        if (rankGameType != DataMaster.RankGameType.End) {
            

            // A Combo rank game drops one of the five colours, each with a one-in-five chance.
            // Every other rank game drops two of them, and the ten cases cover each pair exactly
            // once. Every preset replaces the database list with five entries.
            if(rankGameType == DataMaster.RankGameType.Combo) {
                switch (rand.Next(0, 5)) {
                    case 0:
                        starPerList = new int[] {0, 200, 200, 200, 200 };
                        break;
                    case 1:
                        starPerList = new int[] { 200, 0, 200, 200, 200 };
                        break;
                    case 2:
                        starPerList = new int[] { 200, 200, 0, 200, 200 };
                        break;
                    case 3:
                        starPerList = new int[] { 200, 200, 200, 0, 200 };
                        break;
                    default:
                        starPerList = new int[] { 200, 200, 200, 200, 0 };
                        break;
                }
            }
            else {
                switch (rand.Next(0, 10)) {
                    case 0:
                        starPerList = new int[] { 0, 0, 200, 200, 200 };
                        break;
                    case 1:
                        starPerList = new int[] { 0, 200, 0, 200, 200 };
                        break;
                    case 2:
                        starPerList = new int[] { 0, 200, 200, 0, 200 };
                        break;
                    case 3:
                        starPerList = new int[] { 0, 200, 200, 200, 0 };
                        break;
                    case 4:
                        starPerList = new int[] { 200, 0, 0, 200, 200 };
                        break;
                    case 5:
                        starPerList = new int[] { 200, 0, 200, 0, 200 };
                        break;
                    case 6:
                        starPerList = new int[] { 200, 0, 200, 200, 0 };
                        break;
                    case 7:
                        starPerList = new int[] { 200, 200, 0, 0, 200 };
                        break;
                    case 8:
                        starPerList = new int[] { 200, 200, 0, 200, 0 };
                        break;
                    default:
                        starPerList = new int[] { 200, 200, 200, 0, 0 };
                        break;
                }
            }
        }

        // Adds a fixed 200 for each colour in play, whatever its real weight. For
        // {300,200,200,0,0} this gives 600.
        for(int i = 0; i < starPerList.Length; i++) {
            if(starPerList[i] != 0)
                sumValue += 200f;
        }

        // Turns the total into its reciprocal, so the count step below divides by the number of
        // colours in play times 200.
        sumValue = 1f / sumValue;

        // Each colour's weight is converted into a planned count and added to the running total.
        for(int i = 0; i < starPerList.Length; i++) {
            float failValue = 1f;

            //Stage Rehab
            if(starPerList[i] > 200) {
                // Only weights above 200 get the 1.3 boost. Stages above 300 need 10 fails, stages
                // 100 to 300 need 5, and lower stages need 1. The rank presets use only 0 or 200,
                // so they never get the boost.
                if(PlayerInfoManager.getInstance.StageNum > 300) {
                    if(failCount >= 10) {
                        failValue *= 1.3f;
                    }
                }
                else if(PlayerInfoManager.getInstance.StageNum >= 100 && PlayerInfoManager.getInstance.StageNum <= 300) {
                    if(failCount >= 5) {
                        failValue *= 1.3f;
                    }
                }
                else {
                    if(failCount >= 1) {
                        failValue *= 1.3f;
                    }
                }
            }

            // Example for stage 50 with failCount 1 and weights {300,200,200}: the first weight
            // becomes 390, and the other two stay at 200.
            starPerList[i] = Convert.ToInt32(starPerList[i] * failValue);
            // Continuing that example with 100 balls: 390*100/600 gives 65, and each 200 gives 33.
            // Convert.ToInt32 rounds to the nearest whole number rather than truncating.
            ballTypeNumList[i] = Convert.ToInt32(starPerList[i] * totalBallCount * sumValue);

            // With the same weights, ballTypePerList becomes 390, 590 and 790.
            ballTypePerSum += starPerList[i];

            // Only entries that fit the BallType-sized array get a running total stored.
            if(ballTypePerList.Length > i)
                ballTypePerList[i] = ballTypePerSum;
        }
    }

    /// <summary>
    /// Draws a colour by the weights SetBallTypePercent left in ballTypePerList, never exceptType
    /// (End: none). With isNormal it keeps to the colours whose planned count in ballTypeNumList is
    /// not used up, while any is left.
    /// </summary>
    private DataMaster.BallType GetRandomBallType (bool isNormal, DataMaster.BallType exceptType) {
        // Any colour other than exceptType with planned balls left turns on the count filter. Once
        // no such colour remains, the filter is dropped and plain weights apply.
        bool isCountLeft = false;
        for(int i = 0; i < ballTypeNumList.Length; i++) {
            if(ballTypeNumList[i] > 0 && (DataMaster.BallType)i != exceptType)
                isCountLeft = true;
        }

        // ballTypePerList holds running totals, so a colour's weight is its step over the one before.
        int[] weights = new int[ballTypePerList.Length];
        // Example with cumulative totals 390, 590 and 790: the weights are 390, 200 and 200, and
        // weightSum is 790.
        int weightSum = 0;
        for(int i = 0; i < weights.Length; i++) {
            weights[i] = ballTypePerList[i] - (i > 0 ? ballTypePerList[i - 1] : 0);
            // Excluded colours, and with the filter on any colour whose count is used up, get zero
            // weight. They can then never be returned.
            if((DataMaster.BallType)i == exceptType || isNormal && isCountLeft && ballTypeNumList[i] <= 0)
                weights[i] = 0;
            weightSum += weights[i];
        }

        // The roll walks the weights in order. With weights 390, 200 and 200, a roll of 450 passes
        // the first (450-390 leaves 60) and lands on the second colour. The Math.Max keeps the
        // range valid when every weight is zero.
        int roll = rand.Next(0, Math.Max(weightSum, 1));
        for(int i = 0; i < weights.Length; i++) {
            if(roll < weights[i])
                return (DataMaster.BallType)i;
            roll -= weights[i];
        }

        // Reached only when every weight is zero. In that case the roll is 0 and no weight is
        // above it, so Yellow is returned even if it was excluded.
        return DataMaster.BallType.Yellow;
    }

    private List<DataMaster.BallType> GetTutorialBallList (int[] types) {
        List<DataMaster.BallType> list = new List<DataMaster.BallType>();
        for(int i = 0; i < types.Length; i++)
            list.Add((DataMaster.BallType)types[i]);

        return list;
    }

    /// <summary>
    /// Shuffles in place: each slot from the end swaps with a random slot at or before it.
    /// </summary>
    private void Shuffle<T> (List<T> list) {
        // j can equal i, so an element may stay where it is. A list of 0 or 1 items is left
        // unchanged.
        for(int i = list.Count - 1; i > 0; i--) {
            int j = rand.Next(0, i + 1);
            T temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }
    }
    #endregion

    #region Save
    /// <summary>
    /// Scores a cleared stage and grants coins and stars only for stars the player did not already
    /// hold. It then resets the saved fail counter.
    /// </summary>
    private void SaveGameData () {
        // Best star count saved for this stage, or 0 if the stage was never cleared.
        int beforeStar = PlayerPrefs.GetInt(string.Format("Stage_{0}_Star", PlayerInfoManager.getInstance.StageNum), 0);
        // Turn-limited stages score two per turn left, and time-limited stages score the time
        // left. Stages above 400 and scores of 3500 or more each add one.
        int totalScore = (limitType == DataMaster.LimitType.Turn) ? leftTurn * 2 : leftTime;
        if(PlayerInfoManager.getInstance.StageNum > 400)
            totalScore++;
        if(PlayerInfoManager.getInstance.Score >= 3500)
            totalScore++;

        int stageStar = PlayerInfoManager.getInstance.GetStarNum(totalScore);
        // An all-star goal forces three stars before the retry penalty, so a retried all-star
        // clear ends with two.
        if(goalTypes.Contains(DataMaster.GoalType.ClearAllStar)) {
            stageStar = 3;
        }
        
        // The result is clamped to 1..3 after the retry penalty, so a clear always gives at least
        // one star.
        if(retryCount > 0)
            stageStar--;
        if(stageStar > 3)
            stageStar = 3;

        if(stageStar < 1)
            stageStar = 1;

        //Star Coin Reward 2,3,5
        for(int i = 0; i < stageStar; i++) {
            // Pays only for star slots above the saved best, at 2, 3 and 5 coins for the first,
            // second and third star. Going from 1 saved star to 3 pays 3+5 = 8 coins.
            if(i >= beforeStar) {
                if(i == 0)
                    GetCoin(2);
                else if(i == 1)
                    GetCoin(3);
                else if(i == 2)
                    GetCoin(5);
            }
        }

        // Progress and star rewards are written only when the new result beats the saved one, and
        // only the difference is granted.
        if(beforeStar < stageStar) {
            PlayerPrefs.SetInt(string.Format("Stage_{0}_Star", PlayerInfoManager.getInstance.StageNum), stageStar);
            PlayerPrefs.Save();
            GameProgress.getInstance.InputData(PlayerInfoManager.getInstance.StageNum, stageStar);
            PlayerInfoManager.getInstance.AddStarReward(stageStar - beforeStar);
        }

        // The fail counter resets on every clear, even when the star count did not improve.
        failCount = 0;
        PlayerPrefs.SetInt("FailCount", failCount);
        PlayerPrefs.Save();
    }
    #endregion

    #region Set Goal & Limit
    private void SetGameLimitType () {
        limitType = DBManager.getInstance.GetLimitType(PlayerInfoManager.getInstance.StageNum, missionStep);
        UIManager.getInstance.SetGameLimitUI(limitType);

        // The shuffle gauge is shown only for turn-limited stages.
        objShuffleGauge.SetActive(limitType == DataMaster.LimitType.Turn);
    }

    private void SetMapType () {
        // Map ids 0 to 3 choose the map type and background sprite. Any other id falls back to the
        // normal map.
        switch(DBManager.getInstance.GetMapType(PlayerInfoManager.getInstance.StageNum, missionStep)) {
        case 0:
            mapType = DataMaster.MapType.Normal;
            spriteBG.sprite = ResourceManager.getInstance.normalModeBG;
            break;

        case 1:
            mapType = DataMaster.MapType.Special1;
            spriteBG.sprite = ResourceManager.getInstance.normal2ModeBG;
            break;

        case 2:
            mapType = DataMaster.MapType.Special2;
            spriteBG.sprite = ResourceManager.getInstance.normal3ModeBG;
            break;

        case 3:
            mapType = DataMaster.MapType.Special3;
            spriteBG.sprite = ResourceManager.getInstance.normal4ModeBG;
            break;

        default:
            mapType = DataMaster.MapType.Normal;
            spriteBG.sprite = ResourceManager.getInstance.normalModeBG;
            break;
        }

        // At most one decorative frame is active. The normal map shows none of them.
        objBG1Frame.SetActive(mapType == DataMaster.MapType.Special1);
        objBG2Frame.SetActive(mapType == DataMaster.MapType.Special2);
        objBG3Frame.SetActive(mapType == DataMaster.MapType.Special3);
    }

    private void SetGameGoalTypeMode () {
        // The rank goal UI is set as well, even when rankGameType is End.
        goalTypes = DBManager.getInstance.GetGoalType(PlayerInfoManager.getInstance.StageNum, missionStep);
        UIManager.getInstance.SetGameGoalUI(goalTypes);
        UIManager.getInstance.SetRankGameGoalUI(rankGameType);
    }
    #endregion
}
