// MainScene, the scene that holds the whole game: every manager on its object, the object pools with
// their prefabs, the board (walls, camera, pieces' markers), the store's purchase buttons and the
// lobby. Art is blank: the engine stand-in fills every other serialized field with a placeholder.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using uTools;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The board's inside, in world units: balls fall between the side walls onto the bottom one.</summary>
        public const float BoardLeft = -2.8f, BoardRight = 2.8f, BoardBottom = -4.5f, BoardTop = 6.5f;

        /// <summary>
        /// Store gives each id here one purchase button under the charge popup; the "remove_ads"
        /// entry is also kept as the player's iAPButtonAdRemove, and four more "remove_ads" buttons
        /// are made outside the popup.
        /// </summary>
        public static readonly string[] ProductIds =
        {
            "gold_01", "gold_02", "gold_03", "gold_04", "gold_05", "package_01", "package_02", "package_03", "remove_ads",
        };

        /// <summary>The lobby's objects (title overlay, popups, stage slots), built beside MenuManager.</summary>
        static partial void BuildLobby(MenuManager menu, Transform canvas);

        /// <summary>
        /// The order of steps matters: the managers must exist before Board, GameUI and Store fill
        /// their fields, and BuildLobby must come last, because it reads the option popup that
        /// Store's Hidden call makes and the pause frame that GameUI's Hidden call makes.
        /// </summary>
        static void MainScene()
        {
            // The camera is tagged MainCamera and set back to z = -10, so it looks along +z at the
            // board, whose pieces sit at z = 0.
            GameObject camera = Make("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            camera.transform.position = new Vector3(0f, 0f, -10f);

            Transform canvas = Canvas("Canvas");
            // The scaler is created here but only handed on: GameUI stores it as the UIManager's
            // canvasScaler.
            CanvasScaler scaler = canvas.gameObject.AddComponent<CanvasScaler>();
            // Prefab templates hang under this object, which is made with active false; the pools
            // are given these templates as their prefab.
            Transform prefabs = Make("Prefabs", null, false).transform;

            PlayerInfoManager player = Make<PlayerInfoManager>("PlayerInfoManager");
            ResourceManager resources = Make<ResourceManager>("ResourceManager");
            // The scene's goal icons run to the boss stages' types B and C, 20 and 21.
            resources.clearTypeTurnSprites = new Sprite[22];
            // The time sprites get the same length as the turn sprites, so both tables take
            // indices 0 to 21.
            resources.clearTypeTimeSprites = new Sprite[22];
            AudioManager audio = Make<AudioManager>("AudioManager");
            Make<GameProgress>("GameProgress");
            MenuManager menu = Make<MenuManager>("MenuManager");
            Make<DBManager>("DBManager");
            GameMaster game = Make<GameMaster>("GameMaster");
            UIManager ui = Make<UIManager>("UIManager");
            Make<AdManager>("AdManager");
            Make<AnalyticsManager>("AnalyticsManager");
            GPGManager gpg = Make<GPGManager>("GPGManager");
            TextMaster texts = Make<TextMaster>("TextMaster");
            // The coupon text comes from the Resources asset "CouponList" and is handed to
            // TextMaster as its textAsset.
            texts.textAsset = Resources.Load<TextAsset>("CouponList");

            // The audio pool is given one AudioSource template under Prefabs and a count of 30.
            Set(audio, "audioPool", Pool("AudioPool", Make<AudioSource>("AudioSource", prefabs).gameObject, 30));
            // The leaderboard and achievement ids live in the scene file: each is named after its field.
            foreach (FieldInfo f in typeof(GPGManager).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (f.FieldType == typeof(string) && f.IsDefined(typeof(SerializeField)) && f.GetValue(gpg) == null) f.SetValue(gpg, f.Name);

            Board(game, prefabs);
            GameUI(ui, canvas, scaler, prefabs);
            Store(player);
            // This must follow Store and GameUI, because the lobby looks up objOptionPopup and
            // objGamePauseFrame; if either were still null, Field would return null and reading
            // its transform would throw.
            BuildLobby(menu, canvas);
        }

        /// <summary>
        /// Makes a pool object, at the root when parent is null, and gives it its template and
        /// size. The count is cast to short, so a count above 32767 would wrap, for example 40000
        /// becomes -25536.
        /// </summary>
        static GameObjectPool Pool(string name, GameObject prefab, int count, Transform parent = null)
        {
            GameObjectPool pool = Make<GameObjectPool>(name, parent);
            Set(pool, "obj", prefab);
            Set(pool, "count", (short)count);
            return pool;
        }

        /// <summary>Objects that a scene keeps hidden until the code shows them.</summary>
        static void Hidden(object target, params string[] fields)
        {
            // Each field gets a new object, made with active false and named after the field
            // itself, so a hidden frame's object name matches its field name.
            foreach (string field in fields) Set(target, field, Make(field, null, false));
        }

        /// <summary>A frame's graphics, each on an object under it named after its field.</summary>
        static void Inside(object target, GameObject frame, params string[] fields)
        {
            // The component type comes from the field's declared type, looked up as a non-public
            // instance field on the target's runtime type. If no such field exists, GetField
            // returns null and reading FieldType throws. The new object is named after the field
            // and is a child of the frame.
            foreach (string field in fields)
                Set(target, field, Make(field, frame.transform).AddComponent(target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).FieldType));
        }

        /// <summary>
        /// Shorthand for Make&lt;T&gt; with the parent's transform, so markers and sprites nest
        /// under the object that owns them.
        /// </summary>
        static T Child<T>(GameObject parent, string name, bool active = true) where T : Component
        {
            return Make<T>(name, parent.transform, active);
        }

        // ---- the board -----------------------------------------------------------------------------

        static void Board(GameMaster game, Transform prefabs)
        {
            // Every piece, marker and bomb area made below is parented to this Objects root, which
            // GameMaster receives as objectsParent.
            GameObject pieces = Make("Objects");
            Set(game, "objectsParent", pieces);
            // Balls get the largest pool at 120 and sparks get 60; each hit and bomb effect
            // template below is a bare object with a pool of 10.
            Set(game, "ballPool", Pool("BallPool", BallPrefab(prefabs), 120));
            Set(game, "sparkPool", Pool("SparkPool", SparkPrefab(prefabs), 60));
            Set(game, "touchPool", Pool("TouchPool", Make("TouchEffect", prefabs), 10));
            Set(game, "bombSPool", Pool("BombSPool", Make("BombSEffect", prefabs), 10));
            Set(game, "bombMPool", Pool("BombMPool", Make("BombMEffect", prefabs), 10));
            Set(game, "bombLPool", Pool("BombLPool", Make("BombLEffect", prefabs), 10));
            Set(game, "bombXLPool", Pool("BombXLPool", Make("BombXLEffect", prefabs), 10));
            Set(game, "rockHitEffectPool", Pool("RockHitPool", Make("RockHitEffect", prefabs), 10));
            Set(game, "seedHitEffectPool", Pool("SeedHitPool", Make("SeedHitEffect", prefabs), 10));

            string[] sizes = { "S", "M", "L", "XL" };
            // The radii match the sizes by index: S is 1.2, M is 1.8, L is 2.5 and XL is 3.5 world
            // units.
            float[] radii = { 1.2f, 1.8f, 2.5f, 3.5f };
            for (int i = 0; i < sizes.Length; i++)
            {
                GameObject area = Make("Bomb" + sizes[i] + "Area", pieces.transform, false);
                // Layer 2 is Unity's built-in Ignore Raycast layer. Each area is made with active
                // false and carries a trigger circle. It is stored under a field built from its
                // size, for example "bombXLAreaPrefab" for the 3.5 unit area.
                area.layer = 2;
                area.AddComponent<Bomb>();
                CircleCollider2D trigger = area.AddComponent<CircleCollider2D>();
                trigger.isTrigger = true;
                trigger.radius = radii[i];
                Set(game, "bomb" + sizes[i] + "AreaPrefab", area);
            }

            GameObject frames = Make("PhysicFrames");
            Set(game, "objPhysicFrames", frames);
            // Worked through: midX = 0, midY = 1, width = 5.6 and height = 11. Each wall is 0.6
            // thick and centred 0.3 outside its edge, so its inner face lies on the board edge.
            // The bottom wall spans y -5.1 to -4.5 and x -3.4 to 3.4. The extra 1.2 of width makes
            // it cover the side walls, which span x -3.1 to -2.5 and 2.5 to 3.1.
            float midX = (BoardLeft + BoardRight) / 2f, midY = (BoardBottom + BoardTop) / 2f;
            float width = BoardRight - BoardLeft, height = BoardTop - BoardBottom;
            Wall(frames, "WallBottom", new Vector2(midX, BoardBottom - 0.3f), new Vector2(width + 1.2f, 0.6f), false);
            Wall(frames, "WallLeft", new Vector2(BoardLeft - 0.3f, midY), new Vector2(0.6f, height), false);
            Wall(frames, "WallRight", new Vector2(BoardRight + 0.3f, midY), new Vector2(0.6f, height), false);
            // Only the top wall's DropCollisionManager gets isTopWall set to true.
            Wall(frames, "WallTop", new Vector2(midX, BoardTop + 0.3f), new Vector2(width + 1.2f, 0.6f), true);
            // The Wall component lives on its own object beside the four colliders, not on any of
            // them.
            Set(game, "objWall", Make<Wall>("Wall", frames.transform));

            SpriteRenderer background = Make<SpriteRenderer>("BG");
            // A sorting order of -10 draws the background behind renderers left at the default
            // order of 0.
            background.sortingOrder = -10;
            Set(game, "spriteBG", background);

            // The hit-point digits travel with their piece: each marker holds its own digit sprites.
            GameObject[] ufoHps = new GameObject[20];
            // The tens and ones arrays run parallel to ufoHps: index i in each belongs to marker
            // UFOHp i, which is made with active false.
            SpriteRenderer[] tens = new SpriteRenderer[20], ones = new SpriteRenderer[20];
            for (int i = 0; i < ufoHps.Length; i++)
            {
                ufoHps[i] = Make("UFOHp" + i, pieces.transform, false);
                tens[i] = Child<SpriteRenderer>(ufoHps[i], "Ten");
                ones[i] = Child<SpriteRenderer>(ufoHps[i], "One");
            }
            Set(game, "objImageUFOHps", ufoHps);
            Set(game, "spriteUFOHPTens", tens);
            Set(game, "spriteUFOHPOnes", ones);

            // The boss has a single marker, made with active false, with its own Ten and One digit
            // sprites.
            GameObject bossHp = Make("BossHp", pieces.transform, false);
            Set(game, "objImageBossHp", bossHp);
            Set(game, "spriteBossHPTen", Child<SpriteRenderer>(bossHp, "Ten"));
            Set(game, "spriteBossHPOne", Child<SpriteRenderer>(bossHp, "One"));

            GameObject[] jails = new GameObject[5];
            // The arrays are indexed lock first: jailSprites[k][i] is lock letter k of jail i. So
            // the field spriteJailBallC gets, at index 3, the LockC renderer of JailBall3.
            SpriteRenderer[][] jailSprites = { new SpriteRenderer[5], new SpriteRenderer[5], new SpriteRenderer[5], new SpriteRenderer[5], new SpriteRenderer[5] };
            for (int i = 0; i < jails.Length; i++)
            {
                jails[i] = Make("JailBall" + i, pieces.transform, false);
                for (int k = 0; k < 5; k++) jailSprites[k][i] = Child<SpriteRenderer>(jails[i], "Lock" + (char)('A' + k));
            }
            Set(game, "objImageJailBalls", jails);
            for (int k = 0; k < 5; k++) Set(game, "spriteJailBall" + (char)('A' + k), jailSprites[k]);

            Hidden(game, "objMissionClearEffect", "objTouchBlockInvisibleFrame", "objTouchBlockBlackFrame", "objTutoboxButton",
                "objTutoFrameButton", "objMissionStepTutoArrow", "objAllClearBlock", "objAllClearBlockTop");
        }

        /// <summary>
        /// The centre is set as a world position, and the box collider's size is in world units
        /// around that centre.
        /// </summary>
        static void Wall(GameObject frames, string name, Vector2 centre, Vector2 size, bool isTop)
        {
            GameObject wall = Make(name, frames.transform);
            wall.transform.position = centre;
            wall.AddComponent<BoxCollider2D>().size = size;
            wall.AddComponent<DropCollisionManager>().isTopWall = isTop;
        }

        /// <summary>A board piece: body collider on layer 8 with its body, touch collider on a child on layer 10, the sprites and animators of each look.</summary>
        static GameObject BallPrefab(Transform prefabs)
        {
            GameObject g = Make("Ball", prefabs);
            // The body uses layer 8 and the touch circle below uses layer 10, so the two colliders
            // can be told apart by layer.
            g.layer = 8;
            Ball ball = g.AddComponent<Ball>();
            CircleCollider2D body = g.AddComponent<CircleCollider2D>();
            body.radius = 0.4f;
            Rigidbody2D rigid = g.AddComponent<Rigidbody2D>();
            // A gravity scale of 2 makes the balls fall at twice the project's gravity.
            rigid.gravityScale = 2f;
            rigid.mass = 0.01f; // light enough that the shake's AddForce throws the balls up

            CircleCollider2D touch = Child<CircleCollider2D>(g, "CheckCol");
            touch.gameObject.layer = 10;
            touch.isTrigger = true;
            // The touch trigger's 0.5 radius reaches 0.1 beyond the 0.4 body circle.
            touch.radius = 0.5f;

            Animator hit = Child<Animator>(g, "AniHitBall");
            Animator focus = Child<Animator>(g, "AniFocusBall");
            GameObject line = Make("Line", g.transform);
            Set(ball, "col", body);
            Set(ball, "checkCol", touch);
            Set(ball, "rigid", rigid);
            Set(ball, "aniHitBall", hit);
            Set(ball, "aniFocusBall", focus);
            // The ball and front sprites are children of the hit animator's object, and the focus
            // glow is a child of the focus animator's object, so each animator moves its own
            // sprites. The front sprite, the destroy animators and both effects are made with
            // active false.
            Set(ball, "spriteBall", Child<SpriteRenderer>(hit.gameObject, "SpriteBall"));
            Set(ball, "spriteBallFront", Child<SpriteRenderer>(hit.gameObject, "SpriteBallFront", false));
            Set(ball, "spriteGlow", Child<SpriteRenderer>(g, "SpriteGlow"));
            Set(ball, "spriteGlowFocus", Child<SpriteRenderer>(focus.gameObject, "SpriteGlowFocus"));
            Set(ball, "spriteMark", Child<SpriteRenderer>(g, "SpriteMark"));
            Set(ball, "spriteMarkBack", Child<SpriteRenderer>(g, "SpriteMarkBack"));
            Set(ball, "spriteLine", Child<SpriteRenderer>(line, "SpriteLine"));
            Set(ball, "aniDestroyBall", Child<Animator>(g, "AniDestroyBall", false));
            Set(ball, "aniDestroyCoinBall", Child<Animator>(g, "AniDestroyCoinBall", false));
            Set(ball, "aniDestroyJelly", Child<Animator>(g, "AniDestroyJelly", false));
            Set(ball, "objBombEffect", Make("BombEffect", g.transform, false));
            Set(ball, "objTimeWarnEffect", Make("TimeWarnEffect", g.transform, false));
            return g;
        }

        static GameObject SparkPrefab(Transform prefabs)
        {
            BallDestroyEffect effect = Make<BallDestroyEffect>("Spark", prefabs);
            Set(effect, "particle", effect.gameObject.AddComponent<ParticleSystem>());
            // The spark effect's time is passed as the float 0.5.
            Set(effect, "time", 0.5f);
            return effect.gameObject;
        }

        // ---- the game's UI -------------------------------------------------------------------------

        static void GameUI(UIManager ui, Transform canvas, CanvasScaler scaler, Transform prefabs)
        {
            Set(ui, "canvas", canvas.GetComponent<Canvas>());
            Set(ui, "canvasScaler", scaler);

            Text score = Make<Text>("ScoreUp", prefabs);
            // The score and star templates sit under Prefabs, but their pools are parented to the
            // canvas, so pooled copies are UI children; only the star pool is marked resizable.
            ui.scoreUpEffectPool = Pool("ScoreUpPool", score.gameObject, 20, canvas);
            ui.starPool = Pool("StarPool", StarPrefab(prefabs), 40, canvas);
            Set(ui.starPool, "isResizable", true);

            // The tutorial hand: a hand image that its position tween moves, under a frame hidden until a lesson shows it.
            GameObject hand = Make("TutorialHandFrame", canvas, false);
            Image handImage = Make<Image>("TutorialHand", hand.transform);
            handImage.sprite = Sprite("tutorial_hand");
            Set(ui, "tweenPosTutorialHand", handImage.gameObject.AddComponent<uTweenPosition>());
            // GetComponent returns the tween added just above; it is made disabled, so it does not
            // run on its own.
            handImage.GetComponent<uTweenPosition>().enabled = false;
            GameObject jumpSlot = Make("JumpCountSlot", canvas);
            Set(ui, "objJumpCountSlot", jumpSlot);
            Set(ui, "textJumpCount", Make<Text>("JumpCount", jumpSlot.transform));
            // The move-minus mark: its text image under it, and its tween, whose end puts the mark away.
            GameObject minusMark = Make("MoveMinusEffect", canvas);
            Set(ui, "transMoveMinusEffect", minusMark.transform);
            Inside(ui, minusMark, "imageShuffleText");
            // The tween is disabled at creation, and its onFinished calls the UIManager's
            // OnFinishedMoveMinusEffect.
            uTweenPosition minusTween = minusMark.AddComponent<uTweenPosition>();
            minusTween.enabled = false;
            minusTween.onFinished.AddListener(ui.OnFinishedMoveMinusEffect);
            Set(ui, "tweenPosMoveMinusEffect", minusTween);

            // The hit-point losses over UFOs and reapers: each text rises and fades with its own tweens.
            Text[] ufoDamages = new Text[5];
            // Five damage texts are made with active false, each carrying a TweenPosition and a
            // TweenAlpha, both disabled.
            for (int i = 0; i < ufoDamages.Length; i++)
            {
                ufoDamages[i] = Make<Text>("UFODamage" + i, canvas, false);
                ufoDamages[i].gameObject.AddComponent<TweenPosition>().enabled = false;
                ufoDamages[i].gameObject.AddComponent<TweenAlpha>().enabled = false;
            }
            Set(ui, "targetUFOHpDamages", ufoDamages);

            Hidden(ui, "objGamePauseFrame", "objGameClearFrame", "objGameContinueFrame", "objRankGameClearFrame",
                "objRankGameContinueFrame", "objGameOverFrame", "objGameTutorialFrame", "objTipPopUp", "objItemInfoFrame", "objMissionFailText");
            // What the frames hold, under them: a closed frame shows nothing of itself. The code opens no frame
            // for the no-link and challenge banners, so theirs stay closed.
            Inside(ui, Field(ui, "objGameTutorialFrame"), "imageTutorialText", "textTutorialDesc");
            // Field reads these frames back from the UIManager, so this must follow the Hidden
            // call above that creates them.
            Inside(ui, Field(ui, "objTipPopUp"), "imageTipFrame");
            Inside(ui, Field(ui, "objMissionFailText"), "imageMultiLangMissonFail");
            Inside(ui, Make("NoLinkText", canvas, false), "imageMultiLangNoLink");
            Inside(ui, Make("ChallengeText", canvas, false), "imageMultiRankChallange");
        }

        /// <summary>A star that flies from a piece to its goal (ReleaseEffect with its tweens and trail).</summary>
        static GameObject StarPrefab(Transform prefabs)
        {
            ReleaseEffect star = Make<ReleaseEffect>("Star", prefabs);
            GameObject g = star.gameObject;
            Set(star, "imageBall", g.AddComponent<Image>());
            Set(star, "tweenPos", g.AddComponent<TweenPosition>());
            Set(star, "tweenPosNormal", g.AddComponent<TweenPosition>());
            Set(star, "tweenScale", g.AddComponent<TweenScale>());
            Set(star, "trail", g.AddComponent<TrailRenderer>());
            Set(star, "batAnim", Make("BatAnim", g.transform, false));
            Set(star, "finishEffect", Make("FinishEffect", g.transform, false));
            // Every Tweener found on the star by GetComponents is disabled, so its tweens start
            // switched off.
            foreach (Tweener t in g.GetComponents<Tweener>()) t.enabled = false;
            return g;
        }

        // ---- the store -----------------------------------------------------------------------------

        static void Store(PlayerInfoManager player)
        {
            Hidden(player, "objChargePopup", "objItemAddPopup", "objOptionPopup", "objOptionLangPopup", "objErrorPopup",
                "objRewardStepPopup", "objGoldRewardPopup", "objStarRewardPopup", "objErrorWall");
            // The charge popup's transform becomes the parent of the store's purchase buttons made
            // below.
            Transform store = Field(player, "objChargePopup").transform;
            Inside(player, Field(player, "objErrorPopup"), "imageErrorText");
            Inside(player, Field(player, "objGoldRewardPopup"), "imageRewardGoldIcon");
            Inside(player, Field(player, "objRewardStepPopup"), "imageRewardStepBox");
            foreach (string id in ProductIds)
            {
                IAPButton button = Purchase(player, store, id);
                // Only the "remove_ads" button made inside the charge popup is stored as
                // iAPButtonAdRemove; the other store buttons are kept only as children of the
                // popup.
                if (id == "remove_ads") Set(player, "iAPButtonAdRemove", button);
            }
            // The remove-ads buttons of the menu, the stage and the check: each asks for the same product.
            foreach (string field in new[] { "objiAPButton", "objiAPMenuButton", "objiAPStageButton", "objiAPCheckButton" })
                Set(player, field, Purchase(player, null, "remove_ads").gameObject);
        }

        static IAPButton Purchase(PlayerInfoManager player, Transform parent, string productId)
        {
            // With a null parent, the button object is made at the root; its name is "IAP_" plus
            // the product id.
            IAPButton iap = Make<IAPButton>("IAP_" + productId, parent);
            iap.productId = productId;
            iap.onPurchaseComplete.AddListener(player.BuyItem);
            // Failure drops the product and the reason and calls BuyItemFailed with no arguments.
            iap.onPurchaseFailed.AddListener((product, reason) => player.BuyItemFailed());
            return iap;
        }
    }
}
