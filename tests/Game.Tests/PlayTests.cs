using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataMaster;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Play on the board: links, bombs, items, hits on obstacles and the first lesson.</summary>
    public class PlayTests
    {
        static GameMaster Master { get { return GameMaster.getInstance; } }

        static List<Ball> Board()
        {
            return Game.Field<List<Ball>>("ballList").Where(b => b && !b.IsDead).ToList();
        }

        static bool Touching(Ball a, Ball b)
        {
            return Vector2.Distance(a.transform.localPosition, b.transform.localPosition) <= 1.15f;
        }

        /// <summary>A path of touching balls that pass the filter, found by trying each start.</summary>
        static List<Ball> FindPath(int length, Func<Ball, Ball, bool> canFollow, Func<Ball, bool> isStart = null)
        {
            List<Ball> balls = Board();
            foreach (Ball start in balls.Where(b => isStart == null ? Plain(b) : isStart(b)))
            {
                List<Ball> path = Extend(new List<Ball> { start }, length, balls, canFollow);
                if (path != null) return path;
            }
            return null;
        }

        static List<Ball> Extend(List<Ball> path, int length, List<Ball> balls, Func<Ball, Ball, bool> canFollow)
        {
            if (path.Count == length) return path;
            Ball last = path[path.Count - 1];
            foreach (Ball next in balls.Where(b => !path.Contains(b) && Touching(last, b) && canFollow(last, b)))
            {
                List<Ball> found = Extend(path.Concat(new[] { next }).ToList(), length, balls, canFollow);
                if (found != null) return found;
            }
            return null;
        }

        static bool Plain(Ball b) { return b.BallType < BallType.End && b.Hp == 0; }

        static List<Ball> FindChain(int length, Func<Ball, bool> first = null)
        {
            return FindPath(length, (a, b) => a.BallType == b.BallType && Plain(b), b => Plain(b) && (first == null || first(b)));
        }

        /// <summary>Makes touching balls one colour, as a lucky board would hold them.</summary>
        static List<Ball> Paint(int length, BallType colour, Func<Ball, bool> isStart = null)
        {
            List<Ball> path = FindPath(length, (a, b) => Plain(b), isStart);
            foreach (Ball b in path) b.ChangeBallType(colour);
            return path;
        }

        /// <summary>Holds the finger on each ball in turn without lifting it.</summary>
        static void Drag(params Ball[] balls)
        {
            foreach (Ball b in balls)
            {
                Input.SetTouch(Game.ScreenOf(b));
                Engine.RunFrames(2);
            }
        }

        static int[] Numbers(IEnumerable<Ball> balls) { return balls.Select(b => b.BallNum).ToArray(); }

        /// <summary>Reborn balls come back numbered anew, so a ball that went no longer has its number.</summary>
        static void AssertGone(int[] numbers)
        {
            Assert.DoesNotContain(Board(), b => numbers.Contains(b.BallNum));
        }

        [Fact]
        public void LinkingThreeOfAColourTakesThemScoresAndSpendsATurn()
        {
            Game.ToMainScene();
            Game.StartStage(4);

            // Stage 4 asks for yellow, green and blue.
            List<Ball> chain = FindChain(3, b => b.BallType <= BallType.Blue);
            BallType colour = chain[0].BallType;
            int[] numbers = Numbers(chain);
            int turns = Game.Field<int>("leftTurn");
            int goal = Game.Field<int[]>("starGoalCounts")[(int)colour];

            Game.Link(chain.ToArray());

            AssertGone(numbers);
            Assert.True(PlayerInfoManager.getInstance.Score > 0);
            Assert.Equal(goal - 3, Game.Field<int[]>("starGoalCounts")[(int)colour]);
            Assert.Equal(turns - 1, Game.Field<int>("leftTurn"));

            // Two balls are no match: nothing goes and no turn is spent.
            Game.Wait(1f);
            List<Ball> pair = FindChain(2);
            int score = PlayerInfoManager.getInstance.Score;
            Game.Link(pair.ToArray());
            Assert.Equal(score, PlayerInfoManager.getInstance.Score);
            Assert.Equal(turns - 1, Game.Field<int>("leftTurn"));
            Assert.All(pair, b => Assert.False(b.IsDead));

            // Moving back over the chain takes its last ball off.
            List<Ball> three = FindChain(3);
            Drag(three.ToArray());
            Assert.True(three[2].IsMarked);
            Drag(three[1]);
            Assert.False(three[2].IsMarked);
            Assert.True(three[1].IsMarked);
            Input.ReleaseTouch();
            Engine.RunFrames(2);
            Assert.Equal(turns - 1, Game.Field<int>("leftTurn"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ALongChainLeavesABombWhoseBlastClearsItsAreaAndCountsTheBombGoal()
        {
            Game.ToMainScene();
            // Stage 52 asks for two small bombs and one medium.
            Game.StartStage(52);

            List<Ball> chain = Paint(8, BallType.Green);
            Game.Link(chain.ToArray());

            Ball bomb = chain[7];
            Assert.Equal(BallType.Bomb, bomb.BallType);
            Assert.Equal(BombType.BombM, bomb.BombType);

            Game.Wait(1f);
            int[] inArea = Numbers(Board().Where(b => b != bomb && Vector2.Distance(b.transform.position, bomb.transform.position) < 1.6f));
            Assert.NotEmpty(inArea);
            Game.Tap(bomb);
            Game.Wait(1f);

            AssertGone(inArea);
            Assert.NotEqual(BallType.Bomb, bomb.BallType);
            Assert.Equal(0, Game.Field<int[]>("bombGoalCounts")[(int)BombType.BombM]);
            Assert.Empty(Engine.Exceptions);
        }

        [Theory]
        [InlineData(ItemType.Hammer)]
        [InlineData(ItemType.Rainbow)]
        [InlineData(ItemType.Pallette)]
        [InlineData(ItemType.Bomb)]
        [InlineData(ItemType.BombM)]
        public void AnItemOnABallWorksOnceAndThenAsksForMore(ItemType item)
        {
            int index = (int)item;
            Game.ToMainScene(("Item" + (index + 1), 1));
            Game.StartStage(4);

            Ball ball = Board().First(Plain);
            int number = ball.BallNum;
            int[] sameColour = Numbers(Board().Where(b => b.BallType == ball.BallType));
            Master.OnClickedUseItemButton(index);
            Game.Tap(ball);

            switch (item)
            {
                case ItemType.Hammer:
                    AssertGone(new[] { number });
                    break;
                case ItemType.Rainbow:
                    Assert.Equal(BallType.Link, ball.BallType);
                    break;
                case ItemType.Pallette:
                    AssertGone(sameColour);
                    break;
                default:
                    Assert.Equal(BallType.Bomb, ball.BallType);
                    Assert.Equal(item == ItemType.Bomb ? BombType.BombXL : BombType.BombM, ball.BombType);
                    break;
            }
            PlayerInfoManager player = PlayerInfoManager.getInstance;
            Assert.Equal(0, (int)typeof(PlayerInfoManager).GetProperty("Item" + (index + 1) + "Count").GetValue(player));
            Assert.False(Game.Field<bool>("isUseItemMode"));

            // With none left the item button opens the refill popup.
            Master.OnClickedUseItemButton(index);
            GameObject popup = (GameObject)typeof(PlayerInfoManager).GetField("objItemAddPopup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(player);
            Assert.True(popup.activeSelf);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void JellyAndRockGoalsCountDownWhenTheirPiecesAreHit()
        {
            Game.ToMainScene(("Item1", 1));
            Game.StartStage(51);
            int jelly = Game.Field<int>("jellyGoalCount");
            int rocks = Game.Field<int>("rockGoalCount");

            // The hammer takes a covered ball in one tap: its jelly, then the ball.
            Ball covered = Board().First(b => b.BallType < BallType.End && b.Hp > 0);
            int number = covered.BallNum;
            Master.OnClickedUseItemButton((int)ItemType.Hammer);
            Game.Tap(covered);
            Assert.Equal(jelly - 1, Game.Field<int>("jellyGoalCount"));
            AssertGone(new[] { number });

            // A link beside a rock breaks it.
            Game.Wait(1f);
            Ball rock = Board().First(r => r.BallType == BallType.Rock
                && FindPath(3, (a, b) => Plain(b), b => Plain(b) && Vector2.Distance(b.transform.position, r.transform.position) < 0.95f) != null);
            List<Ball> chain = Paint(3, BallType.Yellow, b => Plain(b) && Vector2.Distance(b.transform.position, rock.transform.position) < 0.95f);
            // Each rock within reach of a linked ball (its body touching a 0.6 circle) takes the hit.
            int hit = Board().Count(b => b.BallType == BallType.Rock && chain.Any(c => Vector2.Distance(b.transform.position, c.transform.position) <= 1f));
            Game.Link(chain.ToArray());
            Assert.Equal(rocks - hit, Game.Field<int>("rockGoalCount"));
            Assert.NotEqual(BallType.Rock, rock.BallType);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void UfoAndBossGoalsCountDownWhenTheyAreHit()
        {
            Game.ToMainScene();
            Game.StartStage(16);
            int ufos = Game.Field<int>("leftUFO");

            // Five balls of its colour linked with a UFO take its five hit points.
            Ball ufo = Board().First(b => b.BallType == BallType.UFO && b.Hp == 5);
            Game.Link(LinkedWith(ufo, 5));
            Assert.Equal(ufos - 1, Game.Field<int>("leftUFO"));
            Assert.Empty(Engine.Exceptions);

            // The boss lesson: a link, then the six bombs it hands out, then the last blow.
            Game.ToMainScene();
            Game.StartStage(12, 4f);
            Game.Link(FindChain(3).ToArray());
            Assert.Equal(52, Game.Field<int>("tutorialStep"));
            for (int i = 0; i < 40 && Game.Field<int>("tutorialStep") < 58; i++)
            {
                Game.Wait(1f);
                Ball bomb = Board().FirstOrDefault(b => b.BallType == BallType.Bomb);
                if (bomb) Game.Tap(bomb);
            }
            Game.Wait(2f);
            Assert.Equal(0, Game.Field<int>("bossHp"));
            Assert.True(Game.Field<bool>("isClearBossGoal"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ABossStageStartsWithItsBossAndALinkBesideItHitsIt()
        {
            Game.ToMainScene();
            Game.StartStage(13);

            // Stage 13 asks for one boss of 20 hit points; it falls onto the board at the start.
            Ball boss = Game.Field<Ball>("bossBall");
            Assert.Equal(BallType.Boss, boss.BallType);
            Assert.Contains("SpriteBall(Clone): bossASprites[0]", Game.Screen());
            Assert.Equal(20, Game.Field<int>("bossHp"));

            Game.Link(Paint(3, BallType.Yellow, b => Plain(b) && Vector2.Distance(b.transform.position, boss.transform.position) < 1.1f).ToArray());
            Assert.Equal(17, Game.Field<int>("bossHp"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AJailOpensOnlyToALinkAsLongAsItsNumber()
        {
            Game.ToMainScene();
            // Stage 64's jails hold 4.
            Game.StartStage(64);
            int jails = Game.Field<int>("leftJailCount");
            int turns = Game.Field<int>("leftTurn");
            Ball jail = Board().First(b => b.lockCount > 0);

            // Three balls linked with it go, and the jail stays as it was.
            Game.Link(LinkedWith(jail, 3));
            Assert.Equal(turns - 1, Game.Field<int>("leftTurn"));
            Assert.Equal(4, jail.Hp);
            Assert.Equal(jails, Game.Field<int>("leftJailCount"));

            // Four open it.
            Game.Wait(1f);
            Game.Link(LinkedWith(jail, 4));
            Assert.Equal(jails - 1, Game.Field<int>("leftJailCount"));
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>Balls of the piece's colour in a path that ends beside it, then the piece.</summary>
        static Ball[] LinkedWith(Ball piece, int length)
        {
            List<Ball> chain = Paint(length, piece.UFOType, b => Plain(b) && Touching(b, piece));
            chain.Reverse();
            return chain.Concat(new[] { piece }).ToArray();
        }

        [Fact]
        public void TheFirstLessonLeadsToFreePlayWhenTheShownBallsAreLinked()
        {
            Game.ToMainScene();
            Game.StartStage(1, 8f);
            // The lesson's goal: 30 balls of any colour.
            Assert.Equal("30", Game.Shown("targetAllClearCount"));

            // The panel first, then the hand over balls 23 to 25, then over balls 2 to 8.
            Master.OnClickedTutoFrameButton();
            Game.Wait(3f);
            Assert.Equal(91, Game.Field<int>("tutorialStep"));
            string shown = Game.Screen();
            Assert.Contains("TutorialHand: tutorial_hand", shown);
            Assert.DoesNotContain("imageTutorialText", shown);
            Assert.DoesNotContain("levelFailText", shown);
            Game.Link(Lesson(23, 24, 25));
            Game.Wait(2f);
            Assert.Equal(92, Game.Field<int>("tutorialStep"));
            Assert.Equal("27", Game.Shown("targetAllClearCount"));
            Game.Link(Lesson(2, 3, 4, 5, 6, 7, 8));
            Game.Wait(2f);

            // The link left a bomb, and the bomb lesson asks for it before play is free.
            Ball bomb = Board().First(b => b.BallType == BallType.Bomb);
            Game.Tap(bomb);
            Game.Wait(3f);
            Assert.False(Master.IsTutorialMission);
            Assert.True(Game.Field<bool>("isPlayable"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheBombLessonOfStage10KeepsItsHandOverTheBombUntilItIsTapped()
        {
            Game.ToMainScene();
            Game.StartStage(10);

            // Two links of seven, each leaving a small bomb; the lesson then points at the first.
            Game.Link(Lesson(23, 24, 25, 26, 27, 28, 29));
            Game.Wait(2f);
            Game.Link(Lesson(2, 3, 4, 5, 6, 7, 8));
            Game.Wait(4f);
            Ball bomb = Lesson(29)[0];
            Assert.Equal(BallType.Bomb, bomb.BallType);
            Assert.Equal(121, Game.Field<int>("tutorialStep"));
            Assert.NotNull(Game.Shown("TutorialHand"));

            Game.Tap(bomb);
            Game.Wait(2f);
            Assert.Null(Game.Shown("TutorialHand"));
            Assert.False(Master.IsTutorialMission);
            Assert.True(Game.Field<bool>("isPlayable"));
            Assert.Empty(Engine.Exceptions);
        }

        static Ball[] Lesson(params int[] numbers)
        {
            return numbers.Select(n => Board().First(b => b.BallNum == n)).ToArray();
        }
    }
}
