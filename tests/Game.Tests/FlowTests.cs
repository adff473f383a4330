/*
 * Plays whole stages the way a player would. Each test boots into MainScene with chosen prefs,
 * starts a seeded stage, links balls and waits frames. It then reads the drawn labels,
 * GameMaster's private fields, the stored prefs and the SDK log. The helpers build on one another:
 * LinkThree finds and links one same-coloured triple, LinkUntil repeats it until a condition
 * holds, SpendAllTurns uses that to empty the turn counter, and WaitFor polls while time passes.
 * Because the board is seeded, the counts asserted come out the same every run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataMaster;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>A stage from its start to its end: limits, score, goals, mission steps, fever and clear, continue, give-up and retry.</summary>
    public class FlowTests
    {
        /// <summary>Opens MainScene with these prefs and starts the stage.</summary>
        static void Play(int stage, params (string key, int value)[] prefs)
        {
            Game.ToMainScene(prefs);
            Game.StartStage(stage);
        }

        /// <summary>
        /// The turn count is read from the rendered screen text; when the label is not shown, Shown
        /// returns null and int.Parse throws.
        /// </summary>
        static int Turns() { return int.Parse(Game.Shown("leftTurn")); }

        static int Score() { return int.Parse(Game.Shown("scoreValue")); }

        /// <summary>
        /// Reads GameMaster's private ballList and keeps only pieces that still exist, are not dead
        /// and are active, so destroyed, killed or put-away pieces are not counted.
        /// </summary>
        static List<Ball> Board() { return Game.Field<List<Ball>>("ballList").Where(b => b && !b.IsDead && b.gameObject.activeInHierarchy).ToList(); }

        /// <summary>Links three touching balls of one colour (of the given colours, if any) and waits for the board to settle.</summary>
        static bool LinkThree(params BallType[] colours)
        {
            // Only plain colours (below BallType.End) with no jelly hp and no lock count qualify;
            // an empty colours array lets every colour in.
            List<Ball> balls = Board().Where(b => b.BallType < BallType.End && b.Hp == 0 && b.lockCount == 0 && (colours.Length == 0 || colours.Contains(b.BallType))).ToList();
            // Two balls count as neighbours when they are distinct, of one type and at most 1.15
            // apart. On the 0.8 grid that takes in side neighbours (0.8) and diagonal ones (0.8 ×
            // 1.414 ≈ 1.13).
            Func<Ball, Ball, bool> near = (x, y) => x != y && x.BallType == y.BallType && Vector2.Distance(x.transform.localPosition, y.transform.localPosition) <= 1.15f;
            // Finds a chain a-b-c in which c touches b but need not touch a. The first chain found
            // is linked and the method returns at once, so at most one link is made per call.
            foreach (Ball a in balls)
                foreach (Ball b in balls.Where(b => near(a, b)))
                    foreach (Ball c in balls.Where(c => c != a && near(b, c)))
                    {
                        Game.Link(a, b, c);
                        Game.Wait(1.5f);
                        return true;
                    }
            // False only when no ball has a same-coloured neighbour that itself has a further one.
            return false;
        }

        /// <summary>Links until the condition holds, at most the given number of links.</summary>
        static void LinkUntil(Func<bool> done, int most, params BallType[] colours)
        {
            // The condition is checked before every link, so nothing is linked if it already
            // holds. When the preferred colours have no triple, any colour is tried before the
            // assertion fails.
            for (int i = 0; i < most && !done(); i++)
                Assert.True(LinkThree(colours) || LinkThree(), "no link of three on the board");
        }

        /// <summary>Links until no turn is left, the given turns at most.</summary>
        static void SpendAllTurns(int turns)
        {
            // Each link of three costs one turn (20 becomes 19 in the first test), so `turns`
            // links are enough to reach zero.
            LinkUntil(() => Turns() == 0, turns);
            Assert.Equal(0, Turns());
        }

        /// <summary>Continues from the popup with gold: it costs the difference and gives five turns.</summary>
        static void ContinueForGold(int goldLeft)
        {
            // The caller passes the gold expected afterwards. From 700 the expected balance is
            // 200, so that continue costs 500. From 1200 in the rank stage it is also 200, so that
            // continue costs 1000.
            GameMaster.getInstance.OnClickedContinueButton();
            Game.Wait(0.5f);
            Assert.Equal(goldLeft, PlayerInfoManager.getInstance.Gold);
            Assert.Equal(5, Turns());
        }

        /// <summary>Runs frames until the condition holds or the seconds pass; true if it held.</summary>
        static bool WaitFor(Func<bool> done, float seconds)
        {
            // Time advances in 0.1 s steps, so a 10 s wait polls up to 100 times. The last done()
            // call reports the result even when the loop stopped on the time limit.
            for (float t = 0f; t < seconds && !done(); t += 0.1f)
                Game.Wait(0.1f);
            return done();
        }

        static bool Glowing(Ball ball)
        {
            // Reads Ball's private spriteGlow renderer by reflection; a ball counts as hinted when
            // that object is active itself, whatever its parents are.
            return ((SpriteRenderer)typeof(Ball).GetField("spriteGlow", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ball)).gameObject.activeSelf;
        }

        [Fact]
        public void TurnStageLinksSpendTurnsAndClearWithFeverStarsAndCoins()
        {
            // A replay that improves on one star: the clear popup shows the coins it pays.
            Play(4, ("Stage_4_Star", 1));

            List<Ball> board = Board();
            Assert.Equal(49, board.Count);
            Assert.DoesNotContain(board, b => b.BallType == BallType.White);
            Assert.Equal(20, Turns());

            Assert.True(LinkThree());
            Assert.Equal(19, Turns());
            Assert.True(Score() > 0);

            int gold = PlayerInfoManager.getInstance.Gold;
            // Links prefer yellow, green and blue, and at most the 19 turns still left are spent;
            // fever must then start within 10 s and the clear popup show within 15 s.
            LinkUntil(() => Game.Field<bool>("isStageClear"), 19, BallType.Yellow, BallType.Green, BallType.Blue);
            Assert.True(WaitFor(() => Game.Field<bool>("isFeverTime"), 10f));
            Assert.True(WaitFor(() => UIManager.getInstance.IsActivedClearPopup(), 15f));

            Assert.Equal(3, PlayerPrefs.GetInt("Stage_4_Star", 0));
            // The stored record rises from 1 to 3 stars, and gold rises by 3 + 5 = 8, the same 8
            // the fever-coin label shows.
            Assert.Equal(gold + 3 + 5, PlayerInfoManager.getInstance.Gold);
            Assert.Equal("8", Game.Shown("textGetFeverCoin"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AnIdleBoardShowsALinkableGroupUntilTheNextTouch()
        {
            Play(4);
            Assert.DoesNotContain(Board(), Glowing);

            // After 7 s with no touch, a group of at least three balls, all of one colour, glows.
            Game.Wait(7f);
            List<Ball> hint = Board().Where(Glowing).ToList();
            Assert.True(hint.Count >= 3);
            Assert.Single(hint.Select(b => b.BallType).Distinct());

            // A touch on a ball outside the hint turns every glow off by the time Tap's frames
            // have run.
            Game.Tap(Board().First(b => !Glowing(b)));
            Assert.DoesNotContain(Board(), Glowing);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AnIdleBoardWithNoLinkLightsTheForceButtonForAShakeThatCostsNothing()
        {
            Play(9);
            // Four colours in two-by-two blocks: no ball touches another of its colour.
            foreach (Ball b in Board())
            {
                // Dividing by the 0.8 grid step gives column and row indices, and their parities
                // give 0 to 3. For example, column 3, row 2 gives 1 + 2 × 0 = 1. Same-coloured
                // balls end up 1.6 apart, beyond the 1.15 neighbour range.
                Vector3 at = b.transform.localPosition / 0.8f;
                b.ChangeBallType((BallType)((Mathf.RoundToInt(at.x) & 1) + 2 * (Mathf.RoundToInt(at.y) & 1)));
            }
            Game.Wait(7f);
            Assert.DoesNotContain(Board(), Glowing);
            // With no link possible and no hint shown, the force button shows its orange sprite;
            // the press puts it back to yellow.
            Assert.Equal("buttonJumpSpriteOrange", Game.Shown("imageJumpButton"));

            // Without an eraser item the shake is free: no refill popup, and play goes on.
            GameMaster.getInstance.OnClickedAddForceButton();
            Assert.Equal("buttonJumpSpriteYellow", Game.Shown("imageJumpButton"));
            Assert.True(Game.Field<bool>("isPlayable"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TimeStageRunsDownAndEndsAtZeroAndAContinueAddsSeconds()
        {
            // 500 gold is exactly what the timed continue takes, since the balance is 0
            // afterwards.
            Play(50, ("Gold", 500));

            int first = int.Parse(Game.Shown("timeValue"));
            // The 55–60 range allows for seconds that StartStage's 5 s wait may already have used.
            Assert.InRange(first, 55, 60);
            Game.Wait(10f);
            Assert.Equal(first - 10, int.Parse(Game.Shown("timeValue")));
            Assert.False(UIManager.getInstance.IsActivedContinuePopup());

            // Waits at most the seconds that were left. At zero the continue popup shows, the
            // clock reads 0 and play stops.
            Assert.True(WaitFor(() => UIManager.getInstance.IsActivedContinuePopup(), first));
            Assert.Equal("0", Game.Shown("timeValue"));
            Assert.False(Game.Field<bool>("isPlayable"));

            GameMaster.getInstance.OnClickedContinueButton();
            Assert.Equal(0, PlayerInfoManager.getInstance.Gold);
            // The continue adds 15 s to a clock at 0, which then counts down one a second: 15
            // becomes 12 after 3 s.
            Assert.Equal("15", Game.Shown("timeValue"));
            Game.Wait(3f);
            Assert.Equal("12", Game.Shown("timeValue"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void OutOfTurnsOffersToContinueForGoldThenGameOverAndRetry()
        {
            Play(9, ("Gold", 700));
            Assert.Equal(20, Turns());

            SpendAllTurns(20);
            Assert.True(WaitFor(() => UIManager.getInstance.IsActivedContinuePopup(), 3f));

            ContinueForGold(200);
            Assert.False(UIManager.getInstance.IsActivedContinuePopup());

            SpendAllTurns(5);
            Assert.True(WaitFor(() => UIManager.getInstance.IsActivedContinuePopup(), 3f));

            // The second time the turns run out, the player gives up instead of continuing, which
            // leads to game over.
            GameMaster.getInstance.OnClickedGiveUpButton();
            Game.Wait(0.5f);
            Assert.True(UIManager.getInstance.IsActivedGameOverPopup());
            Assert.Equal(1, PlayerPrefs.GetInt("FailCount", 0));
            Assert.Contains(SdkLog.Lines, l => l.Contains("stage_Gameover"));

            // Retry rebuilds the stage: turns, score and board are back at their start values, and
            // a link costs a turn again.
            GameMaster.getInstance.OnClickedRetryButton();
            Game.Wait(5f);
            Assert.False(UIManager.getInstance.IsActivedGameOverPopup());
            Assert.Equal(20, Turns());
            Assert.Equal(0, Score());
            Assert.Equal(49, Board().Count);
            Assert.True(LinkThree());
            Assert.Equal(19, Turns());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void MultiStepStageMovesToItsNextStepWhenTheFirstStepsGoalsAreMet()
        {
            // Stage 7's first step has a star goal and no rocks; its second step has a rock goal
            // of 6 and a turn limit, as DBManagerTests reads from the table.
            Play(7);
            Assert.DoesNotContain(Board(), b => b.BallType == BallType.Rock);

            LinkUntil(() => Game.Field<int>("missionStep") == 1, 25, BallType.Yellow, BallType.Green);
            Game.Wait(5f);

            // Meeting the first step's goal moves play on without a clear popup. Turns are back at
            // 25 and the six rocks of the second step's goal are on the board.
            Assert.Equal(1, Game.Field<int>("missionStep"));
            Assert.False(UIManager.getInstance.IsActivedClearPopup());
            Assert.Equal(25, Turns());
            Assert.Equal(6, Board().Count(b => b.BallType == BallType.Rock));
            Assert.True(Game.Field<bool>("isPlayable"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void RankStageEndsWhenItsTurnsRunOutAndStoresItsRecord()
        {
            // Stage 9901 is run as a rank stage with 30 turns; 1200 gold leaves 200 after its
            // continue.
            Play(9901, ("Gold", 1200));
            Assert.Equal(30, Turns());

            SpendAllTurns(30);
            Assert.True(WaitFor(() => UIManager.getInstance.IsActivedRankContinuePopup(), 3f));

            ContinueForGold(200);
            // The continue is reported with its exact analytics line.
            Assert.Contains("analytics: stage_Event Stage_Rank_MoveScore_Continue=1", SdkLog.Lines);

            // One continue a rank game: when the turns run out again, the result follows.
            SpendAllTurns(5);
            // After the second run-out no continue is offered. The rank result popup shows, and
            // the player's score is stored as RankRecordTurnScore.
            Game.Wait(5f);
            Assert.False(UIManager.getInstance.IsActivedRankContinuePopup());
            Assert.True(UIManager.getInstance.IsActivedRankClearPopup());
            int score = PlayerInfoManager.getInstance.Score;
            Assert.True(score > 0);
            Assert.Equal(score, PlayerPrefs.GetInt("RankRecordTurnScore", 0));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
