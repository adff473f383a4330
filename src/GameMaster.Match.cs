using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DataMaster;

public partial class GameMaster : MonoBehaviour
{
    #region Chain

    /// <summary>
    /// 체인에 볼 추가 표시
    /// </summary>
    void MarkBall(Ball ball)
    {
        // The caller has already added the ball, so its chain index is the last one.
        ball.MarkBall(checkList.Count - 1);
        ball.SizeUp();

        // The previous ball draws its link line to the new one.
        if (checkList.Count > 1)
        {
            checkList[checkList.Count - 2].DrawLine(ball.gameObject);
        }

        // The first ball of a chain darkens the board; release plays SelectBlack_Re back.
        if (!isSelectBlack)
        {
            isSelectBlack = true;
            aniStateInfo = aniSelectBlack.GetCurrentAnimatorStateInfo(0);
            aniSelectBlack.Play("SelectBlack", 0, (aniStateInfo.IsName("SelectBlack_Re") && aniStateInfo.normalizedTime < 1.0f) ? (1.0f - aniStateInfo.normalizedTime) : 0);
        }

        FocusBall(ball);
    }

    /// <summary>
    /// 체인에서 볼 제거 표시
    /// </summary>
    void UnMarkBall(Ball ball)
    {
        ball.UnMarkBall();
        ball.SizeDefalut();
    }

    /// <summary>
    /// 체인 전체 해제
    /// </summary>
    void UnMarkAll()
    {
        for (int i = 0; i < checkList.Count; i++)
        {
            if (checkList[i])
            {
                UnMarkBall(checkList[i]);
            }
        }

        checkList.Clear();
        CancelAttack(rockCheckList);
        if (bossBall)
        {
            bossBall.HideGlowEffect();
        }

        UIManager.getInstance.HideChainUI();
        UIManager.getInstance.HideBornBomb();
        UIManager.getInstance.SetOverLinkGauge(0, overCountLine);
    }

    /// <summary>
    /// 체인 끝 볼 포커스
    /// </summary>
    void FocusBall(Ball ball)
    {
        // After a backtrack the new end still draws a line to the ball that was taken off.
        ball.DeleteLine();

        int linkCount = GetLinkCount();
        UIManager.getInstance.ShowChainUI(linkCount, ball.transform.position);
        UIManager.getInstance.SetBombBornExpect(linkCount, ball.transform.position);
        UIManager.getInstance.SetOverLinkGauge(Mathf.Min(linkCount, overCountLine), overCountLine);
        if (linkCount >= matchSuccessCount)
        {
            UIManager.getInstance.DrawScoreUpExpect(GetBallsScore(linkCount), ball.transform.position);
        }
    }

    /// <summary>
    /// The chain length as release counts it: UFOs, reapers and locked balls do not count.
    /// </summary>
    int GetLinkCount()
    {
        int count = 0;
        for (int i = 0; i < checkList.Count; i++)
        {
            if (checkList[i].BallType != BallType.UFO && !checkList[i].isReaperBall && checkList[i].lockCount == 0)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// 선택한 색과 이어질 수 없는 볼의 터치 끄기
    /// </summary>
    void DisableCheckCol(BallType type)
    {
        // Marked balls keep their touch so the chain can be walked back.
        foreach (Ball ball in ballList)
        {
            if (!ball)
            {
                continue;
            }

            if (ball.IsMarked || ball.BallType == type || ball.BallType == BallType.Link || ball.BallType == BallType.UFO && ball.UFOType == type)
            {
                ball.EnableCheckCol();
            }
            else
            {
                ball.DisableCheckCol();
            }
        }
    }

    void EnableCheckCol()
    {
        foreach (Ball ball in ballList)
        {
            if (ball)
            {
                ball.EnableCheckCol();
            }
        }
    }

    #endregion

    #region Glow

    void HideAllGlowBall()
    {
        foreach (Ball ball in ballList)
        {
            if (ball)
            {
                ball.HideGlowEffect();
            }
        }
    }

    /// <summary>
    /// Hides every glow but the chain's own and the obstacles it would hit.
    /// </summary>
    void HideAllUnCheckedGlowBall()
    {
        foreach (Ball ball in ballList)
        {
            if (!ball || ball.IsMarked || rockCheckList.Contains(ball) || seedCheckList.Contains(ball) || isTargetBoss && ball == bossBall)
            {
                continue;
            }

            ball.HideGlowEffect();
        }
    }

    /// <summary>
    /// 잡고 있는 볼과 이어질 수 있는 주변 볼 반짝이기
    /// </summary>
    void GlowMatchBall(Ball ball)
    {
        foreach (Ball next in ballList)
        {
            if (!next || next.IsDead || next.IsMarked)
            {
                continue;
            }

            if (next.BallType == ball.BallType || next.BallType == BallType.Link && !next.isReaperBall || next.BallType == BallType.UFO && next.UFOType == ball.BallType)
            {
                // The same reach the chain allows between two balls.
                if (Vector2.Distance(ball.transform.localPosition, next.transform.localPosition) <= 1.2f)
                {
                    next.ShowGlowEffect();
                }
            }
        }
    }

    #endregion

    #region Attack preview

    /// <summary>
    /// Live balls touching any of the given balls (layer 8 bodies within 0.6 of a centre), the
    /// given balls left out.
    /// </summary>
    List<Ball> GetNeighbourBalls(List<Ball> balls)
    {
        List<Ball> nearBalls = new List<Ball>();
        for (int i = 0; i < balls.Count; i++)
        {
            if (!balls[i])
            {
                continue;
            }

            Collider2D[] colliders = Physics2D.OverlapCircleAll(balls[i].transform.position, .6f, 1 << 8);
            for (int j = 0; j < colliders.Length; j++)
            {
                Ball next = colliders[j].gameObject.GetComponent<Ball>();
                if (next && !next.IsDead && !balls.Contains(next) && !nearBalls.Contains(next))
                {
                    nearBalls.Add(next);
                }
            }
        }
        return nearBalls;
    }

    void CheckAllAttackBoss()
    {
        isTargetBoss = bossBall && GetNeighbourBalls(checkList).Contains(bossBall);
        if (!bossBall)
        {
            return;
        }

        if (isTargetBoss)
        {
            bossBall.ShowGlowEffect();
        }
        else
        {
            bossBall.HideGlowEffect();
        }
    }

    void CheckAllAttackRock()
    {
        CheckAllAttack(rockCheckList, BallType.Rock);
    }

    void CheckAllAttackSeed()
    {
        CheckAllAttack(seedCheckList, BallType.Drop);
    }

    /// <summary>
    /// Glows the pieces of one type that the chain would hit, and lets go of those it no longer
    /// touches.
    /// </summary>
    void CheckAllAttack(List<Ball> attackList, BallType type)
    {
        CancelAttack(attackList);

        foreach (Ball ball in GetNeighbourBalls(checkList))
        {
            if (ball.BallType == type)
            {
                attackList.Add(ball);
                ball.ShowGlowEffect();
            }
        }
    }

    void CancelAttackSeed()
    {
        CancelAttack(seedCheckList);
    }

    void CancelAttack(List<Ball> attackList)
    {
        for (int i = 0; i < attackList.Count; i++)
        {
            if (attackList[i])
            {
                attackList[i].HideGlowEffect();
            }
        }
        attackList.Clear();
    }

    #endregion

    #region Match

    /// <summary>
    /// 연결 완료 처리
    /// </summary>
    void MatchCheck()
    {
        // The caller unmarks checkList afterwards, so the chain is read from a copy.
        List<Ball> chain = new List<Ball>(checkList);
        Vector3 lastPos = chain[chain.Count - 1].transform.position;
        int linkCount = matchCheckCount;
        BallType matchType = GetChainType(chain);

        // A long chain leaves a bomb on its last plain ball: 6-7 S, 8-9 M, 10-14 L, 15 and up XL,
        // the sizes UIManager.SetBombBornExpect shows while linking.
        BombType bombType = linkCount >= 15 ? BombType.BombXL : linkCount >= 10 ? BombType.BombL : linkCount >= 8 ? BombType.BombM : linkCount >= 6 ? BombType.BombS : BombType.End;
        Ball bombBall = null;
        for (int i = chain.Count - 1; i >= 0 && bombType != BombType.End; i--)
        {
            Ball ball = chain[i];
            if ((ball.BallType < BallType.End || ball.BallType == BallType.Link) && !ball.isReaperBall && ball.Hp == 0 && ball.lockCount == 0)
            {
                bombBall = ball;
                break;
            }
        }

        // Neighbours are found before any ball goes, while the board is as the player saw it.
        List<Ball> nearBalls = GetNeighbourBalls(chain);
        int killCount = 0;

        foreach (Ball ball in chain)
        {
            if (!ball || ball.IsDead)
            {
                continue;
            }

            if (ball.BallType == BallType.UFO)
            {
                // A jail opens only to a link as long as its number; a shorter one leaves it.
                if (ball.lockCount == 0 || linkCount >= ball.Hp)
                {
                    DamageToUFO(ball, linkCount);
                }
            }
            else if (ball.isReaperBall)
            {
                DamageToReaper(ball, matchType);
            }
            else if (ball.Hp > 0 && !tBombList.Contains(ball))
            {
                // A covered ball loses one layer and stays.
                AttackJelly(ball, false);
            }
            else
            {
                killCount++;
                if (ball.BallType < BallType.End)
                {
                    rescueStarCount++;
                }

                if (ball == bombBall)
                {
                    if (ball.BallType < BallType.End)
                    {
                        ChangeGoalCount(ball.BallType, 1);
                    }
                }
                else
                {
                    BreakBall(ball, false);
                }
            }
        }

        foreach (Ball ball in nearBalls)
        {
            HitNearBall(ball, linkCount);
        }

        if (bombBall)
        {
            AudioManager.getInstance.PlayBombBornSE();
            CreateBomb(bombBall, bombType);

            // The bomb lesson, once a stage: isFirstTutoBomb stages teach their first bomb, the other
            // isTutoBomb stages the first bomb of a size their bomb goal asks for.
            if (isTutoBomb && (isFirstTutoBomb || bombGoalCountsMax[Convert.ToInt32(bombType)] > 0))
            {
                isTutoBomb = false;
                StartCoroutine(PlayTutorialBombLater(bombBall, bombType));
            }
        }

        int score = GetBallsScore(killCount);
        AddScore(score);
        UIManager.getInstance.ShowScoreUpUI(lastPos, score);
        AudioManager.getInstance.PlayBallSE(linkCount - matchSuccessCount);

        // The chain effect follows the bomb sizes: Good, Great, Excellent, Perfect.
        if (bombType != BombType.End)
        {
            UIManager.getInstance.ShowChainEffect((KillEffectType)Convert.ToInt32(bombType), matchType);
        }

        // ScoreCounter counts comboTimeCounter down and ends the combo.
        comboCount++;
        comboTimeCounter = comboTimeMax;
        if (comboCount > maxComboCount)
        {
            maxComboCount = comboCount;
        }
        if (comboCount > 1)
        {
            UIManager.getInstance.SetComboEffect(true, comboCount);
            AudioManager.getInstance.PlayComboSE(comboCount - 2);
        }
        if (rankGameType == RankGameType.Combo)
        {
            UIManager.getInstance.SetTargetRankCombo(maxComboCount);
        }

        // A chain that fills the over-link gauge counts one Over.
        if (linkCount >= overCountLine)
        {
            ChangeOverGoalCount(1);
        }

        if (linkCount > maxLinkCount)
        {
            maxLinkCount = linkCount;
            if (rankGameType == RankGameType.TurnLink || rankGameType == RankGameType.TimeLink)
            {
                UIManager.getInstance.SetTargetRankLink(maxLinkCount);
            }
        }

        // The lessons that wait for the player's link: the first two UFO steps, the first boss
        // step and the link lessons 91-99.
        if (isTutorialMission && (tutorialStep == 41 || tutorialStep == 42 || tutorialStep == 51 || tutorialStep >= 91 && tutorialStep < 100))
        {
            tutorialStep++;
        }

        // A link whose hits already cleared the stage spends no turn.
        if (!isStageClear)
        {
            FinishTurn();
        }
        CheckCompleteAll();
    }

    /// <summary>
    /// The colour a chain stands for: its first colour ball or UFO colour, End for links only.
    /// </summary>
    BallType GetChainType(List<Ball> chain)
    {
        for (int i = 0; i < chain.Count; i++)
        {
            if (chain[i].BallType < BallType.End && !chain[i].isReaperBall)
            {
                return chain[i].BallType;
            }
            if (chain[i].BallType == BallType.UFO)
            {
                return chain[i].UFOType;
            }
        }
        return BallType.End;
    }

    /// <summary>
    /// One hit from a link on a piece next to the chain.
    /// </summary>
    void HitNearBall(Ball ball, int damage)
    {
        if (!ball || ball.IsDead)
        {
            return;
        }

        if (ball.BallType == BallType.Rock)
        {
            AttackRock(ball);
        }
        else if (ball.BallType == BallType.Drop)
        {
            HitSeed(ball);
        }
        else if (ball.BallType == BallType.Boss)
        {
            // A shielded boss (Hp above 0) takes no link damage; only a bomb breaks the shield.
            if (ball.Hp <= 0)
            {
                HitBoss(damage);
            }
        }
        else if (ball.BallType < BallType.End && ball.Hp > 0 && !ball.isReaperBall && !tBombList.Contains(ball))
        {
            AttackJelly(ball, false);
        }
    }

    /// <summary>
    /// 씨앗 껍질 타격
    /// </summary>
    void HitSeed(Ball seed)
    {
        PlayHitEffect(seedHitEffectPool, seedHitEffectList, seed);
        if (seed.Hp > 0)
        {
            seed.Damage(1);
        }
    }

    /// <summary>
    /// A ball leaves play: reborn as a new ball where the stage allows it, else destroyed.
    /// </summary>
    void RemoveBall(Ball ball)
    {
        KillBall(ball);
        if (isEnableRebornBall)
        {
            RebornBall(ball);
        }
        else
        {
            DestroyBall(ball);
        }
    }

    /// <summary>
    /// Waits until no lesson runs, then teaches the bomb a link has just made.
    /// </summary>
    IEnumerator PlayTutorialBombLater(Ball bomb, BombType type)
    {
        WaitForSeconds delay = new WaitForSeconds(0.1f);
        while (isTutorialMission || tutorialStep == 121)
        {
            yield return delay;
        }

        if (bomb && !bomb.IsDead && bomb.BallType == BallType.Bomb)
        {
            StartCoroutine(PlayTutorialBomb(bomb, type));
        }
    }

    #endregion

    #region Fever

    /// <summary>
    /// 피버: 잡은 볼과 이어진 같은 색 볼 모두 deadList에
    /// </summary>
    void DestroyMatchBalls(Ball ball)
    {
        List<Ball> group = new List<Ball> { ball };
        for (int i = 0; i < group.Count; i++)
        {
            foreach (Ball next in ballList)
            {
                if (next && !next.IsDead && !next.IsMarked && next.BallType == ball.BallType && !group.Contains(next) &&
                    Vector2.Distance(group[i].transform.localPosition, next.transform.localPosition) <= 1.2f)
                {
                    group.Add(next);
                }
            }
        }

        foreach (Ball next in group)
        {
            deadList.Push(next);
        }
    }

    /// <summary>
    /// Takes the balls off one after another (a bomb's all at once) and counts their colours.
    /// </summary>
    IEnumerator DestroyBallPlay(Stack<Ball> balls, bool isFever, bool isBomb)
    {
        isDestroyPlaying = true;
        WaitForSeconds delay = new WaitForSeconds(0.05f);

        while (balls.Count > 0)
        {
            Ball ball = balls.Pop();
            if (!ball || ball.IsDead)
            {
                continue;
            }

            if (ball.BallType < BallType.End)
            {
                ChangeGoalCount(ball.BallType, 1);
            }

            if (isFever && !isEnableRebornBall)
            {
                KillBall(ball);
                ball.DestroyCoinBall();
            }
            else
            {
                RemoveBall(ball);
            }

            if (!isBomb)
            {
                yield return delay;
            }
        }

        isDestroyPlaying = false;
    }

    #endregion

    #region Bomb

    Bomb GetBombArea(BombType type)
    {
        GameObject area = null;
        switch (type)
        {
            case BombType.BombS:
                area = bombSAreaPrefab;
                break;
            case BombType.BombM:
                area = bombMAreaPrefab;
                break;
            case BombType.BombL:
                area = bombLAreaPrefab;
                break;
            case BombType.BombXL:
                area = bombXLAreaPrefab;
                break;
        }
        return area ? area.GetComponent<Bomb>() : null;
    }

    /// <summary>
    /// 폭탄 범위 설정
    /// </summary>
    void SetBombArea(Ball bomb)
    {
        if (!bomb)
        {
            return;
        }

        Bomb area = GetBombArea(bomb.BombType);
        if (!area)
        {
            return;
        }

        area.InitBomb(bomb);

        // The trigger messages come with the next physics step, and none come for balls it already
        // touched when the area is set again at once; the balls inside are listed now.
        CircleCollider2D areaCol = area.GetComponent<CircleCollider2D>();
        if (areaCol)
        {
            Collider2D[] colliders = Physics2D.OverlapCircleAll(area.transform.position, areaCol.radius * area.transform.lossyScale.x, 1 << 8);
            for (int i = 0; i < colliders.Length; i++)
            {
                Ball ball = colliders[i].gameObject.GetComponent<Ball>();
                if (ball && !ball.IsDead)
                {
                    area.AddBombArea(ball);
                }
            }
        }
    }

    void ShowBombArea()
    {
        for (BombType type = BombType.BombS; type < BombType.End; type++)
        {
            Bomb area = GetBombArea(type);
            if (area && area.gameObject.activeSelf)
            {
                area.ShowBombArea();
            }
        }
    }

    void DisableBombArea(Ball bomb)
    {
        for (BombType type = BombType.BombS; type < BombType.End; type++)
        {
            Bomb area = GetBombArea(type);
            if (area && area.gameObject.activeSelf && area.GetSyncBall() == bomb)
            {
                area.ClearBallList();
            }
        }
    }

    /// <summary>
    /// 폭탄 터뜨리기: bombList의 폭탄을 차례로, 범위 안의 폭탄은 이어서
    /// </summary>
    IEnumerator BombPlay()
    {
        isBombPlaying = true;
        WaitForSeconds delay = new WaitForSeconds(0.2f);
        Stack<Ball> blastList = new Stack<Ball>();

        while (bombList.Count > 0)
        {
            Ball bomb = bombList.Pop();

            // A bomb can be gone by now: the tutorials push theirs without looking again.
            if (!bomb || bomb.IsDead || bomb.BallType != BallType.Bomb || !bomb.gameObject.activeInHierarchy)
            {
                DisableBombArea(bomb);
                continue;
            }

            BombType type = bomb.BombType;
            Bomb area = GetBombArea(type);
            if (area && (!area.gameObject.activeSelf || area.GetSyncBall() != bomb))
            {
                SetBombArea(bomb);
            }
            Ball[] targets = area ? area.GetBombAreaBalls() : new Ball[0];
            DisableBombArea(bomb);

            bomb.HideBombFireMark();
            KillBall(bomb);
            AudioManager.getInstance.PlayBombSE(Convert.ToInt32(type));
            PlayBombEffectAt(bomb.transform.position, type);
            ChangeBombGoalCount(type);

            foreach (Ball target in targets)
            {
                if (!target || target.IsDead || target == bomb)
                {
                    continue;
                }

                if (target.BallType == BallType.Bomb)
                {
                    // A bomb in the blast goes off next.
                    if (!bombList.Contains(target))
                    {
                        bombList.Push(target);
                    }
                }
                else if (target.BallType == BallType.Rock)
                {
                    AttackRock(target);
                }
                else if (target.BallType == BallType.Drop)
                {
                    HitSeed(target);
                }
                else if (target.BallType == BallType.UFO)
                {
                    // Blast damage grows with the bomb: S 1, M 2, L 3, XL 4.
                    DamageToUFO(target, Convert.ToInt32(type) + 1);
                }
                else if (target.BallType == BallType.Boss)
                {
                    if (target.Hp > 0)
                    {
                        // The blast breaks the boss's shield.
                        target.Damage(1);
                    }
                    else
                    {
                        HitBoss(Convert.ToInt32(type) + 1);
                    }
                }
                else if (target.isReaperBall)
                {
                    DamageToReaper(target, BallType.End);
                }
                else if (target.Hp > 0 && !tBombList.Contains(target))
                {
                    AttackJelly(target, true);
                }
                else
                {
                    if (tBombList.Remove(target))
                    {
                        ChangeTimeBombGoalCount(1);
                    }
                    blastList.Push(target);
                }
            }

            AddScore(GetBallsScore(blastList.Count + 1));
            if (isEnableRebornBall)
            {
                RebornBall(bomb);
            }
            else
            {
                DestroyBall(bomb);
            }

            yield return StartCoroutine(DestroyBallPlay(blastList, isFeverTime, true));

            // The bomb lessons wait for each bomb the player sets off: UFO 43-46, boss 52-58 and
            // the item lesson 63-64.
            if (isTutorialMission && (tutorialStep >= 43 && tutorialStep < 46 || tutorialStep >= 52 && tutorialStep < 58 || tutorialStep == 63))
            {
                tutorialStep++;
            }

            yield return delay;
        }

        isBombPlaying = false;
        CheckCompleteAll();
    }

    GameObjectPool GetBombPool(BombType type)
    {
        switch (type)
        {
            case BombType.BombM:
                return bombMPool;
            case BombType.BombL:
                return bombLPool;
            case BombType.BombXL:
                return bombXLPool;
            default:
                return bombSPool;
        }
    }

    void PlayBombEffectAt(Vector3 pos, BombType type)
    {
        GameObject effect = GetBombPool(type).Pop();
        if (!effect)
        {
            return;
        }

        switch (type)
        {
            case BombType.BombM:
                bombMEffectList.Push(effect);
                break;
            case BombType.BombL:
                bombLEffectList.Push(effect);
                break;
            case BombType.BombXL:
                bombXLEffectList.Push(effect);
                break;
            default:
                bombSEffectList.Push(effect);
                break;
        }

        effect.transform.position = pos;
        StartCoroutine(PlayBombEffect(effect, type));
    }

    /// <summary>
    /// 폭발 이펙트 재생 후 풀에 반환
    /// </summary>
    IEnumerator PlayBombEffect(GameObject effect, BombType type)
    {
        yield return StartCoroutine(PushEffectLater(effect, GetBombPool(type)));
    }

    IEnumerator PushEffectLater(GameObject effect, GameObjectPool pool)
    {
        yield return new WaitForSeconds(1f);

        // ClearAllBombEffect or ClearAllDestroyEffect may have pooled it already.
        if (effect && effect.activeSelf)
        {
            pool.Push(effect);
        }
    }

    void PlayHitEffect(GameObjectPool pool, Stack<GameObject> effectList, Ball ball)
    {
        GameObject effect = pool.Pop();
        if (!effect)
        {
            return;
        }

        effectList.Push(effect);
        effect.transform.position = ball.transform.position;
        StartCoroutine(PushEffectLater(effect, pool));
    }

    #endregion

    #region Hit

    /// <summary>
    /// 볼 하나 파괴 (아이템, 체인)
    /// </summary>
    void BreakBall(Ball ball, bool isItem)
    {
        if (!ball || ball.IsDead)
        {
            return;
        }

        if (tBombList.Remove(ball))
        {
            ChangeTimeBombGoalCount(1);
        }

        if (ball.BallType < BallType.End)
        {
            ChangeGoalCount(ball.BallType, 1);
        }

        // A chain or a blast scores its balls together; an item scores the one ball.
        if (isItem)
        {
            int score = GetBallsScore(1);
            AddScore(score);
            UIManager.getInstance.ShowScoreUpUI(ball.transform.position, score);
        }

        RemoveBall(ball);
    }

    /// <summary>
    /// 젤리(개구리, 거미줄 포함) 한 겹 타격
    /// </summary>
    void AttackJelly(Ball ball, bool isBomb)
    {
        if (!ball || ball.IsDead)
        {
            return;
        }

        // The hit after the last layer takes the ball itself, as the hammer's Hp + 1 hits expect.
        // A time bomb has Hp 1 but no cover: one hit defuses it.
        if (ball.Hp <= 0 || tBombList.Contains(ball))
        {
            BreakBall(ball, !isBomb);
            return;
        }

        bool isFrog = ball.isCoverFrog;
        bool isWeb = ball.isCoverWeb;

        ball.Damage(1);
        ball.ShowJellyEffect();
        AudioManager.getInstance.PlayBlackJellySE();

        if (ball.Hp > 0)
        {
            return;
        }

        // The goals count covers, not layers.
        if (isFrog)
        {
            frogList.Remove(ball);
            ChangeFrogGoalCount(1);
        }
        else if (isWeb)
        {
            webList.Remove(ball);
            ChangeWebGoalCount(1);
        }
        else
        {
            jellyList.Remove(ball);
            ChangeJellyGoalCount(1);
        }
    }

    /// <summary>
    /// 돌(얼음, 눈, 박쥐, 유령 상자 포함) 타격
    /// </summary>
    void AttackRock(Ball rock)
    {
        if (!rock || rock.IsDead)
        {
            return;
        }

        PlayHitEffect(rockHitEffectPool, rockHitEffectList, rock);
        if (rock.isIceBall)
        {
            AudioManager.getInstance.PlayIceShiledSE();
        }
        else
        {
            AudioManager.getInstance.PlayRockSE();
        }

        // Hp counts the hits left before the last one breaks it.
        if (rock.Hp > 0)
        {
            rock.Damage(1);
        }
        else
        {
            BreakRock(rock);
        }
    }

    /// <summary>
    /// 돌 파괴
    /// </summary>
    void BreakRock(Ball rock)
    {
        if (!rock || rock.IsDead)
        {
            return;
        }

        rockList.Remove(rock);
        iceList.Remove(rock);

        if (rock.isIceBall)
        {
            ChangeIceGoalCount(1);

            // Broken ice frees the ball it held.
            if (rock.preBallType < BallType.End)
            {
                rock.ChangeBallType(rock.preBallType);
                return;
            }
        }
        else if (rock.isBatBox)
        {
            AudioManager.getInstance.PlayBatSE();
            ChangeBatGoalCount(1);
        }
        else if (rock.isGhostBox)
        {
            ChangeGhostGoalCount(1);
        }
        else
        {
            ChangeRockGoalCount(1);
        }

        RemoveBall(rock);
    }

    /// <summary>
    /// UFO(감옥 포함) 데미지, 99는 바로 파괴
    /// </summary>
    void DamageToUFO(Ball ufo, int damage)
    {
        if (!ufo || ufo.IsDead)
        {
            return;
        }

        ufo.Damage(damage);
        UIManager.getInstance.ShowUFODamage(ufo, damage);

        if (ufo.Hp > 0)
        {
            ChangeUFOHpUI(ufo);
            return;
        }

        ResetUFOHpUI(ufo.ufoIndex);
        AudioManager.getInstance.PlayUfoClearSE();

        // A UFO still locked is a jail: it counts the jail goal.
        if (ufo.lockCount > 0)
        {
            ChangeJailGoalCount(1);
        }
        else
        {
            ChangeUFOGoalCount(1);
        }

        RemoveBall(ufo);

        // The UFO lesson ends on DamageToUFO(ufo, 99), so the last UFO ends the mission here.
        CheckCompleteAll();
    }

    /// <summary>
    /// 사신 데미지: 이어진 색의 자물쇠가 풀린다. End는 망치
    /// </summary>
    void DamageToReaper(Ball reaper, BallType type)
    {
        if (!reaper || reaper.IsDead)
        {
            return;
        }

        if (type < BallType.End)
        {
            reaper.RemoveReaperLock(type);
        }
        if (reaper.reaperLockCount > 0)
        {
            reaper.reaperLockCount--;
        }

        ChangeUFOHpUI(reaper, reaper.reaperLockCount);
        UIManager.getInstance.ShowUFODamage(reaper, 1);
        AudioManager.getInstance.PlayReaperSE();

        // Free once every colour lock is open or its lock count is used up.
        if (reaper.reaperLockCount > 0 && !reaper.IsAllCompJail())
        {
            return;
        }

        ResetUFOHpUI(reaper.ufoIndex);
        ResetJailBallUI(reaper.jailIndex);
        reaperList.Remove(reaper);
        ChangeReaperGoalCount(1);
        RemoveBall(reaper);
    }

    /// <summary>
    /// 보스 데미지, HP 0이면 다음 보스 또는 보스 목표 달성
    /// </summary>
    void HitBoss(int damage)
    {
        if (bossHp <= 0)
        {
            return;
        }

        bossHp -= damage;
        if (bossHp < 0)
        {
            bossHp = 0;
        }

        ChangeBossHpUI(bossHp);
        AudioManager.getInstance.PlayBossHitSE();
        if (bossBall)
        {
            bossBall.ShowBossDamageEffect();
            UIManager.getInstance.ShowBossDamage(bossBall, damage);
        }

        if (bossHp > 0)
        {
            return;
        }

        if (leftBoss > 0)
        {
            leftBoss--;
        }

        if (bossBall)
        {
            ResetBossHpUI();
            KillBall(bossBall);
            DestroyBall(bossBall);
            bossBall = null;
        }

        if (leftBoss > 0)
        {
            CreateBossBall();
            bossHp = DBManager.getInstance.GetBossHp(PlayerInfoManager.getInstance.StageNum, missionStep);
            ChangeBossHpUI(bossHp);
        }

        UIManager.getInstance.SetBosssGoalUI(leftBoss, bossHp);

        // No CheckComplete method covers the boss goal, so it is set here.
        if (leftBoss <= 0 && !isClearBossGoal)
        {
            isClearBossGoal = true;
            CheckCompleteAllGoal();
        }
    }

    #endregion

    #region Item

    /// <summary>
    /// 무지개 아이템: 링크 볼로 변경
    /// </summary>
    void ChangeToLinkBall(Ball ball, bool isItem)
    {
        ball.ChangeBallType(BallType.Link);

        // The finger that used the item still rests on the ball; it must not start a chain.
        if (isItem)
        {
            ball.BlockTouchBall();
        }
    }

    /// <summary>
    /// 폭탄 아이템: 큰 폭탄으로 변경
    /// </summary>
    void ChangeToItemBomb(Ball ball)
    {
        ball.ChangeBallType(ItemType.Bomb);
        PlayBombEffectAt(ball.transform.position, BombType.BombS);
    }

    void ChangeToItemBombM(Ball ball)
    {
        ball.ChangeBallType(ItemType.BombM);
        PlayBombEffectAt(ball.transform.position, BombType.BombS);
    }

    /// <summary>
    /// 아이템 사용 완료: 아이템 모드 종료
    /// </summary>
    void OnUsedItem(ItemType type)
    {
        // itemType stays: the hammer's bomb path takes the stock after this call.
        isUseItemMode = false;
        UIManager.getInstance.SetItemButtonEffect(Convert.ToInt32(type), false);
        UIManager.getInstance.HideItemInfoFrame();
    }

    #endregion
}
