// Stand-in for the Google Play Games sign-in service (GooglePlayGames): nobody can sign in here, so
// Authenticate, ReportProgress and ReportScore answer false and the UI calls print that the
// service is not signed in.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder RequestServerAuthCode(bool forceRefresh) => this;
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get; } = new LocalUser();

        /// <summary>
        /// Reports always answer false and send nothing; the real plugin submits them to Google
        /// Play Games.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);
        public void ReportScore(long score, string board, Action<bool> callback) => callback(false);
        public void ShowAchievementsUI() => Debug.Log("PlayGames: not signed in, the achievements can't be shown");
        public void ShowLeaderboardUI() => Debug.Log("PlayGames: not signed in, the leaderboards can't be shown");
        public void SignOut() => Debug.Log("PlayGames: signed out");

        class LocalUser : ILocalUser
        {
            public string userName => "";
            /// <summary>
            /// Sign-in always fails here; the real plugin attempts one.
            /// </summary>
            public void Authenticate(Action<bool> callback) => callback(false);
        }
    }
}
