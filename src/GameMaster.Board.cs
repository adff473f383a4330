using UnityEngine;

/// <summary>
/// 보드 구성: 볼과 장애물 생성, 제거, 풀 반환
/// </summary>
public partial class GameMaster : MonoBehaviour
{
    #region Board
    // The board is 7 columns of 0.8 (the balls' collider diameter) in objectsParent's space, with
    // ball numbers counted from 2 in rows of 7: balls 2 to 8 are the first row, 9 to 15 the next.
    const int boardColumns = 7;
    const int boardRows = 7;
    const float boardPitch = 0.8f;
    const float boardLeftX = -2.4f;
    // The top spawn row is y 4, where the lessons place their balls. Pieces spawned in one frame
    // take the next slot, left to right and then a row lower, so a whole board comes out in its
    // rows and falls onto the bottom together.
    const float boardSpawnY = 4f;

    int spawnFrame;
    int spawnCount;

    Vector2 GetSpawnPosition()
    {
        if (spawnFrame != Time.frameCount)
        {
            spawnFrame = Time.frameCount;
            spawnCount = 0;
        }

        int slot = spawnCount++ % (boardColumns * boardRows);

        return new Vector2(boardLeftX + boardPitch * (slot % boardColumns), boardSpawnY - boardPitch * (slot / boardColumns));
    }

    /// <summary>
    /// A pooled ball under objectsParent; its type is set by the caller's Init call.
    /// </summary>
    Ball PopBall()
    {
        GameObject obj = ballPool.Pop();
        obj.transform.SetParent(objectsParent.transform);

        return obj.GetComponent<Ball>();
    }
    #endregion

    #region Create
    /// <summary>
    /// 일반 볼 생성. 볼 번호는 2부터 매겨지고 튜토리얼이 그 번호로 볼을 찾는다
    /// </summary>
    Ball CreateTypeBall(DataMaster.BallType type)
    {
        Ball ball = PopBall();

        ball.InitBall(type, ++ballCreateCount);
        ball.transform.localPosition = GetSpawnPosition();

        return ball;
    }

    Ball CreateLinkBall()
    {
        Ball ball = PopBall();

        ball.InitLink();

        return ball;
    }

    /// <summary>
    /// The UFO takes its hp from ufoHpMax and the next free hp marker, and joins ballList itself.
    /// </summary>
    Ball CreateUFOBall(int typeIndex)
    {
        Ball ball = PopBall();

        ball.InitUFO(typeIndex, ufoHpMax, GetUfoIndex());
        SetUFOHpTarget(ball);
        ChangeUFOHpUI(ball);

        ballList.Add(ball);
        leftUFOCountAll--;

        return ball;
    }

    Ball CreateSnowBall()
    {
        Ball ball = PopBall();

        ball.InitSnowBall();
        ballList.Add(ball);

        return ball;
    }

    /// <summary>
    /// Entries 0-4, 5-9 and 10-14 are the five colours of the three countdown groups, so the colour
    /// is the entry modulo End. The bomb is a numbered colour ball and joins ballList itself.
    /// </summary>
    Ball CreateTBombBall(int typeIndex, int countDown)
    {
        Ball ball = PopBall();
        int colorIndex = typeIndex % System.Convert.ToInt32(DataMaster.BallType.End);

        ball.InitBall((DataMaster.BallType)colorIndex, ++ballCreateCount);
        ball.InitTimeBombBall(colorIndex, countDown);
        ballList.Add(ball);
        leftTimeBombCountAll--;

        return ball;
    }

    /// <summary>
    /// A reaper is a locked link ball. Its lock count shows on an hp marker, and its jail image
    /// shows the key of each colour that still locks it.
    /// </summary>
    Ball CreateReaperBall(int reaperIndex, bool[] isMarked, int lockCount)
    {
        Ball ball = PopBall();

        ball.InitLink();
        ball.InitReaperBall(isMarked, lockCount, reaperIndex, GetUfoIndex());
        SetUFOHpTarget(ball);
        ChangeUFOHpUI(ball, lockCount);

        objImageJailBalls[reaperIndex].transform.SetParent(ball.transform);
        objImageJailBalls[reaperIndex].transform.localPosition = Vector3.zero;
        objImageJailBalls[reaperIndex].SetActive(true);

        SpriteRenderer[][] jailKeys = { spriteJailBallA, spriteJailBallB, spriteJailBallC, spriteJailBallD, spriteJailBallE };
        for (int i = 0; i < jailKeys.Length; i++)
        {
            jailKeys[i][reaperIndex].gameObject.SetActive(isMarked[i]);
        }

        ballList.Add(ball);

        return ball;
    }

    /// <summary>
    /// Boss type 'B' is the water boss and 'C' the ice boss; any other is the normal boss, whose
    /// shield is 'A', 'B' or 'C' for the small, medium and large bomb sprites. The boss is kept in
    /// bossBall, not in ballList.
    /// </summary>
    void CreateBossBall()
    {
        DataMaster.BossType bossType = DataMaster.BossType.Normal;
        DataMaster.BombType shieldType = DataMaster.BombType.End;

        switch (DBManager.getInstance.GetBossType(PlayerInfoManager.getInstance.StageNum, missionStep))
        {
            case 'B':
                bossType = DataMaster.BossType.Water;
                break;
            case 'C':
                bossType = DataMaster.BossType.Ice;
                break;
        }

        switch (DBManager.getInstance.GetSpecialBossType(PlayerInfoManager.getInstance.StageNum, missionStep))
        {
            case 'A':
                shieldType = DataMaster.BombType.BombS;
                break;
            case 'B':
                shieldType = DataMaster.BombType.BombM;
                break;
            case 'C':
                shieldType = DataMaster.BombType.BombL;
                break;
        }

        bossBall = PopBall();
        bossBall.InitBoss(bossType, shieldType);
        bossBall.transform.localPosition = new Vector2(0, boardSpawnY);

        objImageBossHp.transform.SetParent(bossBall.transform);
        objImageBossHp.transform.localPosition = Vector3.zero;
        objImageBossHp.SetActive(true);
    }

    /// <summary>
    /// Turns a ball on the board into a bomb of that size.
    /// </summary>
    void CreateBomb(Ball ball, DataMaster.BombType type)
    {
        ball.ChangeBallType(type);
    }

    /// <summary>
    /// A new bomb at a local board position; it joins ballList.
    /// </summary>
    void CreateBomb(Vector2 pos, DataMaster.BombType type)
    {
        Ball ball = PopBall();

        ball.InitBomb(type);
        ball.transform.localPosition = pos;
        ballList.Add(ball);
    }

    void CreateNormalBalls(int count)
    {
        for (int i = 0; i < count; i++)
        {
            ballList.Add(CreateTypeBall(GetRandomBallType(true, DataMaster.BallType.End)));
        }
    }

    /// <summary>
    /// dropEntry holds one digit a drop, the seed kind of each drop in turn. The drop falls from the
    /// top of the middle column, clear of the side walls (a wall it touches collects it), and is
    /// kept in seedBallList.
    /// </summary>
    void CreateDropBall()
    {
        Ball ball = PopBall();

        ball.InitDrop(dropEntry[dropGoalCountMax - dropGoalCountAll] - '0');
        ball.transform.localPosition = new Vector2(0, boardSpawnY);
        seedBallList.Add(ball);
        dropGoalCountAll--;
    }
    #endregion

    #region UFO HP
    /// <summary>
    /// The first hp marker not shown on the board; the marker count when all are in use.
    /// </summary>
    int GetUfoIndex()
    {
        for (int i = 0; i < objImageUFOHps.Length; i++)
        {
            if (!objImageUFOHps[i].activeInHierarchy)
            {
                return i;
            }
        }

        return objImageUFOHps.Length;
    }

    /// <summary>
    /// Moves the ball's hp marker onto it and shows it. ResetUFOHpUI puts it back.
    /// </summary>
    void SetUFOHpTarget(Ball ball)
    {
        if (ball.ufoIndex >= objImageUFOHps.Length)
        {
            return;
        }

        objImageUFOHps[ball.ufoIndex].transform.SetParent(ball.transform);
        objImageUFOHps[ball.ufoIndex].transform.localPosition = Vector3.zero;
        objImageUFOHps[ball.ufoIndex].SetActive(true);
    }
    #endregion

    #region Sector
    // The board's nine sectors are three bands of rows by three bands of columns, numbered from
    // the first row's left (sector 0) along the row. A ball's sector is its place in the rows it
    // was numbered in; a number past 49 balls starts the rows again.
    bool IsInConvertibleSector(bool[] sectors, int ballNum)
    {
        int slots = boardColumns * boardRows;
        int slot = ((ballNum - 2) % slots + slots) % slots;

        return sectors[slot / boardColumns * 3 / boardRows * 3 + slot % boardColumns * 3 / boardColumns];
    }

    bool IsInConvertibleSectorBatBox(int ballNum) { return IsInConvertibleSector(convertibleSectorBatBox, ballNum); }
    bool IsInConvertibleSectorBat(int ballNum) { return IsInConvertibleSector(convertibleSectorBat, ballNum); }
    bool IsInConvertibleSectorGhost(int ballNum) { return IsInConvertibleSector(convertibleSectorGhost, ballNum); }
    bool IsInConvertibleSectorJelly(int ballNum) { return IsInConvertibleSector(convertibleSectorJelly, ballNum); }
    bool IsInConvertibleSectorJelly(Ball ball) { return IsInConvertibleSector(convertibleSectorJelly, ball.BallNum); }
    bool IsInConvertibleSectorSnowBall(int ballNum) { return IsInConvertibleSector(convertibleSectorSnowBall, ballNum); }
    bool IsInConvertibleSectorSnowBall(Ball ball) { return IsInConvertibleSector(convertibleSectorSnowBall, ball.BallNum); }
    bool IsInConvertibleSectorUFO(Ball ball) { return IsInConvertibleSector(convertibleSectorUFO, ball.BallNum); }
    bool IsInConvertibleSectorFrog1(Ball ball) { return IsInConvertibleSector(convertibleSectorFrog1, ball.BallNum); }
    bool IsInConvertibleSectorFrog2(Ball ball) { return IsInConvertibleSector(convertibleSectorFrog2, ball.BallNum); }
    bool IsInConvertibleSectorFrog3(Ball ball) { return IsInConvertibleSector(convertibleSectorFrog3, ball.BallNum); }
    bool IsInConvertibleSectorIce1(Ball ball) { return IsInConvertibleSector(convertibleSectorIce1, ball.BallNum); }
    bool IsInConvertibleSectorIce2(Ball ball) { return IsInConvertibleSector(convertibleSectorIce2, ball.BallNum); }
    bool IsInConvertibleSectorIce3(Ball ball) { return IsInConvertibleSector(convertibleSectorIce3, ball.BallNum); }
    bool IsInConvertibleSectorTimeBomb1(Ball ball) { return IsInConvertibleSector(convertibleSectorTimeBomb1, ball.BallNum); }
    bool IsInConvertibleSectorTimeBomb2(Ball ball) { return IsInConvertibleSector(convertibleSectorTimeBomb2, ball.BallNum); }
    bool IsInConvertibleSectorTimeBomb3(Ball ball) { return IsInConvertibleSector(convertibleSectorTimeBomb3, ball.BallNum); }
    bool IsInConvertibleSectorJail(Ball ball) { return IsInConvertibleSector(convertibleSectorJail, ball.BallNum); }
    bool IsInConvertibleSectorSpiderWeb(Ball ball) { return IsInConvertibleSector(convertibleSectorSpiderWeb, ball.BallNum); }
    #endregion

    #region Kill/Destroy
    /// <summary>
    /// Takes the ball out of play; it stays in ballList until DestroyBall returns it to the pool or
    /// RebornBall brings it back.
    /// </summary>
    void KillBall(Ball ball)
    {
        ball.Dead();
    }

    /// <summary>
    /// Sparks where the ball was, then its destroy animation, after which Ball.DestroyBall returns
    /// it to the pool.
    /// </summary>
    void DestroyBall(Ball ball)
    {
        PlaySparkEffect(ball);
        ball.DestroyBall();
    }

    /// <summary>
    /// Sparks where the ball was, and the same object comes back as a new numbered ball of a random
    /// colour falling from the top of the board, above the place it left.
    /// </summary>
    void RebornBall(Ball ball)
    {
        PlaySparkEffect(ball);

        ball.InitBall(GetRandomBallType(true, DataMaster.BallType.End), ++ballCreateCount);
        ball.transform.localPosition = new Vector2(ball.transform.localPosition.x, boardSpawnY);
    }

    void PlaySparkEffect(Ball ball)
    {
        GameObject effect = sparkPool.Pop();

        if (effect)
        {
            destroyEffectList.Push(effect);
            effect.transform.position = ball.transform.position;
            effect.GetComponent<BallDestroyEffect>().StartDestroyEffect(sparkPool, ball.BallType);
        }
    }
    #endregion
}
