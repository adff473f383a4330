/*
 * These tests drive MainScene's lobby through the Game, Host.Program and Engine helpers and check
 * the screen text, PlayerPrefs, manager singletons and SdkLog lines that result. Each test begins
 * with Game.ToMainScene, sometimes seeding PlayerPrefs pairs first. It then presses named handlers
 * with Game.Click, or sends keys and drags through Host.Program.Run, and waits game time where a
 * load or animation has to finish. Music and Back are shared helpers, and Chain finds a playable
 * link for the one test that plays a stage through to its clear. Every test except the exit-popup
 * one ends by asserting Engine.Exceptions is empty, so a logged exception fails it even when the
 * visible state looks right.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The lobby of MainScene: title overlay, stage menu, info and rank popups, options, back key, cloud save.</summary>
    public class MenuTests
    {
        /// <summary>
        /// The tests compare clip names through Path.GetFileName, so a folder prefix in clip.name
        /// does not change the result.
        /// </summary>
        static AudioSource Music() { return Game.Object("bgmSource").GetComponent<AudioSource>(); }


        /// <summary>The back key, then the half second the player's back key waits before it answers again.</summary>
        static void Back()
        {
            Host.Program.Run("key Escape");
            // The 0.6 s wait outlasts the half-second lock, so a second Back straight after this
            // one is answered rather than swallowed.
            Game.Wait(0.6f);
        }

        [Fact]
        public void TheTitleOverlayOpensTheStageMenuWithTheStarsKeptAndTheNextStageReady()
        {
            // Slot sprites follow the stored stars. Three stars on stage 1 give
            // stageUnlockChar2Sprites[2], the next stage shows the ready sprite
            // stageUnlockSprites[1], and later stages show the locked stageUnlockSprites[0].
            Game.ToMainScene(("Stage_1_Star", 3));
            Assert.Contains("TitleButton: btn_touch_start", Game.Screen());
            Assert.Equal("intro_sound", System.IO.Path.GetFileName(Music().clip.name));

            Game.Click("MenuManager.OnClickedTitleButton");
            string menu = Game.Screen();
            Assert.DoesNotContain("TitleButton", menu);
            Assert.Equal("menumusic", System.IO.Path.GetFileName(Music().clip.name));
            Assert.Contains("SlotStage1: stageUnlockChar2Sprites[2]", menu);
            Assert.Contains("SlotStage2: stageUnlockSprites[1]", menu);
            Assert.Contains("SlotStage3: stageUnlockSprites[0]", menu);

            // Stage 3 is still locked, so its info button must not open the popup.
            Game.Click("SlotStage3/SlotStage.OnClickedOpenPopupInfoButton");
            Assert.DoesNotContain("StageInfoPopupBack", Game.Screen());
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>The longest run of touching pieces of one of the colours asked for, each within linking reach of the one before.</summary>
        static Ball[] Chain(params DataMaster.BallType[] colours)
        {
            // Candidates are limited to balls on layer 8 whose colour is one of those asked for.
            List<Ball> balls = Game.Balls().Where(b => b.gameObject.layer == 8 && colours.Contains(b.BallType)).ToList();
            List<Ball> best = new List<Ball>();
            foreach (Ball first in balls)
            {
                // Each candidate gets a turn as the start, and only the longest result survives.
                var chain = new List<Ball> { first };
                Ball next;
                // The path is extended greedily and never backtracks. For three same-coloured
                // balls A, B, C spaced 1.0 apart in a row, starting at A gives A, B, C. Starting
                // at B gives B, A, and then stops, because C is 2.0 from A, beyond the 1.15 reach.
                while ((next = balls.FirstOrDefault(b => b.BallType == first.BallType && !chain.Contains(b)
                    && Vector2.Distance(b.transform.localPosition, chain[chain.Count - 1].transform.localPosition) <= 1.15f)) != null)
                    chain.Add(next);
                // The comparison is strict, so a tie keeps the earlier chain. With no candidates
                // the result is an empty array.
                if (chain.Count > best.Count) best = chain;
            }
            return best.ToArray();
        }

        [Fact]
        public void AReadySlotShowsItsGoalsAndStartPlaysTheStageUntilItIsLeftWithItsStars()
        {
            // One star on each of stages 1 to 3 makes stage 4 the next ready slot.
            Game.ToMainScene(Enumerable.Range(1, 3).Select(n => ("Stage_" + n + "_Star", 1)).ToArray());
            Game.Click("MenuManager.OnClickedTitleButton");
            Game.Click("SlotStage4/SlotStage.OnClickedOpenPopupInfoButton");
            string info = Game.Screen();
            Assert.Contains("StageInfoPopupBack: popup_stage_info", info);
            Assert.Contains("GoalIcon: clearTypeTurnSprites[" + (int)DataMaster.GoalType.Star + "]", info);

            Game.Click("PlayerInfoManager.OnClickedStageStartButton");
            // This wait covers the stage load before the in-game state and music are checked.
            Game.Wait(4f);
            Assert.True(PlayerInfoManager.getInstance.IsGaming);
            Assert.Equal(4, PlayerInfoManager.getInstance.StageNum);
            Assert.DoesNotContain("SlotStage1", Game.Screen());
            Assert.Equal("mainsound", System.IO.Path.GetFileName(Music().clip.name));

            // The loop stops early once the clear popup shows, and otherwise gives up after 20
            // turns, leaving the assertion below to fail.
            for (int turn = 0; turn < 20 && !UIManager.getInstance.IsActivedClearPopup(); turn++)
            {
                Ball[] chain = Chain(DataMaster.BallType.Yellow, DataMaster.BallType.Green, DataMaster.BallType.Blue);
                // When yellow, green and blue offer fewer than three in a row, the longest purple
                // or white run is linked instead.
                Game.Link(chain.Length >= 3 ? chain : Chain(DataMaster.BallType.Puple, DataMaster.BallType.White));
                Game.Wait(3f);
            }
            Game.Wait(5f);
            Assert.True(UIManager.getInstance.IsActivedClearPopup());

            // Moving on to the next stage first raises the event popup. Closing it leaves stage
            // 5's ready info on screen with StageNum already at 5.
            Game.Click("GameMaster.OnClickedNextStageButton");
            Game.Wait(1f);
            Assert.True(MenuManager.getInstance.IsActivedEventPopup());
            Game.Click("MenuManager.OnClickedCloseReviewPopup");
            Assert.Contains("StageInfoGoal: stageUnlockSprites[0]", Game.Screen());
            Assert.Equal(5, PlayerInfoManager.getInstance.StageNum);

            Game.Click("PlayerInfoManager.OnClickedCloseReadyInfoButton");
            Assert.False(PlayerInfoManager.getInstance.IsGaming);
            Assert.False(PlayerInfoManager.getInstance.IsBackKeyBlock);
            Assert.False(UIManager.getInstance.IsActivedClearPopup());
            // The black frame is read by reflection from a private field, so renaming
            // objAllBlackFrame breaks this line at run time, not at compile time.
            Assert.False(((GameObject)typeof(UIManager).GetField("objAllBlackFrame", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(UIManager.getInstance)).activeSelf);
            string menu = Game.Screen();
            Assert.DoesNotContain("Ball", menu);
            // The sprite index is the stars earned minus one, so 2 stars give
            // stageUnlockChar5Sprites[1]. The stars are read back because they depend on how the
            // play went.
            Assert.Contains("SlotStage4: stageUnlockChar5Sprites[" + (PlayerPrefs.GetInt("Stage_4_Star", 0) - 1) + "]", menu);
            Assert.Contains("SlotStage5: stageUnlockSprites[1]", menu);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void DragsUpTheStageMenuBringTheLastSlotsOnScreenWithTheBossGoalIcons()
        {
            Game.ToMainScene();
            Game.Click("MenuManager.OnClickedTitleButton");
            // Before any drag, slot 70 sits at y -2690. After the two drags it sits at 310, a
            // shift of 3000, so any change to scroll speed or slot spacing shows up in these exact
            // positions.
            Assert.Contains("(430,-2690) SlotStage70", Game.Screen());

            Host.Program.Run("drag 540 100 540 1800");
            Host.Program.Run("drag 540 100 540 1800");
            string menu = Game.Screen();
            Assert.Contains("(430,310) SlotStage70", menu);
            Assert.Contains("(430,1850) GoalIcon: clearTypeTurnSprites[20]", menu);
            Assert.Contains("(650,850) GoalIcon: clearTypeTurnSprites[21]", menu);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ARankModePickedInTheSelectPopupStartsItsRankStage()
        {
            Game.ToMainScene();
            Game.Click("MenuManager.OnClickedTitleButton");
            Game.Click("MenuManager.OnClickedShowRankGameSelectButton");
            Game.Click("MenuManager.OnClickedRankGameButton 2");
            Assert.Contains("RankModeTitle: rankModeTitleENSprites[2]", Game.Screen());

            Game.Click("PlayerInfoManager.OnClickedStageStartButton");
            Game.Wait(1f);
            // Rank mode 2 is expected to start stage 9903, the same stage whose time count the
            // music test waits on.
            Assert.Equal(9903, PlayerInfoManager.getInstance.StageNum);
            Assert.True(PlayerInfoManager.getInstance.IsGaming);
            Assert.False(MenuManager.getInstance.IsActivedRankSelectPopup());
            Assert.Contains("Stage_Rank_TimeScore_Start", string.Join("\n", SdkLog.Lines));
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void MusicOffIsStoredAndStopsTheMusicAndTheLanguagePickedIsStoredAndShown()
        {
            Game.ToMainScene();
            Game.Click("MenuManager.OnClickedTitleButton");
            Assert.Contains("OptionMusicButton: bgmOnSprite", ShownOption());

            Game.Click("MenuManager.OnClickedOptionMusicButton");
            // The default of 1 means a missing key fails the check rather than passing as off.
            Assert.Equal(0f, PlayerPrefs.GetFloat("MusicOn", 1f));
            Assert.Equal(0f, Music().volume);
            Assert.Contains("OptionMusicButton: bgmOffSprite", ShownOption());

            DataMaster.LanguageType korean = DataMaster.LanguageType.Korean;
            Game.Click("MenuManager.OnClickedLanguageButton " + (int)korean);
            // The default of -1 cannot match a language index, so a missing key fails.
            Assert.Equal((int)korean, PlayerPrefs.GetInt("Language", -1));
            Assert.Contains("RankButton: rankButtonTextKR", Game.Screen());

            Game.Click("MenuManager.OnClickedShowRankGameSelectButton");
            Game.Click("MenuManager.OnClickedRankGameButton " + (int)DataMaster.RankGameType.TimeScore);
            Game.Click("PlayerInfoManager.OnClickedStageStartButton");
            // Waiting the stage's time count plus 8 s lets the rank round run out, so the continue
            // text is on screen in the chosen language.
            Game.Wait(DBManager.getInstance.GetTimeCount(9903) + 8f);
            Assert.Contains("textRankModeContinueDesc: " + TextMaster.getInstance.GetText(TextMaster.TextCode.RankModeDesc3, korean), Game.Screen());

            // After the restart, the music still being muted and Korean lesson text appearing in
            // stage 1 show that both choices were read back from PlayerPrefs.
            Game.Restart();
            Game.Wait(2f);
            Assert.Equal(0f, Music().volume);
            Game.Click("MenuManager.OnClickedTitleButton");
            Game.StartStage(1);
            Assert.Contains(TextMaster.getInstance.GetText(TextMaster.TextCode.Tutorial34, korean), Game.Screen());
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>The screen with the player's option popup open.</summary>
        static string ShownOption()
        {
            // The popup is hidden again before returning, so it does not stay over the screen for
            // the caller's later clicks.
            Game.Click("PlayerInfoManager.ShowOptionPopup");
            string shown = Game.Screen();
            Game.Click("PlayerInfoManager.HideOptionPopup");
            return shown;
        }

        [Fact]
        public void TheBackKeyOpensTheExitPopupOnTheTitleClosesTheTopmostPopupAndPausesThePlay()
        {
            Game.ToMainScene();
            Back();
            Assert.True(MenuManager.getInstance.IsActivedExitPopup());
            Back();
            Assert.False(MenuManager.getInstance.IsActivedExitPopup());

            Game.Click("MenuManager.OnClickedTitleButton");
            Game.Click("MenuManager.OnClickedShowRankGameSelectButton");
            // Mode 0 opens the rank info popup on top of the select popup. Each Back below then
            // closes only the topmost one, and the last opens the exit popup.
            Game.Click("MenuManager.OnClickedRankGameButton 0");
            Back();
            Assert.False(MenuManager.getInstance.IsActivedInfoRankPopup());
            Assert.True(MenuManager.getInstance.IsActivedRankSelectPopup());
            Back();
            Assert.False(MenuManager.getInstance.IsActivedRankSelectPopup());
            Back();
            Assert.True(MenuManager.getInstance.IsActivedExitPopup());
            // This Back closes the exit popup again before stage 4 is started.
            Back();

            Game.StartStage(4);
            Back();
            Assert.True(UIManager.getInstance.IsActivedPausePopup());
            Back();
            Assert.False(UIManager.getInstance.IsActivedPausePopup());
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void HomeFromThePauseReturnsToTheStageMenuWithThePauseClosed()
        {
            Game.ToMainScene();
            Game.Click("MenuManager.OnClickedTitleButton");
            Game.StartStage(4);
            Game.Click("GameMaster.OnClickedPauseButton");
            Game.Click("MenuManager.OnClickStageEndButton");
            // One frame lets the return to the menu take effect before the pause popup and slots
            // are checked.
            Engine.Frame();
            Assert.False(UIManager.getInstance.IsActivedPausePopup());
            string menu = Game.Screen();
            Assert.DoesNotContain("PauseMusicButton", menu);
            Assert.Contains("SlotStage4: ", menu);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheExitPopupShowsItsBannerInTheMenuAndItsOkQuitsTheGame()
        {
            Game.ToMainScene();
            Game.Click("MenuManager.OnClickedTitleButton");
            Game.Click("MenuManager.ShowExitGamePopup");
            Game.Wait(0.1f);
            // The last log line that ends with the ad unit tag must be the loaded message, so
            // earlier lines for the same unit do not matter.
            Assert.Equal("ads: banner loaded (YOUR_QUIT_BANNER_AD_UNIT_ID)", SdkLog.Lines.Last(l => l.EndsWith("(YOUR_QUIT_BANNER_AD_UNIT_ID)")));
            Game.Click("MenuManager.OnClickedQuitGameButton");
            Assert.True(Application.QuitRequested);
        }

        [Fact]
        public void TheLobbySignsInToGooglePlayAndItsGoogleButtonSignsOutAndInAgain()
        {
            Game.ToMainScene();
            // Loading the lobby must produce exactly one gpg line, the sign-in.
            Assert.Equal(new[] { "gpg: signed in" }, SdkLog.Lines.Where(l => l.StartsWith("gpg")));
            Assert.Contains("GoogleButton: LogoutSprite", Game.Screen());

            // While signed in, the Google button signs out. The second press below signs back in
            // and needs 0.1 s to complete.
            Game.Click("MenuManager.OnClickedGoogleButton");
            Assert.False(GPGManager.getInstance.Authenticated);
            Assert.Contains("GoogleButton: LoginSprite", Game.Screen());

            Game.Click("MenuManager.OnClickedGoogleButton");
            Game.Wait(0.1f);
            Assert.True(GPGManager.getInstance.Authenticated);
            Assert.Contains("GoogleButton: LogoutSprite", Game.Screen());
            Assert.Contains("analytics: ETC Google_login=1", SdkLog.Lines);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ACloudSaveLoadedOnAFreshStartBringsBackTheStarsGoldAndItems()
        {
            // Stars, gold and an item count are seeded so the cloud save has values to carry.
            Game.ToMainScene(("Stage_1_Star", 3), ("Stage_2_Star", 2), ("Gold", 1234), ("Item1", 3));
            Game.Click("MenuManager.OnClickedTitleButton");
            Game.Click("MenuManager.OnClickSaveGameButton");
            Game.Wait(0.5f);
            Assert.Contains("gpg: saved game autosave written", string.Join("\n", SdkLog.Lines));

            // Wiping PlayerPrefs but setting SkipIntro makes the restart land on the title with no
            // progress, so stage 1 shows as merely ready.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("SkipIntro", 1);
            Game.Restart();
            Game.Wait(2f);
            Game.Click("MenuManager.OnClickedTitleButton");
            Assert.Contains("SlotStage1: stageUnlockSprites[1]", Game.Screen());

            Game.Click("MenuManager.OnClickLoadGameButton");
            Game.Wait(0.5f);
            Assert.Equal(3, PlayerPrefs.GetInt("Stage_1_Star", 0));
            Assert.Equal(2, PlayerPrefs.GetInt("Stage_2_Star", 0));
            Assert.Equal(1234, PlayerInfoManager.getInstance.Gold);
            Assert.Equal(3, PlayerInfoManager.getInstance.Item1Count);
            string menu = Game.Screen();
            Assert.Contains("SlotStage1: stageUnlockChar2Sprites[2]", menu);
            Assert.Contains("SlotStage3: stageUnlockSprites[1]", menu);
            // The load must have finished, with no wait frame left on the menu.
            Assert.DoesNotContain("WaitFrameBack", menu);

            // A slot that holds no saved progress leaves the stars as they are.
            File.WriteAllText(Path.Combine(Application.persistentDataPath, "SavedGames", "autosave"), "not a save");
            // Overwriting the save file with text that is not a save must leave the restored stars
            // and slot sprite untouched.
            Game.Click("MenuManager.OnClickLoadGameButton");
            Game.Wait(0.5f);
            Assert.Equal(3, PlayerPrefs.GetInt("Stage_1_Star", 0));
            Assert.Contains("SlotStage1: stageUnlockChar2Sprites[2]", Game.Screen());
            Assert.Empty(Engine.Exceptions);
        }
    }
}
