using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using BallType = DataMaster.BallType;

namespace Game.Tests
{
    /// <summary>The board: a stage's balls and obstacles as the table gives them, and balls going back to the pool.</summary>
    public class BoardTests
    {
        /// <summary>The live pieces under the board's parent.</summary>
        static List<Ball> Board()
        {
            Transform pieces = GameObject.Find("Objects").transform;
            return Game.Balls().Where(b => b.transform.parent == pieces).ToList();
        }

        static string Kind(Ball b)
        {
            if (b.isReaperBall) return "reaper";
            if (b.BallType == BallType.UFO) return b.lockCount > 0 ? "jail" : "ufo";
            if (b.isIceBall) return "ice";
            if (b.isBatBox) return "bat";
            if (b.isGhostBox) return "ghost";
            if (b.BallType == BallType.Rock) return "box";
            if (b.isCoverFrog) return "frog";
            if (b.isCoverWeb) return "web";
            if (b.timeCount > 0) return "timebomb";
            return b.Hp > 0 ? "jelly" : "ball";
        }

        [Fact]
        public void StageBoardHoldsTheTablesBallsInItsColoursWithItsObstacles()
        {
            Game.ToMainScene();
            Game.StartStage(66, 8f);

            List<Ball> board = Board();
            // Stage 66: 49 balls of four colours (no white), with every kind of obstacle on them.
            Assert.Equal(Enumerable.Range(2, 49), board.Select(b => b.BallNum).Where(n => n >= 2 && n <= 50).OrderBy(n => n));
            Assert.Equal(new[] { BallType.Yellow, BallType.Green, BallType.Blue, BallType.Puple },
                board.Where(b => b.BallType < BallType.End).Select(b => b.BallType).Distinct().OrderBy(t => t));
            var expected = new Dictionary<string, int>
            {
                ["bat"] = 2, ["box"] = 3, ["frog"] = 2, ["ghost"] = 2, ["ice"] = 2, ["jail"] = 2, ["jelly"] = 3,
                ["reaper"] = 3, ["timebomb"] = 2, ["ufo"] = 2, ["web"] = 2,
            };
            Assert.Equal(expected, board.GroupBy(Kind).Where(g => g.Key != "ball").ToDictionary(g => g.Key, g => g.Count()));
            Assert.All(board, b => Assert.InRange(b.transform.position.x, Host.Scenes.BoardLeft, Host.Scenes.BoardRight));
            Assert.All(board, b => Assert.InRange(b.transform.position.y, Host.Scenes.BoardBottom, Host.Scenes.BoardTop));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ARebornBallFallsIntoTheColumnItLeft()
        {
            Game.ToMainScene();
            Game.StartStage(4);

            // The three lowest balls of the right-hand column, linked: they come back into that column.
            float right = Board().Max(b => b.transform.localPosition.x);
            Ball[] column = Board().Where(b => b.transform.localPosition.x > right - 0.1f).OrderBy(b => b.transform.localPosition.y).Take(3).ToArray();
            foreach (Ball b in column) b.ChangeBallType(BallType.Green);
            Game.Link(column);
            Game.Wait(2f);

            Assert.All(column, b => Assert.True(b.BallNum > 50));
            Assert.All(column, b => Assert.Equal(right, b.transform.localPosition.x, 0.1f));
            Assert.Equal(Enumerable.Repeat(7, 7), Board().GroupBy(b => Mathf.RoundToInt(b.transform.localPosition.x / 0.8f)).OrderBy(g => g.Key).Select(g => g.Count()));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void DestroyedBallGoesBackToThePoolAndComesOutAgainAsANewBall()
        {
            Game.ToMainScene();
            Game.StartStage(58);

            // Stage 58 clears every white ball and refills nothing until it is clear. Its fixed
            // layout has whites at 2-8 (the top row), 27-29 and 37-40.
            List<Ball> board = Board();
            Ball[] Numbered(int from, int to) { return board.Where(b => b.BallNum >= from && b.BallNum <= to).OrderBy(b => b.BallNum).ToArray(); }
            Ball[] whites = Numbered(2, 4);
            Game.Link(whites);
            Game.Wait(1f);
            Assert.All(whites, b => Assert.False(b.gameObject.activeSelf));
            Assert.DoesNotContain(Board(), b => whites.Contains(b));

            // Clearing the last whites ends the stage, which tops the board up with new balls.
            Game.Link(Numbered(5, 8));
            Game.Wait(1f);
            Game.Link(Numbered(27, 29));
            Game.Wait(1f);
            Game.Link(Numbered(37, 40));
            Game.Wait(3f);

            Assert.All(whites, b => Assert.Contains(b, Board()));
            Assert.All(whites, b => Assert.True(b.BallNum > 50));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
