/*
 * Wraps Google Play Games sign-in, leaderboards, achievements and one cloud save slot behind a
 * scene component reached through getInstance. A show, save or load request made while signed out
 * starts sign-in with a call index, and the sign-in callback uses that index to replay the
 * request, sometimes reporting a stored rank record first. Score and achievement reports are
 * simply skipped while signed out. Save, read-info and load each open the "autosave" slot
 * asynchronously and finish in a matching callback, which reports through the handler the latest
 * request stored in save, readInfo or load.
 */
using UnityEngine;

using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class GPGManager : MonoBehaviour
{
    static GPGManager instance = null;



    /// <summary>
    /// Finds the instance with FindObjectOfType on first use and caches it, yielding null while no
    /// GPGManager exists. Unity's overloaded equality treats a destroyed component as null, so the
    /// lookup runs again after the cached one is destroyed.
    /// </summary>
    public static GPGManager getInstance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(GPGManager)) as GPGManager;
            }
            return instance;
        }
    }

    public bool IsAuthenticating { get { return isAuthenticating; } }
    /// <summary>
    /// Reads the sign-in state from Unity's Social API on every access, so it reflects the platform
    /// activated in LoginGooglePlayGames rather than a flag kept here.
    /// </summary>
    public bool Authenticated
    {
        get
        {
            return UnityEngine.Social.localUser.authenticated;
        }
    }

    /// <summary>
    /// Leaderboard identifiers are set in the Inspector, and each Show and AddScore method passes
    /// one of them to the platform.
    /// </summary>
    [SerializeField]
    string leaderboardStage;
    [SerializeField]
    string leaderboardBestScore;
    [SerializeField]
    string leaderboardBestLink;

    [SerializeField]
    string leaderboardRankTurnScore;
    [SerializeField]
    string leaderboardRankTurnLink;
    [SerializeField]
    string leaderboardRankTimeScore;
    [SerializeField]
    string leaderboardRankTimeLink;
    [SerializeField]
    string leaderboardRankCombo;

    /// <summary>
    /// Achievement identifiers are set in the Inspector and selected by the numbers 1 to 16 in
    /// OnUnlockAchievement.
    /// </summary>
    [SerializeField]
    string achievement1;
    [SerializeField]
    string achievement2;
    [SerializeField]
    string achievement3;
    [SerializeField]
    string achievement4;
    [SerializeField]
    string achievement5;
    [SerializeField]
    string achievement6;
    [SerializeField]
    string achievement7;
    [SerializeField]
    string achievement8;
    [SerializeField]
    string achievement9;
    [SerializeField]
    string achievement10;
    [SerializeField]
    string achievement11;
    [SerializeField]
    string achievement12;
    [SerializeField]
    string achievement13;
    [SerializeField]
    string achievement14;
    [SerializeField]
    string achievement15;
    [SerializeField]
    string achievement16;

    public delegate void MyWaitEventHandler();
    public delegate void MySaveEventHandler(string day, string time, bool isSuccess);
    public delegate void MyReadInfoEventHandler(string day, string time, bool isSuccess);
    public delegate void MyLoadEventHandler(byte[] data, bool isSuccess);
    public delegate void MyLoginEventHandler(bool isSuccess);

    /// <summary>
    /// Each event starts with an empty delegate, so it can be invoked before any handler is
    /// connected. The connecting methods assign rather than add, so a new handler replaces the
    /// previous one instead of joining it.
    /// </summary>
    event MyWaitEventHandler wait = delegate { };
    event MySaveEventHandler save = delegate { };
    event MyLoadEventHandler load = delegate { };
    event MyReadInfoEventHandler readInfo = delegate { };
    event MyLoginEventHandler loginSucces = delegate { };

    /// <summary>
    /// This flag is true from the moment sign-in is requested until its callback runs. The show,
    /// report, save and load entry points return early while it is set.
    /// </summary>
    bool isAuthenticating = false;

    Texture2D mScreenImage;
    /// <summary>
    /// Holds the bytes given to BackgroundSaveState until SavedGameOpenedToAutoSave commits them. A
    /// later save request replaces them, so the commit writes whichever bytes were stored last.
    /// </summary>
    byte[] saveData;

    // Use this for initialization
    void Start()
    {
        isAuthenticating = false;
    }

    public void DestroyManager()
    {
    }

    /// <summary>
    /// Replaces the login handler, and a null argument leaves the current one in place. The handler
    /// runs on every sign-in result, success or failure, before any replayed request.
    /// </summary>
    public void LoginEventConnect(MyLoginEventHandler loginEvent)
    {
        if (loginEvent != null)
        {
            loginSucces = loginEvent;
        }
    }

    /// <summary>
    /// callIndex names the request to replay after a successful sign-in. 1 to 5 open the general
    /// leaderboard UI, the stage, best-score and best-link boards, and the achievements UI. 6 to 10
    /// report the matching rank record from PlayerInfoManager and then show that board. 11 and 12
    /// call the menu's save and load buttons. The default 0, or any other value, only signs in, and
    /// a failed sign-in replays nothing.
    /// </summary>
    public void LoginGooglePlayGames(int callIndex = 0)
    {
        // A call made while sign-in is pending or already done is ignored, so only the first
        // callIndex of overlapping requests gets replayed.
        if (Authenticated || isAuthenticating)
        {
            Debug.LogWarning("Ignoring repeated call to Authenticate().");
            return;
        }

        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = false;

        // Select the Google Play Games platform as our social platform implementation
        PlayGamesClientConfiguration config = new
        PlayGamesClientConfiguration.Builder().
        EnableSavedGames().
        Build();

        // EnableSavedGames in this configuration is what makes the SavedGame API used by the save
        // and load methods available.
        GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);

        GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
        // Activate the Google Play Games platform
        GooglePlayGames.PlayGamesPlatform.Activate();

        // This is set before Authenticate, so show and save requests arriving while sign-in is in
        // progress are dropped instead of starting a second sign-in.
        isAuthenticating = true;
        // Authentication
        UnityEngine.Social.localUser.Authenticate((bool success) =>
        {
            // Cleared before the handler is called, so a handler that immediately calls a Show or
            // Save method is not ignored by its isAuthenticating check.
            isAuthenticating = false;
            loginSucces(success);
            // Authentication Succes
            if (success)
            {
                Debug.Log("Login successful!");
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).SetGravityForPopups(GooglePlayGames.BasicApi.Gravity.BOTTOM);
                // Replaying through the public methods works because Authenticated is now true, so
                // each goes straight to its platform call.
                switch (callIndex)
                {
                    case 1:
                        ShowLeaderBoard();
                        break;
                    case 2:
                        ShowLeaderBoardStage();
                        break;
                    case 3:
                        ShowLeaderBoardBestScore();
                        break;
                    case 4:
                        ShowLeaderBoardBestLink();
                        break;
                    case 5:
                        ShowAchievements();
                        break;
                    case 6:
                        // Only this sign-in path reports the rank record before showing the board.
                        // Calling ShowLeaderBoardRankTurnScore while already signed in just shows
                        // the board, and cases 7 to 10 behave the same way.
                        AddScoreToLeaderBoardRankTurnScore(PlayerInfoManager.getInstance.RankRecordTurnScore);
                        ShowLeaderBoardRankTurnScore();
                        break;
                    case 7:
                        AddScoreToLeaderBoardRankTurnLink(PlayerInfoManager.getInstance.RankRecordTurnLink);
                        ShowLeaderBoardRankTurnLink();
                        break;
                    case 8:
                        AddScoreToLeaderBoardRankTimeScore(PlayerInfoManager.getInstance.RankRecordTimeScore);
                        ShowLeaderBoardRankTimeScore();
                        break;
                    case 9:
                        AddScoreToLeaderBoardRankTimeLink(PlayerInfoManager.getInstance.RankRecordTimeLink);
                        ShowLeaderBoardRankTimeLink();
                        break;
                    case 10:
                        AddScoreToLeaderBoardRankCombo(PlayerInfoManager.getInstance.RankRecordCombo);
                        ShowLeaderBoardRankCombo();
                        break;
                    case 11:
                        MenuManager.getInstance.OnClickSaveGameButton();
                        break;
                    case 12:
                        MenuManager.getInstance.OnClickLoadGameButton();
                        break;
                }
            }
            else
            {
                Debug.LogWarning("Failed to sign in with Google Play Games.");
            }
        });
    }

    public void LogoutGooglePlayGames()
    {
        GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
    }


    /// <summary>
    /// Every Show method follows this pattern: drop the call while sign-in is pending, start
    /// sign-in with the method's own call index when signed out so it reruns after success, and
    /// otherwise open the UI.
    /// </summary>
    public void ShowLeaderBoard()
    {
        if (isAuthenticating) return;

        if (!Authenticated)
        {
            LoginGooglePlayGames(1);
            return;
        }
        // Social.ShowLeaderboardUI with no identifier opens the platform's list of all
        // leaderboards rather than a single board.
        UnityEngine.Social.ShowLeaderboardUI();
    }

    public void ShowLeaderBoardStage()
    {
        if (isAuthenticating) return;

        if (!Authenticated)
        {
            LoginGooglePlayGames(2);
            return;
        }
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardStage);
    }

    public void ShowLeaderBoardBestScore()
    {
        if (isAuthenticating) return;

        if (!Authenticated)
        {
            LoginGooglePlayGames(3);
            return;
        }
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardBestScore);
    }

    public void ShowLeaderBoardBestLink()
    {
        if (isAuthenticating) return;

        if (!Authenticated)
        {
            LoginGooglePlayGames(4);
            return;
        }
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardBestLink);
    }

    public void ShowLeaderBoardRankTurnScore()
    {
        if (isAuthenticating) return;

        if (!Authenticated)
        {
            LoginGooglePlayGames(6);
            return;
        }
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardRankTurnScore);
    }

    public void ShowLeaderBoardRankTurnLink()
    {
        if (isAuthenticating) return;

        if (!Authenticated)
        {
            LoginGooglePlayGames(7);
            return;
        }
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardRankTurnLink);
    }

    public void ShowLeaderBoardRankTimeScore()
    {
        if (isAuthenticating) return;

        if (!Authenticated)
        {
            LoginGooglePlayGames(8);
            return;
        }
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardRankTimeScore);
    }

    public void ShowLeaderBoardRankTimeLink()
    {
        if (isAuthenticating) return;

        if (!Authenticated)
        {
            LoginGooglePlayGames(9);
            return;
        }
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardRankTimeLink);
    }

    public void ShowLeaderBoardRankCombo()
    {
        if (isAuthenticating) return;

        if (!Authenticated)
        {
            LoginGooglePlayGames(10);
            return;
        }
        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardRankCombo);
    }

    /// <summary>
    /// Scores are sent only while signed in. Unlike the Show methods, these never start sign-in, so
    /// a score reported while signed out is not sent. The result callback is empty, so the outcome
    /// of a report is not observed.
    /// </summary>
    public void AddScoreToLeaderBoardStage(long score)
    {
        if (!Authenticated || isAuthenticating)
        {
            return;
        }
        UnityEngine.Social.ReportScore(score, leaderboardStage, (bool success) => { });
    }
    public void AddScoreToLeaderBoardBestScore(long score)
    {
        if (!Authenticated || isAuthenticating)
        {
            return;
        }
        UnityEngine.Social.ReportScore(score, leaderboardBestScore, (bool success) => { });
    }
    public void AddScoreToLeaderBoardBestLink(long score)
    {
        if (!Authenticated || isAuthenticating)
        {
            return;
        }
        UnityEngine.Social.ReportScore(score, leaderboardBestLink, (bool success) => { });
    }

    public void AddScoreToLeaderBoardRankTurnScore(long score)
    {
        if (!Authenticated || isAuthenticating)
        {
            return;
        }
        UnityEngine.Social.ReportScore(score, leaderboardRankTurnScore, (bool success) => { });
    }

    public void AddScoreToLeaderBoardRankTurnLink(long score)
    {
        if (!Authenticated || isAuthenticating)
        {
            return;
        }
        UnityEngine.Social.ReportScore(score, leaderboardRankTurnLink, (bool success) => { });
    }

    public void AddScoreToLeaderBoardRankTimeScore(long score)
    {
        if (!Authenticated || isAuthenticating)
        {
            return;
        }
        UnityEngine.Social.ReportScore(score, leaderboardRankTimeScore, (bool success) => { });
    }

    public void AddScoreToLeaderBoardRankTimeLink(long score)
    {
        if (!Authenticated || isAuthenticating)
        {
            return;
        }
        UnityEngine.Social.ReportScore(score, leaderboardRankTimeLink, (bool success) => { });
    }

    public void AddScoreToLeaderBoardRankCombo(long score)
    {
        if (!Authenticated || isAuthenticating)
        {
            return;
        }
        UnityEngine.Social.ReportScore(score, leaderboardRankCombo, (bool success) => { });
    }

    /// <summary>
    /// Reporting 100 percent progress unlocks the achievement outright. Numbers outside 1 to 16
    /// match no case and report nothing.
    /// </summary>
    public void OnUnlockAchievement(int achievementNum)
    {
        if (!Authenticated || isAuthenticating)
        {
            return;
        }

        switch (achievementNum)
        {
            case 1:
                UnityEngine.Social.ReportProgress(achievement1, 100.0d, (bool success) => { });
                break;
            case 2:
                UnityEngine.Social.ReportProgress(achievement2, 100.0d, (bool success) => { });
                break;
            case 3:
                UnityEngine.Social.ReportProgress(achievement3, 100.0d, (bool success) => { });
                break;
            case 4:
                UnityEngine.Social.ReportProgress(achievement4, 100.0d, (bool success) => { });
                break;
            case 5:
                UnityEngine.Social.ReportProgress(achievement5, 100.0d, (bool success) => { });
                break;
            case 6:
                UnityEngine.Social.ReportProgress(achievement6, 100.0d, (bool success) => { });
                break;
            case 7:
                UnityEngine.Social.ReportProgress(achievement7, 100.0d, (bool success) => { });
                break;
            case 8:
                UnityEngine.Social.ReportProgress(achievement8, 100.0d, (bool success) => { });
                break;
            case 9:
                UnityEngine.Social.ReportProgress(achievement9, 100.0d, (bool success) => { });
                break;
            case 10:
                UnityEngine.Social.ReportProgress(achievement10, 100.0d, (bool success) => { });
                break;
            case 11:
                UnityEngine.Social.ReportProgress(achievement11, 100.0d, (bool success) => { });
                break;
            case 12:
                UnityEngine.Social.ReportProgress(achievement12, 100.0d, (bool success) => { });
                break;
            case 13:
                UnityEngine.Social.ReportProgress(achievement13, 100.0d, (bool success) => { });
                break;
            case 14:
                UnityEngine.Social.ReportProgress(achievement14, 100.0d, (bool success) => { });
                break;
            case 15:
                UnityEngine.Social.ReportProgress(achievement15, 100.0d, (bool success) => { });
                break;
            case 16:
                UnityEngine.Social.ReportProgress(achievement16, 100.0d, (bool success) => { });
                break;
        }
    }

    public void ShowAchievements()
    {
        if (isAuthenticating) return;

        if (!Authenticated)
        {
            LoginGooglePlayGames(5);
            return;
        }

        UnityEngine.Social.ShowAchievementsUI();
    }

    // SAVE GAME
    public void BackgroundSaveState(byte[] data, MySaveEventHandler handler, MyWaitEventHandler waitEvent)
    {
        // When signed out, this starts sign-in with index 11, which later calls the menu's save
        // button. The data and handlers passed here are not stored on that path, so this call
        // saves nothing itself.
        if (isAuthenticating) return;

        if (!Authenticated)
        {
            LoginGooglePlayGames(11);
            return;
        }

        if (handler != null)
        {
            save = handler;
        }
        if (waitEvent != null)
        {
            wait = waitEvent;
        }

        // The bytes wait in saveData because the commit happens in SavedGameOpenedToAutoSave,
        // which receives only the open status and metadata.
        saveData = data;
        // All three saved-game paths open the same "autosave" slot, reading from cache or network
        // and resolving conflicts with the UseUnmerged strategy. The result arrives in the named
        // callback.
        GooglePlayGames.PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution("autosave", GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork,
                                                                                                 GooglePlayGames.BasicApi.SavedGame.ConflictResolutionStrategy.UseUnmerged, SavedGameOpenedToAutoSave);
        // wait runs as soon as the open request is issued, not when it completes, so the caller
        // can show a waiting state until save fires.
        wait();
    }

    public void LoadLastSavedTime(MyReadInfoEventHandler handler)
    {
        if (isAuthenticating) return;

        // Unlike the save and load requests, a signed-out call here neither starts sign-in nor
        // calls the handler, so the caller gets no reply.
        if (!Authenticated)
        {
            return;
        }

        if (handler != null)
        {
            readInfo = handler;
        }

        GooglePlayGames.PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution("autosave", GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork,
                                                                                                 GooglePlayGames.BasicApi.SavedGame.ConflictResolutionStrategy.UseUnmerged, SavedGameOpenedToReadInfo);
    }

    // LOADED GAME
    public void BackgroundLoadState(MyLoadEventHandler handler, MyWaitEventHandler waitEvent)
    {
        if (isAuthenticating) return;

        if (!Authenticated)
        {
            // Sign-in uses index 12, which later calls the menu's load button. The handlers passed
            // here are not stored on this path.
            LoginGooglePlayGames(12);
            return;
        }

        if (waitEvent != null)
        {
            wait = waitEvent;
        }

        // This is assigned without the null check used for save and wait, so the given handler
        // always replaces the previous one.
        load = handler;
        GooglePlayGames.PlayGamesPlatform.Instance.SavedGame.OpenWithAutomaticConflictResolution("autosave", GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork,
                                                                                         GooglePlayGames.BasicApi.SavedGame.ConflictResolutionStrategy.UseUnmerged, SavedGameOpenedToAutoLoad);
        wait();
    }

    void SavedGameOpenedToAutoSave(SavedGameRequestStatus status, GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata game)
    {
        // Sign-in state is checked again because it may have changed while the open was pending.
        // In that case the callback returns and no handler is told; the same check guards the
        // read-info and load callbacks.
        if (!Authenticated || isAuthenticating)
        {
            return;
        }

        if (status == SavedGameRequestStatus.Success)
        {
            // handle reading or writing of saved game.  

            SavedGameMetadataUpdate.Builder savedGameMetadataBuilder = new SavedGameMetadataUpdate.Builder();
            savedGameMetadataBuilder = savedGameMetadataBuilder.WithUpdatedDescription("autosave");
            SavedGameMetadataUpdate updatedMetadata = savedGameMetadataBuilder.Build();

            // CommitUpdate writes saveData with the description "autosave" and reports the result
            // through SavedGameWritten.
            GooglePlayGames.PlayGamesPlatform.Instance.SavedGame.CommitUpdate(game, updatedMetadata, saveData, SavedGameWritten);
        }
        else
        {
            // A failed open reports empty date and time strings with false.
            save(string.Empty, string.Empty, false);
        }
    }

    void SavedGameOpenedToReadInfo(SavedGameRequestStatus status, GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata game)
    {
        if (!Authenticated || isAuthenticating)
        {
            return;
        }

        if (status == SavedGameRequestStatus.Success)
        {
            // Now minus UtcNow gives the local offset from UTC, which is added to the slot's
            // timestamp as if that timestamp were UTC. With an offset of +09:00, a stamp of 23:30
            // becomes 08:30 on the following day.
            System.TimeSpan utcOffset = System.DateTime.Now - System.DateTime.UtcNow;
            System.DateTime lastTime = game.LastModifiedTimestamp.Add(utcOffset);

            // The year is padded to four digits and the month, day, hour and minute to two, so
            // hour 8 and minute 5 give "08:05". Seconds are dropped.
            readInfo(System.String.Format("{0:d4}-{1:d2}-{2:d2}", lastTime.Year, lastTime.Month, lastTime.Day), System.String.Format("{0:d2}:{1:d2}", lastTime.Hour, lastTime.Minute), true);
        }
        else
        {
            readInfo(string.Empty, string.Empty, false);
        }
    }

    void SavedGameOpenedToAutoLoad(SavedGameRequestStatus status, GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata game)
    {
        if (!Authenticated || isAuthenticating)
        {
            return;
        }

        if (status == SavedGameRequestStatus.Success)
        {
            // Reading the bytes is a second asynchronous step, and its result reaches the load
            // handler through SavedGameLoadedAuto.
            GooglePlayGames.PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(game, SavedGameLoadedAuto);
        }
        else
        {
            // A failed open hands the load handler null data with false.
            load(null, false);
        }
    }

    public void CaptureScreenshot()
    {
        // The previous texture is destroyed first, so repeated captures do not keep every earlier
        // texture alive.
        if (mScreenImage) Destroy(mScreenImage);
        mScreenImage = new Texture2D(Screen.width, Screen.height);
        // ReadPixels copies the full screen rectangle from the active render target into the
        // texture at its origin. Apply then uploads the copied pixels to the GPU.
        mScreenImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        mScreenImage.Apply();
    }

    /// <summary>
    /// This is the completion callback for CommitUpdate. On success with metadata, it converts the
    /// modified time to local date and time strings the same way SavedGameOpenedToReadInfo does.
    /// Otherwise the save handler gets empty strings and false. Unlike the open callbacks, it does
    /// not recheck sign-in.
    /// </summary>
    public void SavedGameWritten(SavedGameRequestStatus status, GooglePlayGames.BasicApi.SavedGame.ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success && game != null)
        {
            System.TimeSpan utcOffset = System.DateTime.Now - System.DateTime.UtcNow;
            System.DateTime lastTime = game.LastModifiedTimestamp.Add(utcOffset);

            save(System.String.Format("{0:d4}-{1:d2}-{2:d2}", lastTime.Year, lastTime.Month, lastTime.Day), System.String.Format("{0:d2}:{1:d2}", lastTime.Hour, lastTime.Minute), status == SavedGameRequestStatus.Success);
        }
        else
        {
            save(string.Empty, string.Empty, false);
        }
    }

    /// <summary>
    /// Passes the bytes through whatever the status, with the flag telling the handler whether the
    /// read succeeded.
    /// </summary>
    public void SavedGameLoaded(SavedGameRequestStatus status, byte[] data)
    {
        load(data, status == SavedGameRequestStatus.Success);
    }

    /// <summary>
    /// SavedGameOpenedToAutoLoad uses this callback, and it forwards the result the same way as
    /// SavedGameLoaded.
    /// </summary>
    public void SavedGameLoadedAuto(SavedGameRequestStatus status, byte[] data)
    {
        load(data, status == SavedGameRequestStatus.Success);
    }
}
