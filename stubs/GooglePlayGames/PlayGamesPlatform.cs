// Stand-in for the Google Play Games plugin (GooglePlayGames, GooglePlayGames.BasicApi): the platform is
// the engine's local social platform under the log name "gpg" (sign-in a frame later as a local player,
// scores and achievements recorded), plus the leaderboard screen by id, sign-out and the saved games.
// A fresh start has no platform instance and is signed out.
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : Local
    {
        static readonly PerStart<PlayGamesPlatform> shared =
            new PerStart<PlayGamesPlatform>(() => new PlayGamesPlatform(new PlayGamesClientConfiguration.Builder().Build()));

        public static bool DebugLogEnabled { get; set; }

        public static PlayGamesPlatform Instance { get { return shared.Value; } }

        /// <summary>Sets the configuration once; later calls are ignored, as the plugin does.</summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            if (!shared.IsMade) shared.Value = new PlayGamesPlatform(configuration);
        }

        /// <summary>Makes this platform the one Social uses.</summary>
        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        readonly ISavedGameClient savedGame;

        PlayGamesPlatform(PlayGamesClientConfiguration configuration) : base("gpg")
        {
            if (configuration.savedGamesEnabled) savedGame = new SavedGameClient(this);
        }

        /// <summary>The saved-game client; null unless the configuration enabled saved games.</summary>
        public ISavedGameClient SavedGame { get { return savedGame; } }

        public void SignOut() { SignOutUser(); }

        public void ShowLeaderboardUI(string leaderboardId) { ShowScreen("leaderboard " + leaderboardId); }

        /// <summary>Popups are not drawn, so where they would sit changes nothing.</summary>
        public void SetGravityForPopups(Gravity gravity) { }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        internal bool savedGamesEnabled;

        public class Builder
        {
            bool savedGames;

            public Builder EnableSavedGames()
            {
                savedGames = true;
                return this;
            }

            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration { savedGamesEnabled = savedGames }; }
        }
    }

    public enum Gravity { BOTTOM }

    public enum DataSource { ReadCacheOrNetwork }
}
