/*
 * Runs one game piece as a Unity component: `Init` resets every field, effect and collider, then
 * one `Init*` method sets it up as a colour ball, bomb, boss, rock, drop, link or UFO. Overlay
 * methods such as `AddCover`, `AddFrog`, `AddWeb`, `InitJailBall`, `InitReaperBall` and
 * `InitTimeBombBall` add `hp` and sprites on top of that, and `Damage` lowers `hp` and picks the
 * next sprite by type. Every sprite comes from arrays on `ResourceManager.getInstance`, indexed by
 * enum ordinals or small counters. Drawing order has three tiers (default, front when the glow
 * shows, focus when marked), and the destroy coroutines play an animation before passing the piece
 * to `GameMaster.getInstance.ReturnBall`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ball : MonoBehaviour
{

    private Transform transform;

    [SerializeField]
    private SpriteRenderer spriteBall;
    [SerializeField]
    private SpriteRenderer spriteBallFront;
    [SerializeField]
    private SpriteRenderer spriteMark;
    [SerializeField]
    private SpriteRenderer spriteMarkBack;
    [SerializeField]
    private SpriteRenderer spriteLine;
    [SerializeField]
    private SpriteRenderer spriteGlow;
    [SerializeField]
    private SpriteRenderer spriteGlowFocus;
    /// <summary>
    /// Physics collider; the `Init*` methods set its radius to 0.4, or 0.5 for a big drop and 0.6
    /// for a boss, and always turn its trigger off.
    /// </summary>
    [SerializeField]
    private CircleCollider2D col;
    /// <summary>
    /// Second, slightly larger circle, toggled through `EnableCheckCol` and `DisableCheckCol` and
    /// switched off for 0.25 s by `BlockTouchBall`.
    /// </summary>
    [SerializeField]
    private CircleCollider2D checkCol;
    [SerializeField]
    private Rigidbody2D rigid;
    [SerializeField]
    private Animator aniHitBall;
    [SerializeField]
    private Animator aniFocusBall;
    [SerializeField]
    private Animator aniDestroyBall;
    [SerializeField]
    private Animator aniDestroyCoinBall;
    [SerializeField]
    private Animator aniDestroyJelly;
    [SerializeField]
    private GameObject objBombEffect;
    [SerializeField]
    private GameObject objTimeWarnEffect;

    /// <summary>
    /// While this is set by `DrawLine`, `FixedUpdate` stretches `spriteLine` toward it each physics
    /// step; `DeleteLine` and `Init` clear it.
    /// </summary>
    private GameObject objLineTarget;

    /// <summary>
    /// Colour remembered by `ChangeIceBlock` so an ice block at zero `hp` can show the colour it
    /// froze; `End` means none.
    /// </summary>
    public DataMaster.BallType preBallType;
    public DataMaster.BossType bossType;
    private DataMaster.BallType ballType;
    private DataMaster.BombType bombType;
    private float dist;
    /// <summary>
    /// Set by `SetSortingOrder` to 203 plus the given index, and read by the default and front
    /// sorting tiers.
    /// </summary>
    private int baseSortingOrder;
    /// <summary>
    /// Written by `MarkBall` as index * 3 + 10, so index 2 gives 16.
    /// </summary>
    private int focusIndex;
    [SerializeField]
    private int ballNum;
    private int dropTypeIndex;
    /// <summary>
    /// Colour-enum value taken from the UFO type index in `InitUFO`; `End` (set by `Init`) means no
    /// UFO, and `InitJailBall` only picks a lock sprite when this is below `End`.
    /// </summary>
    private DataMaster.BallType ufoType;

    /// <summary>
    /// Counts different things per type: cover or web layers, rock stages 0 to 2, a boss shield, or
    /// jail locks; `Damage` subtracts from it without a lower bound.
    /// </summary>
    private int hp;
    
    private bool isDead;
    private bool isMarked;
    private bool isItemBomb;

    public int ufoIndex;
    public int jailIndex;
    public bool isSnowBall;
    public bool isIceBall;
    public bool isBatBox;
    public bool isGhostBox;
    public bool isCoverWeb;
    public bool isCoverFrog;
    public bool isReaperBall;
    public bool isDamageTime;
    public int timeCount;
    public int lockCount;
    public int reaperLockCount;
    public int frogType;
    /// <summary>
    /// One flag per jail slot; `true` means done. `Init` sets all five to `true`, `InitReaperBall`
    /// clears the marked ones, `RemoveReaperLock` sets one back and `IsAllCompJail` checks them
    /// all.
    /// </summary>
    public bool[] isJailComp = new bool[5];
    /// <summary>
    /// Set to 1 by `ChangeBossFace` when the boss is ready to attack, otherwise 0;
    /// `PlayBossDamageEffect` reads it to choose the flash sprite and the face it restores.
    /// </summary>
    public int bossDamageLevel;

    /* properties */
    public DataMaster.BallType BallType { get { return ballType; } set { ballType = value; } }
    public DataMaster.BombType BombType { get { return bombType; } set { bombType = value; } }
    public Sprite SpriteBall { get { return spriteBall.sprite; } }
    public int BallNum { get { return ballNum; } }
    public int DropTypeIndex { get { return dropTypeIndex; } }

    public DataMaster.BallType UFOType { get { return ufoType; } }

    public int Hp { get { return hp; } }
    
    public bool IsDead { get { return isDead; } }

    public bool IsMarked { get { return isMarked; } }
    
    public bool IsItemBomb { get { return isItemBomb; } }
    /* properties */

    private void SelectBallType(DataMaster.BallType type)
    {
        int index = Convert.ToInt32(type);

        ballType = type;
        spriteBall.sprite = ResourceManager.getInstance.ballSprites[index];
        spriteBallFront.sprite = ResourceManager.getInstance.ballFrontSprites[index];
        spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.ballGlowSprites[index];
    }

    /// <summary>
    /// Brings the piece back to a neutral state before each `Init*` method. The order matters:
    /// `HideGlowEffect(true)` turns the glow off first, so the `UnMarkBall` call after it takes the
    /// default sorting tier, and `hp` is already 0 there, so `UnMarkBall` also hides the front
    /// sprite.
    /// </summary>
    private void Init()
    {
        dist = 0f;
        baseSortingOrder = 0;
        focusIndex = 0;
        hp = 0;
        timeCount = 0;
        lockCount = 0;
        reaperLockCount = 0;
        frogType = 0;

        ufoIndex = 0;
        ufoType = DataMaster.BallType.End;
        jailIndex = 0;

        bossDamageLevel = 0;

        objLineTarget = null;
        
        isMarked = false;
        isDead = false;
        isItemBomb = false;
        isSnowBall = false;
        isIceBall = false;
        isReaperBall = false;
        isBatBox = false;
        isGhostBox = false;
        isCoverWeb = false;
        isCoverFrog = false;
        isDamageTime = false;

        // With every slot `true`, a piece that never became a reaper counts as complete in
        // `IsAllCompJail`.
        for(int i = 0; i < isJailComp.Length; i++)
        {
            isJailComp[i] = true;
        }

        // `End` serves as the "none" value for both enums.
        preBallType = DataMaster.BallType.End;
        bossType = DataMaster.BossType.End;
        
        // Clears any `FreezeAll` left from a web or reaper lock, or `FreezeRotation` from a bomb,
        // link, UFO or boss.
        rigid.constraints = RigidbodyConstraints2D.None;
        
        // default static size
        this.SizeDefault();
        // Cancels coroutines still pending from the piece's last use, for example a
        // `PlayDestroyBall` that would otherwise call `ReturnBall` later.
        StopAllCoroutines();

        // default static effect
        this.HideGlowEffect(true);
        this.UnMarkBall();
        // A `PlayBornTouchBlock` cut short never re-enables `checkCol`, so it is switched back on
        // here.
        this.EnableCheckCol();
        this.aniDestroyBall.gameObject.SetActive(false);
        this.aniDestroyCoinBall.gameObject.SetActive(false);
        this.aniDestroyJelly.gameObject.SetActive(false);
        // `PlayDestroyBall` and `PlayDestroyCoinBall` hide the main sprite; it is shown again
        // here.
        this.spriteBall.gameObject.SetActive(true);
        this.spriteBallFront.gameObject.SetActive(false);
        this.objBombEffect.SetActive(false);
        this.objTimeWarnEffect.SetActive(false);
        
        spriteBall.color = Color.white;
        rigid.gravityScale = 2;

        // Playing the hit clip at normalized time 0 rewinds it to its first frame.
        if (aniHitBall)
        {
            aniHitBall.Play("AniBallAni", 0, 0f);
            this.aniHitBall.gameObject.transform.localScale = Vector2.one;
        }

        if (aniFocusBall)
        {
            aniFocusBall.enabled = false;
            this.aniFocusBall.gameObject.transform.localScale = Vector2.one;
        }

        // Alpha 0 keeps the focus glow invisible until the focus animation drives it.
        spriteGlowFocus.color = new Color(1f, 1f, 1f, 0f);
    }

    /// <summary>
    /// Disables touch detection for 0.25 s. The check on `checkCol.enabled` means a second call
    /// inside that window does nothing, so windows never stack.
    /// </summary>
    public void BlockTouchBall()
    {
        if(checkCol.enabled == true)
        {
            StartCoroutine(this.PlayBornTouchBlock());
        }
    }

    /// <summary>
    /// If this coroutine is stopped by `StopAllCoroutines` (as `AddCover`, `AddWeb` or
    /// `SetLockPosition(true)` do), `checkCol` stays off until `EnableCheckCol` or `Init` runs.
    /// </summary>
    IEnumerator PlayBornTouchBlock()
    {
        this.DisableCheckCol();
        yield return new WaitForSeconds(0.25f);
        this.EnableCheckCol();
    }

    /// <summary>
    /// Order: `Init` resets, `SelectBallType` sets the colour sprites, then the sprite scale, radii
    /// and sorting follow. For example, `ballNum` 5 gives `baseSortingOrder` 208.
    /// </summary>
    public void InitBall(DataMaster.BallType type, int ballNum)
    {
        this.Init();
        this.SelectBallType(type);
        // `SizeDefalut` scales the sprite child to 0.775; `SizeDefault`, called from `Init`, sets
        // the root transform to 1.
        this.SizeDefalut();

        col.isTrigger = false;
        col.radius = 0.4f;
        checkCol.radius = 0.5f;
        this.ballNum = ballNum;
        this.SetSortingOrder(ballNum);
        this.StopAllCoroutines();
    }

    /// <summary>
    /// Expects `ballType` to be set already, normally by `InitBall`. Covers only apply to types
    /// below `End`. An `hp` of 2 or more shows cover B, 1 or less shows cover A. `Damage` then goes
    /// from B to A while `hp` stays above 0 and restores the plain sprite at 0: `AddCover(2)` gives
    /// B, one hit gives A, a second hit gives the bare colour.
    /// </summary>
    public void AddCover(int hp = 1)
    {
        int index = Convert.ToInt32(ballType);

        this.hp = hp;

        if (index < Convert.ToInt32(DataMaster.BallType.End))
        {
            if(hp > 1)
            {
                spriteBall.sprite = ResourceManager.getInstance.ballCoversB[index];
            }
            else
            {
                spriteBall.sprite = ResourceManager.getInstance.ballCoversA[index];
            }
        }

        spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.ballJellyGlowSprite;
        StopAllCoroutines();

        this.spriteBallFront.gameObject.SetActive(false);
    }

    /// <summary>
    /// `frogType` is capped at 2 and `hp` is always 1, so any hit of 1 or more clears the frog in
    /// `Damage`. With `isDiffuse` the current sprite stays but the flag, `hp` and glow still
    /// change; a `frogType` below 1 matches no case and leaves the sprite as it is.
    /// </summary>
    public void AddFrog(int frogType = 1, bool isDiffuse = false)
    {
        if(frogType > 2)
        {
            frogType = 2;
        }

        this.isCoverFrog = true;
        int index = Convert.ToInt32(ballType);

        this.frogType = frogType;
        hp = 1;

        if(isDiffuse == false)
        {
            if (index < Convert.ToInt32(DataMaster.BallType.End))
            {
                switch(frogType)
                {
                    case 1:
                        spriteBall.sprite = ResourceManager.getInstance.ballFrogASprites[index];
                        break;
                    case 2:
                        spriteBall.sprite = ResourceManager.getInstance.ballFrogBSprites[index];
                        break;
                    case 3:
                        spriteBall.sprite = ResourceManager.getInstance.ballFrogCSprites[index];
                        break;
                }
            }    
        }
        
        spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.ballFrogGlowSprite;
        StopAllCoroutines();

        this.spriteBallFront.gameObject.SetActive(false);
    }

    /// <summary>
    /// Picks a frog animation frame by adding an offset to the colour ordinal. Frog A: `index` 0
    /// adds 5, 1 adds 10, anything else adds 0; frog B: 0 adds 5, otherwise 0. For example, colour
    /// ordinal 2 with `index` 1 on frog A reads `ballFrogASprites[12]`.
    /// </summary>
    public void SetFrogTurn(int index = 0)
    {
        int ballIndex = Convert.ToInt32(ballType);

        if (ballIndex < Convert.ToInt32(DataMaster.BallType.End))
        {
            switch(frogType)
            {
                case 1:
                    if(index == 0)
                    {
                        spriteBall.sprite = ResourceManager.getInstance.ballFrogASprites[ballIndex + 5];
                    }
                    else if(index == 1)
                    {
                        spriteBall.sprite = ResourceManager.getInstance.ballFrogASprites[ballIndex + 10];
                    }
                    else
                    {
                        spriteBall.sprite = ResourceManager.getInstance.ballFrogASprites[ballIndex];
                    }
                    break;
                case 2:
                    if (index == 0)
                    {
                        spriteBall.sprite = ResourceManager.getInstance.ballFrogBSprites[ballIndex + 5];
                    }
                    else
                    {
                        spriteBall.sprite = ResourceManager.getInstance.ballFrogBSprites[ballIndex];
                    }
                    break;
                case 3:
                    spriteBall.sprite = ResourceManager.getInstance.ballFrogCSprites[ballIndex];
                    break;
            }
        }
    }

    /// <summary>
    /// `hp` 1 shows web A, any other value web B; a hit that leaves `hp` above 0 shows web A. The
    /// piece is then frozen in place, which also stops its coroutines, and `Damage` releases it
    /// once `hp` reaches 0.
    /// </summary>
    public void AddWeb(int hp = 1)
    {
        this.isCoverWeb = true;
        int index = Convert.ToInt32(ballType);

        this.hp = hp;

        if(hp == 1)
        {
            if(index < Convert.ToInt32(DataMaster.BallType.End))
            {
                spriteBall.sprite = ResourceManager.getInstance.ballWebASprites[index];
            }
        }
        else
        {
            if (index < Convert.ToInt32(DataMaster.BallType.End))
            {
                spriteBall.sprite = ResourceManager.getInstance.ballWebBSprites[index];
            }
        }

        StopAllCoroutines();
        this.spriteBallFront.gameObject.SetActive(false);
        this.SetLockPosition(true);
    }

    /// <summary>
    /// Turning the lock off sets constraints to `None`, which also drops the rotation freeze that
    /// bombs, links, UFOs and bosses get from their `Init*` methods.
    /// </summary>
    public void SetLockPosition(bool isOn)
    {
        if (isOn == true)
        {
            StopAllCoroutines();
            rigid.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        else
        {
            rigid.constraints = RigidbodyConstraints2D.None;
        }
    }

    public void InitBomb(DataMaster.BombType bombType)
    {
        this.Init();
        
        ballType = DataMaster.BallType.Bomb;
        this.bombType = bombType;
        spriteBallFront.sprite = spriteBall.sprite = ResourceManager.getInstance.bombSprites[Convert.ToInt32(bombType)];
        spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.ballFrogGlowSprite;
        isItemBomb = false;

        this.SizeDefalut();
        col.isTrigger = false;
        col.radius = 0.4f;
        checkCol.radius = 0.5f;
        rigid.constraints = RigidbodyConstraints2D.FreezeRotation;
        base.gameObject.transform.localRotation = Quaternion.identity;
        SetSortingOrder(133);

        objBombEffect.SetActive(true);
        this.BlockTouchBall();
    }

    /// <summary>
    /// The `bombType` field doubles as the boss's shield type, and `End` means no shield. Sorting
    /// index 100 gives base 303, and both colliders use radius 0.6 with the sprite at scale 0.6.
    /// </summary>
    public void InitBoss(DataMaster.BossType bossType = DataMaster.BossType.Normal, DataMaster.BombType shieldType = DataMaster.BombType.End)
    {
        this.Init();

        ballType = DataMaster.BallType.Boss;
        bombType = shieldType;
        this.bossType = bossType;

        this.SizeBoss();
        col.isTrigger = false;
        col.radius = 0.6f;
        checkCol.radius = 0.6f;
        rigid.constraints = RigidbodyConstraints2D.FreezeRotation;
        base.gameObject.transform.localRotation = Quaternion.identity;
        spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.bossGlowSprite;
        SetSortingOrder(100);

        switch(bossType)
        {
            case DataMaster.BossType.Normal:
                spriteBall.sprite = ResourceManager.getInstance.bossASprites[0];

                // A shielded boss has `hp` 1 and shows one of three shield sprites in front; a
                // `Damage` call on a boss hides that front sprite.
                if(shieldType != DataMaster.BombType.End)
                {
                    hp = 1;

                    switch(shieldType)
                    {
                        case DataMaster.BombType.BombS:
                            spriteBallFront.sprite = ResourceManager.getInstance.bossShieldSprites[0];
                            break;
                        case DataMaster.BombType.BombM:
                            spriteBallFront.sprite = ResourceManager.getInstance.bossShieldSprites[1];
                            break;
                        // Any shield other than BombS or BombM, such as BombXL, uses the third
                        // shield sprite.
                        default:
                            spriteBallFront.sprite = ResourceManager.getInstance.bossShieldSprites[2];
                            break;
                    }
                    this.spriteBallFront.gameObject.SetActive(true);
                }
                else
                {
                    // Without a shield, the front sprite is set here but stays hidden, because
                    // `Init` turned it off; `BlinkEye` toggles it.
                    hp = 0;
                    spriteBallFront.sprite = ResourceManager.getInstance.bossASprites[1];
                    StopAllCoroutines();
                }
                
                break;
            case DataMaster.BossType.Water:
                hp = 0;
                spriteBall.sprite = ResourceManager.getInstance.bossBSprites[0];
                spriteBallFront.sprite = ResourceManager.getInstance.bossBSprites[1];
                StopAllCoroutines();
                break;
            case DataMaster.BossType.Ice:
                hp = 0;
                spriteBall.sprite = ResourceManager.getInstance.bossCSprites[0];
                spriteBallFront.sprite = ResourceManager.getInstance.bossCSprites[1];
                StopAllCoroutines();
                break;
        }
    }

    /// <summary>
    /// `hp` is only capped from above, at 2. A negative value matches no case and sets no sprite
    /// here. A `typeIndex` up to 1 uses `rockSprites` and the rock glow; higher values use
    /// `rock2Sprites`, so `InitRock(1, 2)` shows `rock2Sprites[1]`.
    /// </summary>
    public void InitRock(int hp = 0, int typeIndex = 0)
    {
        this.Init();

        if (hp > 2)
        {
            hp = 2;
        }

        this.hp = hp;

        ballType = DataMaster.BallType.Rock;

        switch (hp)
        {
            case 2:
                spriteBall.sprite = (typeIndex <= 1) ? ResourceManager.getInstance.rockSprites[2] : ResourceManager.getInstance.rock2Sprites[2];
                break;
            case 1:
                spriteBall.sprite = (typeIndex <= 1) ? ResourceManager.getInstance.rockSprites[1] : ResourceManager.getInstance.rock2Sprites[1];
                break;
            case 0:
                spriteBall.sprite = (typeIndex <= 1) ? ResourceManager.getInstance.rockSprites[0] : ResourceManager.getInstance.rock2Sprites[0];
                break;
        }

        spriteGlow.sprite = spriteGlowFocus.sprite = (typeIndex <= 1) ? ResourceManager.getInstance.rockGlowSprite : ResourceManager.getInstance.rock2GlowSprite;
        
        this.SizeDefalut();
        col.isTrigger = false;
        col.radius = 0.4f;
        checkCol.radius = 0.5f;
        SetSortingOrder(100);
    }

    /// <summary>
    /// `dropTypeNum` is capped at 3 and picks `seedBallSprites` at the same index. A big drop
    /// scales the sprite to 1 with radii 0.5 and 0.6, against 0.775 with 0.4 and 0.5. `hp` starts
    /// at 0, which `ShowGlowEffect` uses to skip the glow.
    /// </summary>
    public void InitDrop(int dropTypeNum = 0, bool isBigSize = false)
    {
        this.Init();

        if(dropTypeNum > 3)
        {
            dropTypeNum = 3;
        }

        this.dropTypeIndex = dropTypeNum;

        hp = 0;
        ballType = DataMaster.BallType.Drop;

        switch(dropTypeNum)
        {
            case 3:
                spriteBall.sprite = ResourceManager.getInstance.seedBallSprites[3];
                break;
            case 2:
                spriteBall.sprite = ResourceManager.getInstance.seedBallSprites[2];
                break;
            case 1:
                spriteBall.sprite = ResourceManager.getInstance.seedBallSprites[1];
                break;
            case 0:
                spriteBall.sprite = ResourceManager.getInstance.seedBallSprites[0];
                break;
        }

        spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.bombGlowSprite;

        if(isBigSize)
        {
            this.SizeBigBall();
        }
        else
        {
            this.SizeDefalut();
        }

        
        col.isTrigger = false;
        col.radius = isBigSize ? 0.5f : 0.4f;
        checkCol.radius = isBigSize ? 0.6f : 0.5f;
        SetSortingOrder(100);
    }

    /// <summary>
    /// Built as a two-`hp` rock, then given the snow sprite and flag, so `Damage` walks
    /// `snowSprites` 2, 1, 0.
    /// </summary>
    public void InitSnowBall()
    {
        this.InitRock(2, 0);
        isSnowBall = true;
        spriteBall.sprite = ResourceManager.getInstance.snowSprites[2];
        spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.ballSnowGlowSprite;
    }

    /// <summary>
    /// `typeIndex` 1 makes a bat box, 2 a ghost box. `InitRock` already picks rock or rock2 art by
    /// `typeIndex`, and at `hp` 0 index 3 of that set is shown. Tracing `InitBatBoxBall(2, 1)`: it
    /// starts on `rockSprites[2]`, one hit gives `rockSprites[1]`, a second gives `rockSprites[3]`.
    /// </summary>
    public void InitBatBoxBall(int hp = 2, int typeIndex = 0)
    {
        this.InitRock(hp, typeIndex);

        isBatBox = (typeIndex == 1);
        isGhostBox = (typeIndex == 2);

        if(hp == 0)
        {
            if(isBatBox)
            {
                spriteBall.sprite = ResourceManager.getInstance.rockSprites[3];
            }

            if(isGhostBox)
            {
                spriteBall.sprite = ResourceManager.getInstance.rock2Sprites[3];
            }
        }
    }

    /// <summary>
    /// Scales the whole root, not just the sprite: step 2 gives 1 + 0.5 = 1.5. A call written as
    /// `SizeUp()` with no argument binds to the parameterless overload, because C# prefers a
    /// candidate with no omitted optional parameters.
    /// </summary>
    public void SizeUp(int step = 0)
    {
        this.gameObject.transform.localScale = Vector3.one * (1 + (0.25f * step));
    }

    public void SizeDefault()
    {
        this.gameObject.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Same colliders and sorting as a rock, plus a rotation freeze, with the link sprite and the
    /// bomb glow.
    /// </summary>
    public void InitLink()
    {
        this.Init();

        ballType = DataMaster.BallType.Link;
        spriteBall.sprite = ResourceManager.getInstance.ballLinkSprite;
        spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.bombGlowSprite;

        this.SizeDefalut();
        col.isTrigger = false;
        col.radius = 0.4f;
        checkCol.radius = 0.5f;
        rigid.constraints = RigidbodyConstraints2D.FreezeRotation;
        SetSortingOrder(100);
    }

    /// <summary>
    /// `typeIndex` is first capped at the last UFO sprite, then raised to at least 0. It is cast
    /// straight to `BallType`, so UFO indexes share colour ordinals. Sorting uses 100 + 5 *
    /// (`typeIndex` + 1): index 2 gives 115, so base 318.
    /// </summary>
    public void InitUFO(int typeIndex = 0, int hp = 0, int ufoIndex = 0)
    {
        this.Init();

        this.hp = hp;
        this.ufoIndex = ufoIndex;

        if (typeIndex >= ResourceManager.getInstance.ballUFOSprites.Length)
        {
            typeIndex = ResourceManager.getInstance.ballUFOSprites.Length - 1;
        }

        if(typeIndex < 0)
        {
            typeIndex = 0;
        }

        ufoType = (DataMaster.BallType)typeIndex;
        ballType = DataMaster.BallType.UFO;
        spriteBall.sprite = ResourceManager.getInstance.ballUFOSprites[typeIndex];
        spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.ballUFOGlowSprite;

        this.SizeDefalut();
        col.isTrigger = false;
        col.radius = 0.4f;
        checkCol.radius = 0.5f;
        rigid.constraints = RigidbodyConstraints2D.FreezeRotation;
        base.gameObject.transform.localRotation = Quaternion.identity;
        SetSortingOrder(100 + (5 * (typeIndex + 1)));
    }

    /// <summary>
    /// An XL bomb flagged as an item. Only the main sprite changes to `bombSprites[3]`; the front
    /// keeps the sprite `InitBomb` chose for XL.
    /// </summary>
    public void InitBombItem()
    {
        this.InitBomb(DataMaster.BombType.BombXL);

        isItemBomb = true;
        spriteBall.sprite = ResourceManager.getInstance.bombSprites[3];
    }

    /// <summary>
    /// An M bomb whose main sprite is `bombSprites[1]`; `isItemBomb` stays `false`.
    /// </summary>
    public void InitBombMItem()
    {
        this.InitBomb(DataMaster.BombType.BombM);

        isItemBomb = false;
        spriteBall.sprite = ResourceManager.getInstance.bombSprites[1];
    }

    /// <summary>
    /// Calls no `Init`, so it layers onto the piece's current setup, freezing it in place and
    /// stopping its coroutines. A marked colour becomes a pending jail slot: `isMarked` {`true`,
    /// `false`, `false`, `true`, `false`} gives flags {`false`, `true`, `true`, `false`, `true`},
    /// and `RemoveReaperLock` for ordinals 0 and 3 completes them. An array shorter than 5 leaves
    /// the flags unchanged.
    /// </summary>
    public void InitReaperBall(bool[] isMarked, int reaperLockCount = 1, int reaperIndex = 0, int ufoIndex = 0)
    {
        this.ufoIndex = ufoIndex;
        this.jailIndex = reaperIndex;

        base.gameObject.transform.localRotation = Quaternion.identity;
        this.SetLockPosition(true);

        this.isReaperBall = true;
        this.spriteBall.sprite = ResourceManager.getInstance.reaperBallSprite;
        this.spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.ballReaperGlowSprite;

        if (isJailComp.Length >= 5 && isMarked.Length >= 5)
        {
            for (int i = 0; i < 5; i++)
            {
                this.isJailComp[i] = !isMarked[i];
            }
        }

        this.reaperLockCount = reaperLockCount;
    }

    /// <summary>
    /// An `hp` below 1 becomes 3. The lock sprite depends on `ufoType`, so it only appears on a
    /// piece set up by `InitUFO`. `lockCount` and `hp` start equal for `DamageLockCount` to lower
    /// later.
    /// </summary>
    public void InitJailBall(int hp)
    {
        if (hp < 1)
        {
            hp = 3;
        }

        if(ufoType < DataMaster.BallType.End)
        {
            spriteBall.sprite = ResourceManager.getInstance.ballLockBallSprites[Convert.ToInt32(ufoType)];
        }

        spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.ballJailGlowSprite;

        lockCount = hp;
        this.hp = hp;
    }

    /// <summary>
    /// `typeIndex` is compared with the `End` ordinal before it indexes the time-bomb arrays. `hp`
    /// is fixed at 1, so `UnMarkBall` leaves the front sprite visible.
    /// </summary>
    public void InitTimeBombBall(int typeIndex, int timeCount)
    {
        this.timeCount = timeCount;

        if(typeIndex < Convert.ToInt32(DataMaster.BallType.End))
        {
            this.spriteBall.sprite = ResourceManager.getInstance.timeBombSprites[typeIndex];
            this.spriteBallFront.sprite = ResourceManager.getInstance.timeBombFrontSprites[typeIndex];
        }

        this.spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.timeBombGlowSprite;
        this.hp = 1;
    }

    private void Awake()
    {
        transform = GetComponent<Transform>();    
    }

    /// <summary>
    /// `LookAt` turns the line's parent so its forward axis points at the target. The line is then
    /// stretched along x by the distance and moved halfway out along that axis: a distance of 3
    /// gives scale (3, 0.8, 1) at local z 1.5.
    /// </summary>
    private void FixedUpdate()
    {
        /* # Draw a line point to the line target. */
        if (objLineTarget)
        {
            spriteLine.transform.parent.LookAt(objLineTarget.transform);
            
            dist = Vector3.Distance(this.gameObject.transform.position, objLineTarget.transform.position);

            spriteLine.transform.localScale = new Vector3(dist, 0.8f, 1f);
            spriteLine.transform.localPosition = new Vector3(0, 0, dist * 0.5f);
        }
    }
    
    /// <summary>
    /// `hp` is lowered first for every type, then the sprite follows the type. Drop and link pieces
    /// only lose `hp`.
    /// </summary>
    public void Damage(int damage = 1)
    {
        hp -= damage;

        switch (ballType)
        {
            /* Normal Ball Change */
            case DataMaster.BallType.Yellow:
            case DataMaster.BallType.Green:
            case DataMaster.BallType.Blue:
            case DataMaster.BallType.Puple:
            case DataMaster.BallType.White:

                // Above zero, the remaining layer is drawn as web A if webbed, otherwise cover A.
                if(hp > 0)
                {
                    // damage and change sprite
                    if(this.isCoverWeb)
                    {
                        spriteBall.sprite = ResourceManager.getInstance.ballWebASprites[Convert.ToInt32(ballType)];
                    }
                    else
                    {
                        spriteBall.sprite = ResourceManager.getInstance.ballCoversA[Convert.ToInt32(ballType)];
                    }
                }
                else
                {
                    // Normal Ball
                    this.isCoverFrog = false;
                    this.isCoverWeb = false;

                    this.SelectBallType(ballType);
                    this.spriteBallFront.gameObject.SetActive(false);

                    // Destory Web
                    this.SetLockPosition(false);
                }
                break;
                /* Normal Ball Change */
            /* Boss */
            case DataMaster.BallType.Boss:
                this.spriteBallFront.gameObject.SetActive(false);
                break;
            /* Boss */
            /* Rock */
            case DataMaster.BallType.Rock:

                // Only `hp` 2, 1 and 0 have cases; a value pushed below 0, such as a damage of 2
                // from `hp` 1, keeps the current sprite. Snow, ice and ghost art take precedence
                // over plain rock at each stage.
                switch (hp)
                {
                    case 2:
                        if(isSnowBall == true)
                        {
                            spriteBall.sprite = ResourceManager.getInstance.snowSprites[2];
                        }
                        else if(isIceBall == true)
                        {
                            spriteBall.sprite = ResourceManager.getInstance.iceSprites[6];
                        }
                        else if(isGhostBox == true)
                        {
                            spriteBall.sprite = ResourceManager.getInstance.rock2Sprites[2];
                        }
                        else
                        {
                            spriteBall.sprite = ResourceManager.getInstance.rockSprites[2];
                        }
                        break;
                    case 1:
                        if (isSnowBall == true)
                        {
                            spriteBall.sprite = ResourceManager.getInstance.snowSprites[1];
                        }
                        else if (isIceBall == true)
                        {
                            spriteBall.sprite = ResourceManager.getInstance.iceSprites[5];
                        }
                        else if(isGhostBox == true)
                        {
                            spriteBall.sprite = ResourceManager.getInstance.rock2Sprites[1];
                        }
                        else
                        {
                            spriteBall.sprite = ResourceManager.getInstance.rockSprites[1];
                        }
                        break;
                    case 0:
                        if (isSnowBall == true)
                        {
                            spriteBall.sprite = ResourceManager.getInstance.snowSprites[0];
                        }
                        else if (isIceBall == true)
                        {
                            // An ice block at zero shows the colour it froze, only if that ordinal
                            // falls inside `iceSprites`.
                            if (Convert.ToInt32(preBallType) < ResourceManager.getInstance.iceSprites.Length)
                            {
                                spriteBall.sprite = ResourceManager.getInstance.iceSprites[Convert.ToInt32(preBallType)];
                            }
                        }
                        else if(isBatBox == true)
                        {
                            spriteBall.sprite = ResourceManager.getInstance.rockSprites[3];
                        }
                        else if(isGhostBox == true)
                        {
                            spriteBall.sprite = ResourceManager.getInstance.rock2Sprites[3];
                        }
                        else
                        {
                            spriteBall.sprite = ResourceManager.getInstance.rockSprites[0];
                        }
                        break;
                }
                break;
            /* Rock */
            /* Drop */
            case DataMaster.BallType.Drop:
                break;
            /* Drop */
            /* UFO */
            case DataMaster.BallType.UFO:
                // A hit on a UFO restarts the hit animation and flashes the glow for 0.1 s.
                this.PlayHitAnimation();
                StartCoroutine(this.PlayUFOEffect());
                break;
            /* UFO */
            /* Link */
            case DataMaster.BallType.Link:
                break;
                /* Link */
        }
    }

    /// <summary>
    /// `lockCount` only drops while above 3, then `hp` is capped at it. Starting from 5, calls give
    /// 4, then 3, then stay at 3; a jail set up with 3 or fewer never changes here.
    /// </summary>
    public void DamageLockCount()
    {
        if (this.lockCount > 3)
        {
            this.lockCount--;
        }

        if (this.hp > this.lockCount)
        {
            this.hp = this.lockCount;
        }
    }

    /// <summary>
    /// Because a UFO is not a bomb, the unforced hide at the end still removes the glow.
    /// </summary>
    IEnumerator PlayUFOEffect()
    {
        ShowGlowEffect(false);
        yield return new WaitForSeconds(0.1f);
        HideGlowEffect(false);
    }

    /// <summary>
    /// Shows the jelly effect for 0.25 s; if the coroutine is stopped early, `Init` switches the
    /// effect off again.
    /// </summary>
    public void ShowJellyEffect()
    {
        StartCoroutine(this.PlayJellyEffect());
    }

    IEnumerator PlayJellyEffect()
    {
        aniDestroyJelly.gameObject.SetActive(true);
        aniDestroyJelly.Play("Jelly Effect");
        yield return new WaitForSeconds(0.25f);
        aniDestroyJelly.gameObject.SetActive(false);
    }

    /// <summary>
    /// Every layer's order is taken from baseSortingOrder = 203 + the given index.
    /// </summary>
    private void SetSortingOrder(int ballIndex)
    {
        // `InitBoss`, `InitRock` and the others pass 100, giving base 303.
        baseSortingOrder = 203 + ballIndex;

        SetSortingOrderDefault();
    }

    /// <summary>
    /// Glow sits at the base, ball at +1, front at +2, mark back at +102 and line at +203, with the
    /// mark fixed at 600. For base 303 that gives 303, 304, 305, 405 and 506.
    /// </summary>
    private void SetSortingOrderDefault()
    {
        spriteBall.sortingOrder = baseSortingOrder + 1;
        spriteBallFront.sortingOrder = baseSortingOrder + 2;
        spriteGlow.sortingOrder = baseSortingOrder;
        spriteLine.sortingOrder = baseSortingOrder + 203;
        spriteMark.sortingOrder = 600;
        spriteMarkBack.sortingOrder = baseSortingOrder + 102;
    }

    /// <summary>
    /// The default layout shifted up by 320, with the mark at 700; `UnMarkBall` uses it when the
    /// glow is showing.
    /// </summary>
    private void SetSortingOrderFront()
    {
        spriteBall.sortingOrder = 320 + baseSortingOrder + 1;
        spriteBallFront.sortingOrder = 320 + baseSortingOrder + 2;
        spriteGlow.sortingOrder = 320 + baseSortingOrder;
        spriteLine.sortingOrder = 320 + baseSortingOrder + 203;
        spriteMark.sortingOrder = 700;
        spriteMarkBack.sortingOrder = 320 + baseSortingOrder + 102;
    }

    /// <summary>
    /// Ignores `baseSortingOrder` and starts at 640 plus `index`, so all focused pieces share one
    /// range; `MarkBall`'s `focusIndex` 16 puts the ball at 657.
    /// </summary>
    private void SetSortingOrderFocus(int index)
    {
        spriteBall.sortingOrder = 640 + index + 1;
        spriteBallFront.sortingOrder = 640 + index + 2;
        spriteGlow.sortingOrder = 640 + index;
        spriteLine.sortingOrder = 640 + index + 203;
        spriteMark.sortingOrder = 1000;
        spriteMarkBack.sortingOrder = 640 + index + 102;
    }

    /// <summary>
    /// Only sets the flag read by `IsDead`; `CancelDead` clears it.
    /// </summary>
    public void Dead()
    {
        isDead = true;
    }

    public void CancelDead()
    {
        isDead = false;
    }

    /// <summary>
    /// Runs only while the object is active, since Unity cannot start a coroutine on an inactive
    /// object. It stops other coroutines first, so a pending effect cannot change sprites during
    /// the destroy animation.
    /// </summary>
    public void DestroyBall()
    {
        if (this.gameObject.activeSelf)
        {
            StopAllCoroutines();
            StartCoroutine(this.PlayDestroyBall());
        }
    }

    /// <summary>
    /// After 0.33 s the piece goes to `GameMaster.ReturnBall` with its main sprite still hidden;
    /// `Init` shows it again.
    /// </summary>
    IEnumerator PlayDestroyBall()
    {
        spriteBall.gameObject.SetActive(false);
        aniDestroyBall.gameObject.SetActive(true);
        aniDestroyBall.Play("Destroy Event");
        yield return new WaitForSeconds(0.33f);
        GameMaster.getInstance.ReturnBall(this);
    }

    public void DestroyCoinBall()
    {
        if (this.gameObject.activeSelf)
        {
            StopAllCoroutines();
            StartCoroutine(this.PlayDestroyCoinBall());
        }
    }

    /// <summary>
    /// Same flow as `PlayDestroyBall` but with the coin animator and clip.
    /// </summary>
    IEnumerator PlayDestroyCoinBall()
    {
        spriteBall.gameObject.SetActive(false);
        aniDestroyCoinBall.gameObject.SetActive(true);
        aniDestroyCoinBall.Play("DestroyCoinBall Event");
        yield return new WaitForSeconds(0.33f);
        GameMaster.getInstance.ReturnBall(this);
    }

    /// <summary>
    /// Moves the piece to the focus tier and enables both mark renderers, which `ShowBombArea`
    /// turns off; the front sprite is hidden while marked.
    /// </summary>
    public void MarkBall(int index)
    {
        focusIndex = (index * 3) + 10;
        SetSortingOrderFocus(focusIndex);

        isMarked = true;
        spriteMark.gameObject.SetActive(true);
        spriteMark.enabled = true;
        spriteMarkBack.enabled = true;
        spriteBallFront.gameObject.SetActive(false);
    }

    /// <summary>
    /// The tier chosen depends on whether the glow is still showing. The front sprite is hidden
    /// only when `hp` is below 1, so a shielded boss or time bomb keeps it.
    /// </summary>
    public void UnMarkBall()
    {
        if(spriteGlow.gameObject.activeSelf == true)
        {
            SetSortingOrderFront();
        }
        else
        {
            SetSortingOrderDefault();
        }

        isMarked = false;
        spriteMark.gameObject.SetActive(false);
        DeleteLine();
        
        if(hp < 1)
        {
            this.spriteBallFront.gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// `FixedUpdate` updates the line only while `objLineTarget` is set.
    /// </summary>
    public void DrawLine(GameObject objTarget)
    {
        objLineTarget = objTarget;
        spriteLine.gameObject.SetActive(true);
    }

    public void DeleteLine()
    {
        objLineTarget = null;
        spriteLine.gameObject.SetActive(false);
    }

    /// <summary>
    /// Does nothing if the glow is already on or the piece is a bomb, and skips drops below 2 `hp`.
    /// An unmarked piece moves to focus tier 0. With `isFocus`, the focus animation plays and the
    /// static glow stays off, so calling it again restarts that animation.
    /// </summary>
    public void ShowGlowEffect(bool isFocus = false)
    {
        if (!this.spriteGlow.gameObject.activeSelf && ballType != DataMaster.BallType.Bomb)
        {
            if (ballType == DataMaster.BallType.Drop && hp < 2)
            {
                // 드롭 성장 시 대기시 반짝반짝 텍스쳐 출력되는게 생각보다 난잡해 보여서 예약좌표 표시-잡 생성 이펙트 출력중에는 출력하지 않도록 수정
                return;
            }

            if (!isMarked)
            {
                SetSortingOrderFocus(0);
            }

            if (isFocus == true)
            {
                this.spriteGlow.gameObject.SetActive(false);
                this.PlayFocusAnimation();
            }
            else
            {
                this.StopFocusAnimation();
                this.spriteGlow.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Without `isForce`, a bomb keeps its glow; `Init` forces it off. Marked pieces keep the focus
    /// tier. Any running focus animation is stopped, and the mark object is hidden in either case.
    /// </summary>
    public void HideGlowEffect(bool isForce = false)
    {
        if (this.spriteGlow.gameObject.activeSelf)
        {
            if (isForce || ballType != DataMaster.BallType.Bomb)
            {
                if (!isMarked)
                {
                    SetSortingOrderDefault();
                }

                this.spriteGlow.gameObject.SetActive(false);
            }
        }

        if (aniFocusBall.isActiveAndEnabled)
        {
            if (!isMarked)
            {
                SetSortingOrderDefault();
            }

            this.StopFocusAnimation();
        }

        if (this.spriteMark.gameObject.activeSelf)
        {
            this.spriteMark.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Turns on the glow and the mark object, but with the mark and mark-back renderers disabled;
    /// `MarkBall` re-enables them and `HideBombArea` hides the object.
    /// </summary>
    public void ShowBombArea()
    {
        if (ballType != DataMaster.BallType.Bomb)
        {
            this.ShowGlowEffect();

            this.spriteMark.gameObject.SetActive(true);
            this.spriteMark.enabled = false;
            this.spriteMarkBack.enabled = false;
        }
    }

    public void SetForceFocusSorting()
    {
        SetSortingOrderFocus(0);
    }

    public void SetForceDefaultSorting()
    {
        SetSortingOrderDefault();
    }

    public void HideBombArea()
    {
        HideGlowEffect();
    }

    /// <summary>
    /// Resets the scale through `StopHitAnimation`, then replays the clip from its start; it does
    /// nothing while the animator's object is inactive.
    /// </summary>
    public void PlayHitAnimation()
    {
        if(this.aniHitBall.gameObject.activeSelf)
        {
            this.StopHitAnimation();
            this.aniHitBall.enabled = true;
            this.aniHitBall.Play("AniBallAni", 0, 0f);
        }
    }

    public void PlayFocusAnimation()
    {
        if(this.aniFocusBall.gameObject.activeSelf)
        {
            this.StopFocusAnimation();
            this.aniFocusBall.enabled = true;
            this.aniFocusBall.Play("FocusBall", 0, 0f);
        }
    }

    /// <summary>
    /// A disabled animator freezes wherever it was, so the scale is reset to one by hand.
    /// </summary>
    public void StopHitAnimation()
    {
        if (this.aniHitBall.gameObject.activeSelf)
        {
            this.aniHitBall.enabled = false;
            this.aniHitBall.gameObject.transform.localScale = Vector2.one;
        }
    }

    /// <summary>
    /// Also sets the focus glow back to alpha 0, because the animation may have left it visible.
    /// </summary>
    public void StopFocusAnimation()
    {
        if (this.aniFocusBall.gameObject.activeSelf)
        {
            this.aniFocusBall.enabled = false;
            this.aniFocusBall.gameObject.transform.localScale = Vector2.one;
            this.spriteGlowFocus.color = new Color(1f, 1f, 1f, 0f);
        }
    }

    /// <summary>
    /// Sprite scale 0.775 * 1.1 = 0.8525, slightly above the 0.775 that `SizeDefalut` sets.
    /// </summary>
    public void SizeUp()
    {
        PlayHitAnimation();
        this.spriteBall.transform.localScale = (Vector2.one * 0.775f * 1.1f);
    }

    public void SizeDefalut()
    {
        this.spriteBall.transform.localScale = Vector2.one * 0.775f;
    }

    public void SizeBigBall()
    {
        this.spriteBall.transform.localScale = (Vector2.one * 1f);
    }

    public void SizeBoss()
    {
        this.spriteBall.transform.localScale = Vector2.one * 0.6f;
    }

    public void EnableCheckCol()
    {
        this.checkCol.enabled = true;
    }

    public void DisableCheckCol()
    {
        this.checkCol.enabled = false;
    }

    /// <summary>
    /// Switches the glow object directly, without the sorting-tier changes that `ShowGlowEffect`
    /// makes.
    /// </summary>
    public void ShowBombFireMark()
    {
        this.spriteGlow.gameObject.SetActive(true);
    }

    public void HideBombFireMark()
    {
        this.spriteGlow.gameObject.SetActive(false);
    }

    /// <summary>
    /// Every 2 s, while the object is active, the front sprite shows with probability 1 in 5, since
    /// the integer `Random.Range(1, 6)` returns 1 to 5.
    /// </summary>
    IEnumerator PlayBlinkEye()
    {
        WaitForSeconds delay = new WaitForSeconds(2f);

        while (this.gameObject.activeSelf)
        {
            this.spriteBallFront.gameObject.SetActive(UnityEngine.Random.Range(1,6) == 1);
            yield return delay;
        }
    }

    /// <summary>
    /// Reports only whether the front sprite's object is active.
    /// </summary>
    public bool IsClosedEye()
    {
        return this.spriteBallFront.gameObject.activeSelf;
    }

    public void BlinkEye()
    {
        this.spriteBallFront.gameObject.SetActive(!this.spriteBallFront.gameObject.activeSelf);
    }

    /// <summary>
    /// The active check comes first because a coroutine cannot start on an inactive object.
    /// </summary>
    public void ShowBossDamageEffect()
    {
        if (!this.gameObject.activeSelf)
        {
            return;
        }

        StartCoroutine(this.PlayBossDamageEffect());
    }

    /// <summary>
    /// A normal boss flashes `bossASprites[2]` for 0.5 s and then restores its face. Water and ice
    /// bosses raise `isDamageTime` for that time, so `ChangeBossFace` cannot overwrite the flash.
    /// Afterwards they show sprite 3 if `bossDamageLevel` is 1, otherwise their normal pair.
    /// </summary>
    IEnumerator PlayBossDamageEffect()
    {
        this.PlayHitAnimation();

        switch (bossType)
        {
            case DataMaster.BossType.Normal:
                spriteBall.sprite = spriteBallFront.sprite = ResourceManager.getInstance.bossASprites[2];
                yield return new WaitForSeconds(0.5f);
                spriteBall.sprite = ResourceManager.getInstance.bossASprites[0];
                spriteBallFront.sprite = ResourceManager.getInstance.bossASprites[1];
                break;
            case DataMaster.BossType.Water:
                isDamageTime = true;

                if (bossDamageLevel == 1)
                {
                    spriteBall.sprite = spriteBallFront.sprite = ResourceManager.getInstance.bossBSprites[4];
                }
                else
                {
                    spriteBall.sprite = spriteBallFront.sprite = ResourceManager.getInstance.bossBSprites[2];
                }

                yield return new WaitForSeconds(0.5f);
                isDamageTime = false;

                if (bossDamageLevel == 1)
                {
                    spriteBall.sprite = spriteBallFront.sprite = ResourceManager.getInstance.bossBSprites[3];
                }
                else
                {
                    spriteBall.sprite = ResourceManager.getInstance.bossBSprites[0];
                    spriteBallFront.sprite = ResourceManager.getInstance.bossBSprites[1];
                }
                break;
            case DataMaster.BossType.Ice:
                isDamageTime = true;

                if (bossDamageLevel == 1)
                {
                    spriteBall.sprite = spriteBallFront.sprite = ResourceManager.getInstance.bossCSprites[4];
                }
                else
                {
                    spriteBall.sprite = spriteBallFront.sprite = ResourceManager.getInstance.bossCSprites[2];
                }

                yield return new WaitForSeconds(0.5f);
                isDamageTime = false;

                if (bossDamageLevel == 1)
                {
                    spriteBall.sprite = spriteBallFront.sprite = ResourceManager.getInstance.bossCSprites[3];
                }
                else
                {
                    spriteBall.sprite = ResourceManager.getInstance.bossCSprites[0];
                    spriteBallFront.sprite = ResourceManager.getInstance.bossCSprites[1];
                }
                break;
        }
    }

    /// <summary>
    /// Uses the `bossType` argument, not the field. The level is stored even during a damage flash,
    /// so `PlayBossDamageEffect` restores the right face when it ends; a normal boss matches no
    /// case.
    /// </summary>
    public void ChangeBossFace(bool isReadyToAttack, DataMaster.BossType bossType)
    {
        switch (bossType)
        {
            case DataMaster.BossType.Water:
                bossDamageLevel = isReadyToAttack ? 1 : 0;

                if (isDamageTime == false)
                {
                    if (isReadyToAttack == true)
                    {
                        spriteBall.sprite = spriteBallFront.sprite = ResourceManager.getInstance.bossBSprites[3];
                    }
                    else
                    {
                        spriteBall.sprite = ResourceManager.getInstance.bossBSprites[0];
                        spriteBallFront.sprite = ResourceManager.getInstance.bossBSprites[1];
                    }
                }
                break;
            case DataMaster.BossType.Ice:
                bossDamageLevel = isReadyToAttack ? 1 : 0;

                if (isDamageTime == false)
                {
                    if (isReadyToAttack == true)
                    {
                        spriteBall.sprite = spriteBallFront.sprite = ResourceManager.getInstance.bossCSprites[3];
                    }
                    else
                    {
                        spriteBall.sprite = ResourceManager.getInstance.bossCSprites[0];
                        spriteBallFront.sprite = ResourceManager.getInstance.bossCSprites[1];
                    }
                }
                break;
        }
    }

    /// <summary>
    /// `isCover` is worked out before `InitBall`, because `Init` resets `hp` to 0. For example, a
    /// covered Blue with 2 `hp` changed to Yellow comes back with a single cover A layer. Types
    /// other than colours use their `Init*` defaults, and `End` does nothing.
    /// </summary>
    public void ChangeBallType(DataMaster.BallType type)
    {
        // A colour piece (enum below End) with hp left counts as covered, and after the reset it is
        // given a one-hp cover again.
        bool isCover = (ballType < DataMaster.BallType.End && hp > 0);

        switch (type)
        {
            case DataMaster.BallType.Yellow:
            case DataMaster.BallType.Green:
            case DataMaster.BallType.Blue:
            case DataMaster.BallType.Puple:
            case DataMaster.BallType.White:
                this.InitBall(type, ballNum);

                if (isCover)
                {
                    this.AddCover(1);
                }
                break;
            case DataMaster.BallType.End:
                break;
            case DataMaster.BallType.Bomb:
                this.InitBomb(DataMaster.BombType.BombXL);
                break;
            case DataMaster.BallType.Boss:
                this.InitBoss();
                break;
            case DataMaster.BallType.Rock:
                this.InitRock();
                break;
            case DataMaster.BallType.Drop:
                this.InitDrop();
                break;
            case DataMaster.BallType.Link:
                this.InitLink();
                break;
            case DataMaster.BallType.UFO:
                this.InitUFO();
                break;
        }
    }

    /// <summary>
    /// `Bomb` becomes the XL item bomb and `BombM` the medium one; other item types do nothing.
    /// </summary>
    public void ChangeBallType(DataMaster.ItemType type)
    {
        switch (type)
        {
            case DataMaster.ItemType.Bomb:
                this.InitBombItem();
                break;
            case DataMaster.ItemType.BombM:
                this.InitBombMItem();
                break;
        }
    }

    /// <summary>
    /// `End` and anything above it are ignored.
    /// </summary>
    public void ChangeBallType(DataMaster.BombType type)
    {
        if (type < DataMaster.BombType.End)
        {
            this.InitBomb(type);
        }
    }

    /// <summary>
    /// `hp` is clamped to 0–2. The colour is saved only while the piece is still a colour. No
    /// `Init` runs, so other flags and the rigidbody constraints stay as they were. `UnMarkBall`
    /// runs before `hp` is replaced, so it judges the front sprite by the old `hp`. `hp` 0 shows
    /// the frozen colour, 1 shows `iceSprites[5]` and 2 shows `iceSprites[6]`, the same frames
    /// `Damage` uses.
    /// </summary>
    public void ChangeIceBlock(int hp = 0, bool isDiffuse = false)
    {
        if(hp > 2)
        {
            hp = 2;
        }
        else if(hp < 0)
        {
            hp = 0;
        }

        if(ballType < DataMaster.BallType.End)
        {
            preBallType = ballType;
        }

        base.StopAllCoroutines();
        HideGlowEffect(true);
        UnMarkBall();

        this.hp = hp;
        ballType = DataMaster.BallType.Rock;

        SizeDefalut();
        col.isTrigger = false;
        col.radius = 0.4f;
        checkCol.radius = 0.5f;
        SetSortingOrder(100);

        isIceBall = true;

        if(hp == 0)
        {
            if (Convert.ToInt32(preBallType) < ResourceManager.getInstance.iceSprites.Length)
            {
                spriteBall.sprite = ResourceManager.getInstance.iceSprites[Convert.ToInt32(preBallType)];
            }
        }
        else if(hp == 1)
        {
            spriteBall.sprite = ResourceManager.getInstance.iceSprites[5];
        }
        else
        {
            spriteBall.sprite = ResourceManager.getInstance.iceSprites[6];
        }

        spriteGlow.sprite = spriteGlowFocus.sprite = ResourceManager.getInstance.iceGlowSprite;
    }

    /// <summary>
    /// Returns `true` only when every slot is done.
    /// </summary>
    public bool IsAllCompJail()
    {
        for (int i = 0; i < isJailComp.Length; i++)
        {
            if (!isJailComp[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// The colour ordinal indexes the slot array directly; an ordinal past the end is ignored.
    /// </summary>
    public void RemoveReaperLock(DataMaster.BallType matchType)
    {
        if (isJailComp.Length > (int)matchType)
        {
            isJailComp[(int)matchType] = true;
        }
    }

    /// <summary>
    /// A count of zero or less is left alone. Otherwise it drops by one and turns on the warning at
    /// 2 or below: 4 becomes 3 with no warning, and 3 becomes 2 with the warning.
    /// </summary>
    public void BombTimeDiscount()
    {
        if (timeCount <= 0)
        {
            return;
        }

        timeCount--;

        if (timeCount <= 2)
        {
            objTimeWarnEffect.SetActive(true);
        }
    }
}
