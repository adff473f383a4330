using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class UITests
    {
        /// <summary>The text a label shows on the screen, or null when it is not shown.</summary>
        static string Shown(string label)
        {
            Match m = Regex.Match(Game.Screen(), @"\) " + Regex.Escape(label) + @": (.*)");
            return m.Success ? m.Groups[1].Value : null;
        }

        [Fact]
        public void RefilledSixthItemShowsItsCountOnTheJumpButton()
        {
            Game.ToMainScene(("Gold", 2000), ("Item6", 0));

            Host.Program.Run("click PlayerInfoManager.ShowItemAddPopup End");
            Host.Program.Run("click PlayerInfoManager.OnClickedReChargeButton");
            Engine.Frame();

            Assert.Equal("5", Shown("JumpCount"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TipPopupOpensTurnsAPageAndCloses()
        {
            Game.ToMainScene();
            // Tips open from the game-over popup as well as in play.
            UIManager.getInstance.ShowGameOverUI();

            Host.Program.Run("click GameMaster.OnClickedShowTip");
            Assert.True(UIManager.getInstance.IsActivedTipPopup());
            Assert.Equal("tipSprites[0]", Shown("imageTipFrame"));

            Host.Program.Run("click GameMaster.OnClickedChangeTip");
            Assert.Equal("tipSprites[1]", Shown("imageTipFrame"));

            Host.Program.Run("click GameMaster.OnClickedCloseTip");
            Assert.False(UIManager.getInstance.IsActivedTipPopup());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void StageClearPopupCountsTheScoreUpToItsValue()
        {
            Game.ToMainScene();

            UIManager.getInstance.ShowStageClearUI(12345, 20000, 0, 2, 0);
            Assert.True(UIManager.getInstance.IsActivedClearPopup());
            Game.Wait(0.5f);
            int midway = int.Parse(Shown("gameClearScore"));
            Assert.InRange(midway, 1, 12344);
            Game.Wait(2.5f);

            Assert.Equal("12345", Shown("gameClearScore"));
            Assert.Empty(Engine.Exceptions);
        }
    }
}
