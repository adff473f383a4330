/*
 * Drives the boot and title flow through the Game, Engine and Host.Program harness and checks it
 * by reading PlayerPrefs, the active scene and the text dump from Game.Screen(). Game.StartWith
 * seeds saved preferences before boot, and Game.Wait advances simulated time, so each assertion
 * pins a moment on the timeline: the stored display ratio, the intro video and its skip button,
 * the Korean terms agreement and language-dependent text lookup.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TitleTests
    {
        [Fact]
        public void BootStoresTheDisplayRatioAndLoadsTheTitle()
        {
            Game.Start();
            Game.Wait(0.1f);
            // 1920/1080 is about 1.7778 and is compared to 4 decimal places; the 0 default makes a
            // missing key fail instead of passing.
            Assert.Equal(1920f / 1080f, PlayerPrefs.GetFloat("DisplayRatio", 0f), 4);
            Assert.Equal("Title", Engine.ActiveScene);
        }

        [Fact]
        public void FirstLaunchPlaysTheIntroThenLoadsTheMainScene()
        {
            Game.StartWith(("Language", (int)DataMaster.LanguageType.Japanese));
            Game.Wait(0.5f);
            // The flag is written within half a second of the first launch, before the video ends,
            // so a later launch skips the intro.
            Assert.Equal(1, PlayerPrefs.GetInt("SkipIntro", 0));
            Assert.Contains("video IntroVideo: playing", Game.Screen());
            Assert.DoesNotContain("SkipButton", Game.Screen());
            Game.Wait(1f);
            // The skip button appears only after the video has played for about a second.
            Assert.Contains("SkipButton: btn_skip", Game.Screen());
            Game.Wait(24f);
            // At about 25.5 seconds the video is still playing, and by about 26.4 seconds it is
            // gone, which brackets its end.
            Assert.Contains("video IntroVideo: playing", Game.Screen());
            Game.Wait(0.9f);
            Assert.DoesNotContain("video IntroVideo", Game.Screen());
            // With the Japanese language seeded, the loading text and logo use their Japanese
            // variants, and the scene is still Title until a second later.
            Assert.Contains("TextNowLoading: ロード中", Game.Screen());
            Assert.Contains("ImageTitle: logo_jp", Game.Screen());
            Assert.Equal("Title", Engine.ActiveScene);
            Game.Wait(1f);
            Assert.Equal("MainScene", Engine.ActiveScene);
        }

        [Fact]
        public void TheSkipButtonTheBackKeyAndALaterLaunchSkipTheIntro()
        {
            Game.Start();
            Game.Wait(2f);
            // A click on skip removes the video at once, without waiting for the video to end.
            Host.Program.Run("click Title.OnClickedSkipVideoButton");
            Assert.DoesNotContain("video IntroVideo", Game.Screen());
            Game.Wait(1.5f);
            Assert.Equal("MainScene", Engine.ActiveScene);

            Game.StartWith(("SkipIntro", 0));
            Game.Wait(2f);
            // The Escape key skips like the button, and with no language seeded the loading text
            // is English.
            Host.Program.Run("key Escape");
            Assert.DoesNotContain("video IntroVideo", Game.Screen());
            Assert.Contains("TextNowLoading: Loading", Game.Screen());

            // Restart keeps the SkipIntro flag saved by this run, so the intro does not play
            // again.
            Game.Restart();
            Game.Wait(0.2f);
            Assert.DoesNotContain("video IntroVideo", Game.Screen());
            Game.Wait(1.5f);
            Assert.Equal("MainScene", Engine.ActiveScene);
        }

        [Fact]
        public void KoreanPlayersAgreeToBothTermsBeforeTheGameLoads()
        {
            Game.StartWith(("Language", (int)DataMaster.LanguageType.Korean), ("SkipIntro", 1));
            Game.Wait(0.5f);
            Assert.Contains("AgreementBack: agreement_frame", Game.Screen());
            Host.Program.Run("click Title.OnClickedAgreementOKButton 0");
            // Clicking term 0 twice leaves mark 0 off, as the later assertions show, so each click
            // toggles it.
            Host.Program.Run("click Title.OnClickedAgreementOKButton 0");
            Host.Program.Run("click Title.OnClickedAgreementOKButton 2");
            Host.Program.Run("click Title.OnClickedAgreementOKButton 1");
            // One marked term is not enough, so Agreement stays 0.
            Assert.Equal(0, PlayerPrefs.GetInt("Agreement", 0));
            Assert.Contains("AgreementMark1", Game.Screen());
            Assert.DoesNotContain("AgreementMark0", Game.Screen());
            Host.Program.Run("click Title.OnClickedAgreementOKButton 0");
            // Marking term 0 as well completes both terms, which saves Agreement as 1 and lets
            // loading go on.
            Assert.Equal(1, PlayerPrefs.GetInt("Agreement", 0));
            Game.Wait(1.5f);
            Assert.Equal("MainScene", Engine.ActiveScene);
        }

        [Fact]
        public void TextLookupFollowsTheLanguageAndFallsBackToTheDefault()
        {
            Game.Start();
            TextMaster texts = new GameObject("Texts").AddComponent<TextMaster>();
            Assert.Equal("Later", texts.GetText(TextMaster.TextCode.Later, DataMaster.LanguageType.English));
            Assert.NotEqual("Later", texts.GetText(TextMaster.TextCode.Later, DataMaster.LanguageType.Korean));
            // 99 is not a listed language, so the lookup falls back and returns the English "Now
            // loading".
            Assert.Equal("Now loading", texts.GetText(TextMaster.TextCode.NowLoading, (DataMaster.LanguageType)99));
        }
    }
}
