/*
 * Checks HUD counters and popups in the main scene by reading what is shown through Game.Shown.
 * Game.ToMainScene seeds item counts and Game.StartStage starts play. Each test drives one piece:
 * item use, the shake, the tip pages and the clear-score count-up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class UITests
    {
        [Fact]
        public void TheHudShowsAnItemsCountAfterItIsUsedAndTheSixthOnTheJumpButton()
        {
            // Item1 feeds the first item slot and Item6 feeds the jump counter, as the next two
            // assertions show.
            Game.ToMainScene(("Item1", 2), ("Item6", 3));
            Game.StartStage(4);
            Assert.Equal("2", Game.Shown("textItemCount[0]"));
            Assert.Equal("3", Game.Shown("JumpCount"));

            GameMaster.getInstance.OnClickedUseItemButton((int)DataMaster.ItemType.Hammer);
            // Picks a ball of a regular type with Hp 0 on layer 8 and a positive number as the
            // hammer's target; the tap spends one hammer, so 2 drops to 1.
            Game.Tap(Game.Balls().First(b => b.BallType < DataMaster.BallType.End && b.Hp == 0 && b.gameObject.layer == 8 && b.BallNum > 0));
            Assert.Equal("1", Game.Shown("textItemCount[0]"));

            Game.Wait(1f);
            // One shake uses one jump, so 3 drops to 2.
            Host.Program.Run("click GameMaster.OnClickedAddForceButton False");
            Assert.Equal("2", Game.Shown("JumpCount"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheShakeThrowsTheBallsUpAndTheySettleBack()
        {
            Game.ToMainScene(("Item6", 1));
            Game.StartStage(4);
            // Heights are stored by index, so the later checks need Balls() to return the balls in
            // the same order.
            float[] before = Game.Balls().Select(b => b.transform.position.y).ToArray();

            Game.Click("GameMaster.OnClickedAddForceButton False");
            Engine.RunFrames(12);
            // Twelve frames after the shake, every ball is between 1 and 3 units above its start,
            // and the shuffle text shows.
            Assert.All(Game.Balls().Select((b, i) => b.transform.position.y - before[i]), rise => Assert.InRange(rise, 1f, 3f));
            Assert.Equal("shuffleMinisSprite", Game.Shown("imageShuffleText"));
            Game.Wait(3f);
            // After three seconds every ball has settled to within 0.05 of its start, and the
            // shuffle text is hidden.
            Assert.All(Game.Balls().Select((b, i) => b.transform.position.y - before[i]), rise => Assert.InRange(rise, -0.05f, 0.05f));
            Assert.Null(Game.Shown("imageShuffleText"));

            // A new start draws the empty gauge with the move-minus mark put away.
            GameMaster.getInstance.OnClickedRetryButton();
            Game.Wait(5f);
            Assert.Null(Game.Shown("imageShuffleText"));
        }

        [Fact]
        public void TipPopupOpensTurnsAPageAndCloses()
        {
            Game.ToMainScene();
            // Tips open from the game-over popup as well as in play.
            UIManager.getInstance.ShowGameOverUI();

            Host.Program.Run("click GameMaster.OnClickedShowTip");
            Assert.True(UIManager.getInstance.IsActivedTipPopup());
            Assert.Equal("tipSprites[0]", Game.Shown("imageTipFrame"));

            // Each change advances the tip one page, from sprite 0 to 1.
            Host.Program.Run("click GameMaster.OnClickedChangeTip");
            Assert.Equal("tipSprites[1]", Game.Shown("imageTipFrame"));

            Host.Program.Run("click GameMaster.OnClickedCloseTip");
            Assert.False(UIManager.getInstance.IsActivedTipPopup());
            Assert.Null(Game.Shown("imageTipFrame"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void StageClearPopupCountsTheScoreUpToItsValue()
        {
            Game.ToMainScene();

            // The first argument, 12345, is the score the counter runs up to.
            UIManager.getInstance.ShowStageClearUI(12345, 20000, 0, 2, 0);
            Assert.True(UIManager.getInstance.IsActivedClearPopup());
            Game.Wait(0.5f);
            int midway = int.Parse(Game.Shown("gameClearScore"));
            // Half a second in, the shown score is strictly between 0 and the final value, so it
            // counts up instead of jumping.
            Assert.InRange(midway, 1, 12344);
            Game.Wait(2.5f);

            Assert.Equal("12345", Game.Shown("gameClearScore"));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
