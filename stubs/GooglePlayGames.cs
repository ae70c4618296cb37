// Stand-in for Google Play Games (GooglePlayGames, GooglePlayGames.BasicApi) and Unity's Social
// API (UnityEngine.Social, UnityEngine.SocialPlatforms, ...GameCenter), written from the calls the
// game's scripts make; not their code. Sign-in always succeeds; leaderboards live in memory.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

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
        void ShowLeaderboardUI();
    }

    /// <summary>Keeps the best score per board; ShowLeaderboardUI prints them.</summary>
    public class Local : ISocialPlatform
    {
        class User : ILocalUser
        {
            public bool authenticated { get; private set; }
            public void Authenticate(Action<bool> callback) { authenticated = true; callback?.Invoke(true); }
        }

        readonly Dictionary<string, long> boards = new Dictionary<string, long>();
        public ILocalUser localUser { get; } = new User();

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!boards.TryGetValue(board, out long best) || score > best) boards[board] = score;
            callback?.Invoke(true);
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboards:");
            foreach (var p in boards) Debug.Log("  " + p.Key + ": " + p.Value);
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform : Local { }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ISocialPlatform Active { get; set; } = new Local();
        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
        internal static void Reset() { Active = new Local(); }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
        }
    }
}

namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Sign-in and score reports go through Local, so they succeed at once with no account or
    /// network, unlike the Play Games plugin.
    /// </summary>
    public class PlayGamesPlatform : Local
    {
        public static PlayGamesPlatform Instance { get; private set; } = new PlayGamesPlatform();
        public static bool DebugLogEnabled { get; set; }
        /// <summary>
        /// The configuration is ignored here, unlike the Play Games plugin, which applies it to the
        /// client; each call just makes a fresh platform.
        /// </summary>
        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Instance = new PlayGamesPlatform(); }

        /// <summary>Makes this the platform behind UnityEngine.Social.</summary>
        public static PlayGamesPlatform Activate()
        {
            UnityEngine.Social.Active = Instance;
            return Instance;
        }
    }
}
