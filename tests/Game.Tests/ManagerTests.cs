/*
 * Exercises the game's managers from inside a booted MainScene. Each test sets prefs, presses
 * scene buttons through the host's click command and runs frames. It then checks player data,
 * popups, the drawn screen text, saved files and SDK log lines. The helpers chain together: Play
 * goes from the title into a stage, Chain finds a same-coloured drag path, ClearStage links such
 * paths until the clear popup shows, and RunOutOfTime waits out the timed stage 50. Several tests
 * call Game.Restart, which boots again over the same stored data, to check that values survive a
 * new launch.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>Player data, store, ads, Google Play, analytics, sound and coupons, through MainScene as the host builds it.</summary>
    public class ManagerTests
    {
        static PlayerInfoManager Player { get { return PlayerInfoManager.getInstance; } }


        /// <summary>Each effect the audio pool played, with its volume.</summary>
        static (string clip, float volume)[] Effects()
        {
            // Effects are played by the children of the AudioPool object. Each AudioSource's
            // played clips are paired in order with their volumes; Zip stops at the shorter list.
            return Engine.AllObjects.Where(g => g.transform.parent != null && g.transform.parent.name == "AudioPool")
                .Select(g => g.GetComponent<AudioSource>()).SelectMany(a => a.Played.Zip(a.Volumes)).ToArray();
        }

        static int Items()
        {
            // The sum of the six item counters, used to count rewards that came as items.
            return Player.Item1Count + Player.Item2Count + Player.Item3Count + Player.Item4Count + Player.Item5Count + Player.Item6Count;
        }

        /// <summary>Taps the store's purchase button for this product, and waits for the store's answer.</summary>
        static void Buy(string productId)
        {
            // Presses the IAPButton under the object named "IAP_" plus the product id, then runs
            // one frame before the caller checks the outcome.
            Game.Click("IAP_" + productId + "/IAPButton.PurchaseProduct");
            Engine.Frame();
        }

        /// <summary>From the title through the menu into the stage.</summary>
        static void Play(int stageNum)
        {
            Game.Click("MenuManager.OnClickedTitleButton");
            Game.StartStage(stageNum);
        }

        /// <summary>The longest run of one colour on the board that a finger can drag through, neighbour to neighbour.</summary>
        static Ball[] Chain()
        {
            // Candidates are plain colours whose parent is the board object "Objects"; special
            // pieces and pieces elsewhere are left out.
            var balls = Game.Balls().Where(b => b.BallType < DataMaster.BallType.End && b.transform.parent?.name == "Objects").ToList();
            Ball[] best = new Ball[0];
            foreach (Ball start in balls)
            {
                var path = new System.Collections.Generic.List<Ball> { start };
                Ball next;
                // From each start the path grows by the first unvisited same-coloured ball within
                // 1.2 of its last ball, with no backtracking; the longest path over all starts is
                // kept.
                while ((next = balls.FirstOrDefault(b => !path.Contains(b) && b.BallType == start.BallType &&
                    Vector2.Distance(b.transform.localPosition, path[path.Count - 1].transform.localPosition) <= 1.2f)) != null)
                    path.Add(next);
                // A ball with no neighbour gives a path of one. With no candidates the result is
                // an empty array, and Link then only lifts the finger.
                if (path.Count > best.Length) best = path.ToArray();
            }
            return best;
        }

        /// <summary>Links runs of balls until the stage's clear popup shows.</summary>
        static void ClearStage()
        {
            // At most 40 links, each followed by a second of settling; the assertion fails if the
            // popup is still not up.
            for (int i = 0; i < 40 && !UIManager.getInstance.IsActivedClearPopup(); i++)
            {
                Game.Link(Chain());
                Game.Wait(1f);
            }
            Assert.True(UIManager.getInstance.IsActivedClearPopup());
        }

        /// <summary>Plays the timed stage 50 without a link until its clock runs out and the continue popup shows.</summary>
        static void RunOutOfTime()
        {
            Game.StartStage(50);
            // Up to 70 one-second waits, stopping as soon as the continue popup shows.
            for (int i = 0; i < 70 && !UIManager.getInstance.IsActivedContinuePopup(); i++) Game.Wait(1f);
            Assert.True(UIManager.getInstance.IsActivedContinuePopup());
        }

        static int SecondsLeft() { return int.Parse(Regex.Match(Game.Screen(), @"timeValue: (\d+)").Groups[1].Value); }

        [Fact]
        public void ACouponFromTheListIsAcceptedAndAnotherIsRefused()
        {
            Game.ToMainScene();
            TextMaster texts = Game.Find<TextMaster>();
            // A listed code is accepted, while a code that only starts with it is refused.
            Assert.True(texts.IsSucceesCouponCheck("STARGIFT"));
            Assert.False(texts.IsSucceesCouponCheck("STARGIFT2"));
        }

        [Fact]
        public void AnEmptyItemIsRefilledWithGoldOnlyWhenTheGoldIsThereAndBothAreKept()
        {
            Game.ToMainScene(("Gold", 600));
            Play(9);
            // Pressing item slot 0 with none in stock opens the add popup. Recharging takes 500 of
            // the 600 gold and gives 3 of item 1.
            Game.Click("GameMaster.OnClickedUseItemButton 0");
            Assert.True(Player.IsActivedItemAddPopup());
            Game.Click("PlayerInfoManager.OnClickedReChargeButton");
            Assert.Equal((100, 3), (Player.Gold, Player.Item1Count));

            // Slot 1 cannot be paid with the 100 gold left. Gold and the item count stay as they
            // were, and the charge popup opens instead.
            Game.Click("GameMaster.OnClickedUseItemButton 1");
            Game.Click("PlayerInfoManager.OnClickedReChargeButton");
            Assert.Equal((100, 0), (Player.Gold, Player.Item2Count));
            Assert.True(Player.IsActivedChargePopup());
            Assert.Empty(Engine.Exceptions);

            // After a relaunch the stored gold and item counts are the ones left by the purchases
            // above.
            Game.Restart();
            Game.Wait(3f);
            Assert.Equal((100, 3, 0), (Player.Gold, Player.Item1Count, Player.Item2Count));
        }

        [Fact]
        public void StarsFromAClearFillTheStarBoxWhichOpensAtItsThresholdWithTwoRewards()
        {
            // With 4 stars stored, the star box does not open. The next target shown later is
            // counted from 5.
            Game.ToMainScene(("StarReward", 4));
            Game.Click("PlayerInfoManager.OnClickedGetStarReward");
            Assert.False(Player.IsActivedStarRewardPopup());

            Play(9);
            ClearStage();
            Game.Click("MenuManager.OnClickStageEndButton");
            int stars = PlayerPrefs.GetInt("StarReward", 0), gold = Player.Gold;
            // A clear of stage 9 adds 1 to 3 stars to the 4 already stored.
            Assert.InRange(stars, 5, 7);
            Game.Click("PlayerInfoManager.OnClickedGetStarReward");
            Game.Wait(1f);
            Game.Click("PlayerInfoManager.OnClickedOpenStarReward");
            Game.Wait(2f);
            // The two rewards are items or 100-gold lots. For example, one item and 100 gold gives
            // 1 + 100 / 100 = 2.
            Assert.Equal(2, Items() + (Player.Gold - gold) / 100);
            Assert.Equal(1, PlayerPrefs.GetInt("StarRewardNum", 0));
            // Opening moves to the next box: StarRewardNum becomes 1, the 5 stars spent are taken
            // off the count, and the next target is 15.
            Assert.Contains("textstarRewardMain: " + (stars - 5) + " /15", Game.Screen());
            Game.Click("PlayerInfoManager.OnClickedCloseStarReward");
            Assert.False(Player.IsActivedStarRewardPopup());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void BillingAnswersUnpaidSoNothingIsGrantedUntilAProductIsBought()
        {
            Game.ToMainScene(("Gold", 300));
            Game.Click("PlayerInfoManager.ShowChargePopup");
            // A purchase the store does not mark as bought fails: the error popup shows the
            // English error text, and no gold is added.
            Buy("gold_01");
            Assert.Contains("imageErrorText: errorTextEN", Game.Screen());
            Game.Click("PlayerInfoManager.HideErrorPopup");
            Buy("remove_ads");
            Assert.True(Player.IsActivedErrorPopup());
            Game.Click("PlayerInfoManager.HideErrorPopup");
            Assert.Contains("iap: purchase gold_01 failed", SdkLog.Lines);
            Assert.Equal(300, Player.Gold);
            // Restoring with nothing bought neither removes ads nor raises the error popup, and no
            // purchase event is logged.
            Game.Click("PlayerInfoManager.OnClickedRestoreBuyButton");
            Assert.False(Player.IsRemovedAds);
            Assert.False(Player.IsActivedErrorPopup());
            Assert.DoesNotContain(SdkLog.Lines, l => l.StartsWith("appsflyer"));

            // Once the store marks remove_ads as bought, buying it removes ads, hides the banner
            // and logs the purchase with its price. `seen` limits the banner check to lines logged
            // after this point.
            CodelessIAPStoreListener.MarkBoughtForTest("remove_ads");
            int seen = SdkLog.Lines.Count;
            Buy("remove_ads");
            Assert.True(Player.IsRemovedAds);
            Assert.Contains("ads: banner hidden (YOUR_BANNER_AD_UNIT_ID)", SdkLog.Lines.Skip(seen));
            Assert.Contains("appsflyer: af_purchase af_content_id=remove_ads af_content_type=remove_ads af_revenue=2.99 af_currency=USD", SdkLog.Lines);

            // After a relaunch the removal is kept, and no banner or interstitial request is
            // logged.
            Game.Restart();
            Game.Wait(3f);
            Assert.True(Player.IsRemovedAds);
            Assert.DoesNotContain(SdkLog.Lines, l => l.StartsWith("ads: banner") || l.StartsWith("ads: interstitial requested"));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheStoreVideoPaysTwoHundredGoldInTheMenuAndThreeHundredInPlay()
        {
            Game.ToMainScene();
            // Giving the coin sprite a 120×90 rect lets the test check that the popup icon takes
            // the sprite's size.
            ResourceManager.getInstance.RewardCoinSprite.rect = new Rect(0f, 0f, 120f, 90f);
            Game.Click("MenuManager.OnClickedTitleButton");
            Game.Click("PlayerInfoManager.ShowChargePopup");
            Game.Click("PlayerInfoManager.OnClickedRewardToGoldButton");
            Assert.True(Player.IsActivedRewardStepPopup());
            Game.Click("PlayerInfoManager.OnClickedRewardToBonusGoldButton");
            // The step popup's box is gone from the screen right after the second press, before
            // the reward arrives.
            Assert.Null(Game.Shown("imageRewardStepBox"));
            Game.Wait(0.5f);
            Assert.Equal(200, Player.Gold);
            Assert.True(Player.IsActivedGoldRewardPopup());
            Image icon = Game.Object("imageRewardGoldIcon").GetComponent<Image>();
            Assert.Equal(("RewardCoinSprite", new Vector2(120f, 90f)), (icon.sprite.name, icon.rectTransform.sizeDelta));
            // The gold popup closes by itself within 2 s.
            Game.Wait(2f);
            Assert.False(Player.IsActivedGoldRewardPopup());
            Assert.Null(Game.Shown("imageRewardGoldIcon"));

            // Inside a stage the same video pays 300 (200 + 300 = 500), and the icon, the same
            // Image as in the menu, switches to the second coin sprite.
            Game.StartStage(9);
            Game.Click("GameMaster.OnClickedUseItemButton 2");
            Game.Click("PlayerInfoManager.OnClickedReChargeButton");
            Game.Click("PlayerInfoManager.OnClickedRewardToGoldButton");
            Game.Click("PlayerInfoManager.OnClickedRewardToBonusGoldButton");
            Game.Wait(0.5f);
            Assert.Equal(500, Player.Gold);
            Assert.Equal("RewardCoin2Sprite", icon.sprite.name);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheContinuePopupsVideoContinuesTheStage()
        {
            Game.ToMainScene();
            Game.Click("MenuManager.OnClickedTitleButton");
            RunOutOfTime();
            Assert.Equal(0, SecondsLeft());
            // The continue popup's video button resumes the stage: the popup closes, and the
            // clock, which read 0, runs again from a positive value.
            Game.Click("PlayerInfoManager.OnClickedRewardToContinueButton");
            Game.Wait(0.5f);
            Assert.False(UIManager.getInstance.IsActivedContinuePopup());
            int left = SecondsLeft();
            Assert.True(left > 0);
            Game.Wait(3f);
            Assert.Equal(left - 3, SecondsLeft());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void BannersStayHiddenOnTheTitleAndInPlayAndAnInterstitialFollowsAClear()
        {
            Game.ToMainScene();
            // At boot the banner is requested, loaded and then hidden, and these three are the
            // only lines with its unit id.
            Assert.Equal(new[] { "ads: banner requested (YOUR_BANNER_AD_UNIT_ID)", "ads: banner loaded (YOUR_BANNER_AD_UNIT_ID)", "ads: banner hidden (YOUR_BANNER_AD_UNIT_ID)" },
                SdkLog.Lines.Where(l => l.EndsWith("(YOUR_BANNER_AD_UNIT_ID)")));
            Play(9);
            // Entering play shows the title interstitial, while the banner's last logged state
            // stays hidden.
            Assert.Contains("ads: interstitial shown (YOUR_INTERSTITIAL_TITLE_AD_UNIT_ID)", SdkLog.Lines);
            Assert.Equal("ads: banner hidden (YOUR_BANNER_AD_UNIT_ID)", SdkLog.Lines.Last(l => l.EndsWith("(YOUR_BANNER_AD_UNIT_ID)")));
            ClearStage();
            // The clear alone shows no stage interstitial; it appears only on the next-stage
            // press.
            Assert.DoesNotContain("ads: interstitial shown (YOUR_INTERSTITIAL_AD_UNIT_ID)", SdkLog.Lines);
            Game.Click("GameMaster.OnClickedNextStageButton");
            Assert.Contains("ads: interstitial shown (YOUR_INTERSTITIAL_AD_UNIT_ID)", SdkLog.Lines);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AClearReportsItsBoardsAndAchievementsAndTheLeaderboardButtonsOpenThem()
        {
            Game.ToMainScene(("TotalRescueStar", 99));
            // The leaderboard button signs in first and then shows all boards; the stage button
            // shows only that one board.
            Game.Click("MenuManager.OnClickedLeaderBoardButton");
            Assert.Equal(new[] { "gpg: signed in", "gpg: leaderboards shown" }, SdkLog.Lines.Where(l => l.StartsWith("gpg")));
            Game.Click("GPGManager.ShowLeaderBoardStage");
            Assert.Contains("gpg: leaderboard leaderboardStage shown", SdkLog.Lines);

            Play(9);
            ClearStage();
            // A clear reports the stage number to the stage board, the player's score to the
            // best-score board, a value to the link board and achievement1 at 100.
            Assert.Contains("gpg: score 9 to leaderboardStage", SdkLog.Lines);
            Assert.Contains("gpg: score " + Player.Score + " to leaderboardBestScore", SdkLog.Lines);
            Assert.Contains(SdkLog.Lines, l => l.StartsWith("gpg: score ") && l.EndsWith(" to leaderboardBestLink"));
            Assert.Contains("gpg: achievement achievement1 100", SdkLog.Lines);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheCloudSaveHoldsTheProgressAsGameProgressText()
        {
            Game.ToMainScene(("Stage_1_Star", 3), ("Stage_2_Star", 2), ("Gold", 700), ("Item3", 2), ("StarReward", 4), ("RankRecordCombo", 12));
            // The save button writes the progress as text to SavedGames/autosave under
            // persistentDataPath. The expected text is compared whole, so any change in keys,
            // order or separators breaks the check.
            Game.Click("MenuManager.OnClickSaveGameButton");
            Game.Wait(0.2f);
            Assert.Equal("GPv3?0!3?1!2?9981!700?9982!0?9983!0?9984!2?9985!0?9986!0?9987!0?9988!11111?9989!0?9990!4?9991!0?9994!0?9995!0?9996!0?9997!0?9998!12",
                File.ReadAllText(Path.Combine(Application.persistentDataPath, "SavedGames", "autosave")));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AStageRecordsItsStartItemUseClearAndGiveUp()
        {
            Game.ToMainScene(("Item1", 1));
            Play(9);
            // The item in slot 0 (the hammer, by its logged event name) is used by tapping one
            // ball.
            Game.Click("GameMaster.OnClickedUseItemButton 0");
            Game.Tap(Chain()[0]);
            Game.Wait(1f);
            ClearStage();
            // Exactly these three events are logged, in this order: start, clear, then the item
            // event, even though the item was used before the clear.
            Assert.Equal(new[] { "analytics: stage_Event stage_Start_Event=0009stage_Start", "analytics: stage_Event stage_Clear_Event=0009stage_Clear_Event",
                "analytics: Stage_item Stage_item_01Hammer=0009Stage_item_01Hammer" },
                SdkLog.Lines.Where(l => l.Contains("stage_Event") || l.Contains("Stage_item")));

            Game.Click("MenuManager.OnClickStageEndButton");
            // Back in the menu the timed stage 50 is lost. Giving up logs the stage number padded
            // to four digits, 0050, as the 0009 events above are.
            RunOutOfTime();
            Game.Click("GameMaster.OnClickedGiveUpButton");
            Assert.Contains("analytics: Stage_Continue_UI Stage_Continue_UI_GiveUp=0050Stage_Continue_UI_GiveUp", SdkLog.Lines);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheStageStartsTheGameMusicAndEffectsFollowTheEffectSetting()
        {
            // With 5 stars stored, opening the star box plays giftBoxIn through the audio pool at
            // volume 1.
            Game.ToMainScene(("StarReward", 5));
            Game.Click("MenuManager.OnClickedTitleButton");
            Game.Click("PlayerInfoManager.OnClickedGetStarReward");
            Game.Wait(1f);
            Assert.Contains(("giftBoxIn", 1f), Effects());
            Game.Click("PlayerInfoManager.OnClickedCloseStarReward");
            Game.StartStage(9);
            // Starting a stage switches bgmSource to the game music.
            Assert.Equal("Audio/mainsound", Game.Object("bgmSource").GetComponent<AudioSource>().Played.Last());

            // Turning effects off survives a relaunch: the pool then holds just this one effect,
            // played at volume 0.
            Game.Click("MenuManager.OnClickedOptionSEButton");
            Game.Restart();
            Game.Wait(3f);
            Game.Click("PlayerInfoManager.OnClickedGetStarReward");
            Game.Wait(1f);
            Assert.Equal(new[] { ("giftBoxIn", 0f) }, Effects());
        }

        [Fact]
        public void TheScreenShowsThePlayingMusicWithItsVolumeAndTheEffectsPlayedSinceTheLastScreen()
        {
            Game.ToMainScene(("StarReward", 5));
            Game.Click("MenuManager.OnClickedTitleButton");
            // In the menu the music source is listed as played, with its clip and its volume of
            // 0.7.
            Assert.Contains("played bgmSource: Audio/menumusic, volume 0.7\n", Game.Screen());

            // With music off, the music line reads "sound" at volume 0. "played" lines only cover
            // what started since the previous screen read, so the gift effect is listed and
            // bgmSource is not.
            Game.Click("MenuManager.OnClickedOptionMusicButton");
            Game.Click("PlayerInfoManager.OnClickedGetStarReward");
            Game.Wait(1f);
            string shown = Game.Screen();
            Assert.Contains("sound bgmSource: Audio/menumusic, volume 0\n", shown);
            Assert.Contains("played AudioSource(Clone): giftBoxIn, volume 1\n", shown);
            Assert.DoesNotContain("played bgmSource", shown);
        }
    }
}
