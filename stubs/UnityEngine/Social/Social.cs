// Stand-in for the engine's social API (UnityEngine.Social, UnityEngine.SocialPlatforms): the active
// platform, by default a local one on which sign-in succeeds as a local player a frame later. Scores,
// achievements and the opened leaderboard/achievement screens are recorded in SdkLog; every callback
// comes on a later frame. A fresh start is signed out with the local platform active again.
using System;
using System.Globalization;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        static readonly PerStart<ISocialPlatform> active = new PerStart<ISocialPlatform>(() => new Local());

        public static ISocialPlatform Active { get { return active.Value; } set { active.Value = value; } }

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }

        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    /// <summary>A platform whose player signs in locally; what it is asked to do is recorded under its log name.</summary>
    public class Local : ISocialPlatform
    {
        class LocalUser : ILocalUser
        {
            readonly Local platform;
            internal bool signedIn;

            internal LocalUser(Local platform) { this.platform = platform; }

            public bool authenticated { get { return signedIn; } }

            public void Authenticate(Action<bool> callback)
            {
                Engine.Later(() =>
                {
                    signedIn = true;
                    platform.Record("signed in");
                    callback?.Invoke(true);
                });
            }
        }

        readonly LocalUser user;
        readonly string logName;

        public Local() : this("social") { }

        protected Local(string logName)
        {
            this.logName = logName;
            user = new LocalUser(this);
        }

        public ILocalUser localUser { get { return user; } }

        protected void Record(string what) { SdkLog.Add(logName + ": " + what); }

        protected void SignOutUser()
        {
            user.signedIn = false;
            Record("signed out");
        }

        /// <summary>Does the job if the player is signed in, and answers whether it was done on the next frame.</summary>
        void Answer(Action job, Action<bool> callback)
        {
            bool ok = user.signedIn;
            if (ok) job();
            Engine.Later(() => callback?.Invoke(ok));
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Answer(() => Record("score " + score + " to " + board), callback);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Answer(() => Record("achievement " + achievementID + " " + progress.ToString(CultureInfo.InvariantCulture)), callback);
        }

        /// <summary>Records that a screen opened; like the real ones it opens only for a signed-in player.</summary>
        protected void ShowScreen(string what)
        {
            if (user.signedIn) Record(what + " shown");
        }

        public void ShowAchievementsUI() { ShowScreen("achievements"); }

        public void ShowLeaderboardUI() { ShowScreen("leaderboards"); }
    }
}
