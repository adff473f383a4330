/*
 * Builds a stage's starting board as a Unity coroutine. It first picks the ball types: a
 * hand-written sequence for a handful of stage numbers, or random draws that are then shuffled. It
 * creates the balls into ballList, then turns chosen balls into obstacles or spawns extra pieces
 * at their positions, using counts that DBManager returns for the current stage and missionStep.
 * The kinds go in a fixed order: boxes, bats, ghosts, a top-up of missing balls, UFOs, jelly and
 * snow, frogs, ice, time bombs, jails, reapers and webs, with pauses between some phases. Most
 * kinds use the same three steps: a spaced pass from a random start index, a sequential pass
 * limited to that kind's IsInConvertibleSector check, and a last sequential pass without it. Stage
 * 65 instead gets a fixed map from ball number to obstacle and ends early.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;

public partial class GameMaster : MonoBehaviour
{
    /// <summary>
    /// Returns an IEnumerator of Unity yield instructions, so the pauses only take effect when it
    /// runs as a coroutine, and the board is complete only after the last web pass, which follows a
    /// 2.5-second wait. It appends to ballList and the obstacle lists without clearing them. It
    /// reads StageNum, missionStep and the rand field, so its result depends on what those hold
    /// when it starts.
    /// </summary>
    private IEnumerator CreateBalls()
    {
        // Starts empty. A fixed-stage branch replaces it with GetTutorialBallList's result, while
        // the random branch fills it one draw at a time. Its order decides the order in which
        // balls are created below.
        var ballTypeList = new List<DataMaster.BallType>();
        // Scratch reference reused through the whole method for each ball that is created or
        // examined; its value carries no meaning from one section to the next.
        Ball ball = null;
        // One WaitForSeconds instance is shared by all the 0.05-second pauses between
        // list-building steps.
        var delay = new WaitForSeconds(0.05f);

        // Only stages 1, 3, 10, 58, 70, 26, 42, 17 and 20 take a hand-written type sequence; every
        // other stage number falls through to the random branch at the end of this chain.
        if (PlayerInfoManager.getInstance.StageNum == 1)
        {
            // Each number is a ball type value, in creation order. Stage 1's sequence has 42
            // entries; the sequences for the other fixed stages each have 51.
            var fixedBallTypes = new[]
            {
                0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 2, 2, 2, 2,
                0, 0, 0, 4, 4, 4, 4, 1, 1, 1, 2, 2, 2, 2,
                0, 0, 0, 4, 4, 4, 4, 1, 1, 1, 2, 2, 2, 2
            };

            // The int sequence goes through GetTutorialBallList, and the returned list replaces
            // the empty one. Fixed stages are never shuffled, so their written order reaches the
            // ball creation step unchanged.
            ballTypeList = GetTutorialBallList(fixedBallTypes);
        }
        else if (PlayerInfoManager.getInstance.StageNum == 3)
        {
            // Stage 3 is also one of the two stages whose first UFOs are placed on fixed ball
            // numbers further down.
            var fixedBallTypes = new[]
            {
                1, 1, 1, 1, 1, 1, 1, 2, 2, 2, 2, 0, 0, 0,
                1, 1, 1, 1, 2, 2, 2, 0, 0, 0, 0, 1, 1, 1,
                2, 2, 2, 2, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2,
                0, 0, 0, 0, 1, 1, 1
            };

            ballTypeList = GetTutorialBallList(fixedBallTypes);
        }
        else if (PlayerInfoManager.getInstance.StageNum == 10)
        {
            var fixedBallTypes = new[]
            {
                0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1,
                2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3,
                0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1,
                2, 2, 2, 2, 2, 2, 2
            };

            ballTypeList = GetTutorialBallList(fixedBallTypes);
        }
        else if (PlayerInfoManager.getInstance.StageNum == 58)
        {
            var fixedBallTypes = new[]
            {
                4, 4, 4, 4, 4, 4, 4, 3, 3, 3, 3, 0, 0, 0,
                1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 4, 4, 4,
                2, 2, 2, 2, 2, 2, 2, 4, 4, 4, 4, 1, 1, 1,
                3, 3, 3, 3, 3, 3, 3
            };

            ballTypeList = GetTutorialBallList(fixedBallTypes);
        }
        else if (PlayerInfoManager.getInstance.StageNum == 70)
        {
            var fixedBallTypes = new[]
            {
                0, 0, 0, 3, 1, 1, 1, 1, 1, 1, 3, 1, 1, 1,
                2, 2, 2, 1, 2, 2, 2, 4, 4, 4, 4, 4, 4, 4,
                0, 0, 0, 3, 0, 0, 0, 1, 1, 1, 3, 1, 1, 1,
                2, 2, 2, 3, 2, 2, 2
            };

            ballTypeList = GetTutorialBallList(fixedBallTypes);
        }
        else if (PlayerInfoManager.getInstance.StageNum == 26)
        {
            // Stage 26 also gets its first web on ball number 25 in the web section at the end.
            var fixedBallTypes = new[]
            {
                2, 4, 1, 0, 3, 0, 0, 0, 3, 2, 2, 0, 2, 2,
                2, 4, 0, 2, 0, 0, 4, 1, 1, 1, 4, 0, 3, 0,
                3, 4, 0, 4, 0, 3, 3, 0, 0, 0, 2, 2, 4, 1,
                1, 2, 1, 2, 4, 1, 1
            };

            ballTypeList = GetTutorialBallList(fixedBallTypes);
        }
        else if (PlayerInfoManager.getInstance.StageNum == 42)
        {
            // Stage 42 also gets fixed jail placement on ball number 27 and keeps jails off ball
            // numbers 23 to 26 further down.
            var fixedBallTypes = new[]
            {
                0, 0, 0, 4, 4, 4, 4, 1, 1, 1, 2, 2, 2, 2,
                3, 3, 3, 3, 3, 3, 3, 1, 1, 1, 1, 2, 2, 2,
                2, 0, 0, 4, 4, 4, 4, 3, 3, 3, 3, 3, 3, 3,
                2, 2, 2, 4, 4, 4, 4
            };

            ballTypeList = GetTutorialBallList(fixedBallTypes);
        }
        else if (PlayerInfoManager.getInstance.StageNum == 17)
        {
            // Stage 17 shares stage 3's fixed UFO placement, starting with UFO type 0 instead of
            // 1.
            var fixedBallTypes = new[]
            {
                0, 0, 0, 0, 0, 0, 2, 3, 2, 2, 4, 2, 2, 3,
                3, 4, 4, 4, 4, 4, 3, 2, 2, 0, 0, 0, 2, 2,
                0, 4, 4, 0, 4, 4, 0, 0, 2, 2, 0, 2, 2, 0,
                0, 1, 1, 3, 1, 1, 0
            };

            ballTypeList = GetTutorialBallList(fixedBallTypes);
        }
        else if (PlayerInfoManager.getInstance.StageNum == 20)
        {
            var fixedBallTypes = new[]
            {
                0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 0,
                2, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3,
                0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 1, 1,
                2, 2, 2, 2, 2, 2, 2
            };

            ballTypeList = GetTutorialBallList(fixedBallTypes);
        }
        else
        {
            //일반 스테이지는 랜덤
            for (var i = 0; i < totalBallCount; i++)
            {
                // Each of the totalBallCount draws asks GetRandomBallType for a type, passing true
                // and End. The drawn type is then counted off in ballTypeNumList and appended.
                var ballType = GetRandomBallType(true, DataMaster.BallType.End);

                // ballTypeNumList is indexed by the type's integer value. A type at or past its
                // length is still appended but not counted off, and the length check keeps that
                // case from throwing IndexOutOfRangeException.
                if (ballTypeNumList.Length > System.Convert.ToInt32(ballType))
                    ballTypeNumList[System.Convert.ToInt32(ballType)]--;

                ballTypeList.Add(ballType);
            }


            // Suspends the coroutine for 0.05 seconds before the shuffles; the same shared delay
            // also separates the two shuffles.
            yield return delay;

            // The random list is shuffled twice, with a pause in between. Only this branch is
            // shuffled.
            Shuffle(ballTypeList);
            yield return delay;

            Shuffle(ballTypeList);
        }

        // Runs for every branch, fixed or random, before any ball object is made.
        yield return delay;

        // Balls are created from the type list only on mission step 0 or on stage 1. On other
        // steps ballList keeps the balls it already holds, and the top-up after the ghost section
        // adds any that are missing. When ballList starts empty, index i ends up with type
        // ballTypeList[i].
        if (missionStep == 0 || PlayerInfoManager.getInstance.StageNum == 1)
        {
            for (var i = 0; i < ballTypeList.Count; i++)
            {
                ball = CreateTypeBall(ballTypeList[i]);
                ballList.Add(ball);
            }
        }

        // Stage 65 skips all database-driven placement: a fixed map from ball number to obstacle
        // is applied, then the coroutine ends. Its board gets no UFOs, snow, frogs, time bombs,
        // jails, reapers, webs or top-up from this method.
        if (PlayerInfoManager.getInstance.StageNum == 65)
        {
            for (var i = 0; i < ballList.Count; i++)
            {
                ball = ballList[i];
                if (ball == null) continue;
                if (ball.IsDead) continue;
                if (ball.BallType >= DataMaster.BallType.End || ball.Hp > 0) continue;
                // Ball number 26 is never converted on this stage.
                if (ball.BallNum == 26) continue;

                // Ball numbers 2, 21, 38 and 44 become boxes; 8, 23 and 41 bats; 17, 29 and 40
                // ghosts; 31 and 35 ice; 37 and 43 single-layer jelly. Any other number stays a
                // plain ball. Each case ends with continue, which moves the for loop on to the
                // next ball.
                switch (ball.BallNum)
                {
                    case 2:
                    case 21:
                    case 38:
                    case 44:
                        // The second InitBatBoxBall argument is the kind the general passes use: 0
                        // for boxes, 1 for bats, 2 for ghosts. The first argument 0 is the value
                        // those passes give A-tier pieces. All three kinds go into rockList.
                        ball.InitBatBoxBall(0, 0);
                        rockList.Add(ball);
                        continue;
                    case 8:
                    case 23:
                    case 41:
                        ball.InitBatBoxBall(0, 1);
                        rockList.Add(ball);
                        continue;
                    case 17:
                    case 29:
                    case 40:
                        ball.InitBatBoxBall(0, 2);
                        rockList.Add(ball);
                        continue;
                    case 31:
                    case 35:
                        // Ice uses level 0 and, as in the ice section, is recorded in both
                        // rockList and iceList.
                        ball.ChangeIceBlock(0, false);
                        rockList.Add(ball);
                        iceList.Add(ball);
                        continue;
                    case 37:
                    case 43:
                        // Cover 1 is the single-layer value the jelly passes use; the ball is
                        // tracked in jellyList.
                        ball.AddCover(1);
                        jellyList.Add(ball);
                        continue;
                }
            }

            // yield break ends the coroutine here, so none of the DBManager lookups below run for
            // stage 65.
            yield break;
        }

        // UFO counts for the current stage and mission step: how many start on the board and the
        // goal total.
        var ufoStartCount = DBManager.getInstance.GetUFOStart(PlayerInfoManager.getInstance.StageNum, missionStep);
        var ufoTotalCount = DBManager.getInstance.GetUFOGoalCount(PlayerInfoManager.getInstance.StageNum, missionStep);

        // The start count is clamped to the total, and a zero start with a positive total means
        // all of them start. Example: start 5, total 3 gives 3; start 0, total 3 gives 3; start 2,
        // total 3 stays 2; start 0, total 0 stays 0.
        if (ufoStartCount > ufoTotalCount) ufoStartCount = ufoTotalCount;
        if (ufoStartCount == 0 && ufoTotalCount > 0) ufoStartCount = ufoTotalCount;

        int ufoDist = 0;

        // jellyCountList holds one remaining count per entry. Entry j matches balls whose type
        // value equals j modulo End, and entries at End or above request a two-layer cover. The
        // entries are summed into totalJellyCount below.
        var jellyCountList = DBManager.getInstance.GetJellyStarList(PlayerInfoManager.getInstance.StageNum, missionStep);
        int jellyDist = 0;
        int totalJellyCount = 0;

        // obstacleCounts is reused for each lookup. For boxes, bats, ghosts and frogs, indexes 0,
        // 1 and 2 are the A, B and C tiers, which the passes consume in that order; webs have only
        // A and B.
        var obstacleCounts = DBManager.getInstance.GetRockCounts(PlayerInfoManager.getInstance.StageNum, missionStep);
        int boxACount = obstacleCounts[0];
        int boxBCount = obstacleCounts[1];
        int boxCCount = obstacleCounts[2];

        obstacleCounts = DBManager.getInstance.GetBatCounts(PlayerInfoManager.getInstance.StageNum, missionStep);
        int batACount = obstacleCounts[0];
        int batBCount = obstacleCounts[1];
        int batCCount = obstacleCounts[2];

        obstacleCounts = DBManager.getInstance.GetGhostCounts(PlayerInfoManager.getInstance.StageNum, missionStep);
        int ghostACount = obstacleCounts[0];
        int ghostBCount = obstacleCounts[1];
        int ghostCCount = obstacleCounts[2];

        int totalRockCount = 0;
        int totalBatCount = 0;
        int totalGhostCount = 0;
        int boxDist = 0;

        // These totals bound the while loops below and drop by one per placement, while the
        // per-tier counts decide each piece's hp.
        totalRockCount = boxACount + boxBCount + boxCCount;
        totalBatCount = batACount + batBCount + batCCount;
        totalGhostCount = ghostACount + ghostBCount + ghostCCount;

        for (int j = 0; j < jellyCountList.Length; j++)
        {
            totalJellyCount += jellyCountList[j];
        }

        // Web counts per tier: A-tier webs are placed with AddWeb(1) and B-tier webs with
        // AddWeb(2), A first.
        obstacleCounts = DBManager.getInstance.GetWebCounts(PlayerInfoManager.getInstance.StageNum, missionStep);
        int webACount = obstacleCounts[0];
        int webBCount = obstacleCounts[1];
        int spiderWebDist = 0;

        // Frog counts per tier; tiers A, B and C map to AddFrog levels 1, 2 and 3.
        obstacleCounts = DBManager.getInstance.GetFrogCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        int frogACount = obstacleCounts[0];
        int frogBCount = obstacleCounts[1];
        int frogCCount = obstacleCounts[2];
        int frogDist = 0;

        // Reaper settings are read here but only used after the 2.5-second wait near the end.
        // reaperLockCounts and reaperTypes are indexed by the same reaper counter there.
        var reaperCount = DBManager.getInstance.GetReaperCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        var reaperLockCounts = DBManager.getInstance.GetReaperLockCounts(PlayerInfoManager.getInstance.StageNum, missionStep);
        var reaperTypes = DBManager.getInstance.GetReaperTypes(PlayerInfoManager.getInstance.StageNum, missionStep);

        // Time bomb start count, clamped against the number of queued entries in timeBombEntry in
        // the same way the UFO start count is clamped against its goal total.
        int TBombStartCount = DBManager.getInstance.GetTimeBombStartCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        int TBombTotalCount = timeBombEntry.Count;
        if (TBombStartCount > TBombTotalCount) TBombStartCount = TBombTotalCount;
        if (TBombStartCount == 0 && TBombTotalCount > 0) TBombStartCount = TBombTotalCount;
        int TBombDist = 0;

        // Every jail ball gets this hp, both as its jail hp and as the value shown in its hp UI.
        var jailBallHp = DBManager.getInstance.GetJailHpCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        int jailBallDist = 0;
        // How many jails to place now; each placement also lowers the shared leftJailCountAll and
        // the goal count of the chosen jail type.
        var jailStartCount = DBManager.getInstance.GetJailStartCount(PlayerInfoManager.getInstance.StageNum, missionStep);

        // GetIceCount is called once per tier. Indexes 0, 1 and 2 are the A, B and C counts, which
        // become ice levels 0, 1 and 2.
        var iceACount = DBManager.getInstance.GetIceCount(PlayerInfoManager.getInstance.StageNum, missionStep)[0];
        var iceBCount = DBManager.getInstance.GetIceCount(PlayerInfoManager.getInstance.StageNum, missionStep)[1];
        var iceCCount = DBManager.getInstance.GetIceCount(PlayerInfoManager.getInstance.StageNum, missionStep)[2];
        int iceDist = 0;

        // Snowballs are spawned as new balls at an existing ball's position rather than converting
        // that ball.
        int snowCount = DBManager.getInstance.GetSnowBallCount(PlayerInfoManager.getInstance.StageNum, missionStep);
        int snowDist = 0;

        // With System.Random, Next's upper bound is exclusive, so startIndex here is 3 to 17 and
        // dist is 3 to 9.
        int startIndex = rand.Next(3, 18);
        int dist = rand.Next(3, 10);
        // A dist of 7 becomes 4, so dist is one of 3, 4, 5, 6, 8 or 9, and 4 comes up on two of
        // the seven possible draws.
        if (dist == 7) dist = 4;
        // Caps the spaced passes at 33, so the while loop ends even when too few eligible balls
        // exist; whatever is left over goes to the sequential passes after it.
        int loopCounter = 33;

        var boxHp = 0;

        //벽돌 몬스터
        while (totalRockCount > 0 && loopCounter > 0)
        {
            boxHp = 0;

            // Spaced pass. boxDist counts eligible balls, and a box goes on the first one after
            // boxDist exceeds dist, so dist + 1 eligible balls are skipped between boxes. With
            // dist 3, eligible balls one to four raise boxDist to 4, and the fifth gets the box
            // and resets it to 0. The first pass begins at startIndex; later passes begin at 0.
            for (int i = startIndex; i < ballList.Count; i++)
            {
                if (totalRockCount <= 0) break;

                ball = ballList[i];

                if (ball == null) continue;
                if (ball.IsDead) continue;
                // Only plain coloured balls with no hp take an obstacle. Types from End up, and
                // balls with hp above zero, are skipped. Every placement loop below applies the
                // same filter.
                if (ball.BallType >= DataMaster.BallType.End || ball.Hp > 0) continue;

                //주요 생성 몬스터 등장 규칙은 주요 생성 몬스터 전환 섹터 참고
                if (PlayerInfoManager.getInstance.StageNum == 5)
                {
                    if (ball.BallNum == 26) continue;

                    // On stage 5, boxes go only on ball numbers 44, 18, 20, 30 and 36 while A-tier
                    // boxes remain, and only on 25, 27 and 49 once those are used up.
                    if (boxACount > 0)
                    {
                        if (ball.BallNum != 44 && ball.BallNum != 18 && ball.BallNum != 20 && ball.BallNum != 30 && ball.BallNum != 36)
                            continue;
                    }
                    else
                    {
                        if (ball.BallNum != 25 && ball.BallNum != 27 && ball.BallNum != 49)
                            continue;
                    }
                }
                else
                {
                    // Other stages use IsInConvertibleSectorBatBox, which takes the ball number.
                    if (!IsInConvertibleSectorBatBox(ball.BallNum))
                        continue;
                }

                // boxDist is only reset by a placement, not between passes, so the spacing count
                // carries over from the end of one pass into the start of the next.
                if (boxDist > dist)
                {
                    // Tier choice takes A until it runs out, then B, then C, giving hp 0, 1 and 2.
                    // Example: A 1, B 2, C 0 produce boxes with hp 0, 1 and 1 in placement order.
                    if (boxACount > 0)
                    {
                        boxHp = 0;
                        boxACount--;
                    }
                    else if (boxBCount > 0)
                    {
                        boxHp = 1;
                        boxBCount--;
                    }
                    else if (boxCCount > 0)
                    {
                        boxHp = 2;
                        boxCCount--;
                    }

                    // Kind 0 is the box kind. Boxes, bats and ghosts all go into rockList.
                    ball.InitBatBoxBall(boxHp, 0);
                    rockList.Add(ball);

                    totalRockCount--;

                    boxDist = 0;
                }
                else
                {
                    boxDist++;
                }
            }

            // Later passes start at index 0, so balls before the random start index are reached
            // too.
            startIndex = 0;
            loopCounter--;
        }

        //모자르면 순차탐색해서 넣어준다
        if (totalRockCount > 0)
        {
            // Sequential fallback with no spacing: every eligible ball in the sector takes a box
            // until the total is used. On stage 5 it accepts both stage-5 ball sets, whichever
            // tier is left.
            boxHp = 0;

            for (int i = 0; i < ballList.Count; i++)
            {
                if (totalRockCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                ball = ballList[i];

                if (ball.BallType >= DataMaster.BallType.End || ball.Hp > 0) continue;


                if (PlayerInfoManager.getInstance.StageNum == 5)
                {
                    if (ball.BallNum != 25 && ball.BallNum != 27 && ball.BallNum != 44 && ball.BallNum != 49 &&
                        ball.BallNum != 18 && ball.BallNum != 20 && ball.BallNum != 30 && ball.BallNum != 36)
                        continue;
                }
                else
                {
                    if (!IsInConvertibleSectorBatBox(ball.BallNum))
                        continue;
                }

                if (boxACount > 0)
                {
                    boxHp = 0;
                    boxACount--;
                }
                else if (boxBCount > 0)
                {
                    boxHp = 1;
                    boxBCount--;
                }
                else if (boxCCount > 0)
                {
                    boxHp = 2;
                    boxCCount--;
                }

                ball.InitBatBoxBall(boxHp, 0);
                rockList.Add(ball);
                totalRockCount--;
            }
        }

        // Last fallback drops the sector check. On stage 5 it still only uses ball numbers 30 and
        // up.
        if (totalRockCount > 0)
        {
            boxHp = 0;

            for (int i = 0; i < ballList.Count; i++)
            {
                if (totalRockCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                ball = ballList[i];

                if (ball.BallType >= DataMaster.BallType.End || ball.Hp > 0) continue;

                if (PlayerInfoManager.getInstance.StageNum == 5 && ball.BallNum < 30) continue;

                if (boxACount > 0)
                {
                    boxHp = 0;
                    boxACount--;
                }
                else if (boxBCount > 0)
                {
                    boxHp = 1;
                    boxBCount--;
                }
                else if (boxCCount > 0)
                {
                    boxHp = 2;
                    boxCCount--;
                }

                ball.InitBatBoxBall(boxHp, 0);
                rockList.Add(ball);
                totalRockCount--;
            }
        }

        //박쥐 몬스터
        startIndex = rand.Next(3, 22);
        // Bats get a fresh start index from 3 to 21 and a new dist, with the same 7-to-4 remap.
        dist = rand.Next(3, 10);
        if (dist == 7) dist = 4;

        // Resetting boxDist keeps the box section's leftover count from shifting the first bat.
        boxDist = 0;

        loopCounter = 33;

        // Same spaced scheme as boxes, with IsInConvertibleSectorBat and the bat tier counts; bats
        // have no stage-5 rule.
        while (totalBatCount > 0 && loopCounter > 0)
        {
            boxHp = 0;

            for (int i = startIndex; i < ballList.Count; i++)
            {
                if (totalBatCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                ball = ballList[i];

                if (ball.BallType >= DataMaster.BallType.End || ball.Hp > 0) continue;

                //주요 생성 몬스터 박스 등장 규칙은 주요 생성 몬스터 전환 섹터 참고
                if (!IsInConvertibleSectorBat(ball.BallNum))
                    continue;

                if (boxDist > dist)
                {
                    if (batACount > 0)
                    {
                        boxHp = 0;
                        batACount--;
                    }
                    else if (batBCount > 0)
                    {
                        boxHp = 1;
                        batBCount--;
                    }
                    else if (batCCount > 0)
                    {
                        boxHp = 2;
                        batCCount--;
                    }

                    // Kind 1 makes a bat; bats share rockList with boxes and ghosts.
                    ball.InitBatBoxBall(boxHp, 1);
                    rockList.Add(ball);

                    totalBatCount--;

                    boxDist = 0;
                }
                else
                {
                    boxDist++;
                }
            }

            startIndex = 0;
            loopCounter--;
        }

        //모자르면 그냥 넣어준닷
        if (totalBatCount > 0)
        {
            // Sequential fallback, still limited to the bat sector.
            boxHp = 0;

            for (int i = 0; i < ballList.Count; i++)
            {
                if (totalBatCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                ball = ballList[i];

                if (ball.BallType >= DataMaster.BallType.End || ball.Hp > 0) continue;

                if (!IsInConvertibleSectorBat(ball.BallNum))
                    continue;

                if (batACount > 0)
                {
                    boxHp = 0;
                    batACount--;
                }
                else if (batBCount > 0)
                {
                    boxHp = 1;
                    batBCount--;
                }
                else if (batCCount > 0)
                {
                    boxHp = 2;
                    batCCount--;
                }

                ball.InitBatBoxBall(boxHp, 1);
                rockList.Add(ball);
                totalBatCount--;
            }
        }

        //다 순차 탐색하고도 모자르면 상관없으니까

        if (totalBatCount > 0)
        {
            // Final bat fallback: any eligible ball, sector ignored.
            boxHp = 0;

            for (int i = 0; i < ballList.Count; i++)
            {
                if (totalBatCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                ball = ballList[i];

                if (ball.BallType >= DataMaster.BallType.End || ball.Hp > 0) continue;

                if (batACount > 0)
                {
                    boxHp = 0;
                    batACount--;
                }
                else if (batBCount > 0)
                {
                    boxHp = 1;
                    batBCount--;
                }
                else if (batCCount > 0)
                {
                    boxHp = 2;
                    batCCount--;
                }

                ball.InitBatBoxBall(boxHp, 1);
                rockList.Add(ball);
                totalBatCount--;
            }
        }

        //유령 몬스터
        startIndex = rand.Next(3, 22);
        // Ghosts reuse boxDist and boxHp as their spacing counter and hp; both are reset before
        // use.
        dist = rand.Next(3, 10);
        if (dist == 7) dist = 4;

        boxDist = 0;

        loopCounter = 33;

        // Same spaced scheme again, with IsInConvertibleSectorGhost and the ghost tier counts.
        while (totalGhostCount > 0 && loopCounter > 0)
        {
            boxHp = 0;

            for (int i = startIndex; i < ballList.Count; i++)
            {
                if (totalGhostCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                ball = ballList[i];

                if (ball.BallType >= DataMaster.BallType.End || ball.Hp > 0) continue;

                //주요 생성 몬스터 유령은 등장 규칙은 주요 생성 몬스터 전환 섹터 참고
                if (!IsInConvertibleSectorGhost(ball.BallNum))
                    continue;

                if (boxDist > dist)
                {
                    if (ghostACount > 0)
                    {
                        boxHp = 0;
                        ghostACount--;
                    }
                    else if (ghostBCount > 0)
                    {
                        boxHp = 1;
                        ghostBCount--;
                    }
                    else if (ghostCCount > 0)
                    {
                        boxHp = 2;
                        ghostCCount--;
                    }

                    // Kind 2 makes a ghost.
                    ball.InitBatBoxBall(boxHp, 2);
                    rockList.Add(ball);

                    totalGhostCount--;

                    boxDist = 0;
                }
                else
                {
                    boxDist++;
                }
            }

            startIndex = 0;
            loopCounter--;
        }

        // Sequential fallback, limited to the ghost sector.
        if (totalGhostCount > 0)
        {
            boxHp = 0;

            for (int i = 0; i < ballList.Count; i++)
            {
                if (totalGhostCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                ball = ballList[i];

                if (ball.BallType >= DataMaster.BallType.End || ball.Hp > 0) continue;

                if (!IsInConvertibleSectorGhost(ball.BallNum))
                    continue;

                if (ghostACount > 0)
                {
                    boxHp = 0;
                    ghostACount--;
                }
                else if (ghostBCount > 0)
                {
                    boxHp = 1;
                    ghostBCount--;
                }
                else if (ghostCCount > 0)
                {
                    boxHp = 2;
                    ghostCCount--;
                }

                ball.InitBatBoxBall(boxHp, 2);
                rockList.Add(ball);
                totalGhostCount--;
            }
        }

        // Final ghost fallback: any eligible ball, sector ignored.
        if (totalGhostCount > 0)
        {
            boxHp = 0;

            for (int i = 0; i < ballList.Count; i++)
            {
                if (totalGhostCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                ball = ballList[i];

                if (ball.BallType >= DataMaster.BallType.End || ball.Hp > 0) continue;

                if (ghostACount > 0)
                {
                    boxHp = 0;
                    ghostACount--;
                }
                else if (ghostBCount > 0)
                {
                    boxHp = 1;
                    ghostBCount--;
                }
                else if (ghostCCount > 0)
                {
                    boxHp = 2;
                    ghostCCount--;
                }

                ball.InitBatBoxBall(boxHp, 2);
                rockList.Add(ball);
                totalGhostCount--;
            }
        }


        //볼 부족하면 채운다
        if (ballList.Count < totalBallCount)
        {
            // Top-up: missing balls take types from ballTypeList starting at the current ball
            // count, and any index past its end reuses the last type. Example: 40 balls, 42 types
            // and totalBallCount 45 create balls with the types at indexes 40, 41, 41, 41 and 41.
            // This runs after boxes, bats and ghosts are placed, so those kinds never land on
            // balls created here, while the later sections can.
            int createdCount = ballList.Count;
            int typeIndex = 0;
            for (int i = 0; i < totalBallCount - createdCount; i++)
            {
                typeIndex = createdCount + i;
                if (createdCount + i >= ballTypeList.Count)
                    typeIndex = ballTypeList.Count - 1;

                ball = CreateTypeBall(ballTypeList[typeIndex]);
                ballList.Add(ball);
            }
        }


        // Waits 0.25 seconds before UFO placement.
        yield return new WaitForSeconds(0.25f);

        // isUseBallSlot is only used in the jelly and snow loop; ufoTypeIndex holds the UFO type
        // taken from ufoEntry.
        bool isUseBallSlot = false;
        int ufoTypeIndex = 0;

        startIndex = rand.Next(3, 22);
        dist = rand.Next(3, 10);
        if (dist == 7) dist = 4;

        loopCounter = 33;

        // Stores the UFO hp for this stage and step in the ufoHpMax field.
        ufoHpMax = DBManager.getInstance.GetUFOHp(PlayerInfoManager.getInstance.StageNum, missionStep);

        //3단계는 초기 UFO가 고정이다
        if (PlayerInfoManager.getInstance.StageNum == 3 || PlayerInfoManager.getInstance.StageNum == 17) 
        {
            // Stages 3 and 17 place their first UFOs on fixed ball numbers before the general
            // passes.
            if (ufoStartCount > 0)
            {
                // Stage 3 puts UFO type 1 on ball 8 and type 0 on ball 10; stage 17 puts type 0 on
                // ball 8 only.
                int firstUfoType = PlayerInfoManager.getInstance.StageNum == 3 ? 1 : 0;

                for (int i = 0; i < ballList.Count; i++)
                {
                    if (ufoStartCount <= 0) break;

                    if (ballList[i] == null) continue;
                    if (ballList[i].IsDead) continue;

                    if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                    // An empty ufoEntry stops the fixed placement.
                    if (ufoEntry.Count < 1) break;

                    if (ballList[i].BallNum == 8)
                    {
                        // Takes the first ufoEntry equal to the wanted type out of the list,
                        // wherever it sits.
                        for (int j = 0; j < ufoEntry.Count; j++)
                        {
                            if (ufoEntry[j] == firstUfoType)
                            {
                                ufoTypeIndex = ufoEntry[j];
                                ufoEntry.RemoveAt(j);
                                break;
                            }
                        }

                        if (ufoTypeIndex < 0) break;

                        ball = CreateUFOBall(ufoTypeIndex);
                        // The UFO takes the ball's local position, and the ball itself is moved up
                        // by one unit, so the two no longer share a position.
                        ball.transform.localPosition = ballList[i].transform.localPosition;
                        ballList[i].transform.localPosition = ballList[i].transform.localPosition + Vector3.up;

                        ufoStartCount--;
                        ufoDist = 0;

                        // Stops once one or fewer UFOs remain to place. Example: a start count of
                        // 3 places on the first match (2 left) and the second (1 left), then
                        // leaves the last UFO to the spaced pass; a start count of 1 places one
                        // and ends at 0.
                        if (ufoStartCount <= 1) break;
                    }
                    else if (ballList[i].BallNum == 10 && firstUfoType == 1)
                    {
                        for (int j = 0; j < ufoEntry.Count; j++)
                        {
                            if (ufoEntry[j] == 0)
                            {
                                ufoTypeIndex = ufoEntry[j];
                                ufoEntry.RemoveAt(j);
                                break;
                            }
                        }

                        if (ufoTypeIndex < 0) break;

                        ball = CreateUFOBall(ufoTypeIndex);
                        ball.transform.localPosition = ballList[i].transform.localPosition;
                        ballList[i].transform.localPosition = ballList[i].transform.localPosition + Vector3.up;

                        ufoStartCount--;
                        ufoDist = 0;

                        if (ufoStartCount <= 1) break;
                    }
                }
            }
        }

        // Spaced UFO pass with the same counting rule as boxes; ufoDist may already be 0 from the
        // fixed placement.
        while (ufoStartCount > 0 && loopCounter > 0)
        {
            for (int i = startIndex; i < ballList.Count; i++)
            {
                if (ufoStartCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                // Stages 3 and 17 keep the general UFOs off ball numbers below 8.
                if ((PlayerInfoManager.getInstance.StageNum == 3 || PlayerInfoManager.getInstance.StageNum == 17) &&
                    ballList[i].BallNum < 8) continue;

                // This sector check takes the ball itself, not its number.
                if (!IsInConvertibleSectorUFO(ballList[i]))
                    continue;

                if (ufoDist > dist)
                {
                    // With no queued UFO types left the pass ends, and later passes stop the same
                    // way.
                    if (ufoEntry.Count < 1) break;

                    // UFO types are taken from the front of ufoEntry, so placement order follows
                    // the order of the list.
                    ufoTypeIndex = ufoEntry[0];
                    ufoEntry.RemoveAt(0);


                    if (ufoTypeIndex < 0) break;

                    ball = CreateUFOBall(ufoTypeIndex);
                    // The new UFO ball is put at the ball's local position. Unlike the stage 3 and
                    // 17 fixed case, the ball underneath is not moved and stays in ballList.
                    ball.transform.localPosition = ballList[i].transform.localPosition;

                    ufoStartCount--;
                    ufoDist = 0;
                }
                else
                {
                    ufoDist++;
                }

            }

            startIndex = 0;
            loopCounter--;
        }

        //UFO 모자라면 순차탐색하면서 넣는다
        if (ufoStartCount > 0)
        {
            // Sequential fallback in the UFO sector, with the same stage 3 and 17 restriction.
            for (int i = 0; i < ballList.Count; i++)
            {
                if (ufoStartCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                if (!IsInConvertibleSectorUFO(ballList[i]))
                    continue;

                if (ufoEntry.Count < 1) break;

                if ((PlayerInfoManager.getInstance.StageNum == 3 || PlayerInfoManager.getInstance.StageNum == 17) &&
                    ballList[i].BallNum < 8) continue;


                ufoTypeIndex = ufoEntry[0];
                ufoEntry.RemoveAt(0);


                if (ufoTypeIndex < 0) break;

                ball = CreateUFOBall(ufoTypeIndex);
                ball.transform.localPosition = ballList[i].transform.localPosition;

                ufoStartCount--;
                ufoDist = 0;
            }
        }

        //다 순차 탐색해도 모자라면 주요 UFO 아닌 애들 다 뒤진다ㅋㅋㅋ
        if (ufoStartCount > 0)
        {
            // Final UFO fallback ignores the sector but still keeps stages 3 and 17 off ball
            // numbers below 8.
            for (int i = 0; i < ballList.Count; i++)
            {
                if (ufoStartCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                if (ufoEntry.Count < 1) break;

                if ((PlayerInfoManager.getInstance.StageNum == 3 || PlayerInfoManager.getInstance.StageNum == 17) &&
                    ballList[i].BallNum < 8) continue;


                ufoTypeIndex = ufoEntry[0];
                ufoEntry.RemoveAt(0);


                if (ufoTypeIndex < 0) break;

                ball = CreateUFOBall(ufoTypeIndex);
                ball.transform.localPosition = ballList[i].transform.localPosition;

                ufoStartCount--;
                ufoDist = 0;
            }
        }



        // Jelly and snow share one start index and one dist but keep separate spacing counters,
        // jellyDist and snowDist.
        startIndex = rand.Next(3, 22);
        dist = rand.Next(3, 10);
        if (dist == 7) dist = 4;

        loopCounter = 33;

        //그 외 이벤트성 몬스터들
        while ((totalJellyCount > 0 || snowCount > 0) && loopCounter > 0)
        {
            // The inner loop has no early exit on the counts, so each pass scans to the end of
            // ballList. The while condition ends the passes once jelly and snow are both used up,
            // or after 33 passes.
            for (int i = startIndex; i < ballList.Count; i++)
            {
                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;


                if (isUseBallSlot)
                {
                    isUseBallSlot = false;
                    continue;
                }


                //젤리 우선. 1레이어 or 2레이어
                if (totalJellyCount > 0 && IsInConvertibleSectorJelly(ballList[i].BallNum))
                {
                    // jellyDist counts only balls in the jelly sector, so spacing is measured
                    // among those balls.
                    if (jellyDist > dist)
                    {
                        // Takes the first entry with a count left whose type matches the ball.
                        // Example: for a ball of type 2, entry 2 gives a one-layer cover and entry
                        // End + 2 a two-layer cover, whichever comes first. If no entry matches,
                        // jellyDist stays above dist and the next sector ball is tried at once.
                        for (int j = 0; j < jellyCountList.Length; j++)
                        {
                            if (jellyCountList[j] > 0 &&
                                System.Convert.ToInt32(ballList[i].BallType)
                                == j % System.Convert.ToInt32(DataMaster.BallType.End))
                            {
                                // Entries from End upward add cover 2; lower entries add cover 1.
                                ballList[i].AddCover(j >= System.Convert.ToInt32(DataMaster.BallType.End) ? 2 : 1);
                                jellyList.Add(ballList[i]);
                                jellyCountList[j]--;
                                jellyDist = 0;
                                // Marks this ball as used, so it is not also considered for snow.
                                isUseBallSlot = true;
                                totalJellyCount--;
                                break;
                            }
                        }

                    }
                    else
                    {
                        jellyDist++;
                    }

                }

                // Clears the flag and skips the snow check for the ball that just took a jelly.
                if (isUseBallSlot)
                {
                    isUseBallSlot = false;
                    continue;
                }


                // Snow is spaced among balls in the snow sector, checked here through the
                // ball-number overload.
                if (snowCount > 0 && IsInConvertibleSectorSnowBall(ballList[i].BallNum))
                {

                    if (snowDist > dist)
                    {
                        // CreateSnowBall's new ball is put at the ball's world position, where
                        // UFOs and bombs use the local position.
                        ball = CreateSnowBall();
                        ball.transform.position = ballList[i].transform.position;
                        snowCount--;
                        snowDist = 0;
                    }
                    else
                    {
                        snowDist++;
                    }
                }


            }

            startIndex = 0;
            loopCounter--;
        }

        bool isLeftJelly = false;
        bool isLeftSnow = false;

        // Leftover jelly is judged from the per-entry counts; totalJellyCount is not used after
        // the spaced loop.
        for (int i = 0; i < jellyCountList.Length; i++)
        {
            if (jellyCountList[i] > 0)
            {
                isLeftJelly = true;
                break;
            }
        }

        if (isLeftJelly)
        {
            // Fallback jelly pass with no spacing; the break gives each ball at most one entry on
            // this pass.
            for (int i = 0; i < ballList.Count; i++)
            {
                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                // This overload takes the ball itself; the spaced pass above uses its number.
                if (!IsInConvertibleSectorJelly(ballList[i]))
                    continue;

                for (int j = 0; j < jellyCountList.Length; j++)
                {
                    if (jellyCountList[j] > 0 &&
                        System.Convert.ToInt32(ballList[i].BallType) == j % System.Convert.ToInt32(DataMaster.BallType.End))
                    {
                        ballList[i].AddCover(j >= System.Convert.ToInt32(DataMaster.BallType.End) ? 2 : 1);
                        jellyList.Add(ballList[i]);
                        jellyCountList[j]--;
                        break;
                    }
                }

            }
        }

        // isLeftJelly is not reset before this check, so it stays true if the previous check set
        // it. The jellyCountList[j] > 0 test in the last pass keeps that from adding extra covers.
        for (int i = 0; i < jellyCountList.Length; i++)
        {
            if (jellyCountList[i] > 0)
            {
                isLeftJelly = true;
                break;
            }
        }

        if (isLeftJelly)
        {

            // Final jelly pass: any eligible ball of a matching type, sector ignored.
            for (int i = 0; i < ballList.Count; i++)
            {
                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                for (int j = 0; j < jellyCountList.Length; j++)
                {
                    if (jellyCountList[j] > 0 &&
                        System.Convert.ToInt32(ballList[i].BallType) == j % System.Convert.ToInt32(DataMaster.BallType.End))
                    {
                        ballList[i].AddCover(j >= System.Convert.ToInt32(DataMaster.BallType.End) ? 2 : 1);
                        jellyList.Add(ballList[i]);
                        jellyCountList[j]--;
                        break;
                    }
                }
            }
        }


        //눈볼 코드

        startIndex = rand.Next(3, 22);
        dist = rand.Next(3, 10);
        if (dist == 7) dist = 4;

        // Snow left over from the shared loop is placed without spacing, starting at a new random
        // index.
        isLeftSnow = snowCount > 0;

        if (isLeftSnow)
        {
            // Starts at startIndex and does not wrap, so balls before that index are reached only
            // by the final snow pass.
            for (int i = startIndex; i < ballList.Count; i++)
            {
                if (snowCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                // This call uses the ball overload of the snow sector check, unlike the number
                // overload in the shared loop.
                if (!IsInConvertibleSectorSnowBall(ballList[i]))
                    continue;

                ball = CreateSnowBall();
                ball.transform.position = ballList[i].transform.position;
                snowCount--;
            }

            startIndex = 0;
        }

        isLeftSnow = snowCount > 0;

        // Final snow pass over every eligible ball from index 0, sector ignored.
        if (isLeftSnow)
        {
            for (int i = 0; i < ballList.Count; i++)
            {
                if (snowCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                ball = CreateSnowBall();
                ball.transform.position = ballList[i].transform.position;
                snowCount--;
            }

        }


        //개구리 몬스터
        startIndex = rand.Next(3, 22);
        dist = rand.Next(3, 10);
        if (dist == 7) dist = 4;
        // Frogs allow up to 100 spaced passes, as does ice below, against 33 for the other kinds.
        loopCounter = 100;
        
        // Placement continues while any of the three frog tiers has a count left.
        while ((frogACount > 0 || frogBCount > 0 || frogCCount > 0) && loopCounter > 0)
        {
            for (int i = startIndex; i < ballList.Count; i++)
            {
                if (frogACount <= 0 && frogBCount <= 0 && frogCCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;


                // Once frogDist exceeds dist, the ball is offered to tier A if it lies in the
                // Frog1 sector, else to B in Frog2, else to C in Frog3. If none applies, frogDist
                // is neither reset nor raised, so the next eligible ball is tried straight away.
                if (frogDist > dist)
                {

                    if (frogACount > 0 && IsInConvertibleSectorFrog1(ballList[i]))
                    {
                        // Tier A, B and C frogs are added at levels 1, 2 and 3, and every frog
                        // ball goes into frogList.
                        ballList[i].AddFrog(1, false);
                        frogList.Add(ballList[i]);
                        frogACount--;
                        frogDist = 0;
                    }
                    else if (frogBCount > 0 && IsInConvertibleSectorFrog2(ballList[i]))
                    {
                        ballList[i].AddFrog(2, false);
                        frogList.Add(ballList[i]);
                        frogBCount--;
                        frogDist = 0;
                    }
                    else if (frogCCount > 0 && IsInConvertibleSectorFrog3(ballList[i]))
                    {
                        ballList[i].AddFrog(3, false);
                        frogList.Add(ballList[i]);
                        frogCCount--;
                        frogDist = 0;
                    }
                }
                else
                {
                    frogDist++;
                }
            }

            startIndex = 0;
            loopCounter--;
        }

        // Sequential fallback with the same per-tier sectors.
        if (frogACount > 0 || frogBCount > 0 || frogCCount > 0)
        {

            //순차 탐색하면서 넣어준다
            for (int i = 0; i < ballList.Count; i++)
            {
                if (frogACount <= 0 && frogBCount <= 0 && frogCCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;


                if (frogACount > 0 && IsInConvertibleSectorFrog1(ballList[i]))
                {
                    ballList[i].AddFrog(1, false);
                    frogList.Add(ballList[i]);
                    frogACount--;
                }
                else if (frogBCount > 0 && IsInConvertibleSectorFrog2(ballList[i]))
                {
                    ballList[i].AddFrog(2, false);
                    frogList.Add(ballList[i]);
                    frogBCount--;
                }
                else if (frogCCount > 0 && IsInConvertibleSectorFrog3(ballList[i]))
                {
                    ballList[i].AddFrog(3, false);
                    frogList.Add(ballList[i]);
                    frogCCount--;
                }
            }
        }

        // Final frog pass: tier order only, sectors ignored.
        if (frogACount > 0 || frogBCount > 0 || frogCCount > 0)
        {

            //순차 탐색하면서 넣어준다
            for (int i = 0; i < ballList.Count; i++)
            {
                if (frogACount <= 0 && frogBCount <= 0 && frogCCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;


                if (frogACount > 0)
                {
                    ballList[i].AddFrog(1, false);
                    frogList.Add(ballList[i]);
                    frogACount--;
                }
                else if (frogBCount > 0)
                {
                    ballList[i].AddFrog(2, false);
                    frogList.Add(ballList[i]);
                    frogBCount--;
                }
                else if (frogCCount > 0)
                {
                    ballList[i].AddFrog(3, false);
                    frogList.Add(ballList[i]);
                    frogCCount--;
                }
            }
        }



      

        //얼음 몬스터
        startIndex = rand.Next(3, 22);
        dist = rand.Next(3, 10);
        if (dist == 7) dist = 4;
        // Ice draws its own start index and dist; iceDist starts at 0 from its declaration.
        loopCounter = 100;

        while ((iceACount > 0 || iceBCount > 0 || iceCCount > 0) && loopCounter > 0)
        {
            for (int i = startIndex; i < ballList.Count; i++)
            {
                if (iceACount <= 0 && iceBCount <= 0 && iceCCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                // Same rule as frogs: a failed sector check leaves iceDist above dist, so the next
                // eligible ball is tried at once.
                if (iceDist > dist)
                {

                    if (iceACount > 0 && IsInConvertibleSectorIce1(ballList[i]))
                    {
                        // Tiers A, B and C become ice levels 0, 1 and 2; each ice ball is added to
                        // both rockList and iceList.
                        ballList[i].ChangeIceBlock(0, false);
                        rockList.Add(ballList[i]);
                        iceList.Add(ballList[i]);
                        iceACount--;
                        iceDist = 0;
                    }
                    else if (iceBCount > 0 && IsInConvertibleSectorIce2(ballList[i]))
                    {
                        ballList[i].ChangeIceBlock(1, false);
                        rockList.Add(ballList[i]);
                        iceList.Add(ballList[i]);
                        iceBCount--;
                        iceDist = 0;
                    }
                    else if (iceCCount > 0 && IsInConvertibleSectorIce3(ballList[i]))
                    {
                        ballList[i].ChangeIceBlock(2, false);
                        rockList.Add(ballList[i]);
                        iceList.Add(ballList[i]);
                        iceCCount--;
                        iceDist = 0;
                    }
                }
                else
                {
                    iceDist++;
                }
            }

            startIndex = 0;
            loopCounter--;
        }

        // Sequential fallback with the per-tier ice sectors.
        if (iceACount > 0 || iceBCount > 0 || iceCCount > 0)
        {

            //순차 탐색하면서 넣어준다
            for (int i = 0; i < ballList.Count; i++)
            {
                if (iceACount <= 0 && iceBCount <= 0 && iceCCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;


                if (iceACount > 0 && IsInConvertibleSectorIce1(ballList[i]))
                {
                    ballList[i].ChangeIceBlock(0, false);
                    rockList.Add(ballList[i]);
                    iceList.Add(ballList[i]);
                    iceACount--;
                }
                else if (iceBCount > 0 && IsInConvertibleSectorIce2(ballList[i]))
                {
                    ballList[i].ChangeIceBlock(1, false);
                    rockList.Add(ballList[i]);
                    iceList.Add(ballList[i]);
                    iceBCount--;
                }
                else if (iceCCount > 0 && IsInConvertibleSectorIce3(ballList[i]))
                {
                    ballList[i].ChangeIceBlock(2, false);
                    rockList.Add(ballList[i]);
                    iceList.Add(ballList[i]);
                    iceCCount--;
                }

            }
        }


        // Final ice pass: tier order only, sectors ignored.
        if (iceACount > 0 || iceBCount > 0 || iceCCount > 0)
        {

            //순차 탐색하면서 넣어준다
            for (int i = 0; i < ballList.Count; i++)
            {
                if (iceACount <= 0 && iceBCount <= 0 && iceCCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;


                if (iceACount > 0)
                {
                    ballList[i].ChangeIceBlock(0, false);
                    rockList.Add(ballList[i]);
                    iceList.Add(ballList[i]);
                    iceACount--;
                }
                else if (iceBCount > 0)
                {
                    ballList[i].ChangeIceBlock(1, false);
                    rockList.Add(ballList[i]);
                    iceList.Add(ballList[i]);
                    iceBCount--;
                }
                else if (iceCCount > 0)
                {
                    ballList[i].ChangeIceBlock(2, false);
                    rockList.Add(ballList[i]);
                    iceList.Add(ballList[i]);
                    iceCCount--;
                }
            }
        }



        //폭탄 몬스터
        startIndex = rand.Next(3, 22);
        // Time bombs draw their own start index and dist.
        dist = rand.Next(3, 10);
        if (dist == 7) dist = 4;

        // Tells the code after the switch whether the head entry of timeBombEntry was used and
        // must be removed.
        bool isCreateBomb = false;
        loopCounter = 33;

        int timeBombTypeIndex = 0;
        // bombCountDown holds one value per bomb group: index 0 for types 0 to 4, 1 for types 5 to
        // 9, and 2 for types 10 to 14.
        bombCountDown = DBManager.getInstance.GetTimeBombHpCounts(PlayerInfoManager.getInstance.StageNum, missionStep);

        // Spaced time bomb pass; TBombStartCount was clamped against the size of timeBombEntry
        // earlier.
        while (TBombStartCount > 0 && loopCounter > 0)
        {

            for (int i = startIndex; i < ballList.Count; i++)
            {
                if (TBombStartCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                if (TBombDist > dist)
                {
                    // A leftTimeBombCountAll below 1 or an empty timeBombEntry ends the pass.
                    if (leftTimeBombCountAll < 1) break;

                    if (timeBombEntry.Count < 1) break;

                    // Peeks at the head entry; it is removed only when a bomb is actually created.
                    timeBombTypeIndex = timeBombEntry[0];

                    // A negative head entry is skipped ball by ball and stays at the head of the
                    // list.
                    if (timeBombTypeIndex < 0) continue;

                    // Types 0 to 4 use the TimeBomb1 sector and bombCountDown[0], types 5 to 9 use
                    // TimeBomb2 and [1], and types 10 to 14 use TimeBomb3 and [2]. A type outside
                    // these ranges matches no case, and nothing is created. If the sector check
                    // fails, TBombDist stays above dist and the next eligible ball is tried.
                    switch (timeBombTypeIndex)
                    {
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                            if (IsInConvertibleSectorTimeBomb1(ballList[i]))
                            {
                                // The bomb is a new ball, recorded in tBombList and placed at the
                                // ball's local position.
                                ball = CreateTBombBall(timeBombTypeIndex, bombCountDown[0]);
                                tBombList.Add(ball);
                                ball.transform.localPosition = ballList[i].transform.localPosition;

                                TBombDist = 0;
                                TBombStartCount--;
                                isCreateBomb = true;
                            }
                            break;
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            if (IsInConvertibleSectorTimeBomb2(ballList[i]))
                            {
                                ball = CreateTBombBall(timeBombTypeIndex, bombCountDown[1]);
                                tBombList.Add(ball);
                                ball.transform.localPosition = ballList[i].transform.localPosition;

                                TBombDist = 0;
                                TBombStartCount--;
                                isCreateBomb = true;
                            }
                            break;
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                            if (IsInConvertibleSectorTimeBomb3(ballList[i]))
                            {
                                ball = CreateTBombBall(timeBombTypeIndex, bombCountDown[2]);
                                tBombList.Add(ball);
                                ball.transform.localPosition = ballList[i].transform.localPosition;

                                TBombDist = 0;
                                TBombStartCount--;
                                isCreateBomb = true;
                            }
                            break;
                    }

                    // Only a created bomb consumes its entry.
                    if (isCreateBomb)
                    {
                        isCreateBomb = false;
                        timeBombEntry.RemoveAt(0);
                    }
                }
                else
                {
                    TBombDist++;
                }
            }

            startIndex = 0;
            loopCounter--;
        }

        // Sequential fallback with the same group sectors.
        if (TBombStartCount > 0)
        {
            //순차 탐색하면서 넣어준다
            for (int i = 0; i < ballList.Count; i++)
            {
                if (TBombStartCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                if (leftTimeBombCountAll < 1) break;

                if (timeBombEntry.Count < 1) break;

                timeBombTypeIndex = timeBombEntry[0];

                if (timeBombTypeIndex < 0) continue;

                switch (timeBombTypeIndex)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        if (IsInConvertibleSectorTimeBomb1(ballList[i]))
                        {
                            ball = CreateTBombBall(timeBombTypeIndex, bombCountDown[0]);
                            tBombList.Add(ball);
                            ball.transform.localPosition = ballList[i].transform.localPosition;

                            TBombDist = 0;
                            TBombStartCount--;
                            isCreateBomb = true;
                        }
                        break;
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        if (IsInConvertibleSectorTimeBomb2(ballList[i]))
                        {
                            ball = CreateTBombBall(timeBombTypeIndex, bombCountDown[1]);
                            tBombList.Add(ball);
                            ball.transform.localPosition = ballList[i].transform.localPosition;

                            TBombDist = 0;
                            TBombStartCount--;
                            isCreateBomb = true;
                        }
                        break;
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                        if (IsInConvertibleSectorTimeBomb3(ballList[i]))
                        {
                            ball = CreateTBombBall(timeBombTypeIndex, bombCountDown[2]);
                            tBombList.Add(ball);
                            ball.transform.localPosition = ballList[i].transform.localPosition;

                            TBombDist = 0;
                            TBombStartCount--;
                            isCreateBomb = true;
                        }
                        break;
                }

                if (isCreateBomb)
                {
                    isCreateBomb = false;
                    timeBombEntry.RemoveAt(0);
                }

            }
        }

        //다 순차 탐색하고도 모자르면 그냥 넣는거여
        if (TBombStartCount > 0)
        {
            // Final pass: every eligible ball takes the head entry whatever its sector, as long as
            // the type is 0 to 14.
            for (int i = 0; i < ballList.Count; i++)
            {
                if (TBombStartCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                if (leftTimeBombCountAll < 1) break;

                if (timeBombEntry.Count < 1) break;

                timeBombTypeIndex = timeBombEntry[0];

                if (timeBombTypeIndex < 0) continue;

                switch (timeBombTypeIndex)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        ball = CreateTBombBall(timeBombTypeIndex, bombCountDown[0]);
                        tBombList.Add(ball);
                        ball.transform.localPosition = ballList[i].transform.localPosition;

                        TBombDist = 0;
                        TBombStartCount--;
                        isCreateBomb = true;
                        break;
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        ball = CreateTBombBall(timeBombTypeIndex, bombCountDown[1]);
                        tBombList.Add(ball);
                        ball.transform.localPosition = ballList[i].transform.localPosition;

                        TBombDist = 0;
                        TBombStartCount--;
                        isCreateBomb = true;
                        break;
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                        ball = CreateTBombBall(timeBombTypeIndex, bombCountDown[2]);
                        tBombList.Add(ball);
                        ball.transform.localPosition = ballList[i].transform.localPosition;

                        TBombDist = 0;
                        TBombStartCount--;
                        isCreateBomb = true;
                        break;
                }

                if (isCreateBomb)
                {
                    isCreateBomb = false;
                    timeBombEntry.RemoveAt(0);
                }

            }
        }


        //감옥
        startIndex = rand.Next(3, 22);
        dist = rand.Next(3, 10);
        if (dist == 7) dist = 4;

        // jailTypeNum starts at 0; the stage 42 fixed step below sets it to 1.
        int jailTypeNum = 0;
        loopCounter = 33;

        // On stage 42, each ball numbered 27 becomes a type-1 jail before the general passes,
        // while jails remain to place.
        if (PlayerInfoManager.getInstance.StageNum == 42 && jailStartCount > 0)
        {
            for (int i = 0; i < ballList.Count; i++)
            {
                if (jailStartCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;


                if (ballList[i].BallNum == 27)
                {
                    jailTypeNum = 1;

                    // The ball itself is converted: InitUFO gets the jail type, 1 and a fresh
                    // GetUfoIndex value, then InitJailBall gives it jail hp, and the hp target and
                    // hp UI are set after that.
                    ballList[i].InitUFO(jailTypeNum, 1, GetUfoIndex());
                    ballList[i].InitJailBall(jailBallHp);

                    SetUFOHpTarget(ballList[i]);
                    ChangeUFOHpUI(ballList[i], jailBallHp);

                    // Lowers the local start count and the shared totals: leftJailCountAll and the
                    // goal count for this jail type.
                    jailStartCount--;
                    leftJailCountAll--;
                    jailGoalCounts[jailTypeNum] -= 1;

                    jailBallDist = 0;
                }
            }
        }

        // Spaced jail pass using IsInConvertibleSectorJail.
        while (jailStartCount > 0 && loopCounter > 0)
        {
            for (int i = startIndex; i < ballList.Count; i++)
            {
                if (jailStartCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                if (!IsInConvertibleSectorJail(ballList[i]))
                    continue;

                // Stage 42 keeps jails off ball numbers 23 to 26 in every general pass.
                if (PlayerInfoManager.getInstance.StageNum == 42 &&
                    (ballList[i].BallNum == 23 || ballList[i].BallNum == 24 || ballList[i].BallNum == 25 ||
                     ballList[i].BallNum == 26)) continue;


                if (jailBallDist > dist)
                {
                    // The jail type is the first index of jailGoalCounts that is still above zero.
                    // Example: goal counts 0, 2, 1 give type 1 twice, then type 2.
                    for (int j = 0; j < jailGoalCounts.Length; j++)
                    {
                        if (jailGoalCounts[j] > 0)
                        {
                            jailTypeNum = j;
                            break;
                        }
                    }

                    if (jailTypeNum < 0) break;

                    ballList[i].InitUFO(jailTypeNum, 1, GetUfoIndex());
                    ballList[i].InitJailBall(jailBallHp);

                    SetUFOHpTarget(ballList[i]);
                    ChangeUFOHpUI(ballList[i], jailBallHp);

                    jailStartCount--;
                    leftJailCountAll--;
                    jailGoalCounts[jailTypeNum] -= 1;

                    jailBallDist = 0;
                }
                else
                {
                    jailBallDist++;
                }
            }

            startIndex = 0;
            loopCounter--;
        }

        //순차 탐색하면서 넣어준다
        if (jailStartCount > 0)
        {
            // Sequential fallback in the jail sector.
            for (int i = 0; i < ballList.Count; i++)
            {
                if (jailStartCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                if (!IsInConvertibleSectorJail(ballList[i]))
                    continue;

                if (PlayerInfoManager.getInstance.StageNum == 42 &&
                    (ballList[i].BallNum == 23 || ballList[i].BallNum == 24 || ballList[i].BallNum == 25 ||
                     ballList[i].BallNum == 26)) continue;

                for (int j = 0; j < jailGoalCounts.Length; j++)
                {
                    if (jailGoalCounts[j] > 0)
                    {
                        jailTypeNum = j;
                        break;
                    }
                }

                if (jailTypeNum < 0) break;

                ballList[i].InitUFO(jailTypeNum, 1, GetUfoIndex());
                ballList[i].InitJailBall(jailBallHp);

                SetUFOHpTarget(ballList[i]);
                ChangeUFOHpUI(ballList[i], jailBallHp);

                jailStartCount--;
                leftJailCountAll--;
                jailGoalCounts[jailTypeNum] -= 1;
            }
        }

        //다 순차 탐색하고도 모자르면 그냥 넣는거여
        if (jailStartCount > 0)
        {
            // Final jail pass: sector ignored, but the stage 42 exclusion still holds.
            for (int i = 0; i < ballList.Count; i++)
            {
                if (jailStartCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                if (PlayerInfoManager.getInstance.StageNum == 42 &&
                    (ballList[i].BallNum == 23 || ballList[i].BallNum == 24 || ballList[i].BallNum == 25 ||
                     ballList[i].BallNum == 26)) continue;

                for (int j = 0; j < jailGoalCounts.Length; j++)
                {
                    if (jailGoalCounts[j] > 0)
                    {
                        jailTypeNum = j;
                        break;
                    }
                }

                if (jailTypeNum < 0) break;

                ballList[i].InitUFO(jailTypeNum, 1, GetUfoIndex());
                ballList[i].InitJailBall(jailBallHp);

                SetUFOHpTarget(ballList[i]);
                ChangeUFOHpUI(ballList[i], jailBallHp);

                jailStartCount--;
                leftJailCountAll--;
                jailGoalCounts[jailTypeNum] -= 1;
            }
        }

        // Waits 2.5 seconds before reapers and webs are added.
        yield return new WaitForSeconds(2.5f);

        // Reapers are new balls at fixed board positions rather than conversions of existing
        // balls.
        if (reaperCount > 0)
        {
            Vector3 reaperPosition = Vector3.zero;
            int slot = 0;
            int counter = 0;
            bool[] lockedColours = new bool[5];

            // counter advances only when an entry is used, so with fewer reaperTypes entries than
            // reaperCount, the extra iterations create nothing.
            for (int i = 0; i < reaperCount; i++)
            {
                if(reaperTypes.Length > counter)
                {
                    // The last decimal digit picks the slot; for example, 110103 gives slot 3.
                    slot = reaperTypes[counter] % 10;
                    var reaperEntryText = reaperTypes[counter].ToString();

                    // The first five characters of the entry's decimal text become the per-reaper
                    // flags, where '1' means true. With 110103 the flags are true, true, false,
                    // true, false. An entry shorter than five digits leaves lockedColours as it was, so
                    // it inherits the flags of the previous reaper (all false for the first one).
                    if (reaperEntryText.Length >= lockedColours.Length)
                    {
                        for (int j = 0; j < lockedColours.Length; j++)
                        {
                            lockedColours[j] = reaperEntryText[j].Equals('1');
                        }
                    }

                    // Slots 1 to 5 are the row at y -0.5 with x -2, -1, 0, 1 and 2. Slots 6 to 9
                    // and 0 are the row at y -2.25 with the same x values, slot 0 being at x 2.
                    // Example: slot 3 gives (0, -0.5, 0).
                    switch (slot)
                    {
                        case 1:
                            reaperPosition = new Vector3(-2f, -0.5f, 0);
                            break;
                        case 2:
                            reaperPosition = new Vector3(-1f, -0.5f, 0);
                            break;
                        case 3:
                            reaperPosition = new Vector3(0, -0.5f, 0);
                            break;
                        case 4:
                            reaperPosition = new Vector3(1f, -0.5f, 0);
                            break;
                        case 5:
                            reaperPosition = new Vector3(2f, -0.5f, 0);
                            break;
                        case 6:
                            reaperPosition = new Vector3(-2f, -2.25f, 0);
                            break;
                        case 7:
                            reaperPosition = new Vector3(-1f, -2.25f, 0);
                            break;
                        case 8:
                            reaperPosition = new Vector3(0f, -2.25f, 0);
                            break;
                        case 9:
                            reaperPosition = new Vector3(1f, -2.25f, 0);
                            break;
                        case 0:
                            reaperPosition = new Vector3(2f, -2.25f, 0);
                            break;
                    }
                    
                    // CreateReaperBall gets the reaper index, the lockedColours array and this
                    // reaper's lock count; the result is then moved to the slot position and added
                    // to reaperList.
                    ball = CreateReaperBall(counter, lockedColours, reaperLockCounts[counter]);
                    counter++;
                    ball.transform.localPosition = reaperPosition;
                    
                    reaperList.Add(ball);
                }
                
            }
        }


        //거미줄 몬스터
        startIndex = rand.Next(3, 22);
        // Webs draw a fresh start index and dist; spiderWebDist is 0 from its declaration or from
        // the stage 26 step.
        dist = rand.Next(3, 10);
        if (dist == 7) dist = 4;

        loopCounter = 33;

        // On stage 26, the first ball numbered 25 takes one A-tier web before the general passes;
        // the break limits this step to a single web.
        if (PlayerInfoManager.getInstance.StageNum == 26 && webACount > 0)
        {
            for (int i = 0; i < ballList.Count; i++)
            {
                if (webACount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                if (ballList[i].BallNum == 25)
                {
                    ballList[i].AddWeb(1);
                    webList.Add(ballList[i]);
                    webACount--;

                    spiderWebDist = 0;

                    break;
                }
            }
        }


        // Spaced web pass in the spider web sector; A-tier webs are used up before B-tier ones.
        while ((webACount > 0 || webBCount > 0) && loopCounter > 0)
        {
            for (int i = startIndex; i < ballList.Count; i++)
            {
                if (webACount <= 0 && webBCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;


                if (!IsInConvertibleSectorSpiderWeb(ballList[i]))
                    continue;

                // Same spacing rule as boxes: dist + 1 eligible balls are skipped between webs.
                if (spiderWebDist > dist)
                {
                    if (webACount > 0)
                    {
                        // A-tier webs use AddWeb(1) and B-tier webs AddWeb(2); each web ball goes
                        // into webList.
                        ballList[i].AddWeb(1);
                        webList.Add(ballList[i]);
                        webACount--;

                        spiderWebDist = 0;
                    }
                    else if (webBCount > 0)
                    {
                        ballList[i].AddWeb(2);
                        webList.Add(ballList[i]);
                        webBCount--;

                        spiderWebDist = 0;
                    }
                }
                else
                {
                    spiderWebDist++;
                }

            }

            startIndex = 0;
            loopCounter--;
        }

        // Sequential fallback in the web sector.
        if (webACount > 0 || webBCount > 0)
        {
            //순차 탐색하면서 넣어준다
            for (int i = 0; i < ballList.Count; i++)
            {
                if (webACount <= 0 && webBCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;


                if (!IsInConvertibleSectorSpiderWeb(ballList[i]))
                    continue;

                if (webACount > 0)
                {
                    ballList[i].AddWeb(1);
                    webList.Add(ballList[i]);
                    webACount--;
                }
                else if (webBCount > 0)
                {
                    ballList[i].AddWeb(2);
                    webList.Add(ballList[i]);
                    webBCount--;
                }
            }
        }


        // Final web pass over any eligible ball, sector ignored; this is the coroutine's last
        // step.
        if (webACount > 0 || webBCount > 0)
        {

            //순차 탐색하면서 넣어준다
            for (int i = 0; i < ballList.Count; i++)
            {
                if (webACount <= 0 && webBCount <= 0) break;

                if (ballList[i] == null) continue;
                if (ballList[i].IsDead) continue;

                if (ballList[i].BallType >= DataMaster.BallType.End || ballList[i].Hp > 0) continue;

                if (webACount > 0)
                {
                    ballList[i].AddWeb(1);
                    webList.Add(ballList[i]);
                    webACount--;
                }
                else if (webBCount > 0)
                {
                    ballList[i].AddWeb(2);
                    webList.Add(ballList[i]);
                    webBCount--;
                }
            }
        }

    }
}
