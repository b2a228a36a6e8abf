// Stand-in for the engine's social facade (UnityEngine.Social, UnityEngine.SocialPlatforms): every
// call is routed to the active platform, which GooglePlayGames.PlayGamesPlatform.Activate sets.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string userName { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>
        /// Starts null, and nothing in this class fills it, so every call below throws until a
        /// platform is assigned; Unity instead picks a default platform when none is active.
        /// </summary>
        public static ISocialPlatform Active { get; set; }

        public static ILocalUser localUser => Active.localUser;
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}
