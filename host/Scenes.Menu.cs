// The lobby of MainScene, built in code: the title overlay, the stage menu with one slot per stage of
// the table under a StageScroll, and MenuManager's popups (inactive at start, as the scene has them).
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// This count sets the number of lobby slots; at four slots a row, 70 slots fill rows 0 to
        /// 17.
        /// </summary>
        const int StageCount = 70;

        /// <summary>Creates MenuManager's objects under the canvas and sets its serialized fields.</summary>
        static partial void BuildLobby(MenuManager menu, Transform canvas)
        {
            // The stage menu and title UI are active children of the canvas; popups are made with
            // active false by LobbyPopup.
            GameObject stageMenu = Make("StageMenu", canvas);
            StageScroll scroll = Make<StageScroll>("StageScroll", stageMenu.transform);
            // The view is the screen; its content, which holds the slots, reaches twelve rows below it.
            ((RectTransform)scroll.transform).sizeDelta = new Vector2(1080f, 1920f);
            scroll.content = (RectTransform)Make("StageSlots", scroll.transform).transform;
            scroll.content.sizeDelta = new Vector2(1080f, 1920f + 250f * 12);
            SlotStage[] slots = new SlotStage[StageCount];
            for (int i = 0; i < slots.Length; i++)
                slots[i] = LobbySlot("SlotStage" + (i + 1), scroll.content, new Vector3(-330f + 220f * (i % 4), 600f - 250f * (i / 4), 0f));
            Image rankButtonText = LobbyImage("RankButton", stageMenu.transform, null, new Vector3(-300f, -800f, 0f));
            // Only the ad button and the title button get a sprite by name here; the other lobby
            // images are left without a sprite.
            GameObject adButton = LobbyImage("AdButton", stageMenu.transform, "btn_ad", new Vector3(300f, -800f, 0f)).gameObject;
            Set(menu, "imageGoogleButton", LobbyImage("GoogleButton", stageMenu.transform, null, new Vector3(0f, -800f, 0f)));
            Set(menu, "shootingStar", Make<ShootingStarRandomizer>("ShootingStar", stageMenu.transform));
            Set(menu, "eyeBlink", Make<EyeBlink>("EyeBlink", stageMenu.transform));

            GameObject title = Make("TitleUI", canvas);
            Image titleLogo = LobbyImage("TitleLogo", title.transform, null, new Vector3(0f, 400f, 0f));
            Image titleText = LobbyImage("TitleText", title.transform, null, new Vector3(0f, 200f, 0f));
            GameObject titleButton = LobbyImage("TitleButton", title.transform, "btn_touch_start", new Vector3(0f, -600f, 0f)).gameObject;

            GameObject info = LobbyPopup("StageInfoPopup", canvas, "popup_stage_info");
            // The info popup reuses the slot layout for its goal display, placed 200 above the
            // popup's centre.
            SlotStage infoGoal = LobbySlot("StageInfoGoal", info.transform, new Vector3(0f, 200f, 0f));
            Image startText = LobbyImage("StartButton", info.transform, null, new Vector3(0f, -300f, 0f));

            GameObject rankSelect = LobbyPopup("RankSelectPopup", canvas, "popup_rank_select");
            GameObject rankInfo = LobbyPopup("RankInfoPopup", canvas, "popup_rank_info");
            Image rankTitle = LobbyImage("RankModeTitle", rankInfo.transform, null, new Vector3(0f, 300f, 0f));
            Text rankRecord = Make<Text>("RankRecord", rankInfo.transform);

            // Each lobby object is handed to MenuManager under the field name given; the slot
            // array is kept in stage order, so index 0 is SlotStage1.
            Set(menu, "objStageMenu", stageMenu);
            Set(menu, "slotStages", slots);
            Set(menu, "objAdButton", adButton);
            Set(menu, "imageRankButtonText", rankButtonText);
            Set(menu, "objTitleUI", title);
            Set(menu, "objTitleButton", titleButton);
            Set(menu, "imageTitleLogo", titleLogo);
            Set(menu, "imageTitleText", titleText);
            Set(menu, "objInfoPopup", info);
            Set(menu, "slotStageInfo", infoGoal);
            Set(menu, "imageStartButtonText", startText);
            Set(menu, "objRankSelectPopup", rankSelect);
            Set(menu, "objInfoRankPopup", rankInfo);
            Set(menu, "imageRankModeTitle", rankTitle);
            Set(menu, "textRankRecord", rankRecord);
            Set(menu, "objExitPopup", LobbyPopup("ExitPopup", canvas, "popup_quit"));
            Set(menu, "objReviewPopup", LobbyPopup("ReviewPopup", canvas, "popup_review"));
            Set(menu, "objRewardPopup", LobbyPopup("RewardPopup", canvas, "popup_reward"));
            Set(menu, "objTutoInfoPopup", LobbyPopup("TutoInfoPopup", canvas, "popup_tuto_info"));
            Set(menu, "objWaitFrame", LobbyPopup("WaitFrame", canvas, "black_frame"));

            // The sound toggles sit in the player's option popup and in the game's pause popup.
            Transform option = Field(Object.FindObjectOfType<PlayerInfoManager>(), "objOptionPopup").transform;
            // FindObjectOfType needs the managers that MainScene made earlier, and their frames
            // must already be filled by Store and GameUI.
            Transform pause = Field(Object.FindObjectOfType<UIManager>(), "objGamePauseFrame").transform;
            // The music and sound-effect buttons sit 150 left and right of centre in both popups;
            // the pause pair is 300 lower.
            Set(menu, "imageOptionMusic", LobbyImage("OptionMusicButton", option, null, new Vector3(-150f, 0f, 0f)));
            Set(menu, "imageOptionSE", LobbyImage("OptionSEButton", option, null, new Vector3(150f, 0f, 0f)));
            Set(menu, "imagePauseMusic", LobbyImage("PauseMusicButton", pause, null, new Vector3(-150f, -300f, 0f)));
            Set(menu, "imagePauseSE", LobbyImage("PauseSEButton", pause, null, new Vector3(150f, -300f, 0f)));
        }

        static GameObject Field(object target, string field)
        {
            // The field must be a non-public instance field of the target's runtime type. If it is
            // missing, GetField returns null and the lookup throws; if its value is not a
            // GameObject, the cast throws.
            return (GameObject)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        static Image LobbyImage(string name, Transform parent, string sprite, Vector3 position)
        {
            // A null sprite leaves the image's sprite unset. The position is local, so it is
            // measured from the parent.
            Image image = Make<Image>(name, parent);
            if (sprite != null) image.sprite = Sprite(sprite);
            image.transform.localPosition = position;
            return image;
        }

        static GameObject LobbyPopup(string name, Transform parent, string sprite)
        {
            // The popup is made with active false and gets a child named name plus "Back" at its
            // centre, showing the given sprite.
            GameObject popup = Make(name, parent, false);
            LobbyImage(name + "Back", popup.transform, sprite, Vector3.zero);
            return popup;
        }

        /// <summary>A stage slot as the menu has it: background, goal icon and stage number.</summary>
        static SlotStage LobbySlot(string name, Transform parent, Vector3 position)
        {
            // The slot's background is an Image on the slot's own object. The goal icon sits 40
            // above and the stage number 60 below. Worked through, slot i = 5 sits at x = -330 +
            // 220 * 1 = -110 and y = 600 - 250 * 1 = 350.
            SlotStage slot = Make<SlotStage>(name, parent);
            slot.transform.localPosition = position;
            slot.imageBackground = slot.gameObject.AddComponent<Image>();
            Set(slot, "imageGoalIcon", LobbyImage("GoalIcon", slot.transform, null, new Vector3(0f, 40f, 0f)));
            Text level = Make<Text>("StageLevel", slot.transform);
            level.transform.localPosition = new Vector3(0f, -60f, 0f);
            Set(slot, "textStageLevel", level);
            return slot;
        }
    }
}
