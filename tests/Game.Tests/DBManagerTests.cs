/*
 * Checks the stage table that DBManager serves once a fresh boot has reached MainScene: the goals
 * and counts of each step of a multi-step stage, and that arrays it hands out are not its own
 * storage.
 */
using DataMaster;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class DBManagerTests
    {
        /// <summary>
        /// Each test boots a new game into MainScene before asking for the singleton, so no answer
        /// depends on an earlier test.
        /// </summary>
        static DBManager Start()
        {
            Game.ToMainScene();
            return DBManager.getInstance;
        }

        [Fact]
        public void EachStepOfAMultiStepStageHasItsOwnGoalsAndCounts()
        {
            DBManager db = Start();
            Assert.Equal(1, db.GetStepCount(7));
            Assert.Equal(new[] { GoalType.Star }, db.GetGoalType(7, 0));
            Assert.Equal(new[] { 10, 10, 0, 0, 0 }, db.GetStarGoalList(7, 0));
            Assert.Equal(0, db.GetRockGoalCount(7, 0));
            Assert.Equal(new[] { GoalType.Rock }, db.GetGoalType(7, 1));
            Assert.Equal(new[] { 4, 2, 0 }, db.GetRockCounts(7, 1));
            Assert.Equal(6, db.GetRockGoalCount(7, 1));
            Assert.Equal(LimitType.Turn, db.GetLimitType(7, 1));
        }

        [Fact]
        public void ACallersWriteIntoAReturnedListDoesNotChangeTheNextAnswer()
        {
            DBManager db = Start();
            // The array is written into, then asked for again: the second answer is unchanged, so
            // each call returns its own copy.
            int[] starPerList = db.GetStarPerList(4, 0);
            starPerList[0] = 260;
            Assert.Equal(new[] { 200, 200, 200, 200, 0 }, db.GetStarPerList(4, 0));
        }
    }
}
