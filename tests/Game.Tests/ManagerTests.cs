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

        /// <summary>Each effect the audio pool played, with its volume.</summary>
        static (string clip, float volume)[] Effects()
        {
            return Engine.AllObjects.Where(g => g.transform.parent != null && g.transform.parent.name == "AudioPool")
                .Select(g => g.GetComponent<AudioSource>()).SelectMany(a => a.Played.Zip(a.Volumes)).ToArray();
        }

        static int Items()
        {
            return Player.Item1Count + Player.Item2Count + Player.Item3Count + Player.Item4Count + Player.Item5Count + Player.Item6Count;
        }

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
            SdkLog.Lines.Clear();
            Click("GPGManager.ShowLeaderBoardStage");
            Assert.Equal(new[] { "gpg: signed in", "gpg: leaderboard leaderboardStage shown" }, SdkLog.Lines);
            Click("GPGManager.ShowLeaderBoardBestScore");
            Click("GPGManager.ShowLeaderBoard");
            Assert.Equal(new[] { "gpg: leaderboard leaderboardBestScore shown", "gpg: leaderboards shown" }, SdkLog.Lines.Skip(2));
        }

        [Fact]
        public void TheStarBoxOpensAtItsThresholdAndGivesTwoRewards()
        {
            Game.ToMainScene(("StarReward", 4));
            Click("PlayerInfoManager.OnClickedGetStarReward");
            Assert.False(Player.IsActivedStarRewardPopup());

            Game.ToMainScene(("StarReward", 6), ("Gold", 50));
            Click("PlayerInfoManager.OnClickedGetStarReward");
            Game.Wait(1f);
            Click("PlayerInfoManager.OnClickedOpenStarReward");
            Game.Wait(2f);
            Assert.Equal(2, Items() + (Player.Gold - 50) / 100);
            Assert.Equal(1, PlayerPrefs.GetInt("StarRewardNum", 0));
            Assert.Contains("textstarRewardMain: 1 /15", Game.Screen());
            Click("PlayerInfoManager.OnClickedCloseStarReward");
            Assert.False(Player.IsActivedStarRewardPopup());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void EffectsFollowTheEffectSettingAcrossARestart()
        {
            Game.ToMainScene(("StarReward", 5));
            Click("PlayerInfoManager.OnClickedGetStarReward");
            Game.Wait(1f);
            Assert.Contains(("giftBoxIn", 1f), Effects());

            Click("AudioManager.ChangeSEVolume");
            Game.Restart();
            Game.Wait(3f);
            Click("PlayerInfoManager.OnClickedGetStarReward");
            Game.Wait(1f);
            Assert.Equal(new[] { ("giftBoxIn", 0f) }, Effects());
        }
    }
}
