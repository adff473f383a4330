using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    /// <summary>Player data, store, ads, Google Play, analytics, sound and coupons, through MainScene as the host builds it.</summary>
    public class ManagerTests
    {
        static PlayerInfoManager Player { get { return PlayerInfoManager.getInstance; } }

        static void Click(string target) { Host.Program.Run("click " + target); }

        /// <summary>Taps the store's purchase button for this product, and waits for the store's answer.</summary>
        static void Buy(string productId)
        {
            Object.FindObjectsOfType<IAPButton>().First(b => b.productId == productId && b.transform.parent != null).PurchaseProduct();
            Engine.RunFrames(2);
        }

        [Fact]
        public void ACouponFromTheListIsAcceptedAndAnotherIsRefused()
        {
            Game.ToMainScene();
            TextMaster texts = Game.Find<TextMaster>();
            Assert.True(texts.IsSucceesCouponCheck("STARGIFT"));
            Assert.False(texts.IsSucceesCouponCheck("STARGIFT2"));
        }

        [Fact]
        public void BillingAnswersUnpaidSoNothingIsGrantedUntilAProductIsBought()
        {
            Game.ToMainScene(("Gold", 300));
            Click("PlayerInfoManager.ShowChargePopup");
            Buy("gold_01");
            Buy("remove_ads");
            Assert.Contains("iap: purchase gold_01 failed", SdkLog.Lines);
            Assert.Equal(300, Player.Gold);
            Click("PlayerInfoManager.OnClickedRestoreBuyButton");
            Assert.False(Player.IsRemovedAds);
            Assert.False(Player.IsActivedErrorPopup());
            Assert.DoesNotContain(SdkLog.Lines, l => l.StartsWith("appsflyer"));

            CodelessIAPStoreListener.MarkBoughtForTest("remove_ads");
            Buy("remove_ads");
            Assert.True(Player.IsRemovedAds);
            Assert.Contains("appsflyer: af_purchase af_content_id=remove_ads af_content_type=remove_ads af_revenue=2.99 af_currency=USD", SdkLog.Lines);

            Game.Restart();
            Game.Wait(3f);
            Assert.True(Player.IsRemovedAds);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheLeaderboardButtonsSignInThenOpenTheirBoard()
        {
            Game.ToMainScene();
            Click("GPGManager.ShowLeaderBoardStage");
            Assert.Equal(new[] { "gpg: signed in", "gpg: leaderboard leaderboardStage shown" }, SdkLog.Lines);
            Click("GPGManager.ShowLeaderBoardBestScore");
            Click("GPGManager.ShowLeaderBoard");
            Assert.Equal(new[] { "gpg: leaderboard leaderboardBestScore shown", "gpg: leaderboards shown" }, SdkLog.Lines.Skip(2));
        }
    }
}
