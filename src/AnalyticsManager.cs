/*
 * Turns in-game actions, such as button presses, stage outcomes, item uses and intro pages, into
 * Firebase Analytics events. Callers reach the one scene instance through the static getInstance
 * property and pass an AnalyticsType member, plus a stage number for stage-scoped members, to
 * SendAnalyticsEvent. That method's switch maps each member to a fixed event name and parameter
 * name. It then logs either a constant integer of 1 or a string that embeds the stage number. The
 * only shared state is the cached static instance.
 */
using UnityEngine;

using Firebase;
using Firebase.Analytics;

/// <summary>
/// The manager has to sit on a GameObject in the scene, because getInstance finds it by a scene
/// search and never creates one.
/// </summary>
public class AnalyticsManager : MonoBehaviour
{
    /// <summary>
    /// The switch in SendAnalyticsEvent matches each member by name to a hard-coded case. Renaming
    /// a member therefore leaves the logged strings unchanged, and a new member logs nothing until
    /// it gets its own case.
    /// </summary>
    public enum AnalyticsType
    {
        /// <summary>
        /// The first members are logged under the "ETC" event with an integer value, so their
        /// stageNum argument is ignored.
        /// </summary>
        login,
        start_button,
        /// <summary>
        /// This member logs the parameter "stage_start" under "ETC" with no stage number, which is
        /// separate from the stage-numbered stage_Start member further down.
        /// </summary>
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

        /// <summary>
        /// These ranking members are logged under the same "stage_Event" name as the stage start,
        /// clear and game-over members. However, they use an integer of 1 rather than a
        /// stage-numbered string, so any stageNum passed with them is dropped.
        /// </summary>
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

    /// <summary>
    /// Caches the component found by getInstance, so the scene search runs only when no live
    /// instance is cached.
    /// </summary>
    private static AnalyticsManager instance;
    /// <summary>
    /// Lazy accessor for the scene's manager. It can return null when no active AnalyticsManager is
    /// in the loaded scenes, so callers that chain SendAnalyticsEvent onto it will throw in that
    /// case.
    /// </summary>
    public static AnalyticsManager getInstance
    {
        get
        {
            // Unity overloads == for objects, so a cached manager that has been destroyed, for
            // example by a scene unload, also counts as null and triggers a fresh search.
            if(instance == null)
            {
                // FindObjectOfType returns the first active match it finds. If several managers
                // exist, which one gets cached is not controlled here, and the result stays cached
                // until that object is destroyed.
                instance = FindObjectOfType(typeof(AnalyticsManager)) as AnalyticsManager ;
            }
            return instance;
        }
    }

    /// <summary>
    /// Logs exactly one Firebase event for any declared member and nothing for an integer cast
    /// outside the enum, since no default case exists. stageNum defaults to 0, so a stage-scoped
    /// member sent without it logs a value starting with "0000".
    /// </summary>
    public void SendAnalyticsEvent(AnalyticsType type, int stageNum = 0)
    {
        // The locals are reset on every call and filled by the matching case. An unmatched value
        // leaves them empty, but nothing reads them after the switch.
        string eventName = string.Empty;
        string parameterName = string.Empty;
        string stringValue = string.Empty;
        // Starts at 1, and every integer case sets 1 again, so the integer events always log the
        // value 1. Their only meaning is the count of how often each parameter name occurs.
        int intValue = 1;

        // Each case sets the names, then calls the LogEvent overload that matches the value type:
        // the integer form for "ETC" and ranking members, and the string form for stage-scoped
        // members.
        switch (type)
        {
            // Event name "ETC" with parameter "login" and value 1. Every "ETC" case below follows
            // this pattern with only the parameter name changed.
            case AnalyticsType.login:
                eventName = "ETC";
                parameterName = "login";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.start_button:
                eventName = "ETC";
                parameterName = "start_button";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.stage_start1:
                eventName = "ETC";
                parameterName = "stage_start";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            // The parameter name here is the enum member's own name, as in most cases below. The
            // exceptions are stage_start1, stage_Start, stage_Gameover and
            // stage_Continue_Gameover.
            case AnalyticsType.Google_login:
                eventName = "ETC";
                parameterName = "Google_login";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Lobby_moregame:
                eventName = "ETC";
                parameterName = "Lobby_moregame";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Lobby_share:
                eventName = "ETC";
                parameterName = "Lobby_share";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Lobby_Google_Rank:
                eventName = "ETC";
                parameterName = "Lobby_Google_Rank";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Lobby_Google_Ach:
                eventName = "ETC";
                parameterName = "Lobby_Google_Ach";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Lobby_Reward_Button:
                eventName = "ETC";
                parameterName = "Lobby_Reward_Button";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Lobby_Shop_Reward_Button:
                eventName = "ETC";
                parameterName = "Lobby_Shop_Reward_Button";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Stage_Help:
                eventName = "ETC";
                parameterName = "Stage_Help";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;


            // Stage-scoped cases group related buttons under one event name, here
            // "Stage_Mission_UI", and tell them apart by parameter name.
            case AnalyticsType.stage_Mission_UI_Start:
                eventName = "Stage_Mission_UI";
                parameterName = "stage_Mission_UI_Start";
                // D4 pads the stage number to at least four digits. For example, stageNum 7 gives
                // "0007stage_Mission_UI_Start" and 12345 gives "12345stage_Mission_UI_Start", with
                // no truncation. A negative value keeps its sign in front of the padded digits, so
                // -7 gives "-0007".
                stringValue = string.Format("{0:D4}stage_Mission_UI_Start", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.stage_Mission_UI_Close:
                eventName = "Stage_Mission_UI";
                parameterName = "stage_Mission_UI_Close";
                stringValue = string.Format("{0:D4}stage_Mission_UI_Close", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.Stage_Clear_UI_Next:
                eventName = "Stage_Clear_UI";
                parameterName = "Stage_Clear_UI_Next";
                stringValue = string.Format("{0:D4}Stage_Clear_UI_Next", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.Stage_Clear_UI_Close:
                eventName = "Stage_Clear_UI";
                parameterName = "Stage_Clear_UI_Close";
                stringValue = string.Format("{0:D4}Stage_Clear_UI_Close", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            // The three continue-screen choices share the "Stage_Continue_UI" event. The suffix of
            // the string value repeats the parameter name, so the stage and the choice can be read
            // from the value alone.
            case AnalyticsType.Stage_Continue_UI_GiveUp:
                eventName = "Stage_Continue_UI";
                parameterName = "Stage_Continue_UI_GiveUp";
                stringValue = string.Format("{0:D4}Stage_Continue_UI_GiveUp", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.Stage_Continue_UI_gold:
                eventName = "Stage_Continue_UI";
                parameterName = "Stage_Continue_UI_gold";
                stringValue = string.Format("{0:D4}Stage_Continue_UI_gold", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.Stage_Continue_UI_ad:
                eventName = "Stage_Continue_UI";
                parameterName = "Stage_Continue_UI_ad";
                stringValue = string.Format("{0:D4}Stage_Continue_UI_ad", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.Stage_Fail_UI_Close:
                eventName = "Stage_Fail_UI";
                parameterName = "Stage_Fail_UI_Close";
                stringValue = string.Format("{0:D4}Stage_Fail_UI_Close", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.Stage_Fail_UI_ReGame:
                eventName = "Stage_Fail_UI";
                parameterName = "Stage_Fail_UI_ReGame";
                stringValue = string.Format("{0:D4}Stage_Fail_UI_ReGame", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            // The parameter name "stage_Start_Event" differs from the value suffix "stage_Start",
            // so queries on this event must use the parameter name as written here.
            case AnalyticsType.stage_Start:
                eventName = "stage_Event";
                parameterName = "stage_Start_Event";
                stringValue = string.Format("{0:D4}stage_Start", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.stage_Clear_Event:
                eventName = "stage_Event";
                parameterName = "stage_Clear_Event";
                stringValue = string.Format("{0:D4}stage_Clear_Event", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            // Parameter "stage_Gameover_Event" is shared with the next case, and the value here
            // ends in "stage_Gameover".
            case AnalyticsType.stage_Gameover:
                eventName = "stage_Event";
                parameterName = "stage_Gameover_Event";
                stringValue = string.Format("{0:D4}stage_Gameover", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            // Same event and parameter name as the previous case. The value suffix
            // "stage_Continue_Gameover" is what keeps the two outcomes apart, so changing either
            // suffix merges or splits them in the data.
            case AnalyticsType.stage_Continue_Gameover:
                eventName = "stage_Event";
                parameterName = "stage_Gameover_Event";
                stringValue = string.Format("{0:D4}stage_Continue_Gameover", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            // The value for stage 12 is "0012Stage_item_01Hammer". The numbered prefixes in the
            // item names keep the items in a fixed order when sorted as text.
            case AnalyticsType.Stage_item_01Hammer:
                eventName = "Stage_item";
                parameterName = "Stage_item_01Hammer";
                stringValue = string.Format("{0:D4}Stage_item_01Hammer", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.Stage_item_02Rainbow:
                eventName = "Stage_item";
                parameterName = "Stage_item_02Rainbow";
                stringValue = string.Format("{0:D4}Stage_item_02Rainbow", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.Stage_item_03Thunder:
                eventName = "Stage_item";
                parameterName = "Stage_item_03Thunder";
                stringValue = string.Format("{0:D4}Stage_item_03Thunder", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.Stage_item_04Bomb:
                eventName = "Stage_item";
                parameterName = "Stage_item_04Bomb";
                stringValue = string.Format("{0:D4}Stage_item_04Bomb", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.Stage_item_05Bomb2:
                eventName = "Stage_item";
                parameterName = "Stage_item_05Bomb2";
                stringValue = string.Format("{0:D4}Stage_item_05Bomb2", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;

            case AnalyticsType.Stage_item_06Shuffle:
                eventName = "Stage_item";
                parameterName = "Stage_item_06Shuffle";
                stringValue = string.Format("{0:D4}Stage_item_06Shuffle", stageNum);
                FirebaseAnalytics.LogEvent(eventName, parameterName, stringValue);
                break;



            // Intro pages are counted as separate "ETC" parameters with value 1, so the number of
            // logs per page, compared page to page, is the only data the event carries about how
            // far players got.
            case AnalyticsType.Intro_Page01:
                eventName = "ETC";
                parameterName = "Intro_Page01";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Intro_Page02:
                eventName = "ETC";
                parameterName = "Intro_Page02";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Intro_Page03:
                eventName = "ETC";
                parameterName = "Intro_Page03";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Intro_Page04:
                eventName = "ETC";
                parameterName = "Intro_Page04";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Intro_PageStart:
                eventName = "ETC";
                parameterName = "Intro_PageStart";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            // Start, continue and clear for each ranking mode are separate parameter names under
            // "stage_Event", each with value 1. A mode's progress is read by comparing the counts
            // of its three parameters.
            case AnalyticsType.Stage_Rank_MoveScore_Start:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_MoveScore_Start";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Stage_Rank_MoveLink_Start:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_MoveLink_Start";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Stage_Rank_TimeScore_Start:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_TimeScore_Start";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Stage_Rank_TimeLink_Start:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_TimeLink_Start";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Stage_Rank_Combo_Start:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_Combo_Start";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            // Continue members mirror the start members one-for-one, and the parameter names
            // differ only in the final word.
            case AnalyticsType.Stage_Rank_MoveScore_Continue:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_MoveScore_Continue";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Stage_Rank_MoveLink_Continue:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_MoveLink_Continue";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Stage_Rank_TimeScore_Continue:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_TimeScore_Continue";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Stage_Rank_TimeLink_Continue:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_TimeLink_Continue";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Stage_Rank_Combo_Continue:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_Combo_Continue";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            // Clear members complete each mode's start, continue and clear triple. A new ranking
            // mode needs three matching enum members and three cases to be counted the same way.
            case AnalyticsType.Stage_Rank_MoveScore_Clear:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_MoveScore_Clear";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Stage_Rank_MoveLink_Clear:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_MoveLink_Clear";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Stage_Rank_TimeScore_Clear:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_TimeScore_Clear";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            case AnalyticsType.Stage_Rank_TimeLink_Clear:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_TimeLink_Clear";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;

            // This is the last case, so any member added to the enum without a case below it is
            // silently not logged.
            case AnalyticsType.Stage_Rank_Combo_Clear:
                eventName = "stage_Event";
                parameterName = "Stage_Rank_Combo_Clear";
                intValue = 1;
                FirebaseAnalytics.LogEvent(eventName, parameterName, intValue);
                break;
        }


    }


}
