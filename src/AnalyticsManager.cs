using UnityEngine;

using Firebase;
using Firebase.Analytics;

public class AnalyticsManager : MonoBehaviour
{
    /// <summary>
    /// Each member maps to one fixed (event name, parameter name, value) triple in
    /// SendAnalyticsEvent, so renaming a member does not change what is logged, but renaming a
    /// string literal there splits the reported data into old and new names.
    /// </summary>
    public enum AnalyticsType
    {
        login,
        start_button,
        stage_start1,
        //로그인
        Google_login,

        //로비(구글로그인)
        Lobby_moregame,
        Lobby_share,
        Lobby_Google_Rank,
        Lobby_Google_Ach,
        Lobby_Reward_Button,
        Lobby_Shop_Reward_Button,

        //스테이지
        Stage_Help,

        //미션UI
        stage_Mission_UI_Start,
        stage_Mission_UI_Close,

        //클리어UI
        Stage_Clear_UI_Next,
        Stage_Clear_UI_Close,

        //컨티뉴UI
        Stage_Continue_UI_GiveUp,
        Stage_Continue_UI_gold,
        Stage_Continue_UI_ad,

        //실패UI
        Stage_Fail_UI_Close,
        Stage_Fail_UI_ReGame,

        //이벤트
        stage_Start,
        stage_Clear_Event,
        stage_Gameover,
        stage_Continue_Gameover,

        //아이템
        Stage_item_01Hammer,
        Stage_item_02Rainbow,
        Stage_item_03Thunder,
        Stage_item_04Bomb,
        Stage_item_05Bomb2,
        Stage_item_06Shuffle,

        //인트로
        Intro_Page01,
        Intro_Page02,
        Intro_Page03,
        Intro_Page04,
        Intro_PageStart,

        Stage_Rank_MoveScore_Start,
        Stage_Rank_MoveLink_Start,
        Stage_Rank_TimeScore_Start,
        Stage_Rank_TimeLink_Start,
        Stage_Rank_Combo_Start,
        Stage_Rank_MoveScore_Continue,
        Stage_Rank_MoveLink_Continue,
        Stage_Rank_TimeScore_Continue,
        Stage_Rank_TimeLink_Continue,
        Stage_Rank_Combo_Continue,
        Stage_Rank_MoveScore_Clear,
        Stage_Rank_MoveLink_Clear,
        Stage_Rank_TimeScore_Clear,
        Stage_Rank_TimeLink_Clear,
        Stage_Rank_Combo_Clear,
    }

    private static AnalyticsManager instance;
    /// <summary>
    /// Looks up the first active AnalyticsManager in the scene on first use and caches it; it
    /// returns null when none is loaded, and callers then fail on SendAnalyticsEvent. If the cached
    /// object is destroyed, Unity's null check makes the next access search again.
    /// </summary>
    public static AnalyticsManager getInstance
    {
        get
        {
            if(instance == null)
            {
                // FindObjectOfType walks the loaded scene, so the result is cached to avoid
                // repeating the search on every call.
                instance = FindObjectOfType(typeof(AnalyticsManager)) as AnalyticsManager ;
            }
            return instance;
        }
    }

    /// <summary>
    /// stageNum is used only by the per-stage cases, where it is padded to four digits and put in
    /// front of the parameter text; every other case ignores it, so the default of 0 matters only
    /// when a per-stage event is sent without a stage number.
    /// </summary>
    public void SendAnalyticsEvent(AnalyticsType type, int stageNum = 0)
    {
        // Event name, parameter name and value are set in each case before the single LogEvent
        // call in that case; a member with no case logs nothing, so a new enum member needs its
        // own case here.
        string AnalyticsClass = string.Empty;
        string AnalyticsKey = string.Empty;
        string AnalyticsParameter = string.Empty;
        // Every case that logs a number sets this to 1, so each of those events counts one
        // occurrence and carries no other data.
        int AnalyticsValue = 1;

        switch (type)
        {
            case AnalyticsType.login:
                // All lobby, login, help and intro events share the event name "ETC" and are told
                // apart only by the parameter name.
                AnalyticsClass = "ETC";
                AnalyticsKey = "login";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.start_button:
                AnalyticsClass = "ETC";
                AnalyticsKey = "start_button";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.stage_start1:
                AnalyticsClass = "ETC";
                // The member is stage_start1 but the logged parameter name is "stage_start", so it
                // reports under a different name than stage_Start below.
                AnalyticsKey = "stage_start";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Google_login:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Google_login";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Lobby_moregame:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Lobby_moregame";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Lobby_share:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Lobby_share";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Lobby_Google_Rank:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Lobby_Google_Rank";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Lobby_Google_Ach:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Lobby_Google_Ach";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Lobby_Reward_Button:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Lobby_Reward_Button";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Lobby_Shop_Reward_Button:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Lobby_Shop_Reward_Button";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Help:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Stage_Help";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;


            case AnalyticsType.stage_Mission_UI_Start:
                // Mission, clear, continue, fail and item events all group under an event name per
                // screen, with the stage number carried in the value string rather than in its own
                // parameter.
                AnalyticsClass = "Stage_Mission_UI";
                AnalyticsKey = "stage_Mission_UI_Start";
                // {0:D4} pads to at least four digits: stage 7 gives "0007stage_Mission_UI_Start"
                // and stage 123 gives "0123stage_Mission_UI_Start". Stage 12345 is not cut and
                // gives five digits, and a negative stage gives "-0007...", so string sorting of
                // these values stays in stage order only for 0 to 9999.
                AnalyticsParameter = string.Format("{0:D4}stage_Mission_UI_Start", stageNum);
                // This overload logs a string value, while the ETC and ranked cases log the
                // integer 1, so the same parameter-name slot holds either a string or a number
                // depending on the group.
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.stage_Mission_UI_Close:
                AnalyticsClass = "Stage_Mission_UI";
                AnalyticsKey = "stage_Mission_UI_Close";
                AnalyticsParameter = string.Format("{0:D4}stage_Mission_UI_Close", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_Clear_UI_Next:
                AnalyticsClass = "Stage_Clear_UI";
                AnalyticsKey = "Stage_Clear_UI_Next";
                AnalyticsParameter = string.Format("{0:D4}Stage_Clear_UI_Next", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_Clear_UI_Close:
                AnalyticsClass = "Stage_Clear_UI";
                AnalyticsKey = "Stage_Clear_UI_Close";
                AnalyticsParameter = string.Format("{0:D4}Stage_Clear_UI_Close", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_Continue_UI_GiveUp:
                AnalyticsClass = "Stage_Continue_UI";
                AnalyticsKey = "Stage_Continue_UI_GiveUp";
                AnalyticsParameter = string.Format("{0:D4}Stage_Continue_UI_GiveUp", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_Continue_UI_gold:
                AnalyticsClass = "Stage_Continue_UI";
                AnalyticsKey = "Stage_Continue_UI_gold";
                AnalyticsParameter = string.Format("{0:D4}Stage_Continue_UI_gold", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_Continue_UI_ad:
                AnalyticsClass = "Stage_Continue_UI";
                AnalyticsKey = "Stage_Continue_UI_ad";
                AnalyticsParameter = string.Format("{0:D4}Stage_Continue_UI_ad", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_Fail_UI_Close:
                AnalyticsClass = "Stage_Fail_UI";
                AnalyticsKey = "Stage_Fail_UI_Close";
                AnalyticsParameter = string.Format("{0:D4}Stage_Fail_UI_Close", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_Fail_UI_ReGame:
                AnalyticsClass = "Stage_Fail_UI";
                AnalyticsKey = "Stage_Fail_UI_ReGame";
                AnalyticsParameter = string.Format("{0:D4}Stage_Fail_UI_ReGame", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.stage_Start:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "stage_Start_Event";
                // The event name here is "stage_Start_Event", which differs from both the member
                // name and the "stage_start" key logged by stage_start1; the two refer to
                // different events.
                AnalyticsParameter = string.Format("{0:D4}stage_Start", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.stage_Clear_Event:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "stage_Clear_Event";
                AnalyticsParameter = string.Format("{0:D4}stage_Clear_Event", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.stage_Gameover:
                AnalyticsClass = "stage_Event";
                // stage_Gameover and stage_Continue_Gameover log under the same parameter name
                // "stage_Gameover_Event" and differ only in the text after the four-digit stage,
                // so telling them apart relies on that text.
                AnalyticsKey = "stage_Gameover_Event";
                AnalyticsParameter = string.Format("{0:D4}stage_Gameover", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.stage_Continue_Gameover:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "stage_Gameover_Event";
                // The value ends in "stage_Continue_Gameover" while the parameter name is shared
                // with stage_Gameover; keep both strings as they are if reports filter on either.
                AnalyticsParameter = string.Format("{0:D4}stage_Continue_Gameover", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_item_01Hammer:
                AnalyticsClass = "Stage_item";
                AnalyticsKey = "Stage_item_01Hammer";
                AnalyticsParameter = string.Format("{0:D4}Stage_item_01Hammer", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_item_02Rainbow:
                AnalyticsClass = "Stage_item";
                AnalyticsKey = "Stage_item_02Rainbow";
                AnalyticsParameter = string.Format("{0:D4}Stage_item_02Rainbow", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_item_03Thunder:
                AnalyticsClass = "Stage_item";
                AnalyticsKey = "Stage_item_03Thunder";
                AnalyticsParameter = string.Format("{0:D4}Stage_item_03Thunder", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_item_04Bomb:
                AnalyticsClass = "Stage_item";
                AnalyticsKey = "Stage_item_04Bomb";
                AnalyticsParameter = string.Format("{0:D4}Stage_item_04Bomb", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_item_05Bomb2:
                AnalyticsClass = "Stage_item";
                AnalyticsKey = "Stage_item_05Bomb2";
                AnalyticsParameter = string.Format("{0:D4}Stage_item_05Bomb2", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;

            case AnalyticsType.Stage_item_06Shuffle:
                AnalyticsClass = "Stage_item";
                AnalyticsKey = "Stage_item_06Shuffle";
                AnalyticsParameter = string.Format("{0:D4}Stage_item_06Shuffle", stageNum);
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsParameter);
                break;



            case AnalyticsType.Intro_Page01:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Intro_Page01";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Intro_Page02:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Intro_Page02";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Intro_Page03:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Intro_Page03";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Intro_Page04:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Intro_Page04";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Intro_PageStart:
                AnalyticsClass = "ETC";
                AnalyticsKey = "Intro_PageStart";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_MoveScore_Start:
                // Ranked-mode events share the "stage_Event" name with the per-stage events but
                // log the integer 1 with no stage number, so a ranked mode's stage is never
                // recorded.
                AnalyticsClass = "stage_Event";
                // The parameter name combines mode (MoveScore, MoveLink, TimeScore, TimeLink,
                // Combo) and phase (Start, Continue, Clear); the fifteen cases cover every pair,
                // so adding a mode means adding three cases.
                AnalyticsKey = "Stage_Rank_MoveScore_Start";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_MoveLink_Start:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_MoveLink_Start";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_TimeScore_Start:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_TimeScore_Start";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_TimeLink_Start:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_TimeLink_Start";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_Combo_Start:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_Combo_Start";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_MoveScore_Continue:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_MoveScore_Continue";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_MoveLink_Continue:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_MoveLink_Continue";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_TimeScore_Continue:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_TimeScore_Continue";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_TimeLink_Continue:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_TimeLink_Continue";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_Combo_Continue:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_Combo_Continue";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_MoveScore_Clear:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_MoveScore_Clear";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_MoveLink_Clear:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_MoveLink_Clear";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_TimeScore_Clear:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_TimeScore_Clear";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_TimeLink_Clear:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_TimeLink_Clear";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;

            case AnalyticsType.Stage_Rank_Combo_Clear:
                AnalyticsClass = "stage_Event";
                AnalyticsKey = "Stage_Rank_Combo_Clear";
                AnalyticsValue = 1;
                FirebaseAnalytics.LogEvent(AnalyticsClass, AnalyticsKey, AnalyticsValue);
                break;
        }


    }


}
